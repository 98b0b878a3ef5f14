using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TalneBex.Tests
{
	public class SearchBoxTests
	{
		/// <summary>Types the text into the toolbar's search box and presses Enter.</summary>
		private static void Enter(IEToolbar a_oToolbar, string a_sText)
		{
			m_aoBefore = Application.OpenForms.OfType<formArticles>().ToArray();
			ToolStripTextBox oBox = CPrivate.Get<ToolStripTextBox>(a_oToolbar, "tsTextSearch");
			oBox.Text = a_sText;
			CPrivate.Call(oBox.TextBox, "OnKeyPress", new KeyPressEventArgs('\r'));
		}

		private static formArticles[] m_aoBefore;

		/// <summary>The content wizards that the last Enter opened.</summary>
		private static formArticles[] aoOpened()
		{
			return Application.OpenForms.OfType<formArticles>().Except(m_aoBefore).ToArray();
		}

		private static void WithSitedToolbar(System.Action<IEToolbar, CToolbarBrowser> a_fTest)
		{
			using (new CRegistryScope())
			using (IEToolbar oToolbar = new IEToolbar())
			{
				CToolbarBrowser oBrowser = new CToolbarBrowser();
				oBrowser.Site(oToolbar);
				try
				{
					a_fTest(oToolbar, oBrowser);
				}
				finally
				{
					oBrowser.Unsite(oToolbar);
					foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
						oForm.Dispose();
				}
			}
		}

		[Fact]
		public void EnterSearchesWithTheCurrentEngineInTheSameWindow()
		{
			WithSitedToolbar((oToolbar, oBrowser) =>
			{
				Enter(oToolbar, "red shoes & socks");
				CSearchSettings.sCurrentSearchEngine = "Yahoo";
				Enter(oToolbar, "blue hats");

				Assert.Equal(new object[] {
					"http://www.google.com/search?hl=en&q=red+shoes+%26+socks|0",
					"http://search.yahoo.com/search?fr=yfp-t-501&toggle=1&cop=mss&ei=UTF-8&p=blue+hats|0" },
					oBrowser.aNavigations.ToArray());
				Assert.Equal(2, oBrowser.iStops);
			});
		}

		[Fact]
		public void KwOpensTheContentWizardWithTheKeyword()
		{
			WithSitedToolbar((oToolbar, oBrowser) =>
			{
				Enter(oToolbar, "kw: solar panels");
				formArticles fArticles = aoOpened().Single();
				Assert.Equal("solar panels", CPrivate.Get<ToolStripTextBox>(fArticles, "tstextKeyword").Text);
				Assert.Empty(oBrowser.aNavigations);
			});
		}

		/// <summary>
		/// The command word is matched in any case and only the first colon splits; other
		/// prefixes are searched as typed; an engine the toolbar does not know searches nothing.
		/// </summary>
		[Fact]
		public void OnlyTheFirstColonSplitsAndOtherPrefixesOrEnginesDoNotOpenTheWizard()
		{
			WithSitedToolbar((oToolbar, oBrowser) =>
			{
				Enter(oToolbar, "Keyword:a:b");
				Assert.Equal("a:b", CPrivate.Get<ToolStripTextBox>(aoOpened().Single(), "tstextKeyword").Text);

				Enter(oToolbar, "site:example.com");
				Assert.Equal(new object[] { "http://www.google.com/search?hl=en&q=site%3aexample.com|0" }, oBrowser.aNavigations.ToArray());

				CSearchSettings.sCurrentSearchEngine = "AltaVista";
				Enter(oToolbar, "anything");
				Assert.Single(oBrowser.aNavigations);
				Assert.Empty(aoOpened());
			});
		}
	}
}
