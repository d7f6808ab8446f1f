/*
 * Builds the parameter and modal-settings dialogs in code around a shared OK/Cancel frame from
 * DialogForm. DisplayPars fills a grid from the parameters by index, and on OK writes each row
 * back through currPar and SetParameterByIndex, then calls Evaluate. DisplayModals shows the modal
 * fields as text boxes and check boxes, and on OK parses them back into the fields and calls
 * WriteModals. Both return true only when the user pressed OK; Cancel leaves every value as it
 * was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaRix
{
    /// <summary>
    /// The parameter and modal-settings dialogs of an OMathExp: plain forms built in code.
    /// </summary>
    public partial class OMathExp
    {
        /// <summary>
        /// Wraps a body control in a modal form with OK and Cancel buttons at the bottom; the body
        /// is docked to fill, and the caller sets the size. The OK button is also handed back
        /// through ok.
        /// </summary>
        private static Form DialogForm(string title, Control body, out Button ok)
        {
            Form f = new Form();
            f.Text = title;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.MinimizeBox = false;
            f.MaximizeBox = false;
            f.ShowInTaskbar = false;
            ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            // Right-to-left flow puts Cancel, added first, at the right edge, with OK to its left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            body.Dock = DockStyle.Fill;
            // The body is added before the button strip, so the strip is docked at the bottom
            // first and the Fill body takes the space that is left.
            f.Controls.Add(body);
            f.Controls.Add(buttons);
            // Enter presses OK and Esc presses Cancel, so the keyboard gives the same DialogResult
            // as the buttons.
            f.AcceptButton = ok;
            f.CancelButton = cancel;
            return f;
        }

        /// <summary>
        /// Lists every parameter (name, value, format, flags, bookmark and shape fields) in a grid
        /// where the user edits them. OK writes them back and evaluates again.
        /// </summary>
        public bool DisplayPars()
        {
            // Rows are filled for indices 1 to n, where n is what GetParameters returns, so grid
            // row i holds parameter i + 1.
            int n = GetParameters();
            DataGridView g = new DataGridView();
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.RowHeadersVisible = false;
            g.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            g.Columns.Add("Name", "Name");
            g.Columns.Add("Value", "Value");
            g.Columns.Add("Format", "Format");
            // The four flag columns are check boxes; their names (Print, Calc, Graph, Assign) are
            // the keys by which OK reads the cells back.
            string[] flags = { "Print", "Calc", "Graph", "Assign" };
            foreach (string c in flags)
            {
                DataGridViewCheckBoxColumn cb = new DataGridViewCheckBoxColumn();
                cb.Name = c;
                cb.HeaderText = c;
                g.Columns.Add(cb);
            }
            g.Columns.Add("PID", "PID");
            g.Columns.Add("BookName", "BookName");
            g.Columns.Add("ShName", "ShName");
            g.Columns.Add("ShProperty", "ShProperty");
            g.Columns.Add("Aux", "Aux");
            // Name can't be edited, because each row is written back to its parameter by position
            // and not by name.
            g.Columns["Name"].ReadOnly = true;
            for (int i = 1; i <= n; i++)
            {
                // Each row is built from currPar as it stands after GetParameterByIndex(i).
                GetParameterByIndex(i);
                Par p = currPar;
                g.Rows.Add(p.Name, p.Val.ToString(), p.Format, p.Prn, p.Calc, p.Graph, p.Assign,
                    p.PID.ToString(), p.BookName, p.ShName, p.ShProperty, p.Aux);
            }
            Button ok;
            Form f = DialogForm("AdoMath Parameters", g, out ok);
            f.Size = new Size(760, 420);
            bool done = false;
            using (f)
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // EndEdit commits a cell that is still being edited, so a value typed without
                    // leaving the cell is read back too.
                    g.EndEdit();
                    // The i < n bound keeps the write-back within the parameters that were listed,
                    // even if the grid holds more rows.
                    for (int i = 0; i < g.Rows.Count && i < n; i++)
                    {
                        DataGridViewCellCollection c = g.Rows[i].Cells;
                        GetParameterByIndex(i + 1);
                        currPar.Val = ParseVal(Convert.ToString(c["Value"].Value));
                        currPar.Format = Convert.ToString(c["Format"].Value);
                        currPar.Prn = Convert.ToBoolean(c["Print"].Value);
                        currPar.Calc = Convert.ToBoolean(c["Calc"].Value);
                        currPar.Graph = Convert.ToBoolean(c["Graph"].Value);
                        currPar.Assign = Convert.ToBoolean(c["Assign"].Value);
                        // A PID that isn't an integer becomes 0, because int.TryParse sets its out
                        // value to 0 when it fails.
                        int.TryParse(Convert.ToString(c["PID"].Value), out currPar.PID);
                        currPar.BookName = Convert.ToString(c["BookName"].Value);
                        currPar.ShName = Convert.ToString(c["ShName"].Value);
                        currPar.ShProperty = Convert.ToString(c["ShProperty"].Value);
                        currPar.Aux = Convert.ToString(c["Aux"].Value);
                        // SetParameterByIndex(i + 1) takes the edited currPar; the grid index is
                        // zero-based and the parameter index is one-based.
                        SetParameterByIndex(i + 1);
                    }
                    // Evaluate runs once, after all rows are written, so the calculated values
                    // reflect every edit.
                    Evaluate();
                    done = true;
                }
            }
            return done;
        }

        /// <summary>
        /// Shows the modal settings (argument, axes, ranges, scale, delay, switches) for editing;
        /// OK takes them and keeps them in the Parameters attributes.
        /// </summary>
        public bool DisplayModals()
        {
            TableLayoutPanel t = new TableLayoutPanel();
            t.ColumnCount = 2;
            t.AutoScroll = true;
            // The first column has a fixed width of 110 for the labels, and the second stretches
            // to fill the rest.
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // texts and values are parallel arrays read back by position (boxes[4] is X0,
            // boxes[15] is BookPrefix). Reordering one means changing the other and the
            // assignments after OK as well.
            string[] texts = { "ArgName", "xName", "yName", "ConstName", "X0", "X1", "X2", "Nx",
                "Y0", "Y1", "Y2", "Ny", "ScaleM", "LineWeight", "CDelay", "BookPrefix" };
            string[] values = { ArgName, xName, yName, ConstName, X0.ToString(), X1.ToString(), X2.ToString(),
                Nx.ToString(), Y0.ToString(), Y1.ToString(), Y2.ToString(), Ny.ToString(), ScaleM.ToString(),
                LineWeight.ToString(), CDelay.ToString(), BookPrefix };
            string[] checks = { "Hide", "Trans", "xyAxis", "SubPrefix", "Bookmarks", "BookmarkName" };
            // checks and states are parallel too; cbs[0] to cbs[5] are assigned back in the same
            // order.
            bool[] states = { Hide, Trans, xyAxis, SubPrefix, Bookmarks, BookmarkName };
            TextBox[] boxes = new TextBox[texts.Length];
            CheckBox[] cbs = new CheckBox[checks.Length];
            int row = 0;
            for (int i = 0; i < texts.Length; i++, row++)
            {
                Label l = new Label();
                l.Text = texts[i];
                l.AutoSize = true;
                boxes[i] = new TextBox();
                boxes[i].Name = texts[i];
                boxes[i].Text = values[i];
                boxes[i].Dock = DockStyle.Fill;
                t.Controls.Add(l, 0, row);
                t.Controls.Add(boxes[i], 1, row);
            }
            // row carries on from the text loop, so the 16 text rows take rows 0 to 15 and the six
            // check boxes take rows 16 to 21, all in the right-hand column.
            for (int i = 0; i < checks.Length; i++, row++)
            {
                cbs[i] = new CheckBox();
                cbs[i].Name = checks[i];
                cbs[i].Text = checks[i];
                cbs[i].Checked = states[i];
                cbs[i].AutoSize = true;
                t.Controls.Add(cbs[i], 1, row);
            }
            Button ok;
            Form f = DialogForm("AdoMath Modals", t, out ok);
            f.Size = new Size(360, 680);
            bool done = false;
            using (f)
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    ArgName = boxes[0].Text;
                    xName = boxes[1].Text;
                    yName = boxes[2].Text;
                    ConstName = boxes[3].Text;
                    // A number that fails to parse sets its field to 0, since TryParse writes 0 on
                    // failure. For example, an empty Nx box gives Nx = 0.
                    float.TryParse(boxes[4].Text, out X0);
                    double.TryParse(boxes[5].Text, out X1);
                    double.TryParse(boxes[6].Text, out X2);
                    int.TryParse(boxes[7].Text, out Nx);
                    float.TryParse(boxes[8].Text, out Y0);
                    double.TryParse(boxes[9].Text, out Y1);
                    double.TryParse(boxes[10].Text, out Y2);
                    int.TryParse(boxes[11].Text, out Ny);
                    float.TryParse(boxes[12].Text, out ScaleM);
                    float.TryParse(boxes[13].Text, out LineWeight);
                    int.TryParse(boxes[14].Text, out CDelay);
                    BookPrefix = boxes[15].Text;
                    Hide = cbs[0].Checked;
                    Trans = cbs[1].Checked;
                    xyAxis = cbs[2].Checked;
                    SubPrefix = cbs[3].Checked;
                    Bookmarks = cbs[4].Checked;
                    BookmarkName = cbs[5].Checked;
                    // A ScaleM of 0, whether typed or left by a failed parse, is replaced by 1.
                    if (ScaleM == 0) ScaleM = 1f;
                    WriteModals();
                    done = true;
                }
            }
            return done;
        }
    }
}
