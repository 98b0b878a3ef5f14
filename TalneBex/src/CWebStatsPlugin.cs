/*
 * Downloads statistics for a fixed set of link ids from the hopurl API, parses the XML reply into
 * links, sums them into a totals link, and then hands itself to a callback. Start must run the
 * fetch before the totals, because the totals read the list that parsing fills. Transport and
 * parsing exceptions go to the shared exception drain. Failures reported by the API are stored in
 * the error message instead. The callback runs in every case, so the receiver must check
 * sErrorMessage and oHopurls itself.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using mshtml;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace TalneBex
{
	public class CWebStatsPlugin : CToolbarPlugin
	{
		private string			m_sErrorCode				= string.Empty;
		private string			m_sErrorMessage				= string.Empty;
		private string			m_sUsername					= string.Empty;
		private string			m_sPassword					= string.Empty;
		private List<CHopurlLink>				m_oHopurls		= new List<CHopurlLink>();
		/// <summary>
		/// Id 0 marks the aggregate of all fetched links.
		/// </summary>
		private CHopurlLink		m_oTotals					= new CHopurlLink(0);
		private callbackWebStats m_fnCallback				= null;
		/// <summary>
		/// These ids are sent as the urlid query value, joined with '+'.
		/// </summary>
		private int[]			m_iaUrlIds					= null;

		public CWebStatsPlugin(string a_sUsername, string a_sPassword, int[] a_iaUrlIds, callbackWebStats a_fnCallback)
		{
			m_iaUrlIds		= a_iaUrlIds;
			m_sUsername		= a_sUsername;
			m_sPassword		= a_sPassword;
			m_fnCallback	= a_fnCallback;
		}

		public CHopurlLink oTotals
		{
			get { return m_oTotals; }
		}

		public string sErrorMessage
		{
			get { return m_sErrorMessage; }
		}

		public callbackWebStats fnCallback
		{
			get { return m_fnCallback; }
		}

		public List<CHopurlLink> oHopurls
		{
			get { return m_oHopurls; }
		}

		protected override void Start()
		{
			GetHopurls();
			CalculateTotals();
			
			// This also runs after a failure, with the list possibly empty or partly filled.
			if (m_fnCallback != null)						m_fnCallback(this);
		}

		private void CalculateTotals()
		{
			// Only today, yesterday and total are summed. The weekly, monthly and yearly periods
			// of the totals keep their zero defaults.
			foreach (CHopurlLink oHopurl in m_oHopurls)
			{
				// Each pass builds a new unit from the running sum plus this link. For example,
				// today's raw counts of 3 and 5 give 0+3 = 3, then 3+5 = 8.
				m_oTotals.oToday		= new CHopurlStatiticsUnit(
							oHopurl.oToday.iRaw + m_oTotals.oToday.iRaw,
							oHopurl.oToday.iUnique + m_oTotals.oToday.iUnique,
							oHopurl.oToday.iConversion + m_oTotals.oToday.iConversion
					);

				m_oTotals.oYesterday	= new CHopurlStatiticsUnit(
							oHopurl.oYesterday.iRaw + m_oTotals.oYesterday.iRaw,
							oHopurl.oYesterday.iUnique + m_oTotals.oYesterday.iUnique,
							oHopurl.oYesterday.iConversion + m_oTotals.oYesterday.iConversion
					);

				m_oTotals.oTotal		= new CHopurlStatiticsUnit(
							oHopurl.oTotal.iRaw + m_oTotals.oTotal.iRaw,
							oHopurl.oTotal.iUnique + m_oTotals.oTotal.iUnique,
							oHopurl.oTotal.iConversion + m_oTotals.oTotal.iConversion
					);
			}
		}

		private void GetHopurls()
		{
			try
			{
				// A null reply is skipped, which leaves both the list and the error message empty.
				string sXmlResponse		= libSystem.csHttp.GetDocumentFromUrl(sGetHopurlStatisticsUrl());

				if (sXmlResponse != null)							GetHopurlStatisticsFromResponse(sXmlResponse);
			}

			catch (Exception ex)
			{
				// Exceptions from the request, the XML load, a missing attribute or a non-numeric
				// value all end here. Links added before the throw stay in the list.
				libSystem.CExceptionsDrain.OnException(ex);
			}
		}

		private string sGetHopurlStatisticsUrl()
		{
			// The placeholders in this template are replaced one at a time below.
			string		sUrl			= "https://hopurl.com/_api/api.aspx?cmd=~~COMMAND~~&account=~~USERNAME~~&password=~~PASSWORD~~&urlid=~~URLIDS~~";

			sUrl						= sUrl.Replace("~~COMMAND~~", "getstats");
			// The credentials are escaped so that characters such as '&' or '=' cannot split the
			// query string.
			sUrl						= sUrl.Replace("~~USERNAME~~", Uri.EscapeDataString(m_sUsername));
			sUrl						= sUrl.Replace("~~PASSWORD~~", Uri.EscapeDataString(m_sPassword));
			sUrl						= sUrl.Replace("~~URLIDS~~", libSystem.csConvert.sIntArrayToCsvString(m_iaUrlIds, '+'));

			return sUrl;
		}

		private void GetHopurlStatisticsFromResponse(string a_sXmlText)
		{
			// Line breaks are stripped before parsing, so text between elements carries no
			// newlines.
			a_sXmlText					= a_sXmlText.Replace("\n", "");
			a_sXmlText					= a_sXmlText.Replace("\r", "");

			XmlDocument			oDom			= new XmlDocument();
			// With no resolver, external DTDs or entities are not fetched while loading.
			oDom.XmlResolver					= null;
			
			oDom.LoadXml(a_sXmlText);

			XmlNodeList			oResponseNodeList		= oDom.GetElementsByTagName("response");

			if (oResponseNodeList.Count == 0)					m_sErrorMessage			= "no response";
			else
			{
				// Only the first response element is checked. If the status or reason attributes
				// are missing, the resulting exception is caught in GetHopurls.
				if (oResponseNodeList[0].Attributes["status"].Value != "success")
				{
					m_sErrorCode						= oResponseNodeList[0].Attributes["reasonid"].Value;
					m_sErrorMessage						= oResponseNodeList[0].Attributes["reasondescription"].Value;
				}
				else
				{
					// This finds url elements at any depth in the whole document, not just under
					// the response element.
					XmlNodeList		oUrlNodeList			= oDom.GetElementsByTagName("url");
					
					foreach (XmlNode oUrlNode in oUrlNodeList)
					{
						CHopurlLink				oLinkUrl					= new CHopurlLink(Convert.ToInt32(oUrlNode.Attributes["id"].Value));
						oLinkUrl.sFriendlyName								= oUrlNode.Attributes["friendlyname"].Value;
						oLinkUrl.oLink										= libSystem.CUriFactory.Create(oUrlNode.Attributes["link"].Value);
						XmlNodeList		oStatusesNodeList				= oUrlNode.ChildNodes;
						// The counters are expected inside the first child of each url element. A
						// missing first child throws here.
						XmlNodeList		oStatusNodeList					= oStatusesNodeList[0].ChildNodes;
						XmlNode			oRawStatusNode					= null;
						XmlNode			oUniqueStatusNode				= null;
						XmlNode			oConversionStatusNode			= null;

						foreach (XmlNode oStatusNode in oStatusNodeList)
						{
							switch (oStatusNode.Name)
							{
								// Element names other than these three are ignored. If one of the
								// three is absent, its node stays null and reading a period
								// throws.
								case "raw":							oRawStatusNode			= oStatusNode;				break;
								case "unique":						oUniqueStatusNode		= oStatusNode;				break;
								case "conversion":					oConversionStatusNode	= oStatusNode;				break;
							}
						}

						// Each period is an attribute with the same name on each of the three
						// counter elements. For example, today = raw["today"], unique["today"],
						// conversion["today"].
						oLinkUrl.oToday						= oGetHopurlStatisticsUnit("today", oRawStatusNode, oUniqueStatusNode, oConversionStatusNode);
						oLinkUrl.oYesterday					= oGetHopurlStatisticsUnit("yesterday", oRawStatusNode, oUniqueStatusNode, oConversionStatusNode);
						oLinkUrl.oWeekly					= oGetHopurlStatisticsUnit("weekly", oRawStatusNode, oUniqueStatusNode, oConversionStatusNode);
						oLinkUrl.oMonthly					= oGetHopurlStatisticsUnit("monthly", oRawStatusNode, oUniqueStatusNode, oConversionStatusNode);
						oLinkUrl.oYearly					= oGetHopurlStatisticsUnit("yearly", oRawStatusNode, oUniqueStatusNode, oConversionStatusNode);
						oLinkUrl.oTotal						= oGetHopurlStatisticsUnit("total", oRawStatusNode, oUniqueStatusNode, oConversionStatusNode);

						m_oHopurls.Add(oLinkUrl);
					}
				}
			}
		}

		private CHopurlStatiticsUnit oGetHopurlStatisticsUnit(string a_sUnitName, XmlNode a_oNodeRaw, XmlNode a_oNodeUnique, XmlNode a_oNodeConversion)
		{
			// A missing attribute causes a null dereference, and non-numeric text makes
			// Convert.ToInt32 throw a FormatException.
			CHopurlStatiticsUnit	oUnit					= new CHopurlStatiticsUnit(
																Convert.ToInt32(a_oNodeRaw.Attributes[a_sUnitName].Value),
																Convert.ToInt32(a_oNodeUnique.Attributes[a_sUnitName].Value),
																Convert.ToInt32(a_oNodeConversion.Attributes[a_sUnitName].Value)
																);

			return oUnit;
		}
	}
}
