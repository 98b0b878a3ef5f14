using System;
using System.Globalization;

namespace ObroVik.IE
{
	public static class Globals
	{
		public static bool CompareOBDELIXStrings(this string sFirst, string sSecond)
		{
			return string.Compare(sFirst, sSecond, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public static int IndexOfOBDELIXString(string sText, string sValue)
		{
			return sText.IndexOf(sValue, StringComparison.OrdinalIgnoreCase);
		}

		public static string ToUpperOBDELIXString(this string sText)
		{
			return sText.ToUpper(CultureInfo.InvariantCulture);
		}

		public static char ToUpperOBDELIXChar(char cValue)
		{
			return char.ToUpper(cValue, CultureInfo.InvariantCulture);
		}

		public static bool IsTabbedBrowsingEnabled()
		{
			return ReadTabbedBrowsingValue("Enabled");
		}

		public static bool IsQuickTabsEnabled()
		{
			return ReadTabbedBrowsingValue("QuickTabsEnabled");
		}

		private static bool ReadTabbedBrowsingValue(string sName)
		{
			using (OBDELIXRegistry oKey = OBDELIXRegistry.CurrentUser.OpenKey(@"Software\Microsoft\Internet Explorer\TabbedBrowsing", false))
			{
				if (oKey.CurrentKey == null)
					return false;
				return Convert.ToInt32(oKey.CurrentKey.GetValue(sName, 0)) == 1;
			}
		}
	}
}
