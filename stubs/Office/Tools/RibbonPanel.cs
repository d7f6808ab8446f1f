// Stands in for Office's ribbon UI: shows a VSTO ribbon (RibbonBase) as a Windows Forms panel, one
// box a group and one control each. A user's click or entry raises the ribbon control's event as
// Office would; a property set from code (Text, Items, Checked, Label, Visible, Enabled) shows here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonPanel : FlowLayoutPanel
    {
        private const int RowHeight = 28;
        private readonly ToolTip tips = new ToolTip();
        private readonly List<Action> disposers = new List<Action>();
        private readonly Dictionary<Control, RibbonControl> cellOf = new Dictionary<Control, RibbonControl>();

        /// <summary>The height the panel needs to show every group at the given width.</summary>
        public int HeightFor(int width)
        {
            int x = 0, y = 0, rowHeight = 0;
            foreach (Control c in Controls)
            {
                RibbonControl rc = c.Tag as RibbonControl;
                if (rc != null && !rc.Visible) continue;
                Size s = c is Label ? c.PreferredSize : c.Size;
                if (x > 0 && x + s.Width + 6 > width) { x = 0; y += rowHeight; rowHeight = 0; }
                x += s.Width + 6;
                rowHeight = Math.Max(rowHeight, s.Height + 6);
            }
            return y + rowHeight + 4;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int h = HeightFor(Width);
            if (Height != h) Height = h;
            base.OnLayout(levent);
        }

        /// <summary>Raised after each event a user raised through the panel (so a host can refresh its view).</summary>
        public event EventHandler AfterEvent;

        public RibbonBase Ribbon { get; private set; }

        public RibbonPanel(RibbonBase ribbon)
        {
            Ribbon = ribbon;
            WrapContents = true;
            Dock = DockStyle.Top;
            Height = 3 * RowHeight + 30;
            // Every tab is laid out at once, each as a bold caption followed by its groups,
            // whereas Office shows the groups of one tab at a time and lets the user switch tabs.
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                Label caption = new Label { Text = tab.Label, AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 8, 3, 3), Tag = tab };
                Watch(tab, () => { caption.Text = tab.Label; caption.Visible = tab.Visible; });
                Controls.Add(caption);
                foreach (RibbonGroup group in tab.Groups) Controls.Add(MakeGroup(group));
            }
        }

        /// <summary>Runs a user's action on the ribbon; a failure shows as Office would report it, then AfterEvent.</summary>
        private void User(Action action)
        {
            try { action(); }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), "Add-in error"); }
            if (AfterEvent != null) AfterEvent(this, EventArgs.Empty);
        }

        // Calls update now and whenever the component changes (from code or a user), on the UI thread.
        private void Watch(RibbonComponent c, Action update)
        {
            EventHandler h = (s, e) =>
            {
                if (IsDisposed) return;
                if (InvokeRequired) BeginInvoke(update); else update();
            };
            c.Changed += h;
            disposers.Add(() => c.Changed -= h);
            update();
        }

        protected override void Dispose(bool disposing)
        {
            foreach (Action a in disposers) a();
            disposers.Clear();
            base.Dispose(disposing);
        }

        private GroupBox MakeGroup(RibbonGroup group)
        {
            GroupBox box = new GroupBox { Text = group.Label, Name = group.Name, Tag = group };
            List<Control> cells = new List<Control>();
            foreach (RibbonControl rc in group.Items)
            {
                Control cell = MakeCell(rc, () => LayoutGroup(box, cells));
                cellOf[cell] = rc;
                cells.Add(cell);
                box.Controls.Add(cell);
            }
            if (group.DialogLauncher != null)
            {
                RibbonDialogLauncher dl = group.DialogLauncher;
                Button b = new Button { Text = "\u2198", Size = new Size(24, 22), Name = group.Name + "_DialogLauncher" };
                tips.SetToolTip(b, dl.ScreenTip == "" ? group.Label + "..." : dl.ScreenTip);
                b.Click += (s, e) => User(group.PerformDialogLauncherClick);
                Watch(dl, () => { b.Enabled = dl.Enabled; b.Visible = dl.Visible; });
                cellOf[b] = dl;
                cells.Add(b);
                box.Controls.Add(b);
            }
            Watch(group, () =>
            {
                box.Text = group.Label;
                box.Visible = group.Visible;
                box.Enabled = group.Enabled;
                LayoutGroup(box, cells);
            });
            return box;
        }

        // Columns of up to three controls, as Office lays out a group; a large button takes a column.
        private void LayoutGroup(GroupBox box, List<Control> cells)
        {
            int x = 6, top = 18, row = 0, colWidth = 0;
            foreach (Control c in cells)
            {
                RibbonControl rc = cellOf[c];
                if (!rc.Visible) continue;
                RibbonButton rb = rc as RibbonButton;
                bool large = rb != null && rb.ControlSize == Core.RibbonControlSize.RibbonControlSizeLarge;
                if ((large || row == 3) && row > 0) { x += colWidth + 4; row = 0; colWidth = 0; }
                Size size = c.PreferredSize;
                if (c is Panel) size = c.Size;
                c.SetBounds(x, top + row * RowHeight, size.Width, large ? 3 * RowHeight - 4 : Math.Min(size.Height, RowHeight - 2));
                colWidth = Math.Max(colWidth, size.Width);
                row = large ? 3 : row + 1;
            }
            box.Size = new Size(x + colWidth + 8, top + 3 * RowHeight + 4);
        }

        private Control MakeCell(RibbonControl rc, Action relayout)
        {
            Control cell;
            if (rc is RibbonComboBox)
            {
                RibbonComboBox rb = (RibbonComboBox)rc;
                ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Name = rc.Name };
                cell = Labelled(rb, cb);
                cb.SelectionChangeCommitted += (s, e) =>
                {
                    if (cb.SelectedIndex >= 0) { string t = (string)cb.Items[cb.SelectedIndex]; User(() => rb.SetTextByUser(t)); }
                };
                cb.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && cb.Text != rb.Text) User(() => rb.SetTextByUser(cb.Text)); };
                cb.Leave += (s, e) => { if (cb.Text != rb.Text) User(() => rb.SetTextByUser(cb.Text)); };
                cb.DropDown += (s, e) => { if (rb.IsAvailable) User(rb.PerformItemsLoading); };
                Watch(rb, () =>
                {
                    string[] labels = rb.Items.Select(i => i.Label).ToArray();
                    if (!labels.SequenceEqual(cb.Items.Cast<string>()))
                    {
                        cb.Items.Clear();
                        cb.Items.AddRange(labels);
                    }
                    if (cb.Text != rb.Text) cb.Text = rb.Text;
                });
            }
            else if (rc is RibbonEditBox)
            {
                RibbonEditBox rb = (RibbonEditBox)rc;
                TextBox tb = new TextBox { Name = rc.Name };
                if (rb.MaxLength > 0) tb.MaxLength = rb.MaxLength;
                cell = Labelled(rb, tb);
                tb.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && tb.Text != rb.Text) User(() => rb.SetTextByUser(tb.Text)); };
                tb.Leave += (s, e) => { if (tb.Text != rb.Text) User(() => rb.SetTextByUser(tb.Text)); };
                Watch(rb, () => { if (tb.Text != rb.Text) tb.Text = rb.Text; });
            }
            else if (rc is RibbonToggleButton || rc is RibbonCheckBox)
            {
                CheckBox ch = new CheckBox { AutoCheck = false, AutoSize = true, Name = rc.Name };
                if (rc is RibbonToggleButton) ch.Appearance = Appearance.Button;
                RibbonToggleButton tg = rc as RibbonToggleButton;
                RibbonCheckBox ck = rc as RibbonCheckBox;
                ch.Click += (s, e) => User(() => { if (tg != null) tg.PerformClick(); else ck.PerformClick(); });
                Watch(rc, () =>
                {
                    ch.Text = rc.Label;
                    ch.Checked = tg != null ? tg.Checked : ck.Checked;
                    if (tg != null) ch.BackColor = tg.Checked ? SystemColors.ControlDark : SystemColors.Control;
                });
                cell = ch;
            }
            else if (rc is RibbonMenu)
            {
                RibbonMenu menu = (RibbonMenu)rc;
                Button b = new Button { AutoSize = true, Name = rc.Name };
                b.Click += (s, e) =>
                {
                    ContextMenuStrip strip = new ContextMenuStrip();
                    strip.Items.AddRange(MenuItems(menu));
                    strip.Show(b, new Point(0, b.Height));
                };
                Watch(rc, () => b.Text = rc.Label + " \u25BE");
                cell = b;
            }
            else if (rc is RibbonButton)
            {
                RibbonButton rb = (RibbonButton)rc;
                Button b = new Button { AutoSize = true, Name = rc.Name };
                b.Click += (s, e) => User(rb.PerformClick);
                Watch(rc, () => b.Text = rc.Label);
                cell = b;
            }
            else
            {
                // Any other kind of ribbon control, such as a drop-down or a gallery, shows here
                // only as its label and raises no events, while Office shows it as a working
                // control.
                Label l = new Label { AutoSize = true, Name = rc.Name, TextAlign = ContentAlignment.MiddleLeft };
                Watch(rc, () => l.Text = rc.Label);
                cell = l;
            }
            tips.SetToolTip(cell, rc.ScreenTip);
            Watch(rc, () =>
            {
                cell.Visible = rc.Visible;
                cell.Enabled = rc.Enabled;
                relayout();
            });
            return cell;
        }

        // A combo box or edit box with its label on the left.
        private Panel Labelled(RibbonEditBox rb, Control input)
        {
            Label l = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft };
            Panel p = new Panel { Name = rb.Name + "_Cell" };
            int w = Math.Max(60, (rb.SizeString.Length > 0 ? rb.SizeString.Length : 10) * 7 + 24);
            p.Controls.Add(l);
            p.Controls.Add(input);
            Action place = () =>
            {
                l.Text = rb.Label;
                l.SetBounds(0, 4, l.Text.Length > 0 ? l.PreferredWidth : 0, 20);
                input.SetBounds(l.Width + 2, 0, w, 22);
                p.Size = new Size(input.Right + 2, 24);
            };
            Watch(rb, place);
            return p;
        }

        private ToolStripItem[] MenuItems(RibbonMenu menu)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (RibbonControl rc in menu.Items)
            {
                if (!rc.Visible) continue;
                ToolStripMenuItem mi = new ToolStripMenuItem(rc.Label) { Enabled = rc.Enabled, Name = rc.Name, ToolTipText = rc.ScreenTip };
                RibbonControl item = rc;
                if (rc is RibbonMenu)
                    mi.DropDownItems.AddRange(MenuItems((RibbonMenu)rc));
                else if (rc is RibbonButton)
                    mi.Click += (s, e) => User(((RibbonButton)item).PerformClick);
                else if (rc is RibbonToggleButton)
                {
                    mi.Checked = ((RibbonToggleButton)rc).Checked;
                    mi.Click += (s, e) => User(((RibbonToggleButton)item).PerformClick);
                }
                else if (rc is RibbonCheckBox)
                {
                    mi.Checked = ((RibbonCheckBox)rc).Checked;
                    mi.Click += (s, e) => User(((RibbonCheckBox)item).PerformClick);
                }
                // A menu entry of any other kind, such as a separator, becomes a plain item that
                // does nothing when clicked, whereas Office draws a separator as a line.
                items.Add(mi);
            }
            return items.ToArray();
        }
    }
}
