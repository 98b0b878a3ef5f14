/*
 * A link whose target comes from an action string, passed to the base class's SetActionLink when
 * the object is built.
 */
using System.Management;

namespace libSystem
{
	public class CHtmlActionLink : CHtmlLink
	{
		public CHtmlActionLink( string a_sTitle, string a_sAction ) : base(a_sTitle)
		{
			SetActionLink( a_sAction );
		}
	}
}
