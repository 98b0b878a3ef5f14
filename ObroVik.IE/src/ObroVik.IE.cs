/*
 * Receives HTML DOM events from Internet Explorer's COM event interfaces, for a whole document and
 * for button elements, and forwards each one to the matching On... method of an ADXIEHTMLEvents
 * wrapper held by the base class. Each sink class implements its interface explicitly and reports
 * that interface's IID through a GetGuid override. Cancelable events get a new
 * OBDELIXCancelEventArgs on each call and turn its Cancel flag into the bool returned to the
 * browser. Notification-only events are plain void forwards. Any exception from a handler is
 * wrapped by ADXIEExternalException.Wrap and passed to the module's DoError with the sink as
 * sender, and is not rethrown.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ObroVik.IE
{
	#region HTML events
	/// <summary>
	/// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
	/// reach this object only through interfaces it implements, such as IHTMLDocumentEvents2. The
	/// class keeps no state of its own. module and wrapper come from ADXIEHTMLEvents_BaseLogic
	/// through the constructor, and every member below reads them on each event.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	internal class HTMLDocumentEvents_SinkHelper : ADXIEHTMLEvents_BaseLogic, IHTMLDocumentEvents2
	{
		/// <summary>
		/// Hands the owning module and the event wrapper straight to the base class without
		/// checking them. The module receives errors and the wrapper receives every forwarded
		/// event, so both are used unchanged for the life of the sink.
		/// </summary>
		internal HTMLDocumentEvents_SinkHelper(ADXIEModule module, ADXIEHTMLEvents wrapper)
			: base(module, wrapper)
		{
		}

		/// <summary>
		/// Returns the IID of the interface this sink implements. It is taken from the interop
		/// type's GUID rather than written as a literal, so it follows the interface declaration.
		/// </summary>
		internal override string GetGuid()
		{
			// The "D" format gives 32 hex digits in hyphen-separated groups of 8-4-4-4-12 with no
			// braces, so anything comparing against this string must use the same form.
			return typeof(IHTMLDocumentEvents2).GUID.ToString("D");
		}

		/// <summary>
		/// Pattern for every bool member in this class. A new OBDELIXCancelEventArgs is made for each
		/// call, so a Cancel set during one event never carries over to the next. The method
		/// returns true to let the browser's default action run and false to suppress it.
		/// </summary>
		bool IHTMLDocumentEvents2.onhelp(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnHelp(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				// The handler's exception is wrapped and reported to the module with this sink as
				// sender. It is not rethrown here, so control falls through to the return below.
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			// Reached only when creating the args or running the handler threw. Returning false
			// then suppresses the default action, so a failing handler blocks the event instead of
			// letting it through.
			return false;
		}

		/// <summary>
		/// For example, a wrapper that sets cea.Cancel to true in OnClick makes this return false.
		/// A wrapper that leaves Cancel false makes it return true.
		/// </summary>
		bool IHTMLDocumentEvents2.onclick(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnClick(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLDocumentEvents2.ondblclick(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnDblClick(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// The interface declares this event void, so there is nothing to cancel and no
		/// OBDELIXCancelEventArgs is created. The wrapper gets only the event object.
		/// </summary>
		void IHTMLDocumentEvents2.onkeydown(object pEvtObj)
		{
			try
			{
				this.wrapper.OnKeyDown(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onkeyup(object pEvtObj)
		{
			try
			{
				this.wrapper.OnKeyUp(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Of the three key events, only keypress is cancelable here. keydown and keyup above only
		/// notify the wrapper.
		/// </summary>
		bool IHTMLDocumentEvents2.onkeypress(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnKeyPress(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// The mouse down, move, up, out and over events all pass pEvtObj through untouched as an
		/// untyped object. This class never inspects or casts it.
		/// </summary>
		void IHTMLDocumentEvents2.onmousedown(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseDown(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onmousemove(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseMove(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onmouseup(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseUp(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onmouseout(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseOut(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onmouseover(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseOver(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// An exception in OnReadyStateChange goes to DoError, and the method then returns normally
		/// to the browser like every other void member.
		/// </summary>
		void IHTMLDocumentEvents2.onreadystatechange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnReadyStateChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Before/after pairs are split by return type. onbeforeupdate can veto through cea.Cancel,
		/// while onafterupdate below only reports.
		/// </summary>
		bool IHTMLDocumentEvents2.onbeforeupdate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeUpdate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		void IHTMLDocumentEvents2.onafterupdate(object pEvtObj)
		{
			try
			{
				this.wrapper.OnAfterUpdate(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// onrowexit can be vetoed through Cancel, while onrowenter below is reported with no way
		/// to refuse it.
		/// </summary>
		bool IHTMLDocumentEvents2.onrowexit(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnRowExit(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		void IHTMLDocumentEvents2.onrowenter(object pEvtObj)
		{
			try
			{
				this.wrapper.OnRowEnter(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Drag start and selection start can each be refused by setting Cancel, which becomes a
		/// false return for that one event.
		/// </summary>
		bool IHTMLDocumentEvents2.ondragstart(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnDragStart(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLDocumentEvents2.onselectstart(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnSelectStart(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLDocumentEvents2.onerrorupdate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnErrorUpdate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// A wrapper that sets Cancel in OnContextMenu makes this return false, which suppresses
		/// the default action for this context menu event.
		/// </summary>
		bool IHTMLDocumentEvents2.oncontextmenu(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnContextMenu(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

        /// <summary>
        /// This member exists only on the document sink. The button sink has no onstop, so the
        /// wrapper's OnStop is reached only from document events in this file.
        /// </summary>
        bool IHTMLDocumentEvents2.onstop(object pEvtObj)
        {
            try
            {
                OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
                this.wrapper.OnStop(pEvtObj, cea);
                return !cea.Cancel;
            }
            catch (Exception e)
            {
                this.module.DoError(this, ADXIEExternalException.Wrap(e));
            }
            return false;
        }

		/// <summary>
		/// The row, cell, property and dataset notifications from here to ondatasetcomplete are
		/// void forwards with no cancel path.
		/// </summary>
		void IHTMLDocumentEvents2.onrowsdelete(object pEvtObj)
		{
			try
			{
				this.wrapper.OnRowsDelete(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onrowsinserted(object pEvtObj)
		{
			try
			{
				this.wrapper.OnRowsInserted(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.oncellchange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnCellChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onpropertychange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnPropertyChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.ondatasetchanged(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDatasetChanged(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.ondataavailable(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDataAvailable(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.ondatasetcomplete(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDatasetComplete(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Although named as a before event, this member is declared void, so unlike onbeforeupdate
		/// it cannot be cancelled from the wrapper.
		/// </summary>
		void IHTMLDocumentEvents2.onbeforeeditfocus(object pEvtObj)
		{
			try
			{
				this.wrapper.OnBeforeEditFocus(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onselectionchange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnSelectionChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Cancelable through Cancel like the other bool members. A handler exception also yields
		/// false, refusing the control selection.
		/// </summary>
		bool IHTMLDocumentEvents2.oncontrolselect(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnControlSelect(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// Unlike the other mouse events in this class, mousewheel is cancelable. Returning false
		/// asks the browser to skip its default handling of the wheel event.
		/// </summary>
		bool IHTMLDocumentEvents2.onmousewheel(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnMouseWheel(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// focusin and focusout are void notifications. Only the beforeactivate and
		/// beforedeactivate members further down can refuse a focus-related change.
		/// </summary>
		void IHTMLDocumentEvents2.onfocusin(object pEvtObj)
		{
			try
			{
				this.wrapper.OnFocusIn(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.onfocusout(object pEvtObj)
		{
			try
			{
				this.wrapper.OnFocusOut(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// onactivate and ondeactivate only report. Their cancelable counterparts are
		/// onbeforeactivate and onbeforedeactivate below.
		/// </summary>
		void IHTMLDocumentEvents2.onactivate(object pEvtObj)
		{
			try
			{
				this.wrapper.OnActivate(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLDocumentEvents2.ondeactivate(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDeactivate(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Each call builds its own args object, so a veto of one activation has no effect on the
		/// next one.
		/// </summary>
		bool IHTMLDocumentEvents2.onbeforeactivate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeActivate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLDocumentEvents2.onbeforedeactivate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeDeactivate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			// As in every bool member, false is also the result after an error, so a throwing
			// OnBeforeDeactivate suppresses the deactivation's default action.
			return false;
		}
	}

	/// <summary>
	/// Uses the same forwarding scheme as HTMLDocumentEvents_SinkHelper, but for
	/// IHTMLButtonElementEvents2. That interface adds members for focus, blur, scroll, resize, drag
	/// and drop, clipboard, move and layout. Both sinks call the same ADXIEHTMLEvents wrapper type,
	/// so a wrapper method such as OnClick can be reached from either sink.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	internal class HTMLButtonEvents_SinkHelper : ADXIEHTMLEvents_BaseLogic, IHTMLButtonElementEvents2
	{
		/// <summary>
		/// Takes the same module and wrapper pair as the document sink. Each instance reports
		/// exactly one IID through GetGuid, so this one stands for button events only.
		/// </summary>
		internal HTMLButtonEvents_SinkHelper(ADXIEModule module, ADXIEHTMLEvents wrapper)
			: base(module, wrapper)
		{
		}

		/// <summary>
		/// Reports IHTMLButtonElementEvents2's IID in the same "D" form the document sink uses for
		/// its own interface.
		/// </summary>
		internal override string GetGuid()
		{
			return typeof(IHTMLButtonElementEvents2).GUID.ToString("D");
		}

		/// <summary>
		/// The Cancel-to-return mapping matches the document sink. Cancel true gives false, Cancel
		/// false gives true, and an exception also gives false.
		/// </summary>
		bool IHTMLButtonElementEvents2.onhelp(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnHelp(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.onclick(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnClick(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.ondblclick(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnDblClick(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// Void key notification with no cancel args. Only onkeypress below can refuse a key event
		/// on a button.
		/// </summary>
		void IHTMLButtonElementEvents2.onkeydown(object pEvtObj)
		{
			try
			{
				this.wrapper.OnKeyDown(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onkeyup(object pEvtObj)
		{
			try
			{
				this.wrapper.OnKeyUp(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		bool IHTMLButtonElementEvents2.onkeypress(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnKeyPress(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// The button mouse events forward to the same wrapper methods as the document sink's mouse
		/// events, with pEvtObj passed through unchanged.
		/// </summary>
		void IHTMLButtonElementEvents2.onmousedown(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseDown(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onmousemove(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseMove(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onmouseup(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseUp(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onmouseout(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseOut(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onmouseover(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseOver(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// onbeforeupdate can be vetoed, while onafterupdate below only reports the change, as in
		/// the document sink.
		/// </summary>
		bool IHTMLButtonElementEvents2.onbeforeupdate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeUpdate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		void IHTMLButtonElementEvents2.onafterupdate(object pEvtObj)
		{
			try
			{
				this.wrapper.OnAfterUpdate(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		bool IHTMLButtonElementEvents2.onrowexit(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnRowExit(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		void IHTMLButtonElementEvents2.onrowenter(object pEvtObj)
		{
			try
			{
				this.wrapper.OnRowEnter(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		bool IHTMLButtonElementEvents2.ondragstart(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnDragStart(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.onselectstart(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnSelectStart(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.onerrorupdate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnErrorUpdate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// Setting Cancel in OnContextMenu makes this return false for this button event only. No
		/// state carries over to later events.
		/// </summary>
		bool IHTMLButtonElementEvents2.oncontextmenu(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnContextMenu(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// The row and dataset notifications from here to ondatasetcomplete are void forwards,
		/// identical in shape to the document sink's.
		/// </summary>
		void IHTMLButtonElementEvents2.onrowsdelete(object pEvtObj)
		{
			try
			{
				this.wrapper.OnRowsDelete(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onrowsinserted(object pEvtObj)
		{
			try
			{
				this.wrapper.OnRowsInserted(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.oncellchange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnCellChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onpropertychange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnPropertyChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.ondatasetchanged(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDatasetChanged(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.ondataavailable(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDataAvailable(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.ondatasetcomplete(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDatasetComplete(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		bool IHTMLButtonElementEvents2.oncontrolselect(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnControlSelect(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// The only cancelable plain mouse event on the button sink. The other mouse members are
		/// void.
		/// </summary>
		bool IHTMLButtonElementEvents2.onmousewheel(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnMouseWheel(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		void IHTMLButtonElementEvents2.onfocusin(object pEvtObj)
		{
			try
			{
				this.wrapper.OnFocusIn(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onfocusout(object pEvtObj)
		{
			try
			{
				this.wrapper.OnFocusOut(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onactivate(object pEvtObj)
		{
			try
			{
				this.wrapper.OnActivate(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.ondeactivate(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDeactivate(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Each call gets a fresh args object, so Cancel set for one activation never applies to
		/// the next.
		/// </summary>
		bool IHTMLButtonElementEvents2.onbeforeactivate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeActivate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.onbeforedeactivate(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeDeactivate(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// From here on, the members have no counterpart in the document sink. Their wrapper
		/// methods, such as OnFilterChange, OnLoseCapture and OnScroll, are reached only through
		/// button events in this file.
		/// </summary>
		void IHTMLButtonElementEvents2.onfilterchange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnFilterChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onlosecapture(object pEvtObj)
		{
			try
			{
				this.wrapper.OnLoseCapture(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onscroll(object pEvtObj)
		{
			try
			{
				this.wrapper.OnScroll(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// onfocus and onblur are void. Refusing a focus change is possible only through
		/// onbeforeactivate or onbeforedeactivate above.
		/// </summary>
		void IHTMLButtonElementEvents2.onfocus(object pEvtObj)
		{
			try
			{
				this.wrapper.OnFocus(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onblur(object pEvtObj)
		{
			try
			{
				this.wrapper.OnBlur(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onresize(object pEvtObj)
		{
			try
			{
				this.wrapper.OnResize(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// In the drag-and-drop group, ondrag, ondragenter, ondragover and ondrop are cancelable,
		/// while ondragend and ondragleave are void.
		/// </summary>
		bool IHTMLButtonElementEvents2.ondrag(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				// For example, a wrapper that sets cea.Cancel during OnDrag makes this return
				// false for that one drag event. The next drag event starts with a new args
				// object.
				this.wrapper.OnDrag(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		void IHTMLButtonElementEvents2.ondragend(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDragEnd(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// ondragenter and ondragover below can each be refused through Cancel, and a handler
		/// exception refuses them as well.
		/// </summary>
		bool IHTMLButtonElementEvents2.ondragenter(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnDragEnter(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.ondragover(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnDragOver(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// ondragleave only reports the drag leaving the element. There is no cancel path, and
		/// errors go to DoError.
		/// </summary>
		void IHTMLButtonElementEvents2.ondragleave(object pEvtObj)
		{
			try
			{
				this.wrapper.OnDragLeave(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Cancel set in OnDrop makes this return false, suppressing the default drop action for
		/// this event.
		/// </summary>
		bool IHTMLButtonElementEvents2.ondrop(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnDrop(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// The clipboard events come in before/action pairs for cut, copy and paste. All six are
		/// cancelable, so the wrapper can veto either the before step or the action itself.
		/// </summary>
		bool IHTMLButtonElementEvents2.onbeforecut(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeCut(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.oncut(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnCut(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.onbeforecopy(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforeCopy(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.oncopy(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnCopy(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		bool IHTMLButtonElementEvents2.onbeforepaste(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnBeforePaste(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// As with every clipboard member, a handler exception returns false, so a failing OnPaste
		/// also suppresses the paste's default action.
		/// </summary>
		bool IHTMLButtonElementEvents2.onpaste(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnPaste(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// Uses the same void forward as the document sink's onreadystatechange and reaches the
		/// same wrapper method.
		/// </summary>
		void IHTMLButtonElementEvents2.onreadystatechange(object pEvtObj)
		{
			try
			{
				this.wrapper.OnReadyStateChange(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// onlayoutcomplete and onpage below are void notifications that forward the event object
		/// unchanged.
		/// </summary>
		void IHTMLButtonElementEvents2.onlayoutcomplete(object pEvtObj)
		{
			try
			{
				this.wrapper.OnLayoutComplete(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onpage(object pEvtObj)
		{
			try
			{
				this.wrapper.OnPage(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// mouseenter and mouseleave are separate members from mouseover and mouseout above. They
		/// forward to their own wrapper methods, OnMouseEnter and OnMouseLeave.
		/// </summary>
		void IHTMLButtonElementEvents2.onmouseenter(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseEnter(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		void IHTMLButtonElementEvents2.onmouseleave(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMouseLeave(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// The move and resize groups pair a cancelable start with void progress and end
		/// notifications.
		/// </summary>
		void IHTMLButtonElementEvents2.onmove(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMove(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// Cancel set in OnMoveStart turns into false for this start event only.
		/// </summary>
		bool IHTMLButtonElementEvents2.onmovestart(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnMoveStart(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		void IHTMLButtonElementEvents2.onmoveend(object pEvtObj)
		{
			try
			{
				this.wrapper.OnMoveEnd(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}

		/// <summary>
		/// This class keeps no state between calls. So onmove, onmoveend, onresize and onresizeend
		/// are forwarded whether or not an earlier start event was refused.
		/// </summary>
		bool IHTMLButtonElementEvents2.onresizestart(object pEvtObj)
		{
			try
			{
				OBDELIXCancelEventArgs cea = new OBDELIXCancelEventArgs();
				this.wrapper.OnResizeStart(pEvtObj, cea);
				return !cea.Cancel;
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
			return false;
		}

		/// <summary>
		/// Like every void forward, an error here is reported to DoError and the method returns
		/// with nothing for the browser to act on.
		/// </summary>
		void IHTMLButtonElementEvents2.onresizeend(object pEvtObj)
		{
			try
			{
				this.wrapper.OnResizeEnd(pEvtObj);
			}
			catch (Exception e)
			{
				this.module.DoError(this, ADXIEExternalException.Wrap(e));
			}
		}
	}
	#endregion

}
