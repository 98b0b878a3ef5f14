using System;

namespace ObroVik.IE
{
	public class ADXIEExternalException : Exception
	{
		public ADXIEExternalException(Exception oInner) : base(oInner.Message, oInner)
		{
		}

		public static ADXIEExternalException Wrap(Exception oException)
		{
			return new ADXIEExternalException(oException);
		}
	}
}
