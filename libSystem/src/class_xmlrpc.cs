/*
 * Builds XML-RPC request text and holds parsed responses. csXmlRpcParam wraps one value in a param
 * element. csXmlRpcMethod stores a method name with its input parameters, and MethodCallXml writes
 * the full methodCall document from them. MethodResponseXml turns a response string into a stream,
 * parses it with csXmlRpcDocument and replaces ParamsOut with the parameters found.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.XPath;

namespace libSystem
{
  #region csXmlRpcParam
  public class csXmlRpcParam
  {
    #region Members
    private csXmlRpcValue m_value = null;
    #endregion

    #region Constructors
    public csXmlRpcParam()
    {
    }
    #endregion

    #region Properties
    public csXmlRpcValue Value
    {
      get { return m_value; }
      set { m_value = value; }
    }
    #endregion

    #region Methods

    public string ToXml()
    {
      string s = string.Empty;

      s += "<param>";
      // Value must be set before this call, since its default is null.
      s += m_value.ToXml();
      s += "</param>";
      return s;
    }
    #endregion
  }
  #endregion

  #region csXmlRpcMethod
  public class csXmlRpcMethod
  {
    #region Members
    private string m_method_name = string.Empty;
    private csXmlRpcParams m_params_in = new csXmlRpcParams();
    private csXmlRpcParams m_params_out = new csXmlRpcParams();
    #endregion

    #region Constructors
    public csXmlRpcMethod(string name,csXmlRpcParams params_in)
    {
      m_method_name = name;
      // The given collection is kept as is and replaces the empty one made by the field
      // initializer.
      m_params_in = params_in;
    }
    #endregion
    
    #region Properties

    public string Name
    {
      get { return m_method_name;     }
    }

    public csXmlRpcParams ParamsIn
    {
      get { return m_params_in;     }
    }

    public csXmlRpcParams ParamsOut
    {
      get { return m_params_out;     }
    }
    #endregion
    
    #region Methods

    public string MethodCallXml()
    {
      string s = string.Empty;

      s += "<?xml version=\"1.0\"?>";
      s += "<methodCall>";
      s += "<methodName>";
      s += m_method_name;
      s += "</methodName>";
      s += m_params_in.ToXml();
      s += "</methodCall>";

      return s;
    }
    
    public void MethodResponseXml(string xml)
    {
      m_params_out.Clear();

      Byte[] bArray = new Byte[xml.Length];
      // ASCII encoding turns any non-ASCII character into '?' before parsing.
      bArray = System.Text.Encoding.ASCII.GetBytes(xml);

      System.IO.Stream stream = new System.IO.MemoryStream(bArray);
      stream.Seek(0, System.IO.SeekOrigin.Begin);

      csXmlRpcDocument doc = new csXmlRpcDocument(stream);
      m_params_out = doc.Params;

      return;
    }
    #endregion
  }
  #endregion
}
