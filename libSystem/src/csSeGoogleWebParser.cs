/*
 * Pulls search result entries (link, title, description) and the reported total result count out
 * of a results page's HTML. ParseDocument first reads the total, then splits the HTML on '<' so
 * each piece begins with a tag name, and walks the pieces with a small state machine. A "p
 * class=g" piece opens a result, the next "a" piece gives link and title, and the next "font"
 * piece gives the description; the result is then stored and the machine waits for the next
 * opening piece. Parsing stops once maxRes results are collected.
 */
using System;
using System.Collections;
using System.Text;

namespace libSystem
{
	public class csSeGoogleWebParser
	{
		string mName = String.Empty;
		int mIndex = -1;
		private enum State {NOTHING, P, A, TABLE, TD, FONT, FONT1};
		/// <summary>
		/// Result cap checked at the top of each loop pass; at 0 ParseDocument returns an empty
		/// list.
		/// </summary>
		int maxcsSearchEngineResults = 0;

		/// <summary>
		/// Only set when the count marker is found, so a page without it leaves the value from an
		/// earlier call.
		/// </summary>
		long m_se_specified_results = 0;

		public csSeGoogleWebParser(string name, int index, int maxRes)
		{
			mName = name;
			mIndex = index;
			maxcsSearchEngineResults = maxRes;
		}

		public long SearchEngineSpecifiedResults
		{
			get
			{
				return m_se_specified_results;
			}
		}

		/// <summary>
		/// Reads the digits between the marker and the next "&lt;/b&gt;" and strips commas, e.g.
		/// "1,230,000" becomes 1230000.
		/// </summary>
		private void extract_se_speified_results(string htmlcode)
		{
			string start  ="</b> of about <b>";
			string end = "</b>";
			int start_pos = htmlcode.IndexOf(start);
			if(start_pos >= 0)
			{
				int end_pos = start_pos + start.Length;
				int end_num = htmlcode.IndexOf(end, end_pos);
				string se_res = htmlcode.Substring(end_pos , end_num - end_pos);
				se_res = se_res.Replace(",", "");
				m_se_specified_results = Convert.ToInt64(se_res);
			}
		}

		public ArrayList ParseDocument(string htmlcode)
		{
			extract_se_speified_results(htmlcode);

			State curstate = State.NOTHING;

			ArrayList outlist = new ArrayList();

			// Split drops the '<' itself, so the loops below put it back when rebuilding title and
			// description HTML.
			string [] tags = htmlcode.Split('<');
			csSeResult searchresult = new csSeResult();
			int pos = 0;
			StringBuilder stringBuilder = new StringBuilder();
			pos = 0;

			for(pos = 0; pos < tags.Length; pos++)
			{
				if(outlist.Count >= maxcsSearchEngineResults)
					break;

				string tag = tags[pos];

				switch(curstate)
				{
					case State.NOTHING:

						if(tag.StartsWith("p class=g"))
						{
							{
									curstate = State.P;
                            
									searchresult = new csSeResult();

									stringBuilder = new StringBuilder();
							}
						}
						break;

					case State.P:

						if(tag.StartsWith("a"))
						{
							curstate = State.A;
								
							string [] linksplit = tag.Split('>');
							tag = linksplit[0];

							stringBuilder.Append(linksplit[1]);
							tag = tag.Remove(0, 8);
							tag = tag.Remove(tag.Length-1, 1);
							int httpPos = tag.IndexOf("http");
							string refref = httpPos >= 0 ? tag.Substring(httpPos) : tag;
							string [] refsplit = refref.Split('"');
							tag = refsplit[0];

							searchresult.LinkRefference = tag;

							pos++;
							tag = tags[pos];

							// Gathers the rest of the title until the closing anchor; pos is left
							// on the "/a>" piece, which the for loop's increment then skips.
							while(pos < tags.Length && !tags[pos].StartsWith("/a>"))
							{
								tag = tags[pos].Insert(0,"<");
								stringBuilder.Append(tag);
								pos++;
							}

							searchresult.LinkTitle = stringBuilder.ToString();
						}
						break;

					case State.A:

						if(tag.StartsWith("font"))
						{
							curstate = State.FONT;
							stringBuilder = new StringBuilder();
							pos++;
							while(pos < tags.Length && !tags[pos].StartsWith("br>"))
							{
								tag = tags[pos].Insert(0,"<");
								stringBuilder.Append(tag);
								pos++;
							}
							searchresult.Description = stringBuilder.ToString();
							outlist.Add(searchresult);
							curstate = State.NOTHING;
						}
						break;

					case State.FONT:
						break;
					default:
						break;
				}
			}
			return outlist;
		}

		private int handleStartTag(string tag)
		{
			return 0;
		}

		public string GetName()
		{
			return mName;
		}

		public int GetIndex()
		{
			return mIndex;
		}
	}
}
