/*
 * Declares callback delegates that hand a finished plugin or query object to a listener, plus the
 * QUERY_FLAGS set of request options.
 */
using System.Drawing;

using libSystem;


namespace TalneBex
{
    public delegate void callbackToolbarQuery(CToolbarQueryPlugin a_oToolbarQueryPlugin);
	public delegate void callbackAdWordsLogin(CAdWordsLogin a_oAdWordsLogin);
	public delegate void callbackWebStats(CWebStatsPlugin a_oWebStats);
	public delegate void callbackGooglePagerank(CGooglePagerank a_oGooglePagerank);
	public delegate void callbackYahooInlinks(CYahooInlinksPlugin a_oYahooInlinks);
	public delegate void callbackAlexaData(CAlexaPlugin a_oAlexaData);
	public delegate void callbackAdWordsBidsPlugin(CAdWordsBidsPlugin a_fnCallback);
	public delegate void callbackNewsData(CNewsPlugin a_oNewsData);

	/// <summary>
	/// Each member other than NOTHING is a distinct power of two, so members combine with bitwise
	/// OR; for example AFF_STATISTICS | AFF_ADS is 9.
	/// </summary>
	public enum QUERY_FLAGS
	{
		NOTHING = 0,
		AFF_STATISTICS = 1,
		AFF_CLICKBANK_ID = 2,
		AFF_PRODUCT_IDS = 4,
		AFF_ADS = 8,
		USER_SPONSORED_AD_ENABLED = 16,
		USER_SPONSORED_AD_TEXT = 32,
		USER_SPONSORED_AD_LINK = 64,
		TOOLBAR_VERSION_ID = 128,
		AFF_UPSELL_PRODUCT_ID = 256,
		FENDELIN_VERSION_ID = 512
	};
}
