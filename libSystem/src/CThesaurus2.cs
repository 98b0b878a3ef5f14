/*
 * A dictionary that maps words to synonyms, filled from comma-separated lines read from an
 * embedded resource or from a file; AppendDictionary merges further files into it. On each line
 * the first field is the word and the second holds the synonyms, separated by '|', with all quotes
 * removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace libSystem
{
	public class CThesaurus2 : Dictionary<string, string[]>
	{
		public CThesaurus2()
		{
			LoadEmbededFile();
		}


		public CThesaurus2( string a_sDbFile )
		{
			StreamReader oReader = new StreamReader( a_sDbFile );
			PopulateDictionary( oReader );
		}


		public void AppendDictionary( string a_sDbFile )
		{
			StreamReader oReader = new StreamReader( a_sDbFile );
			PopulateDictionary( oReader );
		}


		public string sGenerateSynonimText( string a_sText, int a_iReplacementPercent )
		{
			string sText = a_sText;

			return sText;
		}


		private void PopulateDictionary( StreamReader a_oReader )
		{
			string sLine;
			

			while( (sLine=a_oReader.ReadLine()) != null )
			{
				string[] saLine = sLine.Split( new char[]{ ',' } );
				// Lines with fewer than two fields are ignored, and any fields after the second
				// are dropped.
				if( saLine.Length < 2 )
				{
					continue;
				}

				string sWord = saLine[0].Replace( "\"", string.Empty );
				string[] saSynonims = saLine[1].Replace( "\"", string.Empty ).Split( new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries );

				// skip small words
				if( sWord.Length <= 3 )
				{
					continue;
				}


				// if word exists in the dictionary then
				// just merge the existing list of words
				// with the new ones avoiding duplicates
				if( ContainsKey( sWord ) )
				{
					// Merging trims each new synonym and skips blanks and entries already present.
					// For example, existing [big, large] plus "large|huge" gives [big, large,
					// huge]. A word's first entry is stored without trimming.
					string[] oaPrev = this[sWord];
					List<string> oList = new List<string>( oaPrev );

					foreach( string s in saSynonims )
					{
						string sTrimmed = s.Trim();
						if( sTrimmed == string.Empty )
						{
							continue;
						}

						if( !oList.Contains( sTrimmed ) )
							oList.Add( sTrimmed );
					}

					this[sWord] = oList.ToArray();
				}
				else
					Add( sWord, saSynonims );
			}

			// The reader is closed here, so the caller hands ownership of it to this method.
			a_oReader.Close();
		}


		private void LoadEmbededFile()
		{
			Assembly oAssembly = Assembly.GetExecutingAssembly();
			// A missing resource gives a null stream, and the StreamReader constructor then
			// throws.
			Stream oResource = oAssembly.GetManifestResourceStream( "libSystem.Thesaurus.Thesaurus2.txt" );
			StreamReader oReader = new StreamReader( oResource );
		
			PopulateDictionary( oReader );
		}
	}
}
