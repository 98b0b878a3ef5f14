using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;

namespace PageJobs.Tests
{
	/// <summary>What a user sees and does beside the toolbar: the windows the program opens, on whatever thread it opens them.</summary>
	public static class CUser
	{
		/// <summary>The first shown form of type T that fMatch accepts, once it is there (null after iSeconds).</summary>
		public static T oWaitForm<T>(Func<T, bool> fMatch = null, int iSeconds = 15) where T : Form
		{
			T oFound = null;
			CHost.Pump(() => (oFound = oFindForm(fMatch)) != null, iSeconds);
			return oFound;
		}

		public static T oFindForm<T>(Func<T, bool> fMatch = null) where T : Form
		{
			return CHost.aoOpenForms().OfType<T>().FirstOrDefault(o => !o.IsDisposed && o.Visible && o.IsHandleCreated && (fMatch == null || fMatch(o)));
		}

		/// <summary>Runs f on the thread of the control (the program opens some forms on threads of their own).</summary>
		public static TResult oOnThread<TResult>(Control oControl, Func<TResult> f)
		{
			if (!oControl.InvokeRequired)
				return f();
			TResult oResult = default(TResult);
			IAsyncResult oAsync = oControl.BeginInvoke(new Action(() => oResult = f()));
			CHost.Pump(() => oAsync.IsCompleted, 15);
			oControl.EndInvoke(oAsync);
			return oResult;
		}

		public static void OnThread(Control oControl, Action f)
		{
			oOnThread(oControl, () => { f(); return true; });
		}

		/// <summary>Closes the form as its close box would, and waits until it is gone.</summary>
		public static void Close(Form oForm)
		{
			if (oForm == null || oForm.IsDisposed)
				return;
			OnThread(oForm, () => oForm.Close());
			CHost.Pump(() => oForm.IsDisposed || !oForm.Visible, 10);
		}

		/// <summary>Closes every shown form of type T, as the user closes what the program opened.</summary>
		public static void CloseAll<T>() where T : Form
		{
			foreach (T oForm in CHost.aoOpenForms().OfType<T>())
				if (!oForm.IsDisposed && oForm.IsHandleCreated)
					Close(oForm);
		}

		public static T oControl<T>(Form oForm, string sName) where T : Control
		{
			return (T)oForm.Controls.Find(sName, true).Single();
		}

		/// <summary>An item of a toolbar button's menu, by its name.</summary>
		public static ToolStripItem oMenuItem(CBrowserWindow oWindow, string sButton, string sName)
		{
			return ((ToolStripDropDownItem)CHost.oItem(oWindow, sButton)).DropDownItems[sName];
		}

		/// <summary>A value the program keeps to itself, read (never written) to see what it decided.</summary>
		public static object oField(object oObject, string sName)
		{
			Type oType = oObject as Type ?? oObject.GetType();
			FieldInfo oField = null;
			for (Type o = oType; o != null && oField == null; o = o.BaseType)
				oField = o.GetField(sName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			return oField.GetValue(oObject is Type ? null : oObject);
		}

		/// <summary>The signed-in user's id as the account service gave it to the toolbar (0: signed out).</summary>
		public static int iUserId
		{
			get { return (int)oField(typeof(IEToolbar), "m_iUserId"); }
		}

		public static bool bIsMessageBox(Form oForm)
		{
			return oForm.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox");
		}

		/// <summary>The text of a message box of the window system.</summary>
		public static string sMessageBoxText(Form oForm)
		{
			foreach (FieldInfo oField in oForm.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (oField.FieldType == typeof(string) && oField.Name.IndexOf("text", StringComparison.OrdinalIgnoreCase) >= 0)
					return (string)oField.GetValue(oForm);
			return oForm.Text;
		}

		/// <summary>Opens a window of the browser's stand-in on sUrl once the toolbar's page jobs for it are done (the PageRank caption is in).</summary>
		public static CBrowserWindow oOpen(string sUrl)
		{
			CBrowserWindow oWindow = CHost.oOpen(sUrl);
			CHost.Pump(() => !CHost.oItem(oWindow, "tsSplitButtonPageRank").Text.EndsWith("?"), 15);
			return oWindow;
		}

		/// <summary>Goes to sUrl in the window as a followed link does, and waits for the page's PageRank caption.</summary>
		public static void Navigate(CBrowserWindow oWindow, string sUrl)
		{
			oWindow.oBrowser.Navigate(sUrl);
			CHost.Pump(() => !CHost.oItem(oWindow, "tsSplitButtonPageRank").Text.EndsWith("?"), 15);
		}

		/// <summary>The caption of a toolbar item once it no longer reads as a query in progress.</summary>
		public static string sCaption(CBrowserWindow oWindow, string sItem)
		{
			ToolStripItem oItem = CHost.oItem(oWindow, sItem);
			CHost.Pump(() => !oItem.Text.EndsWith("?"), 15);
			return oItem.Text;
		}
	}
}
