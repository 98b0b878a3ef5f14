using System;
using Microsoft.Win32;
using System.IO;
#pragma warning disable 1591

namespace CL.Text
{
	/// <summary>
	/// Supplies text read from a manifest resource embedded in an assembly. sFullFileName looks up
	/// the full resource name from a short name, and SetEmbeddedFile records the assembly and name
	/// that sText reads.
	/// </summary>
	public class CEmbeddedFileTextProvider : CTextProvider
	{
		private System.Reflection.Assembly m_oAssembly=null;
		private string m_sFileName=string.Empty;

		public CEmbeddedFileTextProvider()
		{
		}

		public CEmbeddedFileTextProvider(System.Reflection.Assembly a_oAssembly, string a_sFullFileName)
		{
			SetEmbeddedFile(a_oAssembly, a_sFullFileName);
		}

		
		/// <summary>
		/// Returns the one resource name whose first occurrence of the given name sits at its end.
		/// It returns null when none matches or when more than one does.
		/// </summary>
		public static string sFullFileName(System.Reflection.Assembly a_oAssembly, string a_sFileName)
		{
			string [] l_oFiles = a_oAssembly.GetManifestResourceNames();
			string l_sFullFileName=null;
			for(int l_nPos=0; l_nPos<l_oFiles.Length; l_nPos++)
			{
				string l_sFullName = l_oFiles[l_nPos];
				if(l_sFullName.IndexOf(a_sFileName)==l_sFullName.Length-a_sFileName.Length)
				{
					if(l_sFullFileName!=null)
						return null;
					l_sFullFileName=l_sFullName;
				}
			}
			return l_sFullFileName;
		}
		public void SetEmbeddedFile(System.Reflection.Assembly a_oAssembly, string a_sFullFileName)
		{
			m_oAssembly = a_oAssembly;
			m_sFileName = a_sFullFileName;
		}
		public override string sText()
		{
			// The resource is reopened and read in full on every call; nothing is cached.
			System.IO.Stream l_oStream = m_oAssembly.GetManifestResourceStream(m_sFileName);
			System.IO.StreamReader l_oReader = new StreamReader(l_oStream);
			string l_sText = l_oReader.ReadToEnd();
			l_oReader.Close();
			return l_sText;
		}
	}
}
#pragma warning restore 1591
