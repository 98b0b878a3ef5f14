using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IEHost;
using IEHost.Tests;
using TalneBex;
using Xunit;

namespace PageJobs.Tests
{
	/// <summary>Alexa rank and delta on the caption with the site's WHOIS in the tooltip (CAlexaPlugin), and the Alexa form.</summary>
	[Collection("Pages")]
	public class AlexaTests
	{
		public AlexaTests()
		{
			CAccountTasks.StoreDemoAccount();
		}

		[Fact]
		public void TheCaptionAndTooltipShowTheSitesAlexaDataAndTheFormItsGraphListAndOtherRanges()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.blue-widgets.example/catalog.html");
			formAlexa oAlexa = null;
			try
			{
				ToolStripSplitButton oButton = (ToolStripSplitButton)CHost.oItem(oWindow, "tsSplitButtonAlexa");
				// Rank 48213, 1520 places better than three months ago.
				Assert.Equal("48213 (+1520)", CUser.sCaption(oWindow, "tsSplitButtonAlexa"));
				Assert.Equal("www.blue-widgets.example\r\nTitle: Blue Widgets Inc.\r\nEmail: hostmaster@blue-widgets.example\r\nPhone: +1 217 555 0142\r\n" +
					"Created: " + new DateTime(1999, 4, 12).ToShortDateString() + "\r\nOwner: Blue Widgets Inc.\r\nStreet: 12 Main Street\r\nCity: Springfield\r\n" +
					"State: IL\r\nZIP: 62701\r\nCountry: US\r\n", oButton.ToolTipText);

				// Each opening shows the site's data and its six-month graph.
				PictureBox oGraph = null;
				ComboBox oRange = null;
				Image oSixMonths = null;
				for (int iOpening = 0; iOpening < 3; iOpening++)
				{
					CUser.CloseAll<formAlexa>();
					oButton.PerformButtonClick();
					oAlexa = CUser.oWaitForm<formAlexa>();
					Assert.NotNull(oAlexa);
					oGraph = CUser.oControl<PictureBox>(oAlexa, "pictureAlexaGraph");
					oRange = CUser.oControl<ComboBox>(oAlexa, "comboGraphRange");
					ListView oList = CUser.oControl<ListView>(oAlexa, "listAlexaData");
					CHost.Pump(() => CUser.oOnThread(oAlexa, () => oRange.Enabled && oList.Items.Count == 6));
					Assert.Equal("www.blue-widgets.example - Alexa ranking graph", CUser.oOnThread(oAlexa, () => oAlexa.Text));
					oSixMonths = CUser.oOnThread(oAlexa, () => oGraph.Image);
					Assert.Equal(new Size(610, 300), oSixMonths.Size);
					string[] asRows = CUser.oOnThread(oAlexa, () => oList.Items.Cast<ListViewItem>().Select(o => o.Text + ": " + o.SubItems[1].Text).ToArray());
					Assert.Equal(new[] { "Title: Blue Widgets Inc.", "Email: hostmaster@blue-widgets.example", "Address: 12 Main Street, Springfield, IL, 62701, US",
						"Phones: +1 217 555 0142", "Owner: Blue Widgets Inc.", "Created: " + new DateTime(1999, 4, 12).ToLongDateString() }, asRows);
				}

				// Another range fetches another graph; the combo is off while it loads.
				CUser.OnThread(oAlexa, () => oRange.SelectedItem = "1 Year");
				CHost.Pump(() => CUser.oOnThread(oAlexa, () => oRange.Enabled && oGraph.Image != oSixMonths));
				Image oYear = CUser.oOnThread(oAlexa, () => oGraph.Image);
				Assert.NotSame(oSixMonths, oYear);
				Assert.Equal(new Size(610, 300), oYear.Size);
				Assert.False(bSamePixels((Bitmap)oSixMonths, (Bitmap)oYear));
			}
			finally
			{
				CUser.CloseAll<formAlexa>();
				oWindow.Close();
			}
		}

		[Fact]
		public void AFallingRankShowsAMinusAWhoisMailWithoutAtIsDroppedAndASiteWithoutDataShowsZeros()
		{
			CBrowserWindow oWindow = CUser.oOpen("http://www.widget-news.example/");
			try
			{
				ToolStripItem oButton = CHost.oItem(oWindow, "tsSplitButtonAlexa");
				// 3210 places worse than three months ago.
				Assert.Equal("152004 (-3210)", CUser.sCaption(oWindow, "tsSplitButtonAlexa"));

				// The WHOIS names the home page where the mail belongs: no mail; no phone either.
				CUser.Navigate(oWindow, "http://www.article-easy.example/");
				Assert.Equal("912345 (-512)", CUser.sCaption(oWindow, "tsSplitButtonAlexa"));
				Assert.StartsWith("www.article-easy.example\r\nTitle: Article Writing Made Easy\r\nEmail: \r\nPhone: \r\nCreated: ", oButton.ToolTipText);

				// Alexa has no traffic for a new site: rank and change read 0, the WHOIS still shows.
				CUser.Navigate(oWindow, "http://www.gadget-forum.example/");
				Assert.Equal("0 (+0)", CUser.sCaption(oWindow, "tsSplitButtonAlexa"));
				Assert.Contains("\r\nOwner: Gadget Forum\r\n", oButton.ToolTipText);
			}
			finally
			{
				oWindow.Close();
			}
		}

		private static bool bSamePixels(Bitmap oA, Bitmap oB)
		{
			for (int iX = 0; iX < oA.Width; iX += 3)
				for (int iY = 0; iY < oA.Height; iY += 3)
					if (oA.GetPixel(iX, iY) != oB.GetPixel(iX, iY))
						return false;
			return true;
		}
	}
}
