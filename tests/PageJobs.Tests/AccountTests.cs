using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using Microsoft.Win32;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>The account: sign up, sign in, password reminder, through the account service's stand-in.</summary>
	[Collection("Pages")]
	public class AccountTests
	{
		private CHostFixture m_oFixture;

		public AccountTests(CHostFixture oFixture)
		{
			m_oFixture = oFixture;
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void SigningUpCreatesTheAccountWithThisToolbarsIdAndSignsItIn()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			try
			{
				CHost.WaitSignedIn(oWindow);
				// Sign-up is offered to a user who is not signed in.
				CAccountTasks.TurnOffAdvancedFeatures(oWindow);
				using (CDialogs oDialogs = new CDialogs())
				{
					CAccountTasks.InAccountSettings(oWindow, oDialogs, o =>
					{
						CUser.oControl<CheckBox>(o, "checkboxEnableAdvancedFeatures").Checked = true;
						CUser.oControl<TextBox>(o, "textFirstname").Text = "Robin";
						CUser.oControl<TextBox>(o, "textLastname").Text = "Vale";
						CUser.oControl<TextBox>(o, "textSignupUsername").Text = "robin@widgets.com";
						CUser.oControl<TextBox>(o, "textSignupUsername2").Text = "robin@widgets.com";
						CUser.oControl<TextBox>(o, "textSignupPassword").Text = "vale42";
						CUser.oControl<TextBox>(o, "textSignupPassword2").Text = "vale42";
						CUser.oControl<Button>(o, "buttonSignup").PerformClick();
						// The new account is stored; the page that closes the form loads in a
						// WebBrowser control, which has no engine here: the user closes it.
						CHost.Pump(() => CAccountSettings.sToolbarUsername == "robin@widgets.com", 15);
						o.Close();
					});
					StubWeb.CAccount oAccount = m_oFixture.oWeb.oData.oAccount("robin@widgets.com");
					CHost.Pump(() => oAccount != null && CUser.iUserId == oAccount.iUserId, 15);

					Assert.Empty(oDialogs.aMessages);
					Assert.Equal("vale42", oAccount.sPassword);
					Assert.Equal("Robin Vale", oAccount.sFirstName + " " + oAccount.sLastName);
					Assert.Equal(CAccountSettings.sToolbarId, oAccount.sToolbarId);
					Assert.Equal(oAccount.iUserId, CUser.iUserId);
					Assert.Equal("vale42", CAccountSettings.sToolbarPassword);
					Assert.False(CHost.oItem(oWindow, "tsButtonAccountStatus").Available);
				}
			}
			finally
			{
				CAccountTasks.SignInAgain(oWindow);
				oWindow.Close();
			}
		}

		[Fact]
		public void AWrongStoredPasswordGivesTheServersMessageAndTheAccountFormWhereSigningInHidesTheDisabledButton()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			try
			{
				CHost.WaitSignedIn(oWindow);
				CAccountTasks.TurnOffAdvancedFeatures(oWindow);
				ToolStripItem oDisabled = CHost.oItem(oWindow, "tsButtonAccountStatus");
				Assert.True(oDisabled.Available);
				Assert.Equal("Advanced Features Disabled", oDisabled.ToolTipText);

				// Advanced features on again, with a password the service no longer takes.
				CAccountSettings.bEnableAdvancedFeatures = true;
				CAccountSettings.sToolbarUsername = "kim@gadgets.com";
				CAccountSettings.sToolbarPassword = "kim2007";
				string sShownUsername = null;
				using (CDialogs oDialogs = new CDialogs())
				{
					oDialogs.On<formAccountSettings>(o =>
					{
						sShownUsername = CUser.oControl<TextBox>(o, "textSigninUsername").Text;
						CAccountTasks.TypeAndSignIn(o, "kim@gadgets.com", "kim2008");
					});
					CUser.Navigate(oWindow, "http://www.widget-news.example/");
					CHost.Pump(() => CUser.iUserId == 1003 && !oDisabled.Available, 15);
					Assert.Equal(new[] { "Account Settings: Wrong username and/or password." }, oDialogs.aMessages);
				}
				Assert.Equal("kim@gadgets.com", sShownUsername);
				Assert.Equal(1003, CUser.iUserId);
				Assert.False(oDisabled.Available);
				// The account form has ended: the browser and its toolbar take clicks again.
				Assert.True(oWindow.Enabled);

				// The password is kept encrypted in the registry and read back in clear.
				Assert.Equal("kim2008", CAccountSettings.sToolbarPassword);
				string sStored = (string)Registry.CurrentUser.OpenSubKey(@"Software\TalneBex").GetValue("ToolbarAccountPassword");
				Assert.False(string.IsNullOrEmpty(sStored));
				Assert.DoesNotContain("kim2008", sStored);
			}
			finally
			{
				CAccountTasks.SignInAgain(oWindow);
				oWindow.Close();
			}
		}

		[Fact]
		public void TheFirstSignInOfAnAccountWithoutAnUpsellProductOpensTheToolbarsUpsellPage()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			try
			{
				CToolbarSettings.bUpsellWasOffered = false;
				using (CDialogs oDialogs = new CDialogs())
					CAccountTasks.InAccountSettings(oWindow, oDialogs, o => CAccountTasks.TypeAndSignIn(o, "kim@gadgets.com", "kim2008"));
				CHost.Pump(() => oWindow.oBrowser.LocationURL != "http://www.blue-widgets.example/", 15);
				Assert.Equal("http://www.blue-widgets.example/course.html", oWindow.oBrowser.LocationURL);
				Assert.Equal("Widget Pro Course - IEHost", oWindow.Text);
				Assert.True(CToolbarSettings.bUpsellWasOffered);
			}
			finally
			{
				CToolbarSettings.bUpsellWasOffered = true;
				CAccountTasks.SignInAgain(oWindow);
				oWindow.Close();
			}
		}

		[Fact]
		public void ThePasswordReminderSendsTheAccountsPassword()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/");
			try
			{
				CHost.WaitSignedIn(oWindow);
				formPasswordReminder oReminder = null;
				bool bClosedItself = false;
				using (CDialogs oDialogs = new CDialogs())
				{
					oDialogs.On<formPasswordReminder>(o =>
					{
						oReminder = o;
						CUser.oControl<TextBox>(o, "textUsername").Text = "lee@widgets.example";
						CUser.oControl<Button>(o, "buttonSendPassword").PerformClick();
					});
					CAccountTasks.InAccountSettings(oWindow, oDialogs, o =>
					{
						LinkLabel oLink = CUser.oControl<LinkLabel>(o, "linkLabelPasswordReminder");
						typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oLink, new object[] { new LinkLabelLinkClickedEventArgs(oLink.Links[0]) });
						bClosedItself = oReminder != null && !oReminder.Visible;
						o.Close();
					});
				}
				// The reminder closed itself once the service answered.
				Assert.True(bClosedItself);
				Assert.Equal(new[] { "lee@widgets.example" }, m_oFixture.oWeb.oData.oaSentPasswords.ToArray());

				// The service's refusal of an unknown account is the query's result, with its comment.
				CToolbarQueryPlugin oQuery = new CToolbarQueryPlugin(null);
				oQuery.SendPassword("nobody@widgets.example");
				oQuery.RunSync();
				Assert.False(oQuery.bResult);
				Assert.Equal("There is no account nobody@widgets.example.", oQuery.sResultMessage);
			}
			finally
			{
				oWindow.Close();
			}
		}
	}
}
