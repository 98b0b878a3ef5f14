namespace TalneBex.Tests
{
	/// <summary>
	/// The checksum as CGooglePagerank's comments describe it, worked in unsigned 32-bit
	/// arithmetic: a and b start at 0x9E3779B9 and c at the initial value 0xE6359A60
	/// (3862272608); each block of 12 values adds four values to a, b and c in turn at 0, 8, 16
	/// and 24 bits and is mixed; then c gets the total length, the tail is added in the same
	/// positions (c's lowest byte left to the length) and a last mix gives c.
	/// </summary>
	public static class CPagerankChecksum
	{
		private static void Mix(ref uint a, ref uint b, ref uint c)
		{
			a -= b; a -= c; a ^= c >> 13;
			b -= c; b -= a; b ^= a << 8;
			c -= a; c -= b; c ^= b >> 13;
			a -= b; a -= c; a ^= c >> 12;
			b -= c; b -= a; b ^= a << 16;
			c -= a; c -= b; c ^= b >> 5;
			a -= b; a -= c; a ^= c >> 3;
			b -= c; b -= a; b ^= a << 10;
			c -= a; c -= b; c ^= b >> 15;
		}

		private static uint uWord(string s, int k)
		{
			return (uint)s[k] + ((uint)s[k + 1] << 8) + ((uint)s[k + 2] << 16) + ((uint)s[k + 3] << 24);
		}

		public static int iChecksum(string a_sText)
		{
			uint a = 0x9E3779B9, b = 0x9E3779B9, c = 0xE6359A60;
			int k = 0;
			for (; a_sText.Length - k >= 12; k += 12)
			{
				a += uWord(a_sText, k);
				b += uWord(a_sText, k + 4);
				c += uWord(a_sText, k + 8);
				Mix(ref a, ref b, ref c);
			}
			c += (uint)a_sText.Length;
			int iTail = a_sText.Length - k;
			for (int i = 0; i < iTail; i++)
			{
				uint uValue = a_sText[k + i];
				if (i < 4) a += uValue << (8 * i);
				else if (i < 8) b += uValue << (8 * (i - 4));
				else c += uValue << (8 * (i - 7));
			}
			Mix(ref a, ref b, ref c);
			return unchecked((int)c);
		}
	}
}
