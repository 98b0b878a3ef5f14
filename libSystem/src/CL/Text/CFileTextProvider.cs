/*
 * Supplies the full text of a file through the CTextProvider contract, reading the file anew on
 * each sText call.
 */
using System.IO;

namespace CL.Text
{
	/// <summary>
	/// Provides text from file
	/// </summary>
	public class CFileTextProvider:CTextProvider
	{
		/// <summary>
		/// Stays empty after the parameterless constructor, so SetFileName has to be called before
		/// sText.
		/// </summary>
		private	string m_sFileName = string.Empty;

		public CFileTextProvider()
		{
		}

		public CFileTextProvider(string a_sFileName)
		{
			SetFileName(a_sFileName);
		}

		public virtual void SetFileName(string a_sFileName)
		{
			m_sFileName	= a_sFileName;	
		}

		public override string sText()
		{
			StreamReader oReader = new StreamReader(m_sFileName);
			string result =	 oReader.ReadToEnd();

			oReader.Close();

			return result;
		} 
	}
}
