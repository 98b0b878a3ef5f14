/*
 * Performs an XML-RPC call by POSTing the method's call XML as UTF-8 over HTTP 1.0. The response
 * text goes to the method object, and its output parameters are returned. Any failure is passed to
 * CExceptionsDrain and the result is null.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace libSystem
{
	/// <summary>
	/// Summary description for csXmlRpcProxy.
	/// </summary>
	public class csXmlRpcProxy
	{
		public csXmlRpcProxy()
		{
		}

		public static csXmlRpcParams Execute(string xmlrpc_server_url, csXmlRpcMethod method)
		{
			string resp = String.Empty;

			try
			{
				HttpWebRequest request  = (HttpWebRequest)WebRequest.Create(xmlrpc_server_url);
			
				String xmlrpcreq = method.MethodCallXml();
				Byte[] bytes     = Encoding.UTF8.GetBytes(xmlrpcreq);
			
				request.ContentType   = "text/xml";
				request.Method        = "POST";
				request.ProtocolVersion =  HttpVersion.Version10;
				// The length is the UTF-8 byte count, not the string length, because non-ASCII
				// characters take more than one byte.
				request.ContentLength = bytes.Length;
			
				Stream reqStream = request.GetRequestStream();
				reqStream.Write(bytes, 0, bytes.Length);
				reqStream.Close();
			
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				Stream respStream        = response.GetResponseStream();
				StreamReader respReader  = new StreamReader(respStream);
			
				// The method object parses the response itself; ParamsOut, returned next, reads
				// the result of that parsing.
				method.MethodResponseXml(respReader.ReadToEnd());
			
				respReader.Close();
				respStream.Close();
			
				return method.ParamsOut;
			}
			catch (Exception ex)
			{
				CExceptionsDrain.OnException(ex);
                return null;
			}
		}



	}
}
