using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;

namespace PageJobs.Tests
{
	/// <summary>What a user does in the account settings (main menu, Settings..., Account Settings).</summary>
	public static class CAccountTasks
	{
		/// <summary>Opens the account settings from the main settings and runs fAct on the form; the settings close after it.</summary>
		public static void InAccountSettings(CBrowserWindow oWindow, CDialogs oDialogs, System.Action<formAccountSettings> fAct)
		{
			bool bRefused = false;
			oDialogs.On<formAccountSettings>(fAct);
			oDialogs.On<formSettings>(o =>
			{
				CUser.oControl<Button>(o, "buttonAccountSettings").PerformClick();
				// The account settings have ended: the settings take the click on their Close button.
				CUser.oControl<Button>(o, "buttonClose").PerformClick();
				// Settings that take no click are ended here, and the test fails below.
				bRefused = o.Visible;
				if (bRefused)
					o.DialogResult = DialogResult.Cancel;
			});
			CUser.oMenuItem(oWindow, "tsSplitButtonCalvoLio", "tsmi_MainSettings").PerformClick();
			Xunit.Assert.False(bRefused, "The settings took no click after the account settings ended.");
		}

		/// <summary>Unticks "Enable advanced tools & features" and closes: the toolbar asks the account service again and signs out.</summary>
		public static void TurnOffAdvancedFeatures(CBrowserWindow oWindow)
		{
			using (CDialogs oDialogs = new CDialogs())
			{
				InAccountSettings(oWindow, oDialogs, o =>
				{
					CUser.oControl<CheckBox>(o, "checkboxEnableAdvancedFeatures").Checked = false;
					CUser.oControl<Button>(o, "buttonClose").PerformClick();
				});
				CHost.Pump(() => CUser.iUserId == 0, 15);
			}
		}

		/// <summary>The stored account settings every test starts from: advanced features on, the demo account of the data file.</summary>
		public static void StoreDemoAccount()
		{
			// The program's workers and the stand-ins' synchronous requests share Mono's thread pool.
			System.Threading.ThreadPool.SetMinThreads(64, 64);
			CAccountSettings.bEnableAdvancedFeatures = true;
			CAccountSettings.sToolbarUsername = "demo@calvolio.example";
			CAccountSettings.sToolbarPassword = "demo123";
			CToolbarSettings.bToolbarMasterSwitch = true;
			CToolbarSettings.bToolbarDisplayOnDom = true;
		}

		/// <summary>Types the e-mail and password into the account form's sign-in box and clicks "Sign in".</summary>
		public static void TypeAndSignIn(formAccountSettings oForm, string sUsername, string sPassword)
		{
			CUser.oControl<CheckBox>(oForm, "checkboxEnableAdvancedFeatures").Checked = true;
			CUser.oControl<TextBox>(oForm, "textSigninUsername").Text = sUsername;
			CUser.oControl<TextBox>(oForm, "textSigninPassword").Text = sPassword;
			CUser.oControl<Button>(oForm, "buttonSignin").PerformClick();
		}

		/// <summary>
		/// The demo account signed in again (after a test signed out or in as another user), in
		/// the test's window: signed out, its next page asks the service with the stored account;
		/// signed in as another, the account settings, closed, ask it again.
		/// </summary>
		public static void SignInAgain(CBrowserWindow oWindow)
		{
			StoreDemoAccount();
			if (CUser.iUserId == 1001)
				return;
			if (CUser.iUserId == 0)
				CUser.Navigate(oWindow, "http://www.blue-widgets.example/");
			CHost.Pump(() => CUser.iUserId == 1001, 5);
			if (CUser.iUserId != 1001)
				using (CDialogs oDialogs = new CDialogs())
				{
					InAccountSettings(oWindow, oDialogs, o => CUser.oControl<Button>(o, "buttonClose").PerformClick());
					CHost.Pump(() => CUser.iUserId == 1001, 15);
				}
		}
	}
}
