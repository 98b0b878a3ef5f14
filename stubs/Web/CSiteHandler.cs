// Stands in for: the web sites of the data. Any host that the data lists as a site gets its
// pages (title, text, links to its other pages and to the pages it links out to), so that the
// browser stand-in has pages to show and the toolbar has pages to rate.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace StubWeb
{
	public class CSiteHandler : IHostHandler
	{
		private CWebData m_oData = null;

		public CSiteHandler( CWebData a_oData ) { m_oData = a_oData; }

		public bool bHandles( string a_sHost ) { return m_oData.oSite( a_sHost ) != null; }

		public CHttpResponse oHandle( CHttpRequest a_oRequest )
		{
			XmlElement oSite = m_oData.oSite( a_oRequest.sHost );
			XmlElement oPage = m_oData.oPage( oSite, a_oRequest.sPath );
			if( oPage == null ) return CHttpResponse.oNotFound( "no page " + a_oRequest.sPath + " on " + a_oRequest.sHost );
			string sHost = CWebData.sAttr( oSite, "host", a_oRequest.sHost );
			StringBuilder sbHtml = new StringBuilder();
			string sTitle = CWebData.sHtml( CWebData.sAttr( oPage, "title", CWebData.sAttr( oSite, "title", sHost ) ) );
			sbHtml.Append( "<html><head><title>" + sTitle + "</title>" );
			if( oSite.HasAttribute( "keywords" ) ) sbHtml.Append( "<meta name=\"keywords\" content=\"" + CWebData.sHtml( oSite.GetAttribute( "keywords" ) ) + "\">" );
			sbHtml.Append( "</head>\n<body>\n<h1>" + sTitle + "</h1>\n" );
			foreach( string sParagraph in Regex.Split( oPage.InnerText.Trim(), @"\r?\n\s*\r?\n" ) )
			{
				string sText = Regex.Replace( sParagraph, @"\s+", " " ).Trim();
				if( sText.Length > 0 ) sbHtml.Append( "<p>" + CWebData.sHtml( sText ) + "</p>\n" );
			}
			sbHtml.Append( "<ul class=\"nav\">\n" );
			foreach( XmlElement oOther in oSite.SelectNodes( "page" ) )
				sbHtml.Append( "<li><a href=\"http://" + CWebData.sHtml( sHost + CWebData.sAttr( oOther, "path", "/" ) ) + "\">" + CWebData.sHtml( CWebData.sAttr( oOther, "title", sHost ) ) + "</a></li>\n" );
			sbHtml.Append( "</ul>\n" );
			// The links out of this page are the inlinks of other sites that name it as "from".
			string sSelf = "http://" + sHost + CWebData.sAttr( oPage, "path", "/" );
			StringBuilder sbOut = new StringBuilder();
			foreach( XmlElement oOtherSite in m_oData.oaElements( "/web/sites/site" ) )
				foreach( XmlElement oInlink in oOtherSite.SelectNodes( "inlink" ) )
					if( string.Equals( CWebData.sAttr( oInlink, "from", "" ).TrimEnd( '/' ), sSelf.TrimEnd( '/' ), StringComparison.OrdinalIgnoreCase ) )
					{
						string sTarget = "http://" + CWebData.sAttr( oOtherSite, "host", "" ) + CWebData.sAttr( oInlink, "to", "/" );
						sbOut.Append( "<li><a href=\"" + CWebData.sHtml( sTarget ) + "\">" + CWebData.sHtml( CWebData.sAttr( oInlink, "text", CWebData.sAttr( oOtherSite, "title", sTarget ) ) ) + "</a></li>\n" );
					}
			if( sbOut.Length > 0 ) sbHtml.Append( "<ul class=\"links\">\n" + sbOut + "</ul>\n" );
			sbHtml.Append( "</body></html>" );
			return CHttpResponse.oHtml( sbHtml.ToString() );
		}
	}
}
