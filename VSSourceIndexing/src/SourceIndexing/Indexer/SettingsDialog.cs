/*
 * Runs a settings form that loads values from the shared Settings object and a PackageSettings
 * store into its controls on Load, and writes them back when OK is clicked. Load fills the folder
 * and file lists, the check boxes, the plugin combo, and a checkable list of symbol paths parsed
 * from "SymbolPath" and its per-entry "SymbolPathState" flag string; btnOK_Click rebuilds both
 * strings from that list. m_debuggerSettings is created in Load and reused by btnOK_Click, so OK
 * depends on Load having run first. The other handlers keep the lists free of duplicates, enable
 * or disable dependent controls, and owner-draw the page list, whose hover highlight is tracked in
 * hotlightItem.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using TalraDex.VSSourceIndexing;
using System.Collections.Generic;

namespace SourceIndexing.Indexer
{
    public partial class SettingsDialog : Form
    {
        /// <summary>
        /// Index of the page-list item under the mouse, or -1 for none; the mouse handlers set it
        /// and lsbTabPages_DrawItem reads it.
        /// </summary>
        private int hotlightItem = -1;
        /// <summary>
        /// Opened in SettingsDialog_Load and written in btnOK_Click; it holds the symbol path, its
        /// state flags and the source server switch.
        /// </summary>
        PackageSettings m_debuggerSettings;

        public SettingsDialog()
        {
            InitializeComponent();
        }

        private void SettingsDialog_Load(object sender, EventArgs e)
        {
            //Populate the tab page list box
            foreach (TabPage page in tabctrlMainContainer.TabPages)
            {
                // Each item wraps its TabPage, so the list shows the page title and
                // SelectedIndexChanged can get back to the page itself.
                lsbTabPages.Items.Add(new TabPageContainer(page));
            }

            //Setup the listbox index and update the text header on the page
            lsbTabPages.SelectedIndex = 0;
            
            //Hide the tab page headers (we will be using that listbox instead)
            Rectangle r = new Rectangle();
            r.X = 0;
            // The region clips the tab strip off, one item height as the designer sets it, and
            // moving the control up by the same amount puts the page body where the strip was.
            // The list box on the left is the only page selector.
            r.Y = tabctrlMainContainer.ItemSize.Height;
            r.Width = this.tabctrlMainContainer.Width;
            // With the designer's 329x319 control and 19-pixel item height, the region is the
            // rectangle at y 19, 329 wide and 300 high.
            r.Height = this.tabctrlMainContainer.Height - tabctrlMainContainer.ItemSize.Height;
            tabctrlMainContainer.Region = new Region(r);
            // Top goes from the designer's 19 to 0 inside grpPageContainer.
            tabctrlMainContainer.Top -= tabctrlMainContainer.ItemSize.Height;

            //Populate the dialog with the settings
            Settings settings = Settings.GetSettings();
            // Values are copied into the controls here; the settings object is written back only
            // in btnOK_Click.
            foreach (String sourceFolder in settings.WorkingCopies)
            {
                lsbSourceFolders.Items.Add(sourceFolder);
            }
            foreach (String symbolFile in settings.SymbolFiles)
            {
                lsbSymbolFiles.Items.Add(symbolFile);
            }

            // Setting Checked raises CheckedChanged when the value changes, which enables the
            // backup and credential fields; if the flag stays false they keep the disabled state
            // the designer gave them.
            ckbLocalCopy.Checked = settings.UseLocalBackup;
            txtBackupLoc.Text = settings.BackupLocation;
            ckbAuthRequired.Checked = settings.VCSAuthRequired;
            txtVCSPass.Text = settings.VCSPass;
            txtVCSUser.Text = settings.VCSUser;
            txtSymbolServer.Text = settings.SymbolServer;

            // The plugin whose GUID equals settings.VCSGuid becomes the selection; if none
            // matches, the combo has no selection and btnOK_Click leaves VCSGuid unchanged.
            foreach (Plugin p in Globals.Plugins)
            {
                cmbIndexer.Items.Add(p);
                if (p.GUID == settings.VCSGuid)
                {
                    cmbIndexer.SelectedItem = p;
                }
            }

            //Load the symbol path settings
            m_debuggerSettings = new PackageSettings("C9DD4A57-47FB-11D2-83E7-00C04F9902C1", "");
            // LoadSettings must run before the key lookups below; keys it does not supply are
            // skipped both here and on OK.
            m_debuggerSettings.LoadSettings();

            if (m_debuggerSettings.Longs.ContainsKey("UseSourceServer"))
            {
                // Any nonzero stored value counts as enabled.
                ckbSrcSrv.Checked = m_debuggerSettings.Longs["UseSourceServer"] != 0;
            }

            if (m_debuggerSettings.Strings.ContainsKey("SymbolPath") &&
                m_debuggerSettings.Strings.ContainsKey("SymbolPathState"))
            {
                string sympath = m_debuggerSettings.Strings["SymbolPath"];
                string sympath_state = m_debuggerSettings.Strings["SymbolPathState"];
                List<String> paths = new List<string>();
                // A path with no ';' becomes a single entry, and an empty path gives no entries at
                // all.
                if (sympath.IndexOf(';') == -1 && sympath.Length > 0)
                {
                    paths.Add(sympath);
                }
                else if(sympath.Length > 0)
                {
                    // Split keeps empty segments, so "a;;b" yields three entries, the middle one
                    // empty.
                    paths.AddRange(sympath.Split(';'));
                }

                int count = 0;
                foreach (String path in paths)
                {
                    ListViewItem item = new ListViewItem(path);
                    // The state string holds one character per path in the same order, with '1'
                    // meaning checked; for paths "a;b;c" and state "10", a is checked, b
                    // unchecked, and c checked because flags past the end default to checked.
                    if (count < sympath_state.Length)
                    {
                        item.Checked = (sympath_state[count] == '1');
                    }
                    else
                    {
                        item.Checked = true;
                    }
                    lsvSymbolServers.Items.Add(item);
                    count++;
                }
            }
        }

        /// <summary>
        /// The credential boxes are editable only while authentication is required, but btnOK_Click
        /// saves their text either way.
        /// </summary>
        private void ckbAuthRequired_CheckedChanged(object sender, EventArgs e)
        {
            txtVCSPass.Enabled = txtVCSUser.Enabled = ckbAuthRequired.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings settings = Settings.GetSettings();
                
            //Update the source indexing settings
            settings.WorkingCopies.Clear();
            // Clearing the list first and re-adding every entry makes the list box the complete
            // new list, so removals carry over.
            foreach (Object o in lsbSourceFolders.Items)
            {
                settings.WorkingCopies.Add((String)o);
            }

            settings.SymbolFiles.Clear();
            foreach (Object o in lsbSymbolFiles.Items)
            {
                settings.SymbolFiles.Add((String)o);
            }

            settings.UseLocalBackup = ckbLocalCopy.Checked;
            settings.BackupLocation = this.txtBackupLoc.Text;
            settings.VCSAuthRequired = this.ckbAuthRequired.Checked;
            settings.VCSPass = this.txtVCSPass.Text;
            settings.VCSUser = this.txtVCSUser.Text;
            settings.SymbolServer = this.txtSymbolServer.Text;
            // Trailing slashes and backslashes are removed, e.g. "\\host\symbols\" becomes
            // "\\host\symbols".
            settings.SymbolServer = settings.SymbolServer.TrimEnd(new char[2] {'\\', '/'});
            // With nothing selected, the previously stored VCSGuid is kept.
            if (cmbIndexer.SelectedIndex != -1)
            {
                Plugin p = cmbIndexer.SelectedItem as Plugin;
                settings.VCSGuid = p.GUID;
            }

            settings.Save();

            //Update the debugger symbol and source path settings
            if (m_debuggerSettings.Strings.ContainsKey("SymbolPath") &&
                m_debuggerSettings.Strings.ContainsKey("SymbolPathState"))
            {
                System.Text.StringBuilder sb_path = new System.Text.StringBuilder();
                System.Text.StringBuilder sb_path_state = new System.Text.StringBuilder();
                bool first = true;
                // Both strings are rebuilt in list order so they stay aligned: "a" checked and "b"
                // unchecked give path "a;b" and state "10". This happens only when both keys
                // existed at load.
                foreach (ListViewItem item in lsvSymbolServers.Items)
                {
                    if (!first)
                    {
                        sb_path.Append(';');
                    }
                    sb_path.Append(item.Text);

                    char itm_state = '0';
                    if (item.Checked)
                    {
                        itm_state = '1';
                    }
                    sb_path_state.Append(itm_state);

                    first = false;
                }
                m_debuggerSettings.Strings["SymbolPath"] = sb_path.ToString();
                m_debuggerSettings.Strings["SymbolPathState"] = sb_path_state.ToString();
            }

            if (m_debuggerSettings.Longs.ContainsKey("UseSourceServer"))
            {
                // Stored as 1 or 0.
                m_debuggerSettings.Longs["UseSourceServer"] = ckbSrcSrv.Checked ? 1 : 0;
            }
            // SaveSettings is called even when neither key block above ran.
            m_debuggerSettings.SaveSettings();
        }

        private void btnAddWorkingCopy_Click(object sender, EventArgs e)
        {
            // folderBrowserDialog is shared with btnBrowseBackup_Click and btnBrowseSymSrv_Click,
            // so its SelectedPath carries over between them.
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                bool duplicate = false;
                foreach (String item in lsbSourceFolders.Items)
                {
                    // The match is exact and case-sensitive, so "C:\Src" and "c:\src" are both
                    // kept.
                    if (item == folderBrowserDialog.SelectedPath)
                    {
                        duplicate = true;
                        break;
                    }
                }

                if (!duplicate)
                {
                    lsbSourceFolders.Items.Add(folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void btnDeleteWorkingCopy_Click(object sender, EventArgs e)
        {
            if( lsbSourceFolders.SelectedIndex != -1 )
            {
                // Only the selected entry is removed; with no selection nothing happens.
                lsbSourceFolders.Items.RemoveAt(lsbSourceFolders.SelectedIndex);
            }
        }

        private void btnAddPdb_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Multiselect permits several files; each is checked against the list, including
                // files added earlier in this same loop.
                foreach(String filename in openFileDialog.FileNames)
                {
                    bool duplicate = false;
                    foreach (String item in lsbSymbolFiles.Items)
                    {
                        if (item == filename)
                        {
                            duplicate = true;
                            break;
                        }
                    }

                    if (!duplicate)
                    {
                        lsbSymbolFiles.Items.Add(filename);
                    }
                }
            }
        }

        private void btnRemovePdb_Click(object sender, EventArgs e)
        {
            if (lsbSymbolFiles.SelectedIndex != -1)
            {
                lsbSymbolFiles.Items.RemoveAt(lsbSymbolFiles.SelectedIndex);
            }
        }

        private void btnBrowseBackup_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // If the browser is cancelled, the text box keeps its value.
                txtBackupLoc.Text = folderBrowserDialog.SelectedPath;
            }   
        }

        private void btnBrowseSymSrv_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtSymbolServer.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void ckbLocalCopy_CheckedChanged(object sender, EventArgs e)
        {
            // Both backup controls follow the check box; the designer starts them disabled.
            txtBackupLoc.Enabled = btnBrowseBackup.Enabled = ckbLocalCopy.Checked;
        }

        private void lsvSymbolServers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A label edit starts only when the double-click lands on an item's text, not on its
            // checkbox.
            foreach (ListViewItem item in lsvSymbolServers.Items)
            {
                Rectangle textRect = item.GetBounds(ItemBoundsPortion.Label);
                if (textRect.Contains(e.Location))
                {
                    item.BeginEdit();
                }
            }
        }

        private void lsvSymbolServers_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck carries no mouse position, so the cursor is converted to list coordinates;
            // if it is over an item's label, the old value is restored and clicks on the text do
            // not toggle the check.
            Point pMouse = lsvSymbolServers.PointToClient(Control.MousePosition);
            if (lsvSymbolServers.Items[e.Index].GetBounds(ItemBoundsPortion.Label).Contains(pMouse))
            {
                e.NewValue = e.CurrentValue;
            }
        }

        private void btnAddServerLoc_Click(object sender, EventArgs e)
        {
            // New entries start empty, checked and in edit mode; AfterLabelEdit removes them if
            // they end up blank or duplicate.
            ListViewItem item = new ListViewItem();
            item.Checked = true;
            lsvSymbolServers.Items.Add(item);
            item.BeginEdit();
        }

        private void btnRemoveSymbolLoc_Click(object sender, EventArgs e)
        {
            // The button and the Delete key share one removal routine.
            lsvSymbolServers_DeleteSelected();
        }

        private void lsvSymbolServers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                lsvSymbolServers_DeleteSelected();
            }
        }

        private void lsvSymbolServers_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // With a null Label there is nothing to validate, and the item keeps its current text.
            if (e.Label == null)
            {
                return;
            }

            string label = e.Label.Trim();
            bool bDupToken = false;

            // The prefix test ignores case, and only the text after the last '*' is kept, e.g.
            // "srv*C:\cache*\\host\sym" becomes "\\host\sym"; CancelEdit stops the typed label
            // from overwriting the Text set here.
            if (label.ToUpper().StartsWith("SRV*"))
            {
                MessageBox.Show("You do not need to use the \"srv*\" syntax when specifying a symbol server. Just enter the UNC path or URL instead.",
                    "Microsoft Visual Pseudio",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                e.CancelEdit = true;
                string[] proper = label.Split(new char[1] {'*'});
                lsvSymbolServers.Items[e.Item].Text = proper[proper.Length - 1];
                label = proper[proper.Length - 1];
            }

            // Each other item is compared ignoring case, unlike the exact match used for the two
            // list boxes.
            foreach (ListViewItem item in lsvSymbolServers.Items)
            {
                if ((item != lsvSymbolServers.Items[e.Item]) &&
                    (item.Text.Equals(label, StringComparison.CurrentCultureIgnoreCase) == true))
                {
                    bDupToken = true;
                    break;
                }
            }

            // A duplicate or blank entry is removed rather than reverted; the edit is cancelled
            // first so the label is not applied to the removed item.
            if (bDupToken == true || label.Length == 0)
            {
                e.CancelEdit = true;
                lsvSymbolServers.Items.RemoveAt(e.Item);
            }
        }

        private void lsvSymbolServers_DeleteSelected()
        {
            // The first selected index is kept so selection can move to the item that takes its
            // place.
            int selIndex = -1;
            if (lsvSymbolServers.SelectedIndices.Count > 0)
            {
                selIndex = lsvSymbolServers.SelectedIndices[0];
            }

            // SelectedItems shrinks as items are removed, so the loop keeps taking element 0 until
            // it is empty.
            while (lsvSymbolServers.SelectedItems.Count > 0)
            {
                lsvSymbolServers.Items.Remove(lsvSymbolServers.SelectedItems[0]);
            }

            // With items a, b, c and b selected, c moves to index 1 and gets selected; removing c
            // instead leaves index 2 out of range, so a at index 0 is selected.
            if (selIndex != -1 && lsvSymbolServers.Items.Count > selIndex)
            {
                lsvSymbolServers.SelectedIndices.Add(selIndex);
            }
            else if (lsvSymbolServers.Items.Count > 0)
            {
                lsvSymbolServers.SelectedIndices.Add(0);
            }
        }

        private void lsbTabPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This switches the tab control, whose strip is clipped away, to the chosen page and
            // puts the page title in the group box caption.
            TabPageContainer cont = lsbTabPages.SelectedItem as TabPageContainer;
            this.tabctrlMainContainer.SelectedTab = cont.Page;
            grpPageContainer.Text = cont.Page.Text;
        }

        private void lsbTabPages_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The frame starts 2 pixels below the item top; with ItemHeight 19, outerRect is 18
            // high, outerRect2 is inset by one pixel (16 high) and innerRect by one more (14
            // high), so a one-pixel band of the top gradient shows around the bottom fill.
            Rectangle listItemBounds = e.Bounds;
            listItemBounds.Y += 2;

            // Define the rectangles used to do the drawing
            Rectangle textArea = listItemBounds;
            textArea.Height -= 2;
            textArea.X += 7;
            textArea.Width -= 7;
            Rectangle outerRect = listItemBounds;
            outerRect.X += 5;
            outerRect.Width -= 10;
            outerRect.Height = 18;
            Rectangle outerRect2 = outerRect;
            outerRect2.X += 1;
            outerRect2.Y += 1;
            outerRect2.Width -= 2;
            outerRect2.Height -= 2;
            Rectangle innerRect = outerRect2;
            innerRect.X += 1;
            innerRect.Y += 1;
            innerRect.Width -= 2;
            innerRect.Height -= 2;

            // Define text format and center it vertically
            StringFormat textFormat = StringFormat.GenericDefault;
            textFormat.LineAlignment = StringAlignment.Center;

            //Drawing Brushes
            SolidBrush backBrush = new SolidBrush(lsbTabPages.BackColor);
            LinearGradientBrush backgroundBrush = null;
            Color borderColor = Color.Empty;
            Color bottomTopColor = Color.Empty;
            Color bottomBottomColor = Color.Empty;
            Color topTopColor = Color.Empty;
            Color topBottomColor = Color.Empty;

            bool didItem = false;
            // Selection wins over hover; items that are neither get only the plain background and
            // text.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                //This item is selected
                didItem = true;
                borderColor = Color.FromArgb(154, 223, 254); // Blue
                bottomTopColor = Color.FromArgb(242, 249, 254);
                bottomBottomColor = Color.FromArgb(214, 240, 253);
                topTopColor = Color.FromArgb(247, 252, 254);
                topBottomColor = Color.FromArgb(232, 246, 254);
            }
            else if (hotlightItem == e.Index)
            {
                // This item is being hover highlighted
                didItem = true;
                borderColor = Color.FromArgb(218, 242, 252); //Blue
                bottomTopColor = Color.FromArgb(247, 252, 255);
                bottomBottomColor = Color.FromArgb(234, 247, 255);
                topTopColor = Color.FromArgb(249, 253, 255);
                topBottomColor = Color.FromArgb(240, 250, 255);
            }

            // The whole item is cleared to the list's back color first, which erases any earlier
            // highlight.
            e.Graphics.FillRectangle(backBrush, listItemBounds);
            if (didItem)
            {
                // Fill the top bounds
                Point p1 = new Point(0, outerRect2.Y);
                // Both points have x 0, so the gradient runs vertically from the rectangle's top
                // row to its last row.
                Point p2 = new Point(0, outerRect2.Bottom - 1);
                backgroundBrush = new LinearGradientBrush(p1, p2, topTopColor, topBottomColor);
                backgroundBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
                e.Graphics.FillRectangle(backgroundBrush, outerRect2);

                // Fill the bottom bounds
                p1 = new Point(0, innerRect.Y);
                p2 = new Point(0, innerRect.Bottom - 1);
                // The first gradient brush is disposed before the second replaces it; the second is
                // disposed below.
                backgroundBrush.Dispose();
                backgroundBrush = new LinearGradientBrush(p1, p2, bottomTopColor, bottomBottomColor);
                backgroundBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;
                e.Graphics.FillRectangle(backgroundBrush, innerRect);

                // Draw the border
                drawRoundRect(e.Graphics, borderColor, outerRect, 2);
            }

            // Draw the text
            SolidBrush textBrush = new SolidBrush(lsbTabPages.ForeColor);
            // GetItemText uses TabPageContainer.ToString, which gives the page title.
            string itemText = lsbTabPages.GetItemText(lsbTabPages.Items[e.Index]);
            e.Graphics.DrawString(itemText, e.Font, textBrush, textArea, textFormat );

            //Dispose of the drawing objects
            backBrush.Dispose();
            textBrush.Dispose();
            if (backgroundBrush != null)
            {
                backgroundBrush.Dispose();
            }
        }

        /// <summary>
        /// Builds a closed path of four lines joined by four quarter arcs, strokes it with a
        /// one-pixel pen, then sets SmoothingMode to HighSpeed, so anti-aliasing applies only to
        /// this border.
        /// </summary>
        private void drawRoundRect(Graphics g, Color col, Rectangle rect, float radius)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;	// Anti-alias
            int left = rect.X;
            int top = rect.Y;
            // Bottom and right are the last pixel row and column, so the outline stays inside
            // rect; X 5 and width 100 give right 104.
            int bottom = rect.Bottom - 1;
            int right = rect.Right - 1;

            //Draw the rounded rect
            path.AddLine(left + radius, top, (right - (radius * 2)), top);
            path.AddArc(right - (radius * 2), top, radius * 2, radius * 2, 270, 90);
            path.AddLine(right, top + radius, right, bottom - (radius * 2));
            path.AddArc(right - (radius * 2), bottom - (radius * 2), radius * 2, radius * 2, 0F, 90);
            path.AddLine(right - (radius * 2), bottom, left + radius, bottom);
            path.AddArc(left, bottom - (radius * 2), radius * 2, radius * 2, 90, 90);
            path.AddLine(left, bottom - (radius * 2), left, top + radius);
            path.AddArc(left, top, radius * 2, radius * 2, 180, 90);
            path.CloseFigure();

            //Draw border
            Pen borderPen = new Pen(col);
            g.DrawPath(borderPen, path);

            //Clean up
            borderPen.Dispose();
            path.Dispose();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
        }

        private void lsbTabPages_MouseMove(object sender, MouseEventArgs e)
        {
            // This local hides the field; the field is updated and the list repainted only when
            // the hovered item changes, not on every mouse move.
            int hotlightItem = -1;
            for (int i = 0; i < lsbTabPages.Items.Count; i++)
            {
                if (lsbTabPages.GetItemRectangle(i).Contains(e.Location)) { hotlightItem = i; break; }
            }
            if (hotlightItem != this.hotlightItem)
            {
                this.hotlightItem = hotlightItem;
                lsbTabPages.Invalidate();
            }
        }

        private void lsbTabPages_MouseLeave(object sender, EventArgs e)
        {
            // When the pointer leaves the list, the hover highlight is cleared, with one repaint
            // if an item was highlighted.
            if (hotlightItem != -1)
            {
                hotlightItem = -1;
                lsbTabPages.Invalidate();
            }
        }

        /// <summary>
        /// Wraps a TabPage so the list box shows its title through ToString while keeping the page
        /// reachable through Page.
        /// </summary>
        private class TabPageContainer
        {
            private TabPage m_page;
            public TabPage Page
            {
                get { return m_page; }
            }

            public TabPageContainer(TabPage page)
            {
                m_page = page;
            }

            public override string ToString()
            {
                return m_page.Text;
            }
        }
    }
}
