/*
 * Stores the raw, unique and conversion counts for one period and derives two percentages from
 * them. Unique is taken as a share of raw, and conversion as a share of unique, each guarded
 * against division by zero.
 */
namespace TalneBex
{
	public class CHopurlStatiticsUnit
	{
		private int			m_iRaw			= 0;
		private int			m_iUnique		= 0;
		private int			m_iConversion	= 0;

		public CHopurlStatiticsUnit(int a_iRaw, int a_iUnique, int a_iConversion)
		{
			m_iRaw			= a_iRaw;
			m_iUnique		= a_iUnique;
			m_iConversion	= a_iConversion;
		}

		public int iRaw
		{
			get { return m_iRaw; }
		}

		public int iUnique
		{
			get { return m_iUnique; }
		}

		public int iConversion
		{
			get { return m_iConversion; }
		}

		public double fUniquePercent
		{
			get
			{
				// With no raw hits the percentage is 0 rather than NaN. For example, 40 unique out
				// of 200 raw gives 40 / 200 * 100 = 20.0.
				if (m_iRaw == 0)									return 0.0;
				else return (double) m_iUnique / (double) m_iRaw * 100;
			}
		}

		public double fConversionPercent
		{
			get
			{
				// The base here is unique hits, not raw hits. For example, 5 conversions from 40
				// unique gives 12.5.
				if (m_iUnique == 0)									return 0.0;
				else return (double) m_iConversion / (double) m_iUnique * 100;
			}
		}

		public string sUniquePercent
		{
			// The "f" format uses the current culture's default decimal digits, so 12.5 is usually
			// shown as "12.50".
			get { return fUniquePercent.ToString("f"); }
		}

		public string sConversionPercent
		{
			get { return fConversionPercent.ToString("f"); }
		}
	}
}
