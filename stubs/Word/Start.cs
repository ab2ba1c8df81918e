// Stand-in for Word starting the customization (the host program's part): Open creates the
// document, ThisDocument (which sets Globals) and the ribbon, registers the ribbon, raises
// Startup and the ribbon's Load. Main then shows one window: the ribbon's controls, the
// document's content controls and the actions pane. Tests call Open without the window.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using WordTemplate1;

namespace WordHost
{
    public static class Start
    {
        /// <summary>
        /// Builds the customization in the host's order: the document and its Startup run before
        /// the ribbon exists. The ribbon is added to the factory's Ribbons list, which
        /// RibbonCollectionBase.GetRibbon searches, before its Load is raised. GetRibbonFactory
        /// returns the same RibbonFactory object on every call, so the list the ribbon joins is the
        /// one this document's factory holds.
        /// </summary>
        internal static ThisDocument Open()
        {
            Microsoft.Office.Tools.Word.Factory factory = new Microsoft.Office.Tools.Word.Factory();
            ThisDocument document = new ThisDocument(factory, null);
            document.RunStartup();
            RibbonTFSSpec ribbon = new RibbonTFSSpec();
            factory.GetRibbonFactory().Ribbons.Add(ribbon);
            ribbon.OnLoad();
            return document;
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // Word reports an error of the customization's handlers and goes on.
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "Microsoft Word");
            ThisDocument document = Open();
            // Open has already raised Startup and Load, so the window reads the ribbon and
            // document in the state those handlers left.
            Application.Run(new WordWindow(document, Globals.Ribbons.RibbonTFSSpec));
        }
    }

    /// <summary>The host's window: ribbon on top, document in the middle, actions pane on the right.</summary>
    public class WordWindow : Form
    {
        private readonly ThisDocument document;
        private readonly RibbonBase ribbon;
        /// <summary>
        /// Pairs each ribbon control with the WinForms control built for it; RefreshRibbon walks
        /// these pairs to copy the ribbon's state onto the screen.
        /// </summary>
        private readonly Dictionary<RibbonControl, Control> ribbonControls = new Dictionary<RibbonControl, Control>();
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// True while RefreshRibbon or RefreshDocument write into controls. The TextChanged and
        /// SelectionChanged handlers check it so that these writes are not copied back into a combo
        /// box's Text or the document's Selected list.
        /// </summary>
        private bool refreshing;

        internal WordWindow(ThisDocument document, RibbonBase ribbon)
        {
            this.document = document;
            this.ribbon = ribbon;
            Text = "Document1 - Word";
            Size = new Size(1200, 760);

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string column in new[] { "ID", "Type", "Title", "Text", "Locked" })
                grid.Columns.Add(column, column);
            foreach (DataGridViewColumn column in grid.Columns)
                column.ReadOnly = column.Name != "Text";
            grid.Columns["Text"].FillWeight = 250;
            grid.CellEndEdit += Grid_CellEndEdit;
            grid.SelectionChanged += Grid_SelectionChanged;
            grid.KeyDown += Grid_KeyDown;

            Button delete = new Button { Text = "Delete the selected controls", Dock = DockStyle.Bottom };
            delete.Click += (s, e) => DeleteSelected();

            document.ActionsPane.Dock = DockStyle.Right;
            document.ActionsPane.Width = 300;

            // Docking is applied from the last added control back to the first. The ribbon
            // therefore takes the full width on top, then the actions pane, the splitter and the
            // delete button take their edges, and the grid fills what is left.
            Controls.Add(grid);
            Controls.Add(delete);
            Controls.Add(new Splitter { Dock = DockStyle.Right });
            Controls.Add(document.ActionsPane);
            Controls.Add(BuildRibbon());

            // BeginInvoke defers the grid rebuild until the handler that changed the document has
            // returned. It needs a window handle, so changes before the handle exists are skipped;
            // the call below shows the starting state.
            document.Document.Changed += (s, e) => { if (IsHandleCreated) BeginInvoke(new Action(RefreshDocument)); };
            RefreshDocument();
        }

        private Control BuildRibbon()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 135, AutoScroll = true };
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                bar.Controls.Add(new Label { Text = tab.Label, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                foreach (RibbonGroup group in tab.Groups)
                {
                    // The group's controls in columns, as the ribbon lays them out.
                    GroupBox box = new GroupBox { Text = group.Label, Height = 125 };
                    // x and y place the next control inside the group box, below its caption;
                    // width is the widest control in the current column.
                    int x = 6, y = 18, width = 0;
                    foreach (RibbonControl item in group.Items)
                    {
                        Control control = CreateControl(item);
                        ribbonControls[item] = control;
                        if (control is ButtonBase)
                            control.Size = control.GetPreferredSize(Size.Empty);
                        // A new column starts when the next control would pass y 120 and the
                        // column already holds a control. A control taller than the box still goes
                        // into an empty column. Controls 23 pixels high land at y 18, 44, 70 and
                        // 96; the fifth would reach 145, so it starts a new column.
                        if (y > 18 && y + control.Height > 120)
                        {
                            x += width + 6;
                            y = 18;
                            width = 0;
                        }
                        control.Location = new Point(x, y);
                        box.Controls.Add(control);
                        y += control.Height + 3;
                        width = Math.Max(width, control.Width);
                    }
                    // Covers the last column plus a 6-pixel margin.
                    box.Width = x + width + 6;
                    bar.Controls.Add(box);
                }
            }
            // Copies the ribbon's initial enabled, visible and text state before the bar is shown.
            RefreshRibbon();
            return bar;
        }

        /// <summary>
        /// Ribbon buttons, combo boxes and check boxes get matching WinForms controls. Anything
        /// else, edit boxes included, becomes a read-only TextBox whose text RefreshRibbon sets to
        /// label and text.
        /// </summary>
        private Control CreateControl(RibbonControl item)
        {
            RibbonButton button = item as RibbonButton;
            if (button != null)
            {
                Button b = new Button { Text = button.Label, AutoSize = true, Image = button.ShowImage ? button.Image : null, TextImageRelation = TextImageRelation.ImageAboveText };
                // A click handler can change any ribbon control's state, so the whole ribbon is
                // read again afterwards.
                b.Click += (s, e) => { button.PerformClick(); RefreshRibbon(); };
                return b;
            }
            RibbonComboBox combo = item as RibbonComboBox;
            if (combo != null)
            {
                ComboBox c = new ComboBox { Width = 150 };
                c.TextChanged += (s, e) => { if (!refreshing) combo.Text = c.Text; };
                return c;
            }
            RibbonCheckBox check = item as RibbonCheckBox;
            if (check != null)
            {
                CheckBox c = new CheckBox { Text = check.Label, AutoSize = true };
                // Nothing in RefreshRibbon sets Checked, so no guard is needed; the user's tick is
                // copied to the ribbon check box.
                c.CheckedChanged += (s, e) => check.Checked = c.Checked;
                return c;
            }
            return new TextBox { ReadOnly = true, Width = 150 };
        }

        /// <summary>Reads the ribbon's state again: enabled, visible, texts and items.</summary>
        private void RefreshRibbon()
        {
            refreshing = true;
            foreach (KeyValuePair<RibbonControl, Control> pair in ribbonControls)
            {
                pair.Value.Enabled = pair.Key.Enabled;
                pair.Value.Visible = pair.Key.Visible;
                RibbonComboBox combo = pair.Key as RibbonComboBox;
                RibbonEditBox edit = pair.Key as RibbonEditBox;
                if (combo != null)
                {
                    ComboBox c = (ComboBox)pair.Value;
                    c.Items.Clear();
                    c.Items.AddRange(combo.Items.Select(i => (object)i.Label).ToArray());
                    // With no Text the label is shown in its place. Because refreshing is set, the
                    // TextChanged handler does not copy that label into combo.Text.
                    c.Text = combo.Text ?? combo.Label;
                }
                else if (edit != null)
                    pair.Value.Text = edit.Label + ": " + edit.Text;
            }
            refreshing = false;
        }

        private void RefreshDocument()
        {
            refreshing = true;
            // The selection is kept by ID before the rows are cleared, so the same controls are
            // selected again once the grid is rebuilt.
            List<string> selected = document.Document.Selected.Select(c => c.ID).ToList();
            grid.Rows.Clear();
            foreach (WordContentControl cc in document.Document.Controls)
            {
                string text = cc.Image != null ? string.Format("[picture {0}x{1}]", cc.Image.Width, cc.Image.Height) : cc.Text;
                // The type name is shown without its prefix, so wdContentControlPicture appears as
                // "Picture".
                int index = grid.Rows.Add(cc.ID, cc.Type.ToString().Replace("wdContentControl", ""), cc.Title, text, cc.LockContents ? "yes" : "");
                DataGridViewRow row = grid.Rows[index];
                row.Tag = cc;
                row.Cells["Text"].ReadOnly = cc.LockContents || cc.Image != null;
                row.Selected = selected.Contains(cc.ID);
            }
            refreshing = false;
            // Runs once after refreshing is reset, so Selected is rebuilt from the rows that are
            // actually selected. A control that no longer has a row drops out of it.
            Grid_SelectionChanged(grid, EventArgs.Empty);
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (refreshing)
                return;
            document.Document.Selected.Clear();
            // Ordered by row index, so Selected follows the grid's order, which is the document's
            // order, and not the order of clicks.
            document.Document.Selected.AddRange(grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => (WordContentControl)r.Tag));
        }

        // Editing a control's text, then leaving it.
        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            WordContentControl cc = (WordContentControl)grid.Rows[e.RowIndex].Tag;
            object value = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            // The text is stored before the exit event is raised, so ContentControlOnExit handlers
            // see the edited value. An empty cell gives an empty string.
            cc.Text = value == null ? string.Empty : value.ToString();
            document.ExitContentControl(cc);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteSelected();
        }

        private void DeleteSelected()
        {
            // A copy of Selected is looped over, so the deletions can change that list without
            // breaking the loop. Each deletion raises ContentControlBeforeDelete first.
            foreach (WordContentControl cc in document.Document.Selected.ToList())
                document.DeleteContentControl(cc);
        }
    }
}
