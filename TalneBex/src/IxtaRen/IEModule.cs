/*
 * Internet Explorer add-in module, exposed to COM, that registers a toolbar hosting
 * TalneBex.IEToolbar and a context-menu command shown for text selections. Both constructors
 * install the file exception logger before building components. Clicking the menu command finds
 * the module for the current thread and reads the selected text range. It then passes the plain
 * text to the toolbar's formAdWordsBidsPlugin__Launch. When IE quits, the module forwards the
 * event to the toolbar if one exists.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObroVik.IE;
using libSystem;
using libSystem.Web.Content;
using TalneBex;

namespace IxtaRen
{
    /// <summary>
	/// Internet Explorer module that hosts the toolbar and the keyword context menu item.
	/// </summary>
	[ComVisible(true), Guid("1B08A88C-3083-4512-93DC-CE1321DEB555")]
	public class IEModule : ADXIEModule
	{
        private ObroVik.IE.ADXIEContextMenuCommandItem adxieContextMenuCommandItem_Keywords;
        private ObroVik.IE.ADXIEToolBarItem adxieToolBarItem;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Named system-wide mutex, created without initial ownership, so other processes that open
        /// the same name get the same kernel object.
        /// </summary>
        private System.Threading.Mutex m_oMutex = new System.Threading.Mutex(false, "TalneBexInnoSetup");

		#region OBDELIX DESIGNER SECTION

		public IEModule()
		{
            // The log handler is installed first so that it is already in place while
            // InitializeComponent builds the toolbar and menu items.
            this.SetExceptionHandler();
            this.InitializeComponent();
		}

		public IEModule(System.ComponentModel.IContainer container)
		{
            this.SetExceptionHandler();
			// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			this.InitializeComponent();
		}

        private void SetExceptionHandler()
        {
            // Exceptions go to a CSV file in the per-user application data folder of the Windows
            // Forms application.
            CExceptionsDrain.SetHandler(new libSystem.CExceptionsFileLoger(System.Windows.Forms.Application.UserAppDataPath + "\\TalneBex_Log.csv"));
            CExceptionsDrain.SetFlags(2);
        }

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.adxieToolBarItem = new ObroVik.IE.ADXIEToolBarItem(this.components);
            this.adxieContextMenuCommandItem_Keywords = new ObroVik.IE.ADXIEContextMenuCommandItem(this.components);
            // 
            // adxieToolBarItem
            // 
            this.adxieToolBarItem.HelpText = "TalneBex";
            this.adxieToolBarItem.LoadAtStartup = true;
            this.adxieToolBarItem.MenuText = "TalneBex";
            this.adxieToolBarItem.Position = ObroVik.IE.ADXIEToolBarPosition.tpExpBar;
            this.adxieToolBarItem.ToolBarType = "TalneBex.IEToolbar";
            // 
            // adxieContextMenuCommandItem_Keywords
            // 
            this.adxieContextMenuCommandItem_Keywords.Caption = "-> CalvoLio - Explore Keyword...";
            this.adxieContextMenuCommandItem_Keywords.Contexts = ObroVik.IE.ADXIEMenuContexts.mcSelection;
            this.adxieContextMenuCommandItem_Keywords.OnClick += new ObroVik.IE.ADXIEMenuItemClick_EventHandler(this.adxieContextMenuCommandItem_Keywords_OnClick);
            // 
            // IEModule
            // 
            this.ContextMenu.Add(this.adxieContextMenuCommandItem_Keywords);
            this.ModuleName = "IxtaRen";
            this.ToolBars.Add(this.adxieToolBarItem);
            this.OnQuit += new ObroVik.IE.ADXIEOnQuit_EventHandler(this.IEModule_OnQuit);

		}

		[ComVisible(true)]
		public class IECustomCommands: ObroVik.IE.ADXIEModule.ADXIECommandDispatcher
		{
			public IECustomCommands()
			{}
		}

		[ComVisible(true)]
		public class IECustomContextMenuCommands: ObroVik.IE.ADXIEModule.ADXIEContextMenuCommandDispatcher
		{
			public IECustomContextMenuCommands()
			{}
		}

        /// <summary>
        /// Lazily creates the container when the framework asks before InitializeComponent has run,
        /// so the caller never receives null.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer()
        {
            if (this.components == null)
                this.components = new System.ComponentModel.Container();
            return this.components;
        }

		/// <summary>
		/// Called during COM registration of the assembly and handed on to the base class helper;
		/// the unregister function below mirrors it.
		/// </summary>
		[ComRegisterFunction()]
		public static void RegisterIEModule(Type t)
		{
			ADXIEModule.RegisterIEModuleInternal(t);
		}

		[ComUnregisterFunction()]
		public static void UnregisterIEModule(Type t)
		{
			ADXIEModule.UnregisterIEModuleInternal(t);
		}
		#endregion

        #region Basic Properties

        /// <summary>
        /// The as cast yields null when IEObj is not a WebBrowser, and HTMLDocument below behaves
        /// the same way.
        /// </summary>
        public Interop.SHDocVw.WebBrowser IEApp
        {
            get
            {
                return this.IEObj as Interop.SHDocVw.WebBrowser;
            }
        }

        public mshtml.HTMLDocument HTMLDocument
        {
            get
            {
                return this.HTMLDocumentObj as mshtml.HTMLDocument;
            }
        }

        public TalneBex.IEToolbar IEToolbar
        {
            get
            {
                // A direct cast: null ToolBarObj gives null, which IEModule_OnQuit relies on, but
                // an object of another type throws InvalidCastException.
                return (TalneBex.IEToolbar)adxieToolBarItem.ToolBarObj;
            }
        }
        #endregion

        private void adxieContextMenuCommandItem_Keywords_OnClick(object sender, object htmlDoc)
        {
            // The module instance is looked up by the current thread id, and nothing happens
            // unless it is an IEModule.
            IEModule oIEModule = ADXIEModule.CurrentInstance[this.ThreadID] as IEModule;

            if (oIEModule != null)
            {
                mshtml.HTMLDocument oHtmlDoc = htmlDoc as mshtml.HTMLDocument;
                // The as cast yields null for a selection that is not a text range, such as a
                // selected control.
                mshtml.IHTMLTxtRange oRange = oHtmlDoc.selection.createRange() as mshtml.IHTMLTxtRange;

                // Both the plain text and the HTML of the selection must be non-empty before the
                // toolbar is called.
                if (oRange != null && !string.IsNullOrEmpty(oRange.text) && !string.IsNullOrEmpty(oRange.htmlText))
                {
                    string sRangeText = oRange.text;
                    string sRangeHtml = oRange.htmlText;

                    // Only the plain text is passed on; the toolbar handles the keyword from here.
                    this.IEToolbar.formAdWordsBidsPlugin__Launch(sRangeText);
                }
            }
        }

        private void IEModule_OnQuit()
        {
            if (this.IEToolbar != null)
                this.IEToolbar.IEModule_OnQuit();
        }
	}
}
