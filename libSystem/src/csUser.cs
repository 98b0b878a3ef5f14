/*
 * Holds one row of the security_users table as an in-memory user and moves it to and from SQL
 * Server through csDatabase. The DataBind overloads run a SELECT and either load the first row
 * through DataPopulate or reset every field with Clear, so a miss leaves UserId at 0. DataUpdate
 * relies on that: a zero UserId first inserts a row and reads back its identity, and then one
 * UPDATE writes all fields. Column names come from the nested csDBF constants, and string values
 * are passed through csConvert.StringToDatabase or quote doubling before concatenation.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace libSystem
{
	/// <summary>
	/// csUser
	/// </summary>
	[Serializable]
	public class csUser
	{
		#region members
		/// <summary>
		/// These are the table and column names used by every query below. DataPopulate reads the
		/// same columns by literal names, so a rename must change both places.
		/// </summary>
		public class csDBF : csDatabaseFieldsBase
		{
			public const string F_OWNER						= "dbo";
			public const string F_TABLE						= "security_users";
			public const string F_UserId					= "user_id";
			public const string F_Username					= "username";
			public const string F_Password					= "password";
			public const string F_Email						= "email";
			public const string F_SecurityLevel				= "security_level";
			public const string F_ParentUserId				= "parent_user_id";

			public csDBF() : base(F_OWNER, F_TABLE) {}
		}
		private int		m_user_id			= 0;
		private string	m_username			= string.Empty;
		private string	m_password			= string.Empty;
		private string	m_email				= string.Empty;
		/// <summary>
		/// 999 is the starting security level for a new or cleared user; Clear resets to the same
		/// value, so the two defaults must stay in step.
		/// </summary>
		private int		m_sec_level			= 999;
		private int		m_parent_user_id	= 0;
		#endregion
		public csUser()
		{
		}
		public int UserId
		{
			get{return m_user_id;}
			set{m_user_id = value;}
		}
		public string Username
		{
			get{return m_username;}
			set{m_username = value;}
		}
		public string Password
		{
			get{return m_password;}
			set{m_password = value;}
		}
		public string Email
		{
			get{return m_email;}
			set{m_email = value;}
		}
		public int ParentUserId
		{
			get{return m_parent_user_id;}
			set{m_parent_user_id=value;}
		}
		public int SecurityLevel
		{
			get{return m_sec_level;}
			set{m_sec_level=value;}
		}		
		public void Clear()
		{
			m_user_id			= 0;
			m_username			= string.Empty;
			m_password			= string.Empty;
			m_email				= string.Empty;
			m_sec_level			= 999;
			m_parent_user_id	= 0;
		}
		public void CreateNewPassword()
		{
			Password			= sGeneratePassword();
		}
		public static string sGeneratePassword()
		{
			// Four bytes from the cryptographic generator are combined into one uint.
			byte[] aRandomBytes = new byte[4];
			using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(aRandomBytes);
			}
			uint uRandom = BitConverter.ToUInt32(aRandomBytes, 0);
			// The remainder is below 89999999, so the int cast cannot overflow, and the result
			// runs from 10000000 to 99999998, always eight digits; uRandom = 100 gives 10000100.
			return Convert.ToString(10000000 + (int)(uRandom % 89999999u));
		}
		//data functions
		public void DataPopulate(SqlDataReader dbr)
		{
			// The int casts need non-null integer columns; a DBNull value throws
			// InvalidCastException.
			UserId				= (int)dbr["user_id"];
			Username			= csConvert.DatabaseToString(dbr["username"].ToString());
			Password			= csConvert.DatabaseToString(dbr["password"].ToString());
			Email				= csConvert.DatabaseToString(dbr["email"].ToString());
			SecurityLevel		= (int)dbr["security_level"];
			ParentUserId		= (int)dbr["parent_user_id"];
		}
		public void DataBind(csDatabase db, int user_id)
		{
			// Only the first matching row is read, and the NOLOCK hint lets the read see
			// uncommitted data.
			SqlDataReader dbr = db.DataReader("SELECT * FROM " + csDBF.F_OWNER + ".[" + csDBF.F_TABLE +"]  WITH (NOLOCK)  " + 
				" WHERE [" + csDBF.F_UserId + "]=" + user_id.ToString());
			// A miss resets all fields, so UserId becomes 0 and a later DataUpdate would insert a
			// new row.
			if (dbr.Read())
				DataPopulate(dbr);
			else 
				Clear();
			dbr.Close();
		}
		public void DataBind(csDatabase db, string username)
		{
			SqlDataReader dbr = db.DataReader("SELECT * FROM " + csDBF.F_OWNER + ".[" + csDBF.F_TABLE +"]  WITH (NOLOCK)  " + 
				" WHERE [" + csDBF.F_Username + "]='" + csConvert.StringToDatabase(username) +"' ");
			if (dbr.Read())
				DataPopulate(dbr);
			else 
				Clear();
			dbr.Close();
		}
		public void DataBindByEmail(csDatabase db, string email)
		{
			SqlDataReader dbr = db.DataReader("SELECT * FROM " + csDBF.F_OWNER + ".[" + csDBF.F_TABLE +"]  WITH (NOLOCK)  " + 
				" WHERE [" + csDBF.F_Email + "]='" + csConvert.StringToDatabase(email) +"' ");
			if (dbr.Read())
				DataPopulate(dbr);
			else 
				Clear();
			dbr.Close();
		}
		public void DataBindByEmail(csDatabase db, string email, int parent_user_id)
		{
			// Both the email and the parent user id must match.
			SqlDataReader dbr = db.DataReader("SELECT * FROM " + csDBF.F_OWNER + ".[" + csDBF.F_TABLE +"]  WITH (NOLOCK)  " + 
				" WHERE [" + csDBF.F_Email + "]='" + csConvert.StringToDatabase(email) +"'  AND [" + csDBF.F_ParentUserId + "]=" + parent_user_id.ToString() +"");
			if (dbr.Read())
				DataPopulate(dbr);
			else 
				Clear();
			dbr.Close();
		}
		public void DataUpdate(csDatabase db)
		{
			//queries
			SqlDataReader dbr = null;
			// A new user first gets a row holding only the username. SCOPE_IDENTITY returns the id
			// generated in this same scope, which is stored before the UPDATE below needs it.
			if (UserId==0)				
			{
				dbr = db.DataReader("INSERT INTO " + csDBF.F_OWNER + ".[" + 
					csDBF.F_TABLE + "] ([" + csDBF.F_Username + "] ) VALUES (  '" + 
					Username.Replace("'", "''") + 	"');" + 
					"SELECT [" + csDBF.F_UserId + "] FROM " + csDBF.F_OWNER + ".[" + csDBF.F_TABLE + "] WHERE [" + 
					csDBF.F_UserId + "]=SCOPE_IDENTITY()");
				dbr.Read();
				UserId = Convert.ToInt32(dbr[csDBF.F_UserId].ToString());
				dbr.Close();dbr=null;
			}
			// The username is always overwritten with the trimmed email before saving, so the
			// stored username equals the stored email.
			Username = Email.Trim();
			db.Command(" UPDATE " + csDBF.F_OWNER + ".[" + csDBF.F_TABLE + "] SET  [" + csDBF.F_Username + "]='" + 
				csConvert.StringToDatabase(Username.Trim()) + "'" + 
				" ,[" + csDBF.F_Password + "]='" + csConvert.StringToDatabase(Password.Trim()) + "'" + 
				" ,[" + csDBF.F_Email + "]='" + csConvert.StringToDatabase(Email.Trim()) + "'" + 
				" ,[" + csDBF.F_SecurityLevel + "]=" + SecurityLevel.ToString() + 
				",[" + csDBF.F_ParentUserId + "]=" + ParentUserId.ToString() + 
				" WHERE [" + csDBF.F_UserId + "]=" + UserId.ToString() 
				);
		}
		public void DataDestroy(csDatabase db)
		{
			// Removes only the database row; the object's fields, including UserId, keep their
			// values.
			db.Command("DELETE FROM "  + csDBF.F_OWNER + ".[" + csDBF.F_TABLE + "] WHERE [" + csDBF.F_UserId + "]=" + UserId.ToString());
		}
	}
}
