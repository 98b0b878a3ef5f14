// Stands in for: the images that sites serve (Alexa's traffic graph, the captcha image of the
// free WordTracker tool), drawn as PNG from the values they show.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace StubWeb
{
	public static class CImages
	{
		/// <summary>
		/// A line graph of ranks over the days (rank 1 at the top, as Alexa draws it), with the
		/// title, the rank axis and the first and last dates.
		/// </summary>
		public static byte[] baLineGraph( int a_iWidth, int a_iHeight, string a_sTitle, double[] a_daRanks, DateTime a_dtFrom, DateTime a_dtTo )
		{
			using( Bitmap oBitmap = new Bitmap( a_iWidth, a_iHeight ) )
			using( Graphics oGraphics = Graphics.FromImage( oBitmap ) )
			using( Font oFont = new Font( FontFamily.GenericSansSerif, 8f ) )
			using( Pen oAxis = new Pen( Color.FromArgb( 0x55, 0x55, 0x55 ) ) )
			using( Pen oLine = new Pen( Color.FromArgb( 0x1f, 0x4e, 0x9a ), 2f ) )
			{
				oGraphics.Clear( Color.White );
				int iLeft = 60, iTop = 24, iRight = a_iWidth - 10, iBottom = a_iHeight - 24;
				oGraphics.DrawString( a_sTitle, oFont, Brushes.Black, iLeft, 4 );
				oGraphics.DrawRectangle( oAxis, iLeft, iTop, iRight - iLeft, iBottom - iTop );
				double dMin = double.MaxValue, dMax = 0;
				foreach( double dRank in a_daRanks ) { dMin = Math.Min( dMin, dRank ); dMax = Math.Max( dMax, dRank ); }
				if( dMax - dMin < 1 ) { dMin = Math.Max( 1, dMin - 1 ); dMax = dMax + 1; }
				oGraphics.DrawString( dMin.ToString( "#,0", CultureInfo.InvariantCulture ), oFont, Brushes.Black, 2, iTop );
				oGraphics.DrawString( dMax.ToString( "#,0", CultureInfo.InvariantCulture ), oFont, Brushes.Black, 2, iBottom - 12 );
				oGraphics.DrawString( a_dtFrom.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ), oFont, Brushes.Black, iLeft, iBottom + 4 );
				oGraphics.DrawString( a_dtTo.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ), oFont, Brushes.Black, iRight - 70, iBottom + 4 );
				PointF[] oaPoints = new PointF[Math.Max( 2, a_daRanks.Length )];
				for( int iI = 0; iI < oaPoints.Length; iI++ )
				{
					double dRank = a_daRanks[Math.Min( iI, a_daRanks.Length - 1 )];
					float fX = iLeft + ( iRight - iLeft ) * iI / (float)( oaPoints.Length - 1 );
					float fY = iTop + (float)( ( iBottom - iTop ) * ( dRank - dMin ) / ( dMax - dMin ) );
					oaPoints[iI] = new PointF( fX, fY );
				}
				oGraphics.DrawLines( oLine, oaPoints );
				return baPng( oBitmap );
			}
		}

		/// <summary>The captcha: its text drawn over a few noise lines.</summary>
		public static byte[] baCaptcha( string a_sText, int a_iSeed )
		{
			Random oRandom = new Random( a_iSeed );
			using( Bitmap oBitmap = new Bitmap( 180, 60 ) )
			using( Graphics oGraphics = Graphics.FromImage( oBitmap ) )
			using( Font oFont = new Font( FontFamily.GenericMonospace, 24f, FontStyle.Bold ) )
			using( Pen oNoise = new Pen( Color.Gray ) )
			{
				oGraphics.Clear( Color.White );
				for( int iI = 0; iI < 6; iI++ )
					oGraphics.DrawLine( oNoise, oRandom.Next( 180 ), oRandom.Next( 60 ), oRandom.Next( 180 ), oRandom.Next( 60 ) );
				oGraphics.DrawString( a_sText, oFont, Brushes.Black, 10, 12 );
				return baPng( oBitmap );
			}
		}

		private static byte[] baPng( Bitmap a_oBitmap )
		{
			using( MemoryStream oStream = new MemoryStream() )
			{
				a_oBitmap.Save( oStream, ImageFormat.Png );
				return oStream.ToArray();
			}
		}
	}
}
