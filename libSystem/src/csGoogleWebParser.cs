/*
 * Splits a search-results HTML page into result blocks that start with "<p class=g>". Each block
 * becomes a csSeResult holding the link URL, title, description and trailing link text.
 * ParseDocument repeatedly cuts the first block out of the content and passes it to ParseResult,
 * which relies on ExtractLinkURL and GetSubString. Blocks lacking a URL, anchor or title are
 * dropped.
 */
using System;
using System.Collections;

namespace libSystem
{
	public class csGoogleWebParser
	{
		public csGoogleWebParser()
		{
		}		

        public ArrayList ParseDocument(string content)
		{
			ArrayList results = new ArrayList();
			int pFrom=-1;
			int pTo=-1;
			int pEnd =-1;
						
			do
			{
				pFrom=content.IndexOf("<p class=g>");	

				if(pFrom<0)
				{
					break;
				}

				// Searching from pFrom+10 skips the marker just found. The last block ends at
				// "</font><nobr>" instead, and if neither is found the loop stops.
				pTo=content.IndexOf("<p class=g>", pFrom+10);

				if(pTo<0)
				{
					pTo=content.IndexOf("</font><nobr>", pFrom);

					if(pTo<0)
					{
						break;
					}
				}
				 
				pEnd= pTo-pFrom;

				if(pEnd<=1)
				{
					break;
				}

				string temp = content.Substring(pFrom, pEnd);				
				// Removing the block, and any identical copy of it, lets the next IndexOf find the
				// following block.
				content = content.Replace(temp, string.Empty);

                csSeResult r = ParseResult(temp);
				if(r!=null)
				    results.Add(r);
			}
			while(!pFrom.Equals(-1) && !pTo.Equals(-1));

			return results;	
		}

        private csSeResult ParseResult(string text)
		{
			csSeResult result = new csSeResult();

			int pFrom =-1;
			int pTo	=-1;
			string temp = string.Empty;
			
			// Parse for link
			temp = ExtractLinkURL(text);
				
			if(temp==null)
				return null;
				
			result.LinkRefference = temp;			
			temp = @"<a ";			
			
			if((pFrom=text.IndexOf(temp))<0)
				return null;				
			
			if( (pTo=text.IndexOf(@">", pFrom+temp.Length))<0 )
				return null;			
			
			// The text now starts at the ">" that closes the first anchor tag, so the title is
			// whatever lies between it and "</a".
			text=text.Substring(pTo);

			// Parse for Title
			result.LinkTitle=GetSubString(text, @">", @"</a");						

			if(result.LinkTitle.Equals(string.Empty))
				return null;
				
			// parse for Description
			temp = GetSubString(text, @"<td class=j><font size=-1>", @"<font");

			if(temp.Equals(string.Empty))
				temp = GetSubString(text, @"<br><font size=-1>", @"<font");				
			
			result.Description = temp;

			// Parse for end link (if any)
			temp = GetSubString(text, @"<font color=#008000>", @"</font");
			result.EndLink=temp;			
				

			return result;
		}

		private string ExtractLinkURL(string text)
		{
			int pFrom=0; 
			int pTo=0;

			// beginning of url
			pFrom=text.IndexOf(@"http://");

			if(pFrom<0)
				return null;

			pTo= text.IndexOf(@"""", pFrom);

			if(pTo<0)
				return null;
            
			return text.Substring(pFrom, pTo-pFrom);
		}

		private string GetSubString(string text, string startVal, string endVal)
		{
			int pFrom =-1;
			int pTo =-1;

			try
			{
				pFrom=text.IndexOf(startVal);

				if(pFrom.Equals(-1))
					return string.Empty;
				
				pFrom+=startVal.Length;

				pTo=text.IndexOf(endVal, pFrom);

				if(pTo.Equals(-1))
					return string.Empty;

				int length = pTo-pFrom;
				
				// Values of zero or one character count as missing, so a one-letter title causes
				// the whole result to be dropped.
				if(length<=1)
					return string.Empty;

				return text.Substring(pFrom, length);				
			}
			catch(Exception e)
			{
				CExceptionsDrain.OnException(e);
				Console.WriteLine(e.ToString());
				return string.Empty;
			}
		}
	}
}
