/*
 * Connects handlers for the module's explicitly implemented browser events to a COM connection
 * point, using one sink object per handler. All nineteen events follow the same pattern. Adding a
 * handler wraps it in a new ADXIEWebBrowserEvents2_SinkHelper and stores that helper in the shared
 * m_aEventSinkHelpers list. When m_ConnectionPoint exists, the add also advises the sink and keeps
 * the returned cookie on the helper. Removing a handler finds the first helper in the list whose
 * field for that event equals the handler, drops it and unadvises its cookie. When that helper was
 * the last entry, the connection point is released and both shared fields become null, after which
 * these accessors ignore further adds and removes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObroVik.IE
{
    public partial class ADXIEModule : Component, IObjectWithSite, ADXIEWebBrowserEvents_Event
    {
        #region ADXIEWebBrowserEvents_Event Members

        #region NavigateError

        /// <summary>
        /// This is an explicit interface implementation, so handlers attach only through an
        /// ADXIEWebBrowserEvents_Event reference. No delegate field on the module backs the event;
        /// each subscription lives in its own sink helper in the shared list.
        /// </summary>
        event ADXIENavigateErrorEventHandler_Internal ADXIEWebBrowserEvents_Event.NavigateError
        {
           add
           {
              // The shared list is null once any remove accessor in this file has removed the last
              // sink. In that state the handler is dropped with no sink, no error and no later
              // callback.
              if (m_aEventSinkHelpers != null)
              {
                 // Each subscription gets its own helper carrying only this event's delegate, so
                 // one handler maps to one sink and one cookie.
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_NavigateErrorDelegate = value;
                 // The helper is listed before advising, so it is tracked even when no connection
                 // point exists yet.
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    // Advise returns a cookie that names this one connection. It is stored on the
                    // helper because the remove accessor must pass that same cookie to Unadvise.
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 // cnt counts the helpers of every event, not just this one, and it is read once
                 // before anything is removed.
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 // This guard is needed because a do-while runs its body before testing. With an
                 // empty list, the first read at index 0 would be out of range.
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       // The null test skips helpers created for other events. Delegate.Equals
                       // compares target and method, so a handler rebuilt from the same method on
                       // the same instance still matches the one that was added, even though it is
                       // a different delegate object.
                       if (helper.m_NavigateErrorDelegate != null && helper.m_NavigateErrorDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          // cnt holds the count from before RemoveAt, so cnt == 1 means the list
                          // is now empty. Example: with only this event's helper listed, cnt is 1.
                          // The helper at index 0 matches, is removed and unadvised, and then the
                          // connection point is released.
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             // From here on, every add accessor in this file sees a null list and
                             // ignores new handlers, and every remove accessor does nothing.
                             m_aEventSinkHelpers = null;
                          }
                          // Each call removes only the first match. Stopping here also keeps the
                          // loop from using cnt, which is one too high after RemoveAt.
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region NavigateComplete2

        /// <summary>
        /// This event uses the same sink-per-handler scheme as NavigateError; only the helper field
        /// that carries the delegate differs.
        /// </summary>
        event ADXIENavigateComplete2EventHandler_Internal ADXIEWebBrowserEvents_Event.NavigateComplete2
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 // The remove accessor below identifies this helper by this field alone.
                 helper.m_NavigateComplete2Delegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       // Worked case: the list holds a NavigateError helper and then this event's
                       // helper. At n = 0 this field is null, so n becomes 1. At n = 1 the field
                       // matches, so the helper is removed and unadvised, and because cnt was 2
                       // the connection point stays open for the NavigateError sink.
                       if (helper.m_NavigateComplete2Delegate != null && helper.m_NavigateComplete2Delegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          // While a handler of another event is still listed, cnt stays above 1.
                          // Releasing the connection point therefore waits for the last
                          // subscription of any event.
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region NewWindow2

        event ADXIENewWindow2EventHandler_Internal ADXIEWebBrowserEvents_Event.NewWindow2
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 // Adding the same handler twice creates two helpers and two advised connections.
                 // The source then delivers the event to that handler twice until both helpers are
                 // removed.
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_NewWindow2Delegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       // Because the scan stops at the first hit, a handler added twice needs two
                       // remove calls. Each call takes out one helper and unadvises that helper's
                       // own cookie.
                       if (helper.m_NewWindow2Delegate != null && helper.m_NewWindow2Delegate.Equals(value))
                       {
                          // The local helper variable still holds the cookie after the entry
                          // leaves the list, so removing before unadvising loses nothing.
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region NewWindow3

        event ADXIENewWindow3EventHandler_Internal ADXIEWebBrowserEvents_Event.NewWindow3
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_NewWindow3Delegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 // With a connection point present, the sink is connected at once. Without one,
                 // the helper waits in the list and no cookie is assigned to it here.
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 // For a handler that was never added, n climbs to cnt without a match and the
                 // loop ends with the list and connection point unchanged. Example: with cnt = 3
                 // and no match, n goes 0, 1, 2, 3, and then the while test fails.
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_NewWindow3Delegate != null && helper.m_NewWindow3Delegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          // The cookie passed here is the one Advise returned when this helper was
                          // added.
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region OnFullScreen

        event ADXIEOnFullScreenEventHandler_Internal ADXIEWebBrowserEvents_Event.OnFullScreen
        {
           add
           {
              // Adds work only while the list exists; nothing in these accessors creates the list.
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_OnFullScreenDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       // Entries are read back through a cast to the sink helper type. Every entry
                       // added in this file is of that type.
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_OnFullScreenDelegate != null && helper.m_OnFullScreenDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             // The connection point reaches MarshalEx.ReleaseComObject only after
                             // its last sink has been unadvised. The field is cleared right after,
                             // so no later accessor touches the released object.
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region OnMenuBar

        event ADXIEOnMenuBarEventHandler_Internal ADXIEWebBrowserEvents_Event.OnMenuBar
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_OnMenuBarDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       // Worked case with three helpers, for OnQuit, OnMenuBar and OnMenuBar in
                       // that order. At n = 0 the field is null; at n = 1 it matches, so that
                       // helper is removed. The second OnMenuBar helper shifts to index 1 and
                       // stays advised.
                       if (helper.m_OnMenuBarDelegate != null && helper.m_OnMenuBarDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          // In that case cnt is 3, so only the one matched sink is disconnected
                          // and the shared fields are kept.
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region OnQuit

        event ADXIEOnQuitEventHandler_Internal ADXIEWebBrowserEvents_Event.OnQuit
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 // A null handler still gets a helper and, when a connection point exists, a
                 // cookie. Its field is null, so the null test in the remove accessor never
                 // selects that helper.
                 helper.m_OnQuitDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       // Removing a null handler matches nothing, because either the field test or
                       // Equals(null) is false for every helper, so the call leaves all state
                       // unchanged.
                       if (helper.m_OnQuitDelegate != null && helper.m_OnQuitDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region OnStatusBar

        event ADXIEOnStatusBarEventHandler_Internal ADXIEWebBrowserEvents_Event.OnStatusBar
        {
           add
           {
              // An OnStatusBar handler added after another event's last handler nulled the list is
              // ignored here, even if this event never had a handler.
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_OnStatusBarDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_OnStatusBarDelegate != null && helper.m_OnStatusBarDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          // Removing the last helper of any event type triggers this teardown. The
                          // shared list and connection point therefore belong to all events
                          // together, not to this one.
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region OnTheaterMode

        event ADXIEOnTheaterModeEventHandler_Internal ADXIEWebBrowserEvents_Event.OnTheaterMode
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_OnTheaterModeDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    // Each helper keeps its own cookie, so the source holds one connection per
                    // handler rather than one per event.
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 // n is the scan position and advances only on a miss. On a hit the loop leaves
                 // through break, so n stays below cnt while inside the body.
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_OnTheaterModeDelegate != null && helper.m_OnTheaterModeDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region OnToolBar

        event ADXIEOnToolBarEventHandler_Internal ADXIEWebBrowserEvents_Event.OnToolBar
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_OnToolBarDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       // Only this event's field is tested. A helper made for OnToolBar is not
                       // selected by other events' remove accessors, because each of those tests
                       // its own field instead.
                       if (helper.m_OnToolBarDelegate != null && helper.m_OnToolBarDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region OnVisible

        event ADXIEOnVisibleEventHandler_Internal ADXIEWebBrowserEvents_Event.OnVisible
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_OnVisibleDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    // The cookie is written only after Advise returns. If Advise throws, the
                    // helper has already been added to the list but holds no cookie from this
                    // call.
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 // A non-null but empty list skips the loop through the cnt test; a null list
                 // skips the whole block.
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_OnVisibleDelegate != null && helper.m_OnVisibleDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region PrintTemplateInstantiation

        event ADXIEPrintTemplateInstantiationEventHandler_Internal ADXIEWebBrowserEvents_Event.PrintTemplateInstantiation
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_PrintTemplateInstantiationDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 // Since cnt is taken before the loop, a call that adds or removes helpers of
                 // other events while this scan runs is not reflected in this pass.
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_PrintTemplateInstantiationDelegate != null && helper.m_PrintTemplateInstantiationDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             // Release comes after Unadvise so the connection point is still
                             // usable for the final unadvise of this sink.
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region PrintTemplateTeardown

        event ADXIEPrintTemplateTeardownEventHandler_Internal ADXIEWebBrowserEvents_Event.PrintTemplateTeardown
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_PrintTemplateTeardownDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_PrintTemplateTeardownDelegate != null && helper.m_PrintTemplateTeardownDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          // Unadvise detaches only this helper's connection. Other helpers,
                          // including ones for this same event, stay advised under their own
                          // cookies.
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region PrivacyImpactedStateChange

        event ADXIEPrivacyImpactedStateChangeEventHandler_Internal ADXIEWebBrowserEvents_Event.PrivacyImpactedStateChange
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_PrivacyImpactedStateChangeDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       // Example: the same handler was added twice, giving matching helpers at
                       // indexes 0 and 1. The first remove call matches index 0 and stops. The
                       // helper that was at index 1 then sits at index 0 and is found by the next
                       // call.
                       if (helper.m_PrivacyImpactedStateChangeDelegate != null && helper.m_PrivacyImpactedStateChangeDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region ProgressChange

        event ADXIEProgressChangeEventHandler_Internal ADXIEWebBrowserEvents_Event.ProgressChange
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_ProgressChangeDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_ProgressChangeDelegate != null && helper.m_ProgressChangeDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          // Example: cnt = 2 with both helpers for ProgressChange. Removing one
                          // handler leaves the other advised and keeps the connection point.
                          // Removing the second then sees cnt = 1 and tears down the shared state.
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region PropertyChange

        event ADXIEPropertyChangeEventHandler_Internal ADXIEWebBrowserEvents_Event.PropertyChange
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_PropertyChangeDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 // Reading cnt once works here only because the body stops at the first removal; a
                 // loop that went on after RemoveAt would overrun the shortened list.
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_PropertyChangeDelegate != null && helper.m_PropertyChangeDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             // Nulling the list is what every accessor in this file tests first,
                             // so this single assignment switches all nineteen events to ignoring
                             // adds and removes.
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region SetSecureLockIcon

        event ADXIESetSecureLockIconEventHandler_Internal ADXIEWebBrowserEvents_Event.SetSecureLockIcon
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_SetSecureLockIconDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    // Storing the cookie on the helper object, not in a module field, lets any
                    // number of handlers for this event coexist with separate connections.
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_SetSecureLockIconDelegate != null && helper.m_SetSecureLockIconDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             // The connection point is released only when this event's remove
                             // empties the whole list, not when this event alone has no handlers
                             // left.
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region StatusTextChange

        event ADXIEStatusTextChangeEventHandler_Internal ADXIEWebBrowserEvents_Event.StatusTextChange
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 // The delegate is the only event field set on this helper, and only this event's
                 // remove accessor tests that field.
                 helper.m_StatusTextChangeDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_StatusTextChangeDelegate != null && helper.m_StatusTextChangeDelegate.Equals(value))
                       {
                          // The helper's position is taken from n at the time of the match, which
                          // is valid because nothing has been removed earlier in this pass.
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }

        #endregion

        #region Title Change

        event ADXIETitleChangeEventHandler_Internal ADXIEWebBrowserEvents_Event.TitleChange
        {
           add
           {
              if (m_aEventSinkHelpers != null)
              {
                 ADXIEWebBrowserEvents2_SinkHelper helper = new ADXIEWebBrowserEvents2_SinkHelper();
                 helper.m_TitleChangeDelegate = value;
                 m_aEventSinkHelpers.Add(helper);
                 if (m_ConnectionPoint != null)
                 {
                    int dwCookie;
                    m_ConnectionPoint.Advise(helper, out dwCookie);
                    // The cookie recorded here is what lets the TitleChange remove accessor later
                    // detach exactly this sink.
                    helper.m_dwCookie = dwCookie;
                 }
              }
           }
           remove
           {
              if (m_aEventSinkHelpers != null)
              {
                 int n = 0, cnt = m_aEventSinkHelpers.Count;
                 if (cnt > 0)
                    do
                    {
                       ADXIEWebBrowserEvents2_SinkHelper helper = (ADXIEWebBrowserEvents2_SinkHelper)m_aEventSinkHelpers[n];
                       if (helper.m_TitleChangeDelegate != null && helper.m_TitleChangeDelegate.Equals(value))
                       {
                          m_aEventSinkHelpers.RemoveAt(n);
                          m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                          if (cnt == 1)
                          {
                             MarshalEx.ReleaseComObject(m_ConnectionPoint);
                             m_ConnectionPoint = null;
                             // After this runs, TitleChange and every other event in this file
                             // stay silent for new subscribers, because all their add accessors
                             // find the list null.
                             m_aEventSinkHelpers = null;
                          }
                          break;
                       }
                       else
                          n++;
                    }
                    while (n < cnt);
              }
           }
        }
        #endregion

        #endregion
    }
}
