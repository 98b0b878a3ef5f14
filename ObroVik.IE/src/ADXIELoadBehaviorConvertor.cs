using System;
using System.ComponentModel;

namespace ObroVik.IE.Designtime
{
	public class ADXIELoadBehaviorConvertor : EnumConverter
	{
		public ADXIELoadBehaviorConvertor(Type type) : base(type)
		{
		}
	}
}
