namespace CL.Text
{
	/// <summary>
	/// Provides text
	/// </summary>
	public abstract class CTextProvider
	{
		/// <summary>
		/// Returns the full text; an implementation may reread its source on each call.
		/// </summary>
		public abstract string sText();
	}
}
