// Stand-in for the browser's interop assembly (namespace mshtml): the interfaces of the HTML
// document object model with the members that the code calls, and HTMLDocumentClass, the document
// that code may create itself, over HtmlAgilityPack.
using System.Collections;

namespace mshtml
{
	public interface IHTMLDocument
	{
	}

	public interface IHTMLDocument2 : IHTMLDocument
	{
		void write(params object[] psarray);
	}

	public interface IHTMLDocument3
	{
		IHTMLElement getElementById(string v);
		IHTMLElementCollection getElementsByTagName(string v);
	}

	public interface IHTMLElement
	{
		object getAttribute(string strAttributeName, int lFlags);
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
	}
}
