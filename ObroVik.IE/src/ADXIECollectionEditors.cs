/*
 * Design-time editors for the IE module's properties. Five CollectionEditor subclasses follow one
 * pattern: each retitles its form, renames the member label, relabels the first button Close,
 * hides the second, and gives the form a sizable tool-window border. The toolbar-control editor
 * also limits new items to two concrete types. Three UITypeEditor subclasses show a ListBox in the
 * property grid's drop-down through IWindowsFormsEditorService, close it on a mouse-up in the
 * list, and return the picked string. The icon and type pickers fill their list by asking the root
 * component's designer, when it is an IEModuleDesigner, to scan; the shortcut picker builds a
 * fixed list once in its constructor.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;

#endregion

namespace ObroVik.IE
{
    #region Component Collection Editors (helpers)

    #region ADXIEToolbarControlCollectionEditor

    /// <summary>
    /// ADXIEToolbarControlCollectionEditor Summary.
    /// </summary>
    /// <exclude/>
    internal class ADXIEToolbarControlCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Item types offered when adding to the collection; set once in the constructor and
        /// returned unchanged by CreateNewItemTypes.
        /// </summary>
        private Type[] types;
        /// <summary>
        /// Collection type given to the constructor, kept so EditValue can build a second editor of
        /// the same kind.
        /// </summary>
        private Type collectionType;
        /// <summary>
        /// Read by EditValue to tell whether this editor's form is already on screen.
        /// </summary>
        private CollectionForm collectionForm;

        public ADXIEToolbarControlCollectionEditor(Type type)
            : base(type)
        {
            this.collectionType = type;
            // New entries can be created only as ADXIEToolbarButton or ADXIEToolbarDropDown; with
            // two types in this array, the base editor lets the user choose which one to add.
            this.types = new Type[] { typeof(ADXIEToolbarButton), typeof(ADXIEToolbarDropDown) };
        }

        /// <summary>
        /// Gets whether new item types can be added to the collection being edited.
        /// </summary>
        protected override Type[] CreateNewItemTypes()
        {
            // Returns the shared array itself, so a caller that changes its elements changes this
            // editor's choices.
            return this.types;
        }

        /// <summary>
        /// Edits the specified object value using the editor style indicated by the GetEditStyle method.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // One CollectionEditor instance drives one form. When that form is already visible, a
            // new editor for the same collection type handles this call, so the open form is not
            // reused for a second edit.
            if ((this.collectionForm != null) && this.collectionForm.Visible)
            {
                ADXIEToolbarControlCollectionEditor toolbarEditor = new ADXIEToolbarControlCollectionEditor(this.collectionType);
                return toolbarEditor.EditValue(context, provider, value);
            }
            // Otherwise the base editor opens the form built by CreateCollectionForm below and
            // returns the edited collection.
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Creates the <see cref="T:System.ComponentModel.Design.CollectionEditor.CollectionForm"></see> to use as the UI for editing the collection.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            // The base class builds the standard form first; the rest of this method only adjusts
            // controls that form already contains.
            CollectionForm j = base.CreateCollectionForm();

            // CollectionForm derives from Form, so this cast yields the same object and gives
            // access to Text, Controls and FormBorderStyle.
            Form collForm = j as Form;
            collForm.Text = "ADXIEToolbarControl Collection Editor";

            //
            // Customize the appearace of the Collection Editor's button.
            //
            Control control = collForm.Controls[0];
            // Children of the form's first control are matched by Name. Names not listed fall
            // through to default and stay as the base class made them, so a renamed child in the
            // base form would simply skip its customization.
            foreach (Control baseCtl in control.Controls)
            {
                switch (baseCtl.Name)
                {
                    case "membersLabel":
                        // Replaces the label above the member list with a word matching this
                        // collection.
                        baseCtl.Text = "Controls";
                        break;
                    case "okCancelTableLayoutPanel":
                        // The cast exposes Add(control, column, row), which the lines below use to
                        // put the two buttons into chosen cells.
                        TableLayoutControlCollection ct = (TableLayoutControlCollection)baseCtl.Controls;
                        // The width is saved before the buttons are moved and restored afterwards,
                        // so the panel keeps its size after its cells are rearranged.
                        int wCtl = baseCtl.Width;
                        // The panel's first two children are taken as the accept and cancel
                        // buttons; the panel must hold at least two children or this indexing
                        // throws.
                        Control okBt = baseCtl.Controls[0];
                        Control cancBt = baseCtl.Controls[1];
                        okBt.Text = "Close";
                        // The first button stays visible as the only way to leave the form; the
                        // second is hidden but kept in the panel.
                        cancBt.Visible = false;
                        ct.Remove(okBt); ct.Remove(cancBt);
                        // After both are removed, the visible button goes back in column 1 and the
                        // hidden one in column 0, both in row 0, so Close sits in the right-hand
                        // cell.
                        ct.Add(okBt, 1, 0); ct.Add(cancBt, 0, 0);
                        baseCtl.Width = wCtl;
                        break;
                    default:
                        break;
                }
            }
            // Applied last, after the controls are adjusted: SizableToolWindow gives a resizable
            // border with the smaller tool-window caption.
            collForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;

            return j;
        }

    }

    #endregion

    #region OBDELIXIconEditor

    /// <summary>
    /// Provides the TypeEditor for choosing the Icon
    /// </summary>
    internal class OBDELIXIconEditor : UITypeEditor
    {
        /// <summary>
        /// Editor service of the current edit; kept in a field so the MouseUp handler can close the
        /// drop-down it opened.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        /// <summary>
        /// One ListBox per editor instance, reused across edits; EditValue clears and refills it
        /// each time.
        /// </summary>
        private ListBox listBox;
        /// <summary>
        /// String picked in the last edit; reset to empty at the start of EditValue and left empty
        /// when no different item is chosen.
        /// </summary>
        private string newValue = string.Empty;

        /// <summary>
        /// Creates a new instance of the <see cref="OBDELIXIconEditor"/> class
        /// </summary>
        public OBDELIXIconEditor()
        {
            listBox = new ListBox();
            // A mouse-up in the list closes the drop-down, which returns control to EditValue with
            // the clicked item selected.
            listBox.MouseUp += new MouseEventHandler(listBox_MouseUp);
            listBox.BeginUpdate();
            listBox.BorderStyle = BorderStyle.None;
            // Sorted, so the entries added by the designer's scan are listed alphabetically
            // whatever order they arrive in.
            listBox.Sorted = true;
            listBox.HorizontalScrollbar = true;
            listBox.Width = 200;
            listBox.Height = 150;
            listBox.EndUpdate();
        }

        /// <summary>
        /// Gets or sets the new Icon value
        /// </summary>
        public string NewValue
        {
            get
            {
                return this.newValue;
            }
            set
            {
                this.newValue = value;
            }
        }

        /// <summary>
        /// Invokes the design-time editor
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Cleared first, so NewValue reports only a choice made during this call.
            this.newValue = string.Empty;
            try
            {
                // Without the editor service, or below without a designer host or root designer,
                // nothing is shown and the incoming value is returned unchanged.
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    IDesignerHost serviceDesignerHost = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
                    if (serviceDesignerHost != null)
                    {
                        // The designer of the host's root component supplies the list contents.
                        IDesigner designer = serviceDesignerHost.GetDesigner(serviceDesignerHost.RootComponent);
                        if (designer != null)
                        {
                            // Cleared before scanning so entries from a previous edit do not
                            // linger; if the root designer is not an IEModuleDesigner, the list is
                            // shown empty.
                            listBox.Items.Clear();
                            //
                            if (designer is IEModuleDesigner)
                            {
                                (designer as IEModuleDesigner).ScanResxs(this.listBox);
                            }
                            // Does not return until the drop-down closes, either through the
                            // MouseUp handler or by the user dismissing it.
                            edSvc.DropDownControl(listBox);
                            // The value is replaced only when an item is selected and its text
                            // differs from the current value. With current value "A" and selection
                            // "B", "B" is returned and stored in newValue; picking "A" again
                            // returns "A" and leaves newValue empty. A non-string value makes the
                            // cast throw, which the catch below reports.
                            if ((listBox.SelectedIndex > -1) && ((string)value != (string)listBox.Items[listBox.SelectedIndex]))
                            {
                                this.newValue = (string)listBox.Items[listBox.SelectedIndex];
                                value = this.newValue;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is shown in an error box titled with the exception's source, and the
                // value as it stood is returned instead of being rethrown to the designer.
                MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return value;
        }

        /// <summary>
        /// Closes the drop-down opened through the service stored by the latest EditValue call.
        /// </summary>
        private void listBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Close the control.
            edSvc.CloseDropDown();
        }

        /// <summary>
        /// Gets a value indicating whether drop-down editors should be resizable by the user.
        /// </summary>
        public override bool IsDropDownResizable
        {
            get
            {
                // Lets the user resize the drop-down that holds the list.
                return true;
            }
        }

        /// <summary>
        /// Gets the editor style used by the EditValue method.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // A drop-down is offered only when there is an instance being edited; otherwise the
            // base style applies, which for UITypeEditor is None.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

    }

    #endregion

    #region ADXIEShortcutEditor

    /// <summary>
    /// Provides the Icon drop-down type converter
    /// </summary>
    internal class ADXIEShortcutEditor : UITypeEditor
    {
        /// <summary>
        /// Editor service of the current edit, stored for the MouseUp handler.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        /// <summary>
        /// Built and filled once in the constructor; EditValue only changes its selection.
        /// </summary>
        private ListBox listBox;

        /// <summary>
        /// Creates a new instance of the <see cref="ADXIEShortcutEditor"/> class
        /// </summary>
        public ADXIEShortcutEditor()
        {
            char x = '\0';

            // All entries are added here, once per editor instance, between BeginUpdate and
            // EndUpdate so the list redraws once.
            listBox = new ListBox();

            listBox.MouseUp += new MouseEventHandler(listBox_MouseUp);
            listBox.BorderStyle = BorderStyle.None;
            listBox.HorizontalScrollbar = true;
            // Sorted, so entries appear alphabetically rather than in the order added; EditValue
            // treats whatever sits at index 0 as the no-shortcut choice.
            listBox.Sorted = true;

            // Add the string values to the list box.
            listBox.BeginUpdate();

            // Entry meaning no shortcut; EditValue turns a selection at index 0 into an empty
            // string.
            listBox.Items.Add("(none)");

            // Codes 48 to 57 are the digits 0 to 9 and 65 to 90 the letters A to Z; 58 to 64 are
            // punctuation that passes neither test and adds nothing. For i = 65 the char is 'A'
            // and three entries with Ctrl, Shift and Ctrl+Shift prefixes are added; for i = 49,
            // '1', the entries carry a D before the digit, like the Keys names D0 to D9.
            for (int i = 48; i <= 90; i++)
            {
                x = Convert.ToChar(i);
                if (Char.IsLetter(x))
                {
                    listBox.Items.Add("Ctrl+" + Globals.ToUpperOBDELIXChar(x));
                    listBox.Items.Add("Shift+" + Globals.ToUpperOBDELIXChar(x));
                    listBox.Items.Add("Ctrl+Shift+" + Globals.ToUpperOBDELIXChar(x));
                }
                else if (Char.IsDigit(x))
                {
                    listBox.Items.Add("Ctrl+D" + Globals.ToUpperOBDELIXChar(x));
                    listBox.Items.Add("Shift+D" + Globals.ToUpperOBDELIXChar(x));
                    listBox.Items.Add("Ctrl+Shift+D" + Globals.ToUpperOBDELIXChar(x));
                }
            }

            // Function keys F1 to F12, three modifier forms each, 36 entries.
            for (int i = 1; i <= 12; i++)
            {
                listBox.Items.Add("Ctrl+F" + i.ToString());
                listBox.Items.Add("Shift+F" + i.ToString());
                listBox.Items.Add("Ctrl+Shift+F" + i.ToString());
            }

            // Each call adds the same 34 key names under one modifier prefix, 102 entries in all;
            // with 78 letter, 30 digit and 36 function-key entries plus "(none)", the list holds
            // 247 items.
            AddAdditionalShortcuts("Ctrl");
            AddAdditionalShortcuts("Shift");
            AddAdditionalShortcuts("Ctrl+Shift");

            listBox.EndUpdate();

            // Set the height of the listbox.
            listBox.Height = 180;
            listBox.Width = 150;
        }

        /// <summary>
        /// Appends one entry per key name as the given modifier text, a plus sign and the name; the
        /// names follow System.Windows.Forms.Keys members such as Back, Prior, Next and Oemtilde.
        /// </summary>
        private void AddAdditionalShortcuts(string extension)
        {
            listBox.Items.Add(extension + "+Insert");
            listBox.Items.Add(extension + "+Delete");
            listBox.Items.Add(extension + "+Back");
            listBox.Items.Add(extension + "+Divide");
            listBox.Items.Add(extension + "+Multiply");
            listBox.Items.Add(extension + "+Subtract");
            listBox.Items.Add(extension + "+Clear");
            listBox.Items.Add(extension + "+Add");
            listBox.Items.Add(extension + "+Escape");
            listBox.Items.Add(extension + "+Space");
            listBox.Items.Add(extension + "+LWin");
            listBox.Items.Add(extension + "+RWin");
            listBox.Items.Add(extension + "+Apps");
            listBox.Items.Add(extension + "+NumLock");
            listBox.Items.Add(extension + "+Up");
            listBox.Items.Add(extension + "+Down");
            listBox.Items.Add(extension + "+Right");
            listBox.Items.Add(extension + "+Left");
            listBox.Items.Add(extension + "+Home");
            listBox.Items.Add(extension + "+End");
            listBox.Items.Add(extension + "+Pause");
            listBox.Items.Add(extension + "+Cancel");
            listBox.Items.Add(extension + "+Prior");
            listBox.Items.Add(extension + "+Next");
            listBox.Items.Add(extension + "+Oemtilde");
            listBox.Items.Add(extension + "+OemMinus");
            listBox.Items.Add(extension + "+OemPlus");
            listBox.Items.Add(extension + "+Oemcomma");
            listBox.Items.Add(extension + "+OemPeriod");
            listBox.Items.Add(extension + "+OemQuestion");
            listBox.Items.Add(extension + "+OemPipe");
            listBox.Items.Add(extension + "+Enter");
            listBox.Items.Add(extension + "+OemSemicolon");
            listBox.Items.Add(extension + "+OemQuotes");
        }

        /// <summary>
        /// Invokes the design-time editor
        /// </summary>
        public override object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
        {
            // Without a context instance or a provider, no drop-down is shown and the value passes
            // through unchanged.
            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                try
                {
                    edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    if (edSvc != null)
                    {
                        // A null value skips preselection, so the list keeps whatever selection
                        // the previous edit left.
                        if (value != null)
                        {
                            string str = (string)value;
                            // An empty string is how no shortcut is stored, and it preselects
                            // index 0.
                            if (str == string.Empty)
                            {
                                listBox.SelectedIndex = 0;
                            }
                            else
                            {
                                // FindString returns the index of the first item that starts with
                                // the text, ignoring case, or -1 when none does; both -1 and 0
                                // lead to index 0 being selected.
                                int i = listBox.FindString(str);
                                if (i > 0)
                                {
                                    listBox.SelectedIndex = i;
                                }
                                else
                                {
                                    listBox.SelectedIndex = 0;
                                }
                            }
                        }

                        // Does not return until an item is clicked or the drop-down is dismissed.
                        edSvc.DropDownControl(listBox);

                        // Index above 0 returns that item's text, index 0 returns an empty string,
                        // and with no selection (-1) the incoming value is kept.
                        if (listBox.SelectedIndex > 0)
                        {
                            value = listBox.Items[listBox.SelectedIndex];
                        }
                        else if (listBox.SelectedIndex == 0)
                        {
                            value = string.Empty;
                        }
                    }
                }
                catch(Exception e)
                {
                    // Errors are shown to the user rather than thrown, and the value as it stood
                    // is returned.
                    MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return value;
        }

        /// <summary>
        /// Closes the drop-down opened through the service stored by the latest EditValue call.
        /// </summary>
        private void listBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Close the control.
            edSvc.CloseDropDown();
        }

        /// <summary>
        /// Gets the editor style used by the EditValue method
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Drop-down style only when an instance is being edited; otherwise the base style.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

    }

    #endregion
    
    #region ADXIECommandCollectionEditor

    /// <summary>
    /// ADXIECommand Collection Editor, 
    /// </summary>
    /// <exclude/>
    internal class ADXIECommandCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Read by EditValue to tell whether this editor's form is already showing.
        /// </summary>
        private CollectionForm collectionForm = null;
        /// <summary>
        /// Kept from the constructor so a nested edit can create an editor for the same type.
        /// </summary>
        private Type collectionType;

        public ADXIECommandCollectionEditor(Type type)
            : base(type)
        {
            this.collectionType = type;
        }

        /// <summary>
        /// Edits the specified object value using the editor style indicated by the GetEditStyle method.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // While this editor's form is visible, a fresh editor of the same collection type
            // takes over the call instead of reusing it.
            if ((this.collectionForm != null) && this.collectionForm.Visible)
            {
                ADXIECommandCollectionEditor collectionEditor = new ADXIECommandCollectionEditor(this.collectionType);
                return collectionEditor.EditValue(context, provider, value);
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Creates the <see cref="T:System.ComponentModel.Design.CollectionEditor.CollectionForm"></see> to use as the UI for editing the collection.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            // Customizes the base form as the toolbar-control editor does: new title, member label
            // "Commands", the first button relabelled Close in column 1, the second hidden in
            // column 0.
            CollectionForm j = base.CreateCollectionForm();

            Form collForm = j as Form;
            collForm.Text = "ADXIECommand Collection Editor";

            //
            // Customize the appearace of the Collection Editor's button.
            //
            Control control = collForm.Controls[0];
            foreach (Control baseCtl in control.Controls)
            {
                switch (baseCtl.Name)
                {
                    case "membersLabel":
                        baseCtl.Text = "Commands";
                        break;
                    case "okCancelTableLayoutPanel":
                        // Gives access to Add(control, column, row) for swapping the two buttons'
                        // cells; the panel width is kept across the move.
                        TableLayoutControlCollection ct = (TableLayoutControlCollection)baseCtl.Controls;
                        int wCtl = baseCtl.Width;
                        Control okBt = baseCtl.Controls[0];
                        Control cancBt = baseCtl.Controls[1];
                        okBt.Text = "Close";
                        cancBt.Visible = false;
                        ct.Remove(okBt); ct.Remove(cancBt);
                        ct.Add(okBt, 1, 0); ct.Add(cancBt, 0, 0);
                        baseCtl.Width = wCtl;
                        break;
                    default:
                        break;
                }
            }
            // Set after the controls are adjusted, giving a resizable tool-window frame.
            collForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;

            return j;
        }

    }

    #endregion

    #region ADXIEContextMenuCommandCollectionEditor

    /// <summary>
    /// ADXIEContextMenuCommand Collection Editor, 
    /// </summary>
    /// <exclude/>
    internal class ADXIEContextMenuCommandCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Read by EditValue to tell whether this editor's form is already showing.
        /// </summary>
        private CollectionForm collectionForm = null;
        private Type collectionType;

        public ADXIEContextMenuCommandCollectionEditor(Type type)
            : base(type)
        {
            this.collectionType = type;
        }

        /// <summary>
        /// Edits the specified object value using the editor style indicated by the GetEditStyle method.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A visible form means a new editor for the same collection type handles this edit.
            if ((this.collectionForm != null) && this.collectionForm.Visible)
            {
                ADXIEContextMenuCommandCollectionEditor collectionEditor = new ADXIEContextMenuCommandCollectionEditor(this.collectionType);
                return collectionEditor.EditValue(context, provider, value);
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Creates the <see cref="T:System.ComponentModel.Design.CollectionEditor.CollectionForm"></see> to use as the UI for editing the collection.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            // The base form is built first and then retitled, its member label set to "Context
            // Menu Items", and its buttons reduced to a single Close.
            CollectionForm j = base.CreateCollectionForm();

            Form collForm = j as Form;
            collForm.Text = "ADXIEContextMenuCommand Collection Editor";

            //
            // Customize the appearace of the Collection Editor's button.
            //
            Control control = collForm.Controls[0];
            foreach (Control baseCtl in control.Controls)
            {
                switch (baseCtl.Name)
                {
                    case "membersLabel":
                        baseCtl.Text = "Context Menu Items";
                        break;
                    case "okCancelTableLayoutPanel":
                        // Width is saved before the two buttons are removed and re-added in
                        // swapped columns, then restored.
                        TableLayoutControlCollection ct = (TableLayoutControlCollection)baseCtl.Controls;
                        int wCtl = baseCtl.Width;
                        Control okBt = baseCtl.Controls[0];
                        Control cancBt = baseCtl.Controls[1];
                        okBt.Text = "Close";
                        cancBt.Visible = false;
                        ct.Remove(okBt); ct.Remove(cancBt);
                        ct.Add(okBt, 1, 0); ct.Add(cancBt, 0, 0);
                        baseCtl.Width = wCtl;
                        break;
                    default:
                        break;
                }
            }
            // Resizable tool-window border applied after the controls are adjusted.
            collForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;

            return j;
        }

    }

    #endregion

    #region ADXIEBarCollectionEditor

    /// <summary>
    /// ADXIEBar Collection Editor, 
    /// </summary>
    /// <exclude/>
    internal class ADXIEBarCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Read by EditValue to tell whether this editor's form is already showing.
        /// </summary>
        private CollectionForm collectionForm = null;
        private Type collectionType;

        public ADXIEBarCollectionEditor(Type type)
            : base(type)
        {
            this.collectionType = type;
        }

        /// <summary>
        /// Edits the specified object value using the editor style indicated by the GetEditStyle method.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A visible form means a new editor for the same collection type handles this edit.
            if ((this.collectionForm != null) && this.collectionForm.Visible)
            {
                ADXIEBarCollectionEditor collectionEditor = new ADXIEBarCollectionEditor(this.collectionType);
                return collectionEditor.EditValue(context, provider, value);
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Creates the <see cref="T:System.ComponentModel.Design.CollectionEditor.CollectionForm"></see> to use as the UI for editing the collection.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            // Same adjustments as the other collection editors, with "Bars" as the member label.
            CollectionForm j = base.CreateCollectionForm();

            Form collForm = j as Form;
            collForm.Text = "ADXIEBar Collection Editor";

            //
            // Customize the appearace of the Collection Editor's button.
            //
            Control control = collForm.Controls[0];
            foreach (Control baseCtl in control.Controls)
            {
                switch (baseCtl.Name)
                {
                    case "membersLabel":
                        baseCtl.Text = "Bars";
                        break;
                    case "okCancelTableLayoutPanel":
                        // Close goes to column 1 and the hidden second button to column 0; the
                        // saved width is restored afterwards.
                        TableLayoutControlCollection ct = (TableLayoutControlCollection)baseCtl.Controls;
                        int wCtl = baseCtl.Width;
                        Control okBt = baseCtl.Controls[0];
                        Control cancBt = baseCtl.Controls[1];
                        okBt.Text = "Close";
                        cancBt.Visible = false;
                        ct.Remove(okBt); ct.Remove(cancBt);
                        ct.Add(okBt, 1, 0); ct.Add(cancBt, 0, 0);
                        baseCtl.Width = wCtl;
                        break;
                    default:
                        break;
                }
            }
            collForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;

            return j;
        }

    }

    #endregion

    #region ADXIEToolBarCollectionEditor

    /// <summary>
    /// ADXIEToolBar Collection Editor, 
    /// </summary>
    /// <exclude/>
    internal class ADXIEToolBarCollectionEditor : CollectionEditor
    {
        /// <summary>
        /// Read by EditValue to tell whether this editor's form is already showing.
        /// </summary>
        private CollectionForm collectionForm = null;
        private Type collectionType;

        public ADXIEToolBarCollectionEditor(Type type)
            : base(type)
        {
            this.collectionType = type;
        }

        /// <summary>
        /// Edits the specified object value using the editor style indicated by the GetEditStyle method.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A visible form means a new editor for the same collection type handles this edit.
            if ((this.collectionForm != null) && this.collectionForm.Visible)
            {
                ADXIEToolBarCollectionEditor collectionEditor = new ADXIEToolBarCollectionEditor(this.collectionType);
                return collectionEditor.EditValue(context, provider, value);
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Creates the <see cref="T:System.ComponentModel.Design.CollectionEditor.CollectionForm"></see> to use as the UI for editing the collection.
        /// </summary>
        protected override CollectionForm CreateCollectionForm()
        {
            // Same adjustments as the other collection editors, with "ToolBars" as the member
            // label.
            CollectionForm j = base.CreateCollectionForm();

            Form collForm = j as Form;
            collForm.Text = "ADXIEToolBar Collection Editor";

            //
            // Customize the appearace of the Collection Editor's button.
            //
            Control control = collForm.Controls[0];
            foreach (Control baseCtl in control.Controls)
            {
                switch (baseCtl.Name)
                {
                    case "membersLabel":
                        baseCtl.Text = "ToolBars";
                        break;
                    case "okCancelTableLayoutPanel":
                        // Buttons are removed and re-added in swapped columns of row 0, keeping
                        // the panel's original width.
                        TableLayoutControlCollection ct = (TableLayoutControlCollection)baseCtl.Controls;
                        int wCtl = baseCtl.Width;
                        Control okBt = baseCtl.Controls[0];
                        Control cancBt = baseCtl.Controls[1];
                        okBt.Text = "Close";
                        cancBt.Visible = false;
                        ct.Remove(okBt); ct.Remove(cancBt);
                        ct.Add(okBt, 1, 0); ct.Add(cancBt, 0, 0);
                        baseCtl.Width = wCtl;
                        break;
                    default:
                        break;
                }
            }
            collForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;

            return j;
        }

    }

    #endregion

    #region ADXIEItemTypeEditor

    /// <summary>
    /// Provides the TypeEditor for choosing the Type
    /// </summary>
    internal class ADXIEItemTypeEditor : UITypeEditor
    {
        /// <summary>
        /// Editor service of the current edit, kept for the MouseUp handler.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        /// <summary>
        /// Reused across edits; EditValue clears and refills it for each property.
        /// </summary>
        private ListBox listBox;
        /// <summary>
        /// Picked string of the last edit; empty when nothing different was chosen.
        /// </summary>
        private string newValue = string.Empty;

        /// <summary>
        /// Creates a new instance of the <see cref="ADXIEItemTypeEditor"/> class
        /// </summary>
        public ADXIEItemTypeEditor()
        {
            // No size is set here, unlike the icon editor, so the ListBox keeps its default
            // dimensions.
            listBox = new ListBox();
            listBox.MouseUp += new MouseEventHandler(listBox_MouseUp);
            listBox.BorderStyle = BorderStyle.None;
            listBox.Sorted = true;
            listBox.HorizontalScrollbar = true;
        }

        /// <summary>
        /// Gets or sets the new Type value
        /// </summary>
        public string NewValue
        {
            get
            {
                return this.newValue;
            }
            set
            {
                this.newValue = value;
            }
        }

        /// <summary>
        /// Invokes the design-time editor
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Cleared first so NewValue reflects only this call.
            this.newValue = string.Empty;
            try
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    IDesignerHost serviceDesignerHost = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;
                    if (serviceDesignerHost != null)
                    {
                        // The root component's designer supplies the entries; a root designer that
                        // is not an IEModuleDesigner leaves the list unshown and the value
                        // unchanged.
                        IDesigner designer = serviceDesignerHost.GetDesigner(serviceDesignerHost.RootComponent);
                        //
                        if (designer is IEModuleDesigner)
                        {
                            // Cleared before the scan. The property's name picks what is scanned:
                            // BarType, ToolBarType or LoadOnBehalfOf; for any other property name
                            // the empty list is shown.
                            listBox.Items.Clear();
                            //
                            if (Globals.CompareOBDELIXStrings(context.PropertyDescriptor.Name, "BarType"))
                            {
                                (designer as IEModuleDesigner).ScanBarTypes(this.listBox);
                            }
                            else if (Globals.CompareOBDELIXStrings(context.PropertyDescriptor.Name, "ToolBarType"))
                            {
                                (designer as IEModuleDesigner).ScanToolBarTypes(this.listBox);
                            }
                            else if (Globals.CompareOBDELIXStrings(context.PropertyDescriptor.Name, "LoadOnBehalfOf"))
                            {
                                (designer as IEModuleDesigner).ScanAllTypes(this.listBox);
                            }
                            // Does not return until the list is clicked or the drop-down is
                            // dismissed.
                            edSvc.DropDownControl(listBox);
                            // The value changes only when a selected item differs from the current
                            // string; choosing the current value again leaves newValue empty.
                            if ((listBox.SelectedIndex > -1) && ((string)value != (string)listBox.Items[listBox.SelectedIndex]))
                            {
                                this.newValue = (string)listBox.Items[listBox.SelectedIndex];
                                value = this.newValue;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures, such as a property descriptor missing from the context, are shown in
                // an error box and the value as it stood is returned.
                MessageBox.Show(e.Message, e.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return value;
        }

        /// <summary>
        /// Closes the drop-down opened through the service stored by the latest EditValue call.
        /// </summary>
        private void listBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Close the control.
            edSvc.CloseDropDown();
        }

        /// <summary>
        /// Gets the editor style used by the EditValue method.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Drop-down style only when an instance is being edited; otherwise the base style.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

    }

    #endregion

    #endregion //Component Collection Editors (helpers)
}
