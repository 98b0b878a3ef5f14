/*
 * Design-time components for the items of an IE toolbar. ADXIEToolbarControl keeps plain property
 * values (caption, auto-size, show-caption, enabled, visible) and packs them into two bytes,
 * GetStyle and GetState, for other code in the assembly. ADXIEToolbarDropDown inherits these and
 * sets one more style bit. A control learns its owning collection through SetCollection and its
 * module through IEModule, and it removes itself from that collection when disposed.
 */
namespace ObroVik.IE
{
#region using

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

#endregion using

    /// <summary>
    /// Kept out of the toolbox, off the designer surface and invisible to COM.
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    [ComVisible(false)]
    public class ADXIEToolbarControl:Component
    {
        /// <summary>
        /// Set on the first disposing call so the removal from the collection runs only once.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Owning collection, assigned only through SetCollection and null until then.
        /// </summary>
        private ADXIEToolbarControlCollection collection;
        private ADXIEModule ieModule;
        private bool autoSize = false;
        private bool showCaption = true;
        private string caption = string.Empty;
        private bool enabled = true;
        private bool visible = true;

        public ADXIEToolbarControl()
        {
            this.InitializeComponent();
        }

        public ADXIEToolbarControl(IContainer container)
        {
            // The item joins the container first, so the container disposes it along with its
            // other components.
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removal happens only on an explicit dispose, not when disposing is false.
            if (disposing && !disposed)
            {
                disposed = true;
                if (collection != null) collection.Remove(this);
            }
            // The base Dispose runs on every call.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes component's elements
        /// </summary>
        private void InitializeComponent()
        {
        }

        [Description("")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool AutoSize
        {
            get
            {
                return autoSize;
            }
            set
            {
                autoSize = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item should display text.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Gets or sets a value indicating whether this item should display text.")]
        public bool ShowCaption
        {
            get
            {
                return showCaption;
            }
            set
            {
                showCaption = value;
            }
        }

        /// <summary>
        /// Gets or sets the caption for an item.
        /// </summary>
        [Browsable(true)]
        [Description("Gets or sets the caption for an item.")]
        [DefaultValue("")]
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether this item is enabled.
        /// </summary>
        [Description("Gets or sets the whether this item is enabled.")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is visible.
        /// </summary>
        [Description("Gets or sets a value indicating whether this item is visible.")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        /// <summary>
        /// Gets the ADXIEToolbarControlCollection this item belongs to.
        /// </summary>
        [Browsable(false)]
        public ADXIEToolbarControlCollection Collection
        {
            get
            {
                return collection;
            }
        }

        internal virtual byte GetStyle()
        {
            // Bit 16 for AutoSize, bit 64 for ShowCaption, and bit 32 when the caption has no '&'
            // or is not shown. For Caption "Go" with ShowCaption true and AutoSize false the
            // result is 64 | 32 = 96; for "&Go" it is 64; with ShowCaption false it is 32 whatever
            // the caption.
            return (byte)((AutoSize ? 16 : 0) | (ShowCaption ? 64 : 0) | (Caption.IndexOf('&') == -1 || !ShowCaption ? 32 : 0));
        }

        internal virtual byte GetState()
        {
            // Bit 4 when enabled and bit 8 when hidden: an enabled visible item gives 4, a
            // disabled hidden one 8.
            return (byte)((Enabled ? 4 : 0) | (Visible ? 0 : 8));
        }

        internal ADXIEModule IEModule
        {
            get
            {
                return this.ieModule;
            }
            set
            {
                this.ieModule = value;
            }
        }

        /// <summary>
        /// Only stores the reference; the collection itself is not updated here.
        /// </summary>
        internal void SetCollection(ADXIEToolbarControlCollection collection)
        {
            this.collection = collection;
        }
    }

    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    [ComVisible(false)]
    public sealed class ADXIEToolbarDropDown : ADXIEToolbarControl
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed with this item.
        /// </summary>
        private IContainer components;

        public ADXIEToolbarDropDown()
        {
            this.InitializeComponent();
        }

        public ADXIEToolbarDropDown(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes its own container first, then the base removes the item from its
            // collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes component's elements
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        internal override byte GetStyle()
        {
            byte b = base.GetStyle();
            // Adds bit 128 to the base style, so a base value of 96 becomes 224.
            return (byte)(b | 128);
        }
    }
}
