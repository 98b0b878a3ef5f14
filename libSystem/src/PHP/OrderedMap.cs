using System.Collections.Specialized;

namespace PHP
{
	public class OrderedMap : OrderedDictionary
	{
	}
}
