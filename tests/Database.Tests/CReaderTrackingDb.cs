using System.Data.SqlClient;
using libSystem;

namespace Database.Tests
{
	/// <summary>
	/// A csDatabase that keeps the last reader it handed out, so that a test can see whether its
	/// caller closed it.
	/// </summary>
	public class CReaderTrackingDb : csDatabase
	{
		public SqlDataReader oLastReader = null;

		public override SqlDataReader DataReader(string cmdText)
		{
			oLastReader = base.DataReader(cmdText);
			return oLastReader;
		}
	}
}
