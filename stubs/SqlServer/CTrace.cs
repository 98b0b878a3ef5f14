// Stands in for SQL Server's trace: with SQLSERVER_TRACE=1 in the environment, each statement and
// TDS message is written to stderr.
using System;

namespace SqlServer
{
	public static class CTrace
	{
		public static readonly bool bOn = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";

		public static void Write(string a_sLine)
		{
			if (bOn)
				Console.Error.WriteLine("[SqlServer] " + a_sLine);
		}
	}
}
