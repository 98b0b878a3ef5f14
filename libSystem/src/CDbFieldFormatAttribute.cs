/*
 * Parses a field-format spec such as "chopped(20)" or "right" into an upper-cased name and an
 * optional parameter. The parsed spec can then say whether it is an alignment, map alignments to
 * CHtmlTable.EAlign, and format cell values. An empty spec gives an empty name, which every method
 * treats as plain pass-through. Any other unknown name gets past the constructor but throws when
 * used.
 */
using System;
using System.Text.RegularExpressions;

namespace libSystem
{
	public class CDbFieldFormatAttribute
	{
		#region Fields
		private string m_sName = string.Empty;
		private	string m_sParams = string.Empty;

		#endregion

		#region Construction

		public CDbFieldFormatAttribute(string a_sAttribute)
		{
			// empty attribute

			if (a_sAttribute == string.Empty) return;
						
			// validate attribute format

			Match oMatch =  Regex.Match(a_sAttribute, @"^([a-zA-Z]+)(\((.*)\))?$");

			if (!oMatch.Success)
			{			
				throw new Exception("Invalid format - '"+a_sAttribute+"'");
			}

			m_sName		= oMatch.Groups[1].ToString().ToUpper();	
			m_sParams	= oMatch.Groups[3].ToString();
		}

		#endregion

		public string sName() { return m_sName; }
		public string sParams() { return m_sParams; }

		public bool bIsAlign()
		{
			switch (m_sName)
			{
				case "":
				case "CURRENCY":
                case "CHOPPED":
					return false;

				case "CENTER":
				case "RIGHT":
				case "LEFT":
					return true;
			}

			throw new Exception("Unknwon field format - "+m_sName);
		}

		public CHtmlTable.EAlign eAlign()
		{
			if (!bIsAlign())
			{
				throw new Exception("BUG - non align attribute");
			}

			switch (m_sName)
			{
				case "CENTER":
					return CHtmlTable.EAlign.e_Center;

				case "LEFT":
					return CHtmlTable.EAlign.e_Left;

				case "RIGHT":
					return CHtmlTable.EAlign.e_Right;
			}

			throw new Exception("Unknwon field format - "+m_sName);
		}

		public string sFormat(string a_sValue)
		{
			switch (m_sName)
			{		
				case "":
				case "CENTER":
				case "RIGHT":
				case "LEFT":
					return a_sValue;

				case "CURRENCY":
					double dVal = csConvert.ToDouble(a_sValue);
					return "$"+dVal.ToString("f");

				case "CHOPPED":
				{
					// This is the cut used when no parameter is given. With params "3", "abcdef"
					// becomes "abc...", and values no longer than the limit come back unchanged.
					int iMaxLength = 50;

					if (m_sParams != string.Empty)
					{
						iMaxLength = csConvert.ToInt32(m_sParams);
					}

					if (a_sValue.Length > iMaxLength)
					{
						return a_sValue.Substring(0, iMaxLength)+"...";
					}

					return a_sValue;
				}
			}

			throw new Exception("Unknwon field format - "+m_sName);
		}
	}
}
