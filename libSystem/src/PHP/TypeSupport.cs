namespace PHP
{
	public class TypeSupport
	{
		public static double ToDouble(long a_lValue)
		{
			return a_lValue;
		}

		public static int ToInt32(long a_lValue)
		{
			return unchecked((int)a_lValue);
		}
	}
}
