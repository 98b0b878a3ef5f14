/*
 * Receives IHTMLWindowEvents2 callbacks from a window it was advised on through the inherited
 * ConnectTo, and forwards each one to the matching abstract method of the wrapper. Each callback
 * catches any exception the handler throws and passes it, wrapped, to the module's DoError, so
 * handler errors go to the module and are not rethrown into the COM caller.
 */
namespace ObroVik.IE
{
	#region Using
	using System;
	using System.Runtime.InteropServices;
	#endregion
	/// <summary>
	/// HTMLWindowEvents_SinkHelper class enables the consumer to handle the IHTMLWindowEvents2/ IHTMLWindowEvents events from its User Interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal class HTMLWindowEvents_SinkHelper : ADXIEHTMLEvents_BaseLogic, IHTMLWindowEvents2
	{

		#region Constructor
		internal HTMLWindowEvents_SinkHelper(ADXIEModule module, ADXIEHTMLEvents wrapper) : base(module, wrapper) {
		}
		#endregion

		internal override string GetGuid()
		{
			// The "D" format gives the hyphenated form, which the base ConnectTo parses back into
			// a Guid to find the window event connection point.
			return typeof(IHTMLWindowEvents2).GUID.ToString("D");
		}

		#region Members
		#region Methods
		#region IHTMLWindowEvents2 Members
		void IHTMLWindowEvents2.onload(object pEvtObj) {
            // Every callback follows this pattern: the handler runs inside try, and any exception
            // is wrapped and reported to the module.
            try {
				wrapper.OnLoad(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        void IHTMLWindowEvents2.onunload(object pEvtObj) {
            try {
				wrapper.OnUnload(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        /// <summary>
        /// The returned bool goes back to the event source and is the negation of e.Cancel, so a
        /// handler that sets Cancel makes this return false. If the handler throws, the error is
        /// reported and false is returned as well.
        /// </summary>
        bool IHTMLWindowEvents2.onhelp(object pEvtObj) {
            try {
                OBDELIXCancelEventArgs e = new OBDELIXCancelEventArgs();
                
                this.wrapper.OnHelp(pEvtObj, e);
                return !e.Cancel;
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
            return false;
		}
        void IHTMLWindowEvents2.onfocus(object pEvtObj) {
            try {
				wrapper.OnFocus(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        void IHTMLWindowEvents2.onblur(object pEvtObj) {
            try {
				wrapper.OnBlur(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		/// <summary>
		/// Script errors arrive as a description, a URL and a line number rather than as an event
		/// object, and are passed through unchanged.
		/// </summary>
		void IHTMLWindowEvents2.onerror(string description, string url, int line) {
            try {
				wrapper.OnError(description, url, line);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        void IHTMLWindowEvents2.onresize(object pEvtObj) {
            try {
				wrapper.OnResize(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        void IHTMLWindowEvents2.onscroll(object pEvtObj) {
            try {
				wrapper.OnScroll(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        void IHTMLWindowEvents2.onbeforeunload(object pEvtObj) {
            try {
				wrapper.OnBeforeUnload(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        void IHTMLWindowEvents2.onbeforeprint(object pEvtObj) {
            try {
				wrapper.OnBeforePrint(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
        void IHTMLWindowEvents2.onafterprint(object pEvtObj) {
            try {
				wrapper.OnAfterPrint(pEvtObj);
			}
            catch (Exception ex){
				this.module.DoError(this, ADXIEExternalException.Wrap(ex));
			}
		}
		#endregion
		#endregion
		#endregion
	}
}
