using System.Collections;
using ObroVik.IE;

namespace ObroVik.IE.Tests
{
	/// <summary>Records each overridden handler that is called; bCancel is handed back on cancelable events.</summary>
	public class TestHTMLEvents : ADXIEHTMLEvents
	{
		public ArrayList m_aCalls = new ArrayList();
		public bool bCancel;

		public TestHTMLEvents(ADXIEModule oModule) : base(oModule)
		{
		}

		public override void OnLoad(object pEvtObj) { m_aCalls.Add("OnLoad"); }
		public override void OnUnload(object pEvtObj) { m_aCalls.Add("OnUnload"); }
		public override void OnHelp(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnHelp"); e.Cancel = bCancel; }
		public override void OnFocus(object pEvtObj) { m_aCalls.Add("OnFocus"); }
		public override void OnBlur(object pEvtObj) { m_aCalls.Add("OnBlur"); }
		public override void OnError(string description, string url, int line) { m_aCalls.Add("OnError"); }
		public override void OnResize(object pEvtObj) { m_aCalls.Add("OnResize"); }
		public override void OnScroll(object pEvtObj) { m_aCalls.Add("OnScroll"); }
		public override void OnBeforeUnload(object pEvtObj) { m_aCalls.Add("OnBeforeUnload"); }
		public override void OnBeforePrint(object pEvtObj) { m_aCalls.Add("OnBeforePrint"); }
		public override void OnAfterPrint(object pEvtObj) { m_aCalls.Add("OnAfterPrint"); }
		public override void OnClick(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnClick"); e.Cancel = bCancel; }
		public override void OnDblClick(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnDblClick"); e.Cancel = bCancel; }
		public override void OnKeyDown(object pEvtObj) { m_aCalls.Add("OnKeyDown"); }
		public override void OnKeyUp(object pEvtObj) { m_aCalls.Add("OnKeyUp"); }
		public override void OnKeyPress(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnKeyPress"); e.Cancel = bCancel; }
		public override void OnMouseDown(object pEvtObj) { m_aCalls.Add("OnMouseDown"); }
		public override void OnMouseMove(object pEvtObj) { m_aCalls.Add("OnMouseMove"); }
		public override void OnMouseUp(object pEvtObj) { m_aCalls.Add("OnMouseUp"); }
		public override void OnMouseOut(object pEvtObj) { m_aCalls.Add("OnMouseOut"); }
		public override void OnMouseOver(object pEvtObj) { m_aCalls.Add("OnMouseOver"); }
		public override void OnReadyStateChange(object pEvtObj) { m_aCalls.Add("OnReadyStateChange"); }
		public override void OnBeforeUpdate(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnBeforeUpdate"); e.Cancel = bCancel; }
		public override void OnAfterUpdate(object pEvtObj) { m_aCalls.Add("OnAfterUpdate"); }
		public override void OnRowExit(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnRowExit"); e.Cancel = bCancel; }
		public override void OnRowEnter(object pEvtObj) { m_aCalls.Add("OnRowEnter"); }
		public override void OnDragStart(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnDragStart"); e.Cancel = bCancel; }
		public override void OnSelectStart(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnSelectStart"); e.Cancel = bCancel; }
		public override void OnErrorUpdate(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnErrorUpdate"); e.Cancel = bCancel; }
		public override void OnContextMenu(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnContextMenu"); e.Cancel = bCancel; }
		public override void OnStop(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnStop"); e.Cancel = bCancel; }
		public override void OnRowsDelete(object pEvtObj) { m_aCalls.Add("OnRowsDelete"); }
		public override void OnRowsInserted(object pEvtObj) { m_aCalls.Add("OnRowsInserted"); }
		public override void OnCellChange(object pEvtObj) { m_aCalls.Add("OnCellChange"); }
		public override void OnPropertyChange(object pEvtObj) { m_aCalls.Add("OnPropertyChange"); }
		public override void OnDatasetChanged(object pEvtObj) { m_aCalls.Add("OnDatasetChanged"); }
		public override void OnDataAvailable(object pEvtObj) { m_aCalls.Add("OnDataAvailable"); }
		public override void OnDatasetComplete(object pEvtObj) { m_aCalls.Add("OnDatasetComplete"); }
		public override void OnBeforeEditFocus(object pEvtObj) { m_aCalls.Add("OnBeforeEditFocus"); }
		public override void OnSelectionChange(object pEvtObj) { m_aCalls.Add("OnSelectionChange"); }
		public override void OnControlSelect(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnControlSelect"); e.Cancel = bCancel; }
		public override void OnMouseWheel(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnMouseWheel"); e.Cancel = bCancel; }
		public override void OnFocusIn(object pEvtObj) { m_aCalls.Add("OnFocusIn"); }
		public override void OnFocusOut(object pEvtObj) { m_aCalls.Add("OnFocusOut"); }
		public override void OnActivate(object pEvtObj) { m_aCalls.Add("OnActivate"); }
		public override void OnDeactivate(object pEvtObj) { m_aCalls.Add("OnDeactivate"); }
		public override void OnBeforeActivate(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnBeforeActivate"); e.Cancel = bCancel; }
		public override void OnBeforeDeactivate(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnBeforeDeactivate"); e.Cancel = bCancel; }
		public override void OnFilterChange(object pEvtObj) { m_aCalls.Add("OnFilterChange"); }
		public override void OnLoseCapture(object pEvtObj) { m_aCalls.Add("OnLoseCapture"); }
		public override void OnDrag(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnDrag"); e.Cancel = bCancel; }
		public override void OnDragEnd(object pEvtObj) { m_aCalls.Add("OnDragEnd"); }
		public override void OnDragEnter(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnDragEnter"); e.Cancel = bCancel; }
		public override void OnDragOver(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnDragOver"); e.Cancel = bCancel; }
		public override void OnDragLeave(object pEvtObj) { m_aCalls.Add("OnDragLeave"); }
		public override void OnDrop(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnDrop"); e.Cancel = bCancel; }
		public override void OnBeforeCut(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnBeforeCut"); e.Cancel = bCancel; }
		public override void OnCut(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnCut"); e.Cancel = bCancel; }
		public override void OnBeforeCopy(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnBeforeCopy"); e.Cancel = bCancel; }
		public override void OnCopy(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnCopy"); e.Cancel = bCancel; }
		public override void OnBeforePaste(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnBeforePaste"); e.Cancel = bCancel; }
		public override void OnPaste(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnPaste"); e.Cancel = bCancel; }
		public override void OnLayoutComplete(object pEvtObj) { m_aCalls.Add("OnLayoutComplete"); }
		public override void OnPage(object pEvtObj) { m_aCalls.Add("OnPage"); }
		public override void OnMouseEnter(object pEvtObj) { m_aCalls.Add("OnMouseEnter"); }
		public override void OnMouseLeave(object pEvtObj) { m_aCalls.Add("OnMouseLeave"); }
		public override void OnMove(object pEvtObj) { m_aCalls.Add("OnMove"); }
		public override void OnMoveStart(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnMoveStart"); e.Cancel = bCancel; }
		public override void OnMoveEnd(object pEvtObj) { m_aCalls.Add("OnMoveEnd"); }
		public override void OnResizeStart(object pEvtObj, OBDELIXCancelEventArgs e) { m_aCalls.Add("OnResizeStart"); e.Cancel = bCancel; }
		public override void OnResizeEnd(object pEvtObj) { m_aCalls.Add("OnResizeEnd"); }
	}
}
