/**************************************************************/

namespace libSystem
{
	public static class CMath
	{
		/// <summary>
		/// Needs at least one argument, because the first element seeds the maximum; an empty array
		/// throws.
		/// </summary>
		public static int Max(params int[] a_iInts)
		{
			int iMax = a_iInts[0];
			for(int i=1; i<a_iInts.Length; i++)
			{
				if(a_iInts[i] > iMax)
					iMax = a_iInts[i];
			}
			return iMax;
		}

	}
}
