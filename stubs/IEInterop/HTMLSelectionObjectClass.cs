// Stand-in for the browser's selection object of a shown document: the text selected in the page.
namespace mshtml
{
	public class HTMLSelectionObjectClass : IHTMLSelectionObject
	{
		public string sText = string.Empty;

		/// <summary>As the browser does for a text selection, or none: a text range, empty when nothing is selected.</summary>
		public object createRange()
		{
			return new HTMLTxtRangeClass(sText ?? string.Empty);
		}
	}
}
