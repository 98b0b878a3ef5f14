// Stand-in for the browser's interop assembly (namespace mshtml): the interfaces of the HTML
// document object model with the members that the code and the browser's stand-in (stubs/IEHost)
// use. The classes beside this file (HTMLDocumentClass, HTMLElementClass, ...) are the DOM over
// HtmlAgilityPack that the browser's stand-in hands out and that code may create itself.
using System.Collections;

namespace mshtml
{
	public interface IHTMLDocument
	{
	}

	public interface IHTMLDocument2 : IHTMLDocument
	{
		void write(params object[] psarray);
		IHTMLElementCollection all { get; }
		IHTMLLocation location { get; }
		IHTMLSelectionObject selection { get; }
	}

	public interface IHTMLDocument3
	{
		IHTMLElement getElementById(string v);
		IHTMLElementCollection getElementsByTagName(string v);
	}

	public interface DispHTMLDocument : IHTMLDocument2, IHTMLDocument3
	{
	}

	public interface HTMLDocument : DispHTMLDocument
	{
	}

	public interface IHTMLLocation
	{
		string href { get; }
	}

	public interface IHTMLSelectionObject
	{
		object createRange();
	}

	public interface IHTMLTxtRange
	{
		string text { get; }
		string htmlText { get; }
	}

	public interface IHTMLElement
	{
		object getAttribute(string strAttributeName, int lFlags);
		string tagName { get; }
		string className { get; }
		string innerHTML { get; set; }
		string innerText { get; set; }
		IHTMLElement parentElement { get; }
	}

	public interface IHTMLElement2
	{
		IHTMLElementCollection getElementsByTagName(string v);
	}

	public interface IHTMLAnchorElement
	{
		string href { get; }
	}

	public interface HTMLDivElement : IHTMLElement
	{
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		int length { get; }
		object item(object name, object index);
	}
}
