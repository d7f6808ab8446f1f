// Stands in for the VSTO ribbon runtime (Microsoft.Office.Tools.Ribbon): the ribbon, its factory
// and the controls the add-ins' designers create, with their properties and events. Setting a
// property from code raises no event (as in Office); a user's action is played by PerformClick(),
// SetTextByUser(...) or PerformDialogLauncherClick(), which raise the control's event as Office
// does. RibbonPanel (RibbonPanel.cs) shows a ribbon as a Windows Forms panel.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>
    /// Parts are linked into a tree through Parent, which the lists of a group, tab, menu or combo
    /// box set on each part added to them, and a dialog launcher is linked when it is assigned to
    /// its group; a ribbon's Tabs list has no owner, so tabs keep a null Parent. The Label,
    /// Visible, Enabled, Checked and Text setters raise the internal Changed event only when the
    /// value differs, while each insert, replace, removal or clear in an owned list raises it every
    /// time, and a drop-down item passes the event on to its parent. A played user action walks
    /// that Parent chain through IsAvailable and throws before any state changes when a control on
    /// the chain is hidden or disabled.
    /// </summary>
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }

        public RibbonControl Control { get; private set; }
    }

    public class RibbonUIEventArgs : EventArgs { }

    public enum RibbonControlIdType { Custom = 0, Office = 1 }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }

        public string OfficeId { get; set; } = "";
    }

    /// <summary>A list of ribbon parts that tells its owner when it changes (for the panel).</summary>
    internal class RibbonList<T> : Collection<T>
    {
        private readonly RibbonComponent owner;

        internal RibbonList(RibbonComponent owner) { this.owner = owner; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            RibbonComponent c = item as RibbonComponent;
            if (c != null && owner != null) c.Parent = owner;
            Notify();
        }

        protected override void SetItem(int index, T item) { base.SetItem(index, item); Notify(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); Notify(); }

        protected override void ClearItems() { base.ClearItems(); Notify(); }

        private void Notify() { if (owner != null) owner.OnChanged(); }
    }

    public class RibbonComponent
    {
        private string name = "";
        private object tag;

        /// <summary>Raised (for the panel) when code or a user changes the component; not an Office event.</summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
            // a drop-down item's label shows in its combo box
            if (this is RibbonDropDownItem && Parent != null) Parent.OnChanged();
        }

        protected void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            OnChanged();
        }

        public string Name { get { return name; } set { name = value; } }

        public object Tag { get { return tag; } set { tag = value; } }

        public RibbonComponent Parent { get; internal set; }

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        public void PerformLayout() { }
    }

    public class RibbonControl : RibbonComponent
    {
        private string label = "";
        private bool visible = true, enabled = true;

        public string Label { get { return label; } set { Set(ref label, value ?? ""); } }

        public bool Visible { get { return visible; } set { Set(ref visible, value); } }

        public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }

        public string ScreenTip { get; set; } = "";

        public string SuperTip { get; set; } = "";

        public string KeyTip { get; set; } = "";

        public string Id { get { return Name; } }

        /// <summary>Whether a user can reach the control: it and its group, tab or menu are visible and enabled.</summary>
        public bool IsAvailable
        {
            get
            {
                for (RibbonComponent c = this; c != null; c = c.Parent)
                {
                    RibbonControl rc = c as RibbonControl;
                    if (rc != null && (!rc.Visible || !rc.Enabled)) return false;
                }
                return true;
            }
        }

        /// <summary>Raises a control's event as a user's action does, when a user could reach the control.</summary>
        internal void RaiseByUser(RibbonControlEventHandler handler, RibbonControl control)
        {
            if (!IsAvailable)
                throw new InvalidOperationException("Ribbon control '" + (Name != "" ? Name : Label) + "' is hidden or disabled: a user cannot use it.");
            if (handler != null) handler(control, new RibbonControlEventArgs(control));
        }
    }

    public class RibbonTab : RibbonControl
    {
        public RibbonTab() { Groups = new RibbonList<RibbonGroup>(this); }

        public RibbonControlId ControlId { get; } = new RibbonControlId();

        public IList<RibbonGroup> Groups { get; private set; }

        public string Position { get; set; }
    }

    public class RibbonDialogLauncher : RibbonControl
    {
        public Image Image { get; set; }

        public string OfficeImageId { get; set; } = "";
    }

    public class RibbonGroup : RibbonControl
    {
        private RibbonDialogLauncher dialogLauncher;

        public RibbonGroup() { Items = new RibbonList<RibbonControl>(this); }

        public IList<RibbonControl> Items { get; private set; }

        public RibbonDialogLauncher DialogLauncher
        {
            get { return dialogLauncher; }
            set
            {
                dialogLauncher = value;
                if (value != null) value.Parent = this;
                OnChanged();
            }
        }

        public event RibbonControlEventHandler DialogLauncherClick;

        /// <summary>A user's click on the group's dialog launcher.</summary>
        public void PerformDialogLauncherClick()
        {
            if (DialogLauncher == null) throw new InvalidOperationException("Group '" + Name + "' has no dialog launcher.");
            DialogLauncher.RaiseByUser(DialogLauncherClick, this);
        }
    }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public bool ShowLabel { get; set; } = true;

        public string OfficeImageId { get; set; } = "";

        public RibbonControlSize ControlSize { get; set; }

        public string Description { get; set; } = "";

        public event RibbonControlEventHandler Click;

        /// <summary>A user's click.</summary>
        public void PerformClick() { RaiseByUser(Click, this); }
    }

    public class RibbonToggleButton : RibbonControl
    {
        private bool check;

        public bool Checked { get { return check; } set { Set(ref check, value); } }

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public bool ShowLabel { get; set; } = true;

        public string OfficeImageId { get; set; } = "";

        public RibbonControlSize ControlSize { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>A user's click: the button toggles, then Click is raised.</summary>
        public void PerformClick()
        {
            if (!IsAvailable) RaiseByUser(null, this);
            Checked = !Checked;
            RaiseByUser(Click, this);
        }
    }

    public class RibbonCheckBox : RibbonControl
    {
        private bool check;

        public bool Checked { get { return check; } set { Set(ref check, value); } }

        public event RibbonControlEventHandler Click;

        /// <summary>A user's click: the box toggles, then Click is raised.</summary>
        public void PerformClick()
        {
            if (!IsAvailable) RaiseByUser(null, this);
            Checked = !Checked;
            RaiseByUser(Click, this);
        }
    }

    public class RibbonDropDownItem : RibbonControl
    {
        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public string OfficeImageId { get; set; } = "";
    }

    public class RibbonEditBox : RibbonControl
    {
        private string text = "";

        public string Text { get { return text; } set { Set(ref text, value ?? ""); } }

        public string SizeString { get; set; } = "";

        public int MaxLength { get; set; }

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public bool ShowLabel { get; set; } = true;

        public string OfficeImageId { get; set; } = "";

        public event RibbonControlEventHandler TextChanged;

        /// <summary>A user's entry: the text is set and TextChanged raised (Office raises it on a changed entry only).</summary>
        public void SetTextByUser(string value)
        {
            if (!IsAvailable) RaiseByUser(null, this);
            if (MaxLength > 0 && value != null && value.Length > MaxLength) value = value.Substring(0, MaxLength);
            if ((value ?? "") == Text) return;
            Text = value;
            RaiseByUser(TextChanged, this);
        }
    }

    public class RibbonComboBox : RibbonEditBox
    {
        public RibbonComboBox() { Items = new RibbonList<RibbonDropDownItem>(this); }

        public IList<RibbonDropDownItem> Items { get; private set; }

        public bool ShowItemImage { get; set; }

        public event RibbonControlEventHandler ItemsLoading;

        /// <summary>A user opening the list: raises ItemsLoading.</summary>
        public void PerformItemsLoading() { RaiseByUser(ItemsLoading, this); }

        /// <summary>A user choosing the item at <paramref name="index"/> (0-based) from the list.</summary>
        public void SelectItemByUser(int index) { SetTextByUser(Items[index].Label); }
    }

    public class RibbonLabel : RibbonControl
    {
        public bool ShowLabel { get; set; } = true;
    }

    public class RibbonMenu : RibbonControl
    {
        public RibbonMenu() { Items = new RibbonList<RibbonControl>(this); }

        public IList<RibbonControl> Items { get; private set; }

        public Image Image { get; set; }

        public bool ShowImage { get; set; }

        public bool ShowLabel { get; set; } = true;

        public string OfficeImageId { get; set; } = "";

        public RibbonControlSize ControlSize { get; set; }

        public RibbonControlSize ItemSize { get; set; }

        public bool Dynamic { get; set; }
    }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonToggleButton CreateRibbonToggleButton() { return new RibbonToggleButton(); }
        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
        public RibbonComboBox CreateRibbonComboBox() { return new RibbonComboBox(); }
        public RibbonEditBox CreateRibbonEditBox() { return new RibbonEditBox(); }
        public RibbonLabel CreateRibbonLabel() { return new RibbonLabel(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
        public RibbonDropDownItem CreateRibbonDropDownItem() { return new RibbonDropDownItem(); }
        public RibbonDialogLauncher CreateRibbonDialogLauncher() { return new RibbonDialogLauncher(); }
    }

    public class RibbonBase : Component
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            Tabs = new RibbonList<RibbonTab>(null);
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; private set; }

        public IList<RibbonTab> Tabs { get; private set; }

        public string Name { get; set; } = "";

        public string RibbonType { get; set; } = "";

        public event RibbonUIEventHandler Load;

        /// <summary>Raises Load, as Office does when it shows the ribbon.</summary>
        public void OnLoad()
        {
            if (Load != null) Load(this, new RibbonUIEventArgs());
        }

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        public void PerformLayout() { }
    }

    /// <summary>VSTO's base of the generated ThisRibbonCollection: gives the ribbons made with the add-in's factory.</summary>
    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        public RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }

        public T GetRibbon<T>() where T : RibbonBase
        {
            return factory.Ribbons.OfType<T>().FirstOrDefault();
        }
    }
}
