// Stands in for the SQL Server service (sqlservr.exe):
//   mono SqlServer.exe --port 14330 --db /tmp/x.sqlite [--schema file.sql]
// prints "listening PORT" once connections are accepted, then serves until killed.
using System;
using System.Threading;

namespace SqlServer
{
	public static class Program
	{
		public static int Main(string[] a_saArgs)
		{
			int iPort = 14330;
			string sDb = null;
			string sSchema = null;
			for (int i = 0; i < a_saArgs.Length; i++)
			{
				string sValue = i + 1 < a_saArgs.Length ? a_saArgs[i + 1] : null;
				switch (a_saArgs[i])
				{
					case "--port": iPort = int.Parse(sValue); i++; break;
					case "--db": sDb = sValue; i++; break;
					case "--schema": sSchema = sValue; i++; break;
					default:
						Console.Error.WriteLine("usage: SqlServer.exe [--port 14330] [--db file.sqlite] [--schema file.sql]");
						return 2;
				}
			}

			CSqlServer oServer = new CSqlServer(sDb);
			if (sSchema != null)
			{
				try
				{
					oServer.RunScriptFile(sSchema);
				}
				catch (Exception x)
				{
					Console.Error.WriteLine("schema " + sSchema + ": " + x.Message);
					return 1;
				}
			}
			oServer.Start(iPort);
			Console.WriteLine("listening " + oServer.iPort);
			Console.Out.Flush();
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
