using System.Collections;

namespace libSystem.Utils.Keywords
{
	public interface IKeywordsParser
	{
		ArrayList GetResults(string a_sPhrase);
		void SetDigsLeft();
		string URL { get; }
		string User { get; set; }
		string Password { get; set; }
		int DigsRemaining { get; }
	}
}
