/*
 * Holds a keyword phrase with its count, flags and a popularity figure. CheckPopularity fills the
 * popularity figure from a web lookup and then reports back through the assigned callback.
 */
namespace libSystem.Utils.Keywords
{
	public delegate void DelegatePopularity(object sender);

	/// <summary>
	/// Holds the info about phrase
	/// </summary>
	public class Phrase
	{
		private string m_Name = string.Empty;
		private string m_DigURL = string.Empty;
		private int m_Count = 0;
		private long m_Popularity = 0;
		private bool m_Dug = false;
		private bool m_Enabled = true;
		private DelegatePopularity m_DelegatePopularity = null;

		/// <summary>
		/// Constructs phrase object
		/// </summary>
		public Phrase()
		{
		}
        public Phrase(string name)
        {
            m_Name = name;
        }

		/// <summary>
		/// Calls the lookup up to ten times and stops at the first positive result. The phrase is
		/// wrapped in double quotes. A result below one is stored as zero.
		/// </summary>
		public void CheckPopularity()
		{
			long popularity = 0;
			for(int n = 0; n < 10; n++)
			{
				popularity = CWebServices.lGetGooglePhrasePopularity("\""+Name+"\"");
				if(popularity > 0)
					break;
			}
			if(popularity < 1)
				Popularity = 0;
			else
				Popularity = popularity;
			// Callback must be assigned first; with no delegate set, this call throws
			// NullReferenceException.
			m_DelegatePopularity(this);
		}

		/// <summary>
		/// Gets/Sets name
		/// </summary>
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// Gets/Sets DigURL
		/// </summary>
		public string DigURL
		{
			get { return m_DigURL; }
			set { m_DigURL = value; }
		}

		/// <summary>
		/// Gets/Sets Count
		/// </summary>
		public int Count
		{
			get { return m_Count; }
			set { m_Count = value; }
		}

		/// <summary>
		/// Gets/Sets Popularity
		/// </summary>
		public long Popularity
		{
			get { return m_Popularity; }
			set { m_Popularity = value; }
		}

		/// <summary>
		/// Gets/Sets Dug
		/// </summary>
		public bool Dug
		{
			get { return m_Dug; }
			set { m_Dug = value; }
		}

		/// <summary>
		/// Gets/Sets Enabled
		/// </summary>
		public bool Enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		/// <summary>
		/// Sets DelegatePopularity
		/// </summary>
		public DelegatePopularity Callback
		{
			set { m_DelegatePopularity = value; }
		}
	}
}
