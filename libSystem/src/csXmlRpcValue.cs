/*
 * Base for XML-RPC values, each of which renders itself through ToXml.
 */
namespace libSystem
{
	public abstract class csXmlRpcValue
	{
		public csXmlRpcValue()
		{
		}

		public abstract string ToXml();
	}
}
