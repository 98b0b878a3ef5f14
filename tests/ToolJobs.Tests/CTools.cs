using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;

namespace ToolJobs.Tests
{
	/// <summary>What the tests do as the user, and read, beyond CHost.</summary>
	public static class CTools
	{
		private const BindingFlags FLAGS = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		/// <summary>A control or component of a form, by its field name.</summary>
		public static T Get<T>(object a_oObject, string a_sField)
		{
			for (Type oType = a_oObject.GetType(); oType != null; oType = oType.BaseType)
			{
				FieldInfo oField = oType.GetField(a_sField, FLAGS | BindingFlags.DeclaredOnly);
				if (oField != null)
					return (T)oField.GetValue(a_oObject);
			}
			throw new MissingFieldException(a_oObject.GetType().Name, a_sField);
		}

		/// <summary>A window on sUrl, its toolbar there and the account signed in.</summary>
		public static CBrowserWindow oOpenSignedIn(string a_sUrl)
		{
			CBrowserWindow oWindow = CHost.oOpen(a_sUrl);
			CHost.WaitSignedIn(oWindow);
			return oWindow;
		}

		/// <summary>A drop-down item of a toolbar button, by name.</summary>
		public static ToolStripItem oMenuItem(CBrowserWindow a_oWindow, string a_sButton, string a_sItem)
		{
			return ((ToolStripDropDownItem)CHost.oItem(a_oWindow, a_sButton)).DropDownItems.Find(a_sItem, true).Single();
		}

		/// <summary>The one open form of type T, once it shows (on any thread), or null.</summary>
		public static T oWaitForm<T>(int a_iSeconds = 10) where T : Form
		{
			T oForm = null;
			CHost.Pump(() => (oForm = CHost.aoOpenForms().OfType<T>().FirstOrDefault(o => o.Visible)) != null, a_iSeconds);
			return oForm;
		}

		/// <summary>Runs fAct on the form's own thread, as the user's input reaches it.</summary>
		public static void OnItsThread(Control a_oControl, Action a_fAct)
		{
			if (a_oControl.InvokeRequired)
				a_oControl.Invoke(a_fAct);
			else
				a_fAct();
		}

		/// <summary>
		/// A click on a button as its window delivers it (Mono leaves a form whose modal child ended
		/// by hiding disabled, where PerformClick does nothing).
		/// </summary>
		public static void Press(Control a_oControl)
		{
			MethodInfo oClick = typeof(Control).GetMethod("OnClick", FLAGS);
			OnItsThread(a_oControl, () => oClick.Invoke(a_oControl, new object[] { EventArgs.Empty }));
		}

		/// <summary>Text of a control read on its thread.</summary>
		public static string sText(Control a_oControl)
		{
			string sValue = null;
			OnItsThread(a_oControl, () => sValue = a_oControl.Text);
			return sValue;
		}
	}
}
