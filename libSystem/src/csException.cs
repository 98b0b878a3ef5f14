using System;

namespace libSystem
{
	/// <summary>
	/// Summary description for Exception.
	/// </summary>
	public class csException
	{
		public csException()
		{
		}

		/// <summary>
		/// Always throws a plain Exception carrying the given message.
		/// </summary>
		public static void Throw(string message)
		{
			throw new Exception(message);
		}

		public static void ThrowOnDebug(Exception e)
		{
			throw e;
		}
	}
}
