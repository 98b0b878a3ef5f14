// DbCalvoLio at work over stubs/SqlServer: creates the schema, adds a few users, versions and
// ads through the table classes and reads them back through the recordsets.
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;
using DbCalvoLio;
using libSystem;
using SqlServer;

namespace DbCalvoLio.Example
{
	public static class Program
	{
		public static int Main()
		{
			// The version queries write today's date with ToShortDateString(), read as m/d/yyyy.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			string sServer = ConfigurationManager.AppSettings["DB_server"];
			CSqlServer oServer = new CSqlServer(null);
			oServer.Start(int.Parse(sServer.Substring(sServer.IndexOf(',') + 1)));
			try
			{
				csDatabase oDb = new csDatabase();
				oDb.Connect();
				oDb.Command(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "DbCalvoLio.sql")));
				Console.WriteLine("schema created on " + sServer);

				UsersRecord oAnn = oAddUser(oDb, "ann", 0);
				UsersRecord oBen = oAddUser(oDb, "ben", oAnn.iUserId);
				oAddUser(oDb, "cat", oAnn.iUserId);
				oAddVersion(oDb, "1.0", 60, true);
				oAddVersion(oDb, "1.1", 30, true);
				oAddVersion(oDb, "1.2-beta", 10, false);
				oAddAd(oDb, oAnn.iUserId, "Ann's golf tips", 3, new DateTime(2008, 5, 2));
				oAddAd(oDb, oBen.iUserId, "Ben's diet plan", 8, new DateTime(2008, 4, 1));

				CdbUsers oUsers = new CdbUsers();
				oUsers.bLoadUsersByReferrer(oDb, oAnn.iUserId);
				Console.WriteLine("users referred by ann (" + oUsers.iLoadUserCountByReferrer(oDb, oAnn.iUserId) + "):");
				for (int i = 0; i < oUsers.nCount; i++)
					Console.WriteLine("  #" + oUsers.oRecord(i).iUserId + " " + oUsers.oRecord(i).sUsername + " signed up " + oUsers.oRecord(i).dSignupTime.ToString("yyyy-MM-dd"));

				CdbVersions oVersions = new CdbVersions();
				oVersions.bLoadLasestPublishedVersion(oDb);
				Console.WriteLine("latest published version: " + oVersions.oRecord(0).sVersionCode + " of " + oVersions.oRecord(0).dReleaseDate.ToString("yyyy-MM-dd"));
				oVersions.bLoadLasestAutoupdateVersion(oDb);
				Console.WriteLine("latest auto-update version: " + oVersions.oRecord(0).sVersionCode);

				CdbUserSponsoredAds oAds = new CdbUserSponsoredAds();
				oAds.bLoadNextSponsoredAds(oDb, 10);
				Console.WriteLine("next sponsored ads, oldest click first:");
				for (int i = 0; i < oAds.nCount; i++)
				{
					UserSponsoredAdsRecord oAd = (UserSponsoredAdsRecord)oAds.oRecord(i);
					Console.WriteLine("  user #" + oAd.iUserId + " \"" + oAd.sAdText + "\" " + oAd.iClicks + " of " + (oAd.iCreditTier1 + oAd.iCreditTier2) + " clicks");
				}

				CdbFullUserSponsoredAds oFull = new CdbFullUserSponsoredAds();
				oFull.bLoadByUserId(oDb, oBen.iUserId);
				Console.WriteLine("ben's ad with its user: " + oFull.oRecord(0).oUsersRecord.sFirstName + " " + oFull.oRecord(0).oUsersRecord.sLastName + ": " + oFull.oRecord(0).oUserSponsoredAdsRecord.sAdLink);
				oDb.Disconnect();
			}
			finally
			{
				oServer.Stop();
			}
			return 0;
		}

		private static UsersRecord oAddUser(csDatabase a_oDb, string a_sName, int a_iReferrerUserId)
		{
			UsersRecord oUser = new UsersRecord();
			oUser.Set("tb-" + a_sName, 1, char.ToUpper(a_sName[0]) + a_sName.Substring(1), "Example", a_sName, "pw-" + a_sName, true, a_iReferrerUserId, 0, 0,
				"", "Windows XP", "IE 7", "10.0.0.1", new DateTime(2008, 1, 15), "10.0.0.1", new DateTime(2008, 6, 1), "", "", "");
			oUser.Insert(a_oDb);
			return oUser;
		}

		private static VersionsRecord oAddVersion(csDatabase a_oDb, string a_sCode, int a_iDaysAgo, bool a_bAutoUpdate)
		{
			VersionsRecord oVersion = new VersionsRecord();
			oVersion.Set(a_sCode, DateTime.Today.AddDays(-a_iDaysAgo), "http://download.example/" + a_sCode, "", true, a_bAutoUpdate);
			oVersion.Insert(a_oDb);
			return oVersion;
		}

		private static UserSponsoredAdsRecord oAddAd(csDatabase a_oDb, int a_iUserId, string a_sText, int a_iClicks, DateTime a_dLastClickTime)
		{
			UserSponsoredAdsRecord oAd = new UserSponsoredAdsRecord();
			oAd.Set(a_iUserId, true, a_sText, "http://ads.example/" + a_iUserId, a_dLastClickTime, (int)CUserSponsoredAd.AD_STATUS.APPROVED, a_iClicks, a_dLastClickTime, 10, 5);
			oAd.Insert(a_oDb);
			return oAd;
		}
	}
}
