/*
 * Wraps one SQL Server connection and one reusable text command used to count connects and
 * disconnects. The public constructor reads the server and credentials from application settings.
 * Connect opens the connection and creates the command, so it must be called before Command,
 * DataReader or the log methods. Disconnect, which the finalizer also runs, closes the connection
 * again.
 */
using System.Data.SqlClient;
using System.Data;

namespace libSystem
{
  public class csDatabaseLog
  {
    public csDatabaseLog()
    {
      init_database(System.Configuration.ConfigurationManager.AppSettings["DB_server"],
                System.Configuration.ConfigurationManager.AppSettings["DB_uid"],
                System.Configuration.ConfigurationManager.AppSettings["DB_pwd"]);
    }

    protected csDatabaseLog(string dsn,string uid,string pwd)
    {
      init_database(dsn,uid,pwd);
    }

    ~csDatabaseLog()
    {
      Disconnect();
    }
    
    private void init_database(string dsn, string uid, string pwd)
    {
      m_cnn = new SqlConnection();
      m_cnn.ConnectionString = "server=" + dsn + ";UID=" + uid + ";PWD=" + pwd;
    }

    public void Connect()
    {
      m_cnn.Open();
      m_cmd = new SqlCommand();
      m_cmd.Connection = m_cnn;
      m_cmd.CommandType = CommandType.Text;
    }

    public bool IsConnected
    {
      get
      {
        if(m_cnn.State == ConnectionState.Open) return true;
        return false;
      }
    }

    public void Disconnect()
    {
      if(m_cmd != null) m_cmd = null;
      if(m_cnn != null) m_cnn.Close();
    }

    public int Command(string cmdText)
    {
      // All calls share one command object, so a reader from DataReader must be closed before the
      // next call runs.
      m_cmd.CommandText = cmdText;
      return m_cmd.ExecuteNonQuery();
    }

    public SqlDataReader DataReader(string cmdText)
    {
      m_cmd.CommandText = cmdText;
      return m_cmd.ExecuteReader();
    }

    public void LogConnect()
    {
      // Increments the counter in every row of the table, since there is no WHERE clause.
      Command("UPDATE [_admin_connections] SET [connect]=[connect]+1");
    }

    public void LogDisconnect()
    {
      Command("UPDATE [_admin_connections] SET [disconnect]=[disconnect]+1");
    }

    private SqlConnection m_cnn			= null;
    private SqlCommand	  m_cmd		    = null;
  }
}
