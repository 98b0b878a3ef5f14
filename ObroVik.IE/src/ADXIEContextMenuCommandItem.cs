/*
 * Represents one context menu item as a design-time component: it stores a caption and the
 * contexts where it appears, and forwards clicks to handlers attached through a locked event. A
 * collection attaches itself with SetCollection, which also records that collection's owner
 * module. DoClick runs the handlers and passes any exception they throw to that module. Disposing
 * the item removes it from its collection.
 */
using System;
using System.ComponentModel;

namespace ObroVik.IE
{
    [Designer(typeof(ADXIEContextMenuCommandItemDesigner))]
    [DesignTimeVisible(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    [ToolboxItem(false)]
    public sealed class ADXIEContextMenuCommandItem : Component
    {
        #region Variables
        private bool disposed;
        private ADXIEContextMenuCommandCollection collection;
        private ADXIEModule module;
        private string caption;
        private ADXIEMenuContexts contexts;
        private ADXIEMenuItemClick_EventHandler df;
        /// <summary>
        /// Re-entry guard: while DoClick is running the handlers, further DoClick calls do nothing.
        /// </summary>
        private bool inUse = false;
        #endregion

        #region Events
        [Category("ObroVik IE Context Menu")]
        [Description("Occurs when the user clicks on the context menu item.")]
        public event ADXIEMenuItemClick_EventHandler OnClick
        {
            add
            {
                // Uses the same lock on this as the properties, so adding or removing handlers is
                // serialized with caption and contexts access.
                lock (this)
                    df += value;
            }
            remove
            {
                lock (this)
                    df -= value;
            }
        }
        #endregion

        #region Constructors
        public ADXIEContextMenuCommandItem(IContainer container)
        {
            InitializeComponent();
        }
        public ADXIEContextMenuCommandItem() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The disposed flag makes a second Dispose(true) skip Remove, so the item leaves
                // its collection at most once.
                if (!this.disposed)
                {
                    this.disposed = true;
                    if (this.collection != null)
                    {
                        this.collection.Remove(this);
                    }
                }
            }

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.caption = string.Empty;
        }
        #endregion

        #region Properties
        [Description(" The caption of the context menu item created by the ADXIEContextMenuCommandItem.")]
        [Category("ObroVik IE Menu Command")]
        [Browsable(true)]
        [DefaultValue("")]
        public string Caption
        {
            get
            {
                lock (this)
                    return caption;
            }
            set
            {
                lock (this)
                {
                    // Null or empty values are ignored and the previous caption stays, e.g.
                    // setting "" after "Open" leaves "Open"; the initial value is string.Empty
                    // from InitializeComponent.
                    if (!string.IsNullOrEmpty(value))
                    {
                        caption = value;
                    }
                }
            }
        }
        [Editor(typeof(ADXIEContextsEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description(" Contexts where the context menu item created by the ADXIEContextMenuCommandItem will be shown.")]
        [Category("ObroVik IE Menu Command")]
        [Browsable(true)]
        [DefaultValue(ADXIEMenuContexts.mcAll)]
        [TypeConverterAttribute(typeof(ADXIEContextsConvertor))]
        public ADXIEMenuContexts Contexts
        {
            get
            {
                lock (this)
                    return contexts;
            }
            set
            {
                lock (this)
                {
                    contexts = value;
                }
            }
        }
        [Browsable(false)]
        public ADXIEContextMenuCommandCollection Collection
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
        /// Passing null detaches the item but keeps the module stored earlier, so errors from later
        /// clicks still go to that module.
        /// </summary>
        internal void SetCollection(ADXIEContextMenuCommandCollection collection)
        {
            this.collection = collection;
            if (collection != null)
            {
                this.module = collection.Owner;
            }
        }

        internal void DoClick(object htmlDocument)
        {
            // Skips the call when no handler is attached or a click is already in progress, so a
            // handler that triggers the same item again is not re-entered.
            if ((df != null) && (!this.inUse))
            {
                this.inUse = true;
                try
                {
                    try
                    {
                        df(this, htmlDocument);
                    }
                    catch (Exception e)
                    {
                        // Handler exceptions are wrapped and reported through the owner module
                        // instead of reaching DoClick's caller.
                        this.module.DoError(this, ADXIEExternalException.Wrap(e));
                    }
                }
                finally
                {
                    // Cleared in finally so that even if DoError throws, later clicks are not
                    // blocked.
                    this.inUse = false;
                }
            }
        }
        #endregion Internal routines
    }
}
