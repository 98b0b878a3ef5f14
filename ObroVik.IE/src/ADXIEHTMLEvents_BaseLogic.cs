namespace ObroVik.IE {
	#region Using
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Security.Permissions;
	#endregion

	/// <summary>
	/// Represents the base class for all classes used to help the consumer handle DHTML object events/
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public abstract class ADXIEHTMLEvents_BaseLogic : IDisposable {

		#region Constructor
		/// <summary>
		/// Represents the base class for all classes used to help the consumer handle DHTML object events/
		/// </summary>
		/// <param name="module">A reference to an instance of the ADXIEModule class</param>
		/// <param name="wrapper">A reference to an instance of the ADXIEHTMLEvents-derived class</param>
		[System.Diagnostics.DebuggerHidden]
		internal ADXIEHTMLEvents_BaseLogic(ADXIEModule module, ADXIEHTMLEvents wrapper) {
			// Both references are stored as given. The window sink callbacks dereference wrapper
			// and module without a null check.
			this.module = module;
            this.wrapper = wrapper;
            // Keyed by advise cookie, so a single sink can hold connections to many event sources
            // at once.
            this.m_Cookies = new SortedList<int, IConnectionPoint>();
		}
		#endregion

		#region Fields
		bool disposed;
		protected ADXIEHTMLEvents wrapper;
		protected ADXIEModule module;
        SortedList<int, IConnectionPoint> m_Cookies;
		#endregion

		#region Methods
		#region " IDisposable "
		/// <summary>
		/// Releases all resources used by this ADXIEHTMLEvents_BaseLogic instance.
		/// </summary>
		public void Dispose()
		{
            Free();
			GC.SuppressFinalize(this);
		}

		private void Free()
		{
            if (!disposed)
            {
                // The flag is set first, so a repeated Dispose call does not unadvise twice.
                disposed = true;
                RemoveConnection();
            }
		}
		#endregion

		#region Connection ???
		/// <summary>
		/// Returns the event interface IID, in "D" string form, that this sink implements and asks
		/// the source for.
		/// </summary>
		internal abstract string GetGuid();
		internal bool ConnectTo(object htmlElement)
		{
            // Earlier connections are removed on every call, so each call leaves at most the
            // connection it just made.
            RemoveConnection();
            lock (this)
            {
                IConnectionPoint cp = null;
                try
                {
                    Guid iid = new Guid(this.GetGuid());
                    // If the object is not a connection point container, this cast throws. The
                    // catch turns that into a false return.
                    IConnectionPointContainer cpc = (IConnectionPointContainer)htmlElement;
                    cpc.FindConnectionPoint(ref iid, out cp);
                    
                    if (cp != null)
                    {
                        int cookie = 0;
                        cp.Advise(this, out cookie);
                        // Only a positive cookie is recorded. Any other value is treated as a
                        // failed advise.
                        if (cookie > 0)
                        {
                            m_Cookies.Add(cookie, cp);
                            return true;
                        }
                    }
                }
                catch
                {
                }
                // Reached when the interface is not found, the advise fails, or anything throws.
                // Callers use false to skip the element.
                return false;
            }
		}

		internal void RemoveConnection()
		{
            // Locks on this, the same lock as ConnectTo, so a disconnect and a connect on one sink
            // cannot interleave.
            lock (this)
            {
                try
                {
                    int cookie;
                    for (int i = 0; i < this.m_Cookies.Keys.Count; i++)
                    {
                        cookie = this.m_Cookies.Keys[i];
                        this.m_Cookies[cookie].Unadvise(cookie);
                        // The connection point's runtime wrapper is released once its subscription
                        // is gone.
                        MarshalEx.ReleaseComObject(this.m_Cookies[cookie]);
                    }
                }
                catch
                {
                }
                finally
                {
                    // The list is cleared even if an Unadvise throws part way through, so the next
                    // ConnectTo starts from an empty list.
                    this.m_Cookies.Clear();
                }
            }
		}
		#endregion
		#endregion
	}
}
