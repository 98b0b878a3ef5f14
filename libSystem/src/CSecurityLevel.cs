using System;

namespace libSystem
{
	/// <summary>
	/// Summary description for CSecurityLevel.
	/// </summary>
	[Serializable]
	public class CSecurityLevel
	{
		public const int SYSTEM_ADMIN = 0;
		public const int GUEST        = 999;
		

		/// <summary>
		/// Only holds the level constants; an instance carries no state.
		/// </summary>
		public CSecurityLevel(){ }
	}
}
