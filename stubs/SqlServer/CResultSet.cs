// Stands in for what one T-SQL statement gives back: a result set (columns and rows), or a count
// of the rows it changed.
using System.Collections.Generic;

namespace SqlServer
{
	public class CResultSet
	{
		public CResultColumn[] aColumns = null;
		public List<object[]> oaRows = new List<object[]>();
		// -1: the statement counts no rows (CREATE, SET, ...)
		public long lRowCount = -1;

		public bool bHasColumns
		{
			get { return aColumns != null; }
		}
	}
}
