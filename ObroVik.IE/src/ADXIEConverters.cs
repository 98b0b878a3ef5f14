using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace ObroVik.IE
{
	public class ADXIEForCheckingPurposesConverter : StringConverter
	{
	}

	public class ADXIEContextsConvertor : EnumConverter
	{
		public ADXIEContextsConvertor(Type type) : base(type)
		{
		}
	}

	public class ADXIEContextsEditor : UITypeEditor
	{
	}
}
