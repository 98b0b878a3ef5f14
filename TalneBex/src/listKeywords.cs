/*
 * Three IComparer classes order ListViewItems by the text of one subitem column, with column 0 by
 * default. The string comparer sorts ascending and uses culture-aware string.Compare. The number
 * comparer and the range comparer sort descending. The column index must exist in every item, or
 * the SubItems indexer throws.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using libSystem;

namespace TalneBex
{
	internal class listKeywords_StringComparer : IComparer
	{
		private int col;
		public listKeywords_StringComparer()
		{
			col = 0;
		}
		public listKeywords_StringComparer( int column )
		{
			col = column;
		}
		public int Compare( object x, object y )
		{
			return string.Compare( ((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text );
		}
	}

	internal class listKeywords_NumberComparer : IComparer
	{
		private int col;
		public listKeywords_NumberComparer()
		{
			col = 0;
		}
		public listKeywords_NumberComparer( int column )
		{
			col = column;
		}
		public int Compare( object x, object y )
		{
			double dX = csConvert.ToDouble( ((ListViewItem)x).SubItems[col].Text );
			double dY = csConvert.ToDouble( ((ListViewItem)y).SubItems[col].Text );
			if( dX == dY )
				return 0;
			// A larger value returns -1 and so comes first. For example, "500" sorts before "20".
			return dX > dY ? -1 : 1;
		}
	}

	internal class listKeywords_NumericRangeComparer : IComparer
	{
		private int col;
		public listKeywords_NumericRangeComparer()
		{
			col = 0;
		}
		public listKeywords_NumericRangeComparer( int column )
		{
			col = column;
		}
		public int Compare( object x, object y )
		{
			// Only the part before the first '-' is compared; for example, "100-500" compares as
			// 100. Text with no '-' is compared whole.
			double dX = csConvert.ToDouble( ((ListViewItem)x).SubItems[col].Text.Split( '-' )[0] );
			double dY = csConvert.ToDouble( ((ListViewItem)y).SubItems[col].Text.Split( '-' )[0] );
			if( dX == dY )
				return 0;
			return dX > dY ? -1 : 1;
		}
	}

}
