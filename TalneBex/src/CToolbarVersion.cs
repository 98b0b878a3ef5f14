/*
 * Describes one toolbar version by its id, code and an optional download URL, with a type enum
 * kept beside it.
 */
namespace TalneBex
{
	public class CToolbarVersion
	{
		public enum TYPE
		{
			PUBLISHED,
			AUTO_UDPATE
		}

		private int m_iId = 0;
		public int iId
		{
			get { return m_iId; }
		}

		private string m_sCode = string.Empty;
		public string sCode
		{
			get { return m_sCode; }
		}

		private string m_sDownloadUrl = string.Empty;
		public string sDownloadUrl
		{
			get { return m_sDownloadUrl; }
		}

		/// <summary>
		/// This overload leaves the download URL as an empty string.
		/// </summary>
		public CToolbarVersion(int a_iId, string a_sCode)
		{
			m_iId = a_iId;
			m_sCode = a_sCode;
        }

		public CToolbarVersion(int a_iId, string a_sCode, string a_sDownloadUrl)
		{
			m_iId = a_iId;
			m_sCode = a_sCode;
			m_sDownloadUrl = a_sDownloadUrl;
		}
	}
}
