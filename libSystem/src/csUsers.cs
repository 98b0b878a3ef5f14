using System;
using System.Data.SqlClient;
using System.Collections;

namespace libSystem
{
	/// <summary>
	/// Ordered list of csUser rows read from the security_users table.
	/// </summary>
	[Serializable]
	public class csUsers
	{
		public csUsers()
		{
		}


		/// <summary>
		/// clears the list
		/// </summary>
		public void Clear()
		{
			m_users.Clear();
		}


		/// <summary>
		/// returns number of users
		/// </summary>
		public int Count
		{
			get
			{
				return m_users.Count;
			}
		}


		/// <summary>
		/// adds a user in the list
		/// </summary>
		public void Add(csUser user)
		{
			try
			{
				m_users.Add(user);
			}
			catch(Exception e)
			{
				CExceptionsDrain.OnException(e);
				// The failure is reported to CExceptionsDrain before the caller sees it.
				throw e;
			}
		}


		/// <summary>
		/// Returns a user based on index value
		/// </summary>
		public csUser this[int index]
		{
			get
			{
				try
				{
					return (csUser)m_users[index];
				}
				catch(System.Exception e)
				{
					CExceptionsDrain.OnException(e);
					// An invalid index is reported and yields null instead of throwing, so callers
					// must check for null.
					return null;
				}
			}
		}


		/// <summary>
		/// populates the object and all objects reference list with data from the database
		/// </summary>
		public void DataPopulate(SqlDataReader dbr)
		{
			csUser user = new csUser();

			user.DataPopulate(dbr);

			Add(user);
		}


		/// <summary>
		/// databinds all users from db
		/// </summary>
		public void DataBindAll(csDatabase db)
		{
			// Every row becomes a new csUser appended to the list. Existing entries stay, so call
			// Clear first to reload.
			SqlDataReader dbr = db.DataReader("SELECT * FROM [security_users] WITH (NOLOCK) ");

			try
			{
				while(dbr.Read())
					DataPopulate(dbr);
			}
			finally
			{
				dbr.Close();
			}
		}


		private ArrayList m_users = new ArrayList();


		public void Sort(csUsersComparer.SORTBY sort_by)
		{
			csUsersComparer comparer = new csUsersComparer();

			comparer.SortBy = sort_by;

			m_users.Sort(comparer);
		}
	}



	/// <summary>
	/// csUsersComparer comparer class
	/// </summary>
	public class csUsersComparer : IComparer
	{
		public enum SORTBY	{	USER_ID,
								USERNAME	}


		public SORTBY SortBy
		{
			get { return m_sort_by; }
			set { m_sort_by = value; }
		}


		int IComparer.Compare(Object x, Object y)
		{
			csUser	first_user	= (csUser)x;
			csUser	second_user	= (csUser)y;
			
			int result = 0;

			switch(m_sort_by)
			{
				case SORTBY.USER_ID:
					// Sorts by descending UserId. Equal ids return 0.
					result = (first_user.UserId > second_user.UserId) ? -1 : ((first_user.UserId < second_user.UserId) ? 1 : 0);
				break;

				case SORTBY.USERNAME:
					// Usernames compare ascending, ignoring case.
					result = new CaseInsensitiveComparer().Compare(first_user.Username,second_user.Username);
				break;
			}

			return result;
		}


		private SORTBY	m_sort_by	= SORTBY.USER_ID;
	}
}
