/*
 * Holds the settings of one docked bar as a designer component: its title, size limits, dock
 * position, startup loading, and the text and icons for its toolbar button. Each accessor reads or
 * writes its field while holding a lock on the item itself. The item joins a collection through
 * SetCollection, which also takes that collection's owner as its module, and it leaves the
 * collection again when it is disposed. The bar object is not built here; code in the same
 * assembly passes it in through SetBarObj, and callers read it back through BarObj. The attributes
 * keep the item out of the toolbox, off the design surface and hidden from COM.
 */
using System.ComponentModel;
using System.Drawing;

namespace ObroVik.IE
{
    /// <summary>
    /// Design-time description of a docked bar, with its title, size limits, dock position, startup
    /// loading and toolbar button; the bar object itself is set later through SetBarObj.
    /// </summary>
    [Designer(typeof(ADXIEBarItemDesigner))]
    [DesignTimeVisible(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    [ToolboxItem(false)]
    public sealed class ADXIEBarItem : Component
    {
        #region Variables
        /// <summary>
        /// Becomes true on the first managed Dispose, so the collection removal runs only once.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Assigned only by SetCollection; Dispose uses it to take the item out of that collection.
        /// </summary>
        private ADXIEBarCollection collection;
        /// <summary>
        /// Owner of the last non-null collection passed to SetCollection; it is set nowhere else in
        /// this class.
        /// </summary>
        private ADXIEModule module;
        /// <summary>
        /// Stays null until SetBarObj is called.
        /// </summary>
        private ADXIEBar barObj;
        private bool loadAtStartup;
        private string title;
        /// <summary>
        /// Starts at -1, meaning no limit; the setter never stores a value below -1.
        /// </summary>
        private int minSize;
        private int maxSize;
        /// <summary>
        /// Starts at 1 by 1 in InitializeComponent; no property of this class exposes it.
        /// </summary>
        private Size integralSize;
        private string helpText;
        private string menuText;
        private ADXIEDockPosition dockPosition;
        private bool addToolButton;
        private bool toolButtonDefaultVisible;
        private string toolButtonActiveIcon;
        private string toolButtonInactiveIcon;
        private string barType;
        #endregion

        #region Constructors
        /// <summary>
        /// Adding to the container first means that disposing the container also disposes this
        /// item, which then removes it from its collection; at this point the fields still hold
        /// their type defaults.
        /// </summary>
        public ADXIEBarItem(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        /// <summary>
        /// Used when no container owns the item, so it must be disposed directly to leave its
        /// collection.
        /// </summary>
        public ADXIEBarItem() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Dispose runs at most once and removes the item from its collection, the same way the
        /// context menu command does.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the finalizer path disposing is false, so the collection is left alone and only
            // the base class runs.
            if (disposing)
            {
                if (!this.disposed)
                {
                    // The flag is set before Remove runs, so a repeat Dispose call, even one
                    // reached during Remove, skips the removal.
                    this.disposed = true;
                    if (this.collection != null)
                    {
                        this.collection.Remove(this);
                    }
                }
            }
            // Runs on every call, including repeated ones and finalizer calls.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Defaults here must match the DefaultValue attributes (-1, Vertical, true, empty) so the
        /// designer does not serialize properties left unchanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.title = string.Empty;
            this.minSize = -1;
            this.maxSize = -1;
            this.integralSize = new Size(1, 1);
            this.helpText = string.Empty;
            this.menuText = string.Empty;
            this.dockPosition = ADXIEDockPosition.Vertical;
            this.addToolButton = true;
            this.toolButtonDefaultVisible = true;
            this.toolButtonActiveIcon = string.Empty;
            this.toolButtonInactiveIcon = string.Empty;
            this.barType = string.Empty;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The editor supplies the type name and the converter handles it in the grid; Repaint
        /// makes the property grid redraw after a change.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("REQUIRED. The type name of the bar.")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(ADXIEItemTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ADXIEForCheckingPurposesConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string BarType
        {
            get
            {
                // Every getter and setter takes this same lock, so a read cannot overlap a write;
                // other code that locks the item will block these accessors.
                lock (this)
                    return barType;
            }
            set
            {
                lock (this)
                {
                    // Stored as given, with no check, so null or empty is accepted even though the
                    // value is required.
                    barType = value;
                }
            }
        }

        /// <summary>
        /// Only the resource name is stored; no icon is loaded or checked here.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("REQUIRED. The resource name of an icon for the toolbar button associated with the bar.")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(OBDELIXIconEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolButtonActiveIcon
        {
            get
            {
                lock (this)
                    return toolButtonActiveIcon;
            }
            set
            {
                lock (this)
                {
                    toolButtonActiveIcon = value;
                }
            }
        }
        [Category("ObroVik IE Bar")]
        [Description("REQUIRED. The resource name of an icon for the toolbar button associated with the bar.")]
        [Browsable(true)]
        [DefaultValue("")]
        [Editor(typeof(OBDELIXIconEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolButtonInactiveIcon
        {
            get
            {
                lock (this)
                    return toolButtonInactiveIcon;
            }
            set
            {
                lock (this)
                {
                    toolButtonInactiveIcon = value;
                }
            }
        }
        /// <summary>
        /// Unlike MenuText, this value can be set back to empty or null.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("Returns or sets the help string which is shown in the status bar when the user selects the menu item associated with the bar.")]
        [Browsable(true)]
        [DefaultValue("")]
        public string HelpText
        {
            get
            {
                lock (this)
                    return helpText;
            }
            set
            {
                lock (this)
                {
                    helpText = value;
                }
            }
        }
        /// <summary>
        /// The designer serializes this only when it is not empty, which matches the setter keeping
        /// any non-empty text.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("REQUIRED. The text for the toolbar button associated with the bar.")]
        [Browsable(true)]
        [DefaultValue("")]
        public string MenuText
        {
            get
            {
                lock (this)
                    return menuText;
            }
            set
            {
                lock (this)
                {
                    // Null or empty input is ignored, so once this required text has been set it
                    // cannot be cleared.
                    if (!string.IsNullOrEmpty(value))
                    {
                        menuText = value;
                    }
                }
            }
        }
        /// <summary>
        /// Starts as Vertical in InitializeComponent, which matches the DefaultValue so an
        /// unchanged value is not serialized.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("The initial docking position of the bar.")]
        [Browsable(true)]
        [DefaultValue(ADXIEDockPosition.Vertical)]
        public ADXIEDockPosition DockPosition
        {
            get
            {
                lock (this)
                    return dockPosition;
            }
            set
            {
                lock (this)
                {

                    // Dock position decides which dimension MinSize and MaxSize limit: width when
                    // Vertical, height when Horizontal.
                    dockPosition = value;
                }
            }
        }
        /// <summary>
        /// Accepts null and empty without a check; it starts as an empty string.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("REQUIRED. The title of the bar.")]
        [Browsable(true)]
        [DefaultValue("")]
        public string Title
        {
            get
            {
                lock (this)
                    return title;
            }
            set
            {
                lock (this)
                {
                    title = value;
                }
            }
        }
        [Category("ObroVik IE Bar")]
        [Description("The minimal size of the bar. For ADXIEDockPosition.Vertical, this property restricts the bar width. For ADXIEDockPosition.Horizontal, this property restricts the bar height. When property value is -1, there is no restriction.")]
        [Browsable(true)]
        [DefaultValue(-1)]
        public int MinSize
        {
            get
            {
                lock (this)
                    return minSize;
            }
            set
            {
                lock (this)
                {
                    // Anything below -1 is clamped to -1, the value for no limit; setting -5, for
                    // example, stores -1. MinSize is not checked against MaxSize.
                    minSize = value;
                    if (minSize < -1)
                    {
                        minSize = -1;
                    }
                }
            }
        }
        [Category("ObroVik IE Bar")]
        [Description("The maximal size of the bar. For ADXIEDockPosition.Vertical, this property restricts the bar width. For ADXIEDockPosition.Horizontal, this property restricts the bar height. When property value is -1, there is no restriction.")]
        [Browsable(true)]
        [DefaultValue(-1)]
        public int MaxSize
        {
            get
            {
                lock (this)
                    return maxSize;
            }
            set
            {
                lock (this)
                {
                    // Clamped the same way as MinSize, with -1 meaning no limit; nothing keeps
                    // MaxSize greater than or equal to MinSize.
                    maxSize = value;
                    if (maxSize < -1)
                    {
                        maxSize = -1;
                    }
                }
            }
        }
        /// <summary>
        /// The field is never assigned in InitializeComponent, so it keeps the bool default false,
        /// which matches the DefaultValue.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("If true, the bar is shown when IE starts. If false, the user has to click on the toolbar button associated with the bar (the AddToolButton property is true) or use the View | Explorer Bar | %BarTitle% menu item in IE.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool LoadAtStartup
        {
            get
            {
                lock (this)
                    return loadAtStartup;
            }
            set
            {
                lock (this)
                {
                    loadAtStartup = value;
                }
            }
        }
        /// <summary>
        /// Starts true, while LoadAtStartup starts false, so by default the bar is reached through
        /// its toolbar button.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("If true (default), the toolbar button associated with the bar is shown. If false, the user can show or hide the bar using the View | Explorer Bar | %BarTitle% menu item in IE.")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AddToolButton
        {
            get
            {
                lock (this)
                    return addToolButton;
            }
            set
            {
                lock (this)
                {
                    addToolButton = value;
                }
            }
        }
        /// <summary>
        /// Starts true; this setting is separate from AddToolButton, and this class does not check
        /// one against the other.
        /// </summary>
        [Category("ObroVik IE Bar")]
        [Description("If true (default), the toolbar button associated with the bar is shown. If false, the user can show or hide the toolbar button associated with the bar using the Customize Command Bar | Add Or Remove Commands context menu item.")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool ToolButtonDefaultVisible
        {
            get
            {
                lock (this)
                    return toolButtonDefaultVisible;
            }
            set
            {
                lock (this)
                {
                    toolButtonDefaultVisible = value;
                }
            }
        }
        /// <summary>
        /// Read-only here and hidden from the property grid; it returns null until SetBarObj has
        /// run.
        /// </summary>
        [Browsable(false)]
        public ADXIEBar BarObj
        {
            get
            {
                lock (this)
                    return barObj;
            }
        }
        /// <summary>
        /// Null before the item is added and again after SetCollection(null).
        /// </summary>
        [Browsable(false)]
        public ADXIEBarCollection Collection
        {
            get
            {
                lock (this)
                    return collection;
            }
        }
        #endregion

        #region Internal routines
        /// <summary>
        /// Passing null detaches the item but leaves the module from the previous collection in
        /// place.
        /// </summary>
        internal void SetCollection(ADXIEBarCollection collection)
        {
            // Assigned before the null check, so passing null clears the link that Dispose uses.
            this.collection = collection;
            if (collection != null)
            {
                // Only a non-null collection updates the module, for example when the item moves
                // from one collection to another.
                this.module = collection.Owner;
            }
        }
        /// <summary>
        /// Internal only, so code outside this assembly can read BarObj but cannot replace it.
        /// </summary>
        internal void SetBarObj(ADXIEBar bar)
        {
            // Replaces any earlier bar object; the old one is not disposed here.
            this.barObj = bar;
        }
        #endregion Internal routines
    }
}
