/*
 * Wraps one SQL Server connection with a shared command and a tracked data reader. The connection
 * string comes either from the DB_server, DB_database, DB_uid and DB_pwd app settings or from a
 * subclass constructor. Connect must run before any query. Each query method first closes the
 * reader returned by the previous call, because one connection serves a single open reader.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;

namespace libSystem
{
	public class csDatabase
	{
		private SqlConnection		m_cnn	= null;
		private SqlCommand			m_cmd	= null;
		private SqlDataReader		m_dr	= null;

		private string m_connection_string		= string.Empty;

		public csDatabase()
		{
			BuildConnectionString(
                    System.Configuration.ConfigurationManager.AppSettings["DB_server"],
                    System.Configuration.ConfigurationManager.AppSettings["DB_database"],
                    System.Configuration.ConfigurationManager.AppSettings["DB_uid"],
                    System.Configuration.ConfigurationManager.AppSettings["DB_pwd"]);
        }

        protected csDatabase(string dsn, string uid, string pwd)
		{
			BuildConnectionString(dsn, uid, pwd);

		}
		
		protected csDatabase(string server, string database, string uid, string pwd)
		{
			BuildConnectionString(server, database, uid, pwd);
		}
		
		~csDatabase()
		{
			Disconnect();
		}

		protected void BuildConnectionString(string dsn, string uid, string pwd)
		{
			// The three-argument form omits the database key: ("srv","u","p") gives
			// "server=srv;UID=u;PWD=p".
			m_connection_string =	"server=" + dsn +
				";UID=" + uid + 
				";PWD=" + pwd;
		}

		protected void BuildConnectionString(string server, string database, string uid, string pwd)
		{
			m_connection_string =	"server=" + server + 
				";database=" + database + 
				";UID=" + uid +
				";PWD=" + pwd;
		}
		public void Connect()
		{
			// The old connection is dropped first, so calling Connect twice leaves only the new
			// one open.
			Disconnect();

			m_cnn 						= new SqlConnection();
			m_cnn.ConnectionString		= m_connection_string;

			m_cnn.Open();

			m_cmd			= new SqlCommand();
			m_cmd.Connection= m_cnn;
		}

		public bool IsConnected
		{
			get
			{
				try
				{
					// Before Connect or after Disconnect, m_cnn is null. The resulting exception
					// goes to CExceptionsDrain and false is returned.
					if(m_cnn.State == ConnectionState.Open)
						return true;
					else
						return false;
				}catch(Exception x)
				{
					CExceptionsDrain.OnException(x);
					return false;
				}
			}
		}
		public void Disconnect()
		{
			if(m_cmd != null)
				m_cmd = null;
			
			try
			{
				if(m_cnn != null && m_cnn.State == ConnectionState.Open)
					m_cnn.Close();
			}
			catch(Exception x)
			{
				CExceptionsDrain.OnException(x);
				System.Console.WriteLine(x.ToString());
			}
			finally
			{
				// m_cnn is cleared even when Close fails, so a later Connect always starts fresh.
				m_cnn = null;
			}
		}


        public virtual int Command(string cmdText)
        {
            close_data_reader();

            m_cmd.CommandText = cmdText;
            return m_cmd.ExecuteNonQuery();
        }

        public virtual int Command(SqlCommand command)
        {
            // A command that already has a connection runs as given, and the tracked reader is
            // left open.
            if (command.Connection == null)
            {
                command.Connection = m_cnn;
                close_data_reader();
            }
            return command.ExecuteNonQuery();
        }

        public virtual SqlDataReader DataReader(string cmdText)
        {
            close_data_reader();

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = m_cnn;
            cmd.CommandText = cmdText;

            // The reader is kept in m_dr so the next query can close it. Callers must finish
            // reading before issuing another query.
            m_dr = cmd.ExecuteReader();

            return m_dr;
        }

        public virtual SqlDataReader DataReader(SqlCommand a_oCommand)
        {
            close_data_reader();
            a_oCommand.Connection = m_cnn;
            m_dr = a_oCommand.ExecuteReader();
            return m_dr;
        }

        public DataSet DataBindSet(string a_sQuery)
        {
            close_data_reader();

            DataSet ds = new DataSet();

            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand(a_sQuery, m_cnn);

            da.Fill(ds);

            return ds;
        }
        public DataTable DataBindTable(string a_sQuery)
        {
            DataSet ds = DataBindSet(a_sQuery);
            // Returns null when the query produced no result set.
            if (ds.Tables.Count > 0)
                return ds.Tables[0];
            else 
                return null;
        }
		private void close_data_reader()
		{
			if(m_dr != null)
			{
				if(!m_dr.IsClosed)
					m_dr.Close();

				m_dr = null;
			}
		}
	}
}
