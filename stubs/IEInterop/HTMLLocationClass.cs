// Stand-in for the browser's location object of a shown document.
namespace mshtml
{
	public class HTMLLocationClass : IHTMLLocation
	{
		private string m_sHref;

		public HTMLLocationClass(string sHref)
		{
			m_sHref = sHref;
		}

		public string href
		{
			get { return m_sHref; }
		}
	}
}
