/*
 * Typed settings wrappers over CEPTAppData: each derived class converts its Value to and from the
 * string the base class stores under one key. The base class holds the key and a default string; a
 * plain read that returns {NOT_INITIALIZED} writes the default back and returns it, and an
 * encrypted read does the same when CEPTAppData throws. The int and boolean getters also recover
 * from unparsable stored text by rewriting the default.
 */
using System;


namespace TalneBex
{
	public class CSettingsKeyValue
	{
		private String m_sKey = String.Empty;
		private String m_sDefault = String.Empty;

		protected CSettingsKeyValue(String a_sKey)
		{
			m_sKey = a_sKey;
		}

		protected CSettingsKeyValue(String a_sKey, String a_sDefault)
		{
			m_sKey = a_sKey;
			m_sDefault = a_sDefault;
		}

		protected String GetDefaultValue()
		{
			return(this.m_sDefault);
		}

		protected void SetDefaultValue(String a_sDefault)
		{
			this.m_sDefault = a_sDefault;
		}

		protected void SetValue(String a_sValue)
		{
			CEPTAppData.SetValue(m_sKey, a_sValue);
		}

		protected String GetValue()
		{
			String sTemp = CEPTAppData.GetValue(m_sKey);

			// The sentinel marks an unset key; storing the default here means later reads find a
			// real value.
			if(sTemp == "{NOT_INITIALIZED}")
			{
				CEPTAppData.SetValue(m_sKey, m_sDefault);
				return(m_sDefault);
			}

			return(sTemp);
		}

		protected void SetEncryptedValue(String a_sValue)
		{
			CEPTAppData.SetEncryptedValue(m_sKey, a_sValue);
		}

		protected String GetEncryptedValue()
		{
			try
			{
				String sValue = CEPTAppData.GetEncryptedValue(m_sKey);
				return(sValue);
			}
			catch
			{
				// Any exception from the encrypted read is handled by storing the default
				// encrypted, so the entry holds the default afterwards.
				CEPTAppData.SetEncryptedValue(m_sKey, m_sDefault);
				return(m_sDefault);
			}
		}
	}



	public class CIntSettings : CSettingsKeyValue
	{
		public CIntSettings(String a_sKey, int a_iDefault) : base(a_sKey,a_iDefault.ToString()) {}
		public int Value
		{
			get
			{
				try
				{
					return(Convert.ToInt32(GetValue()));
				}
				catch
				{
					// Stored text that is not an integer, such as "abc" with default 5, is
					// overwritten with "5" and the re-read returns 5; an unparsable default would
					// still throw.
					SetValue(GetDefaultValue());
					return(Convert.ToInt32(GetValue()));
				}
			}
			set
			{
				SetValue(value.ToString());
			}
		}
	}



	public class CStringSettings : CSettingsKeyValue
	{
		public CStringSettings(String a_sKey, String a_sDefault) : base(a_sKey,a_sDefault.ToString()) {}
		public String Value
		{
			get
			{
				return(Convert.ToString(GetValue()));
			}
			set
			{
				SetValue(value.ToString());
			}
		}
	}



	public class CDateTimeSettings : CSettingsKeyValue
	{
		public CDateTimeSettings(String a_sKey, DateTime a_sDefault) : base(a_sKey,a_sDefault.ToString()) {}
		public DateTime Value
		{
			get
			{
				// The default and stored values both pass through DateTime.ToString and
				// Convert.ToDateTime, which use the current culture; a failed parse is not caught
				// here.
				return(Convert.ToDateTime(GetValue()));
			}
			set
			{
				SetValue(value.ToString());
			}
		}
	}



	public class CPasswordSettings : CSettingsKeyValue
	{
		public CPasswordSettings(String a_sKey, String a_sDefault) : base(a_sKey,a_sDefault.ToString()) {}
		public String Value
		{
			get
			{
				return(Convert.ToString(GetEncryptedValue()));
			}
			set
			{
				SetEncryptedValue(value.ToString());
			}
		}
	}



	public class CBooleanSettings : CSettingsKeyValue
	{
		public CBooleanSettings(String a_sKey, Boolean a_bDefault) : base(a_sKey, a_bDefault.ToString()) {}
		public Boolean Value
		{
			get
			{
				try
				{
					return(Convert.ToBoolean(GetValue()));
				}
				catch
				{
					// Boolean.ToString writes "True" or "False", which Convert.ToBoolean reads
					// back; other stored text is replaced by the default.
					SetValue(GetDefaultValue());
					return(Convert.ToBoolean(GetValue()));
				}
			}
			set
			{
				SetValue(value.ToString());
			}
		}
	}



	public class CIntArraySettings : CSettingsKeyValue
	{
		/// <summary>
		/// The default "0" makes an unset list read back empty, as the CSV reader drops zeros.
		/// </summary>
		public CIntArraySettings(String a_sKey) : base(a_sKey, "0") {}
		public int[] Value
		{
			get
			{
				return(libSystem.csConvert.iaCsvStringToIntArray(GetValue()));
			}
			set
			{
				SetValue(libSystem.csConvert.sIntArrayToCsvString(value));
			}
		}
	}
}
