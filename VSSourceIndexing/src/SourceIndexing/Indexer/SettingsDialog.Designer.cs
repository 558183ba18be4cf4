namespace SourceIndexing.Indexer
{
    partial class SettingsDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            this.lsbSourceFolders = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lsbSymbolFiles = new System.Windows.Forms.ListBox();
            this.lblWorkingCopy = new System.Windows.Forms.Label();
            this.lblSymbolFiles = new System.Windows.Forms.Label();
            this.cmbIndexer = new System.Windows.Forms.ComboBox();
            this.btnAddWorkingCopy = new System.Windows.Forms.Button();
            this.btnDeleteWorkingCopy = new System.Windows.Forms.Button();
            this.btnAddSymbolFile = new System.Windows.Forms.Button();
            this.btnRemoveSymbolFile = new System.Windows.Forms.Button();
            this.lsbTabPages = new System.Windows.Forms.ListBox();
            this.tabctrlMainContainer = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.tabServers = new System.Windows.Forms.TabPage();
            this.btnBrowseSymSrv = new System.Windows.Forms.Button();
            this.lblSymServer = new System.Windows.Forms.Label();
            this.txtSymbolServer = new System.Windows.Forms.TextBox();
            this.btnBrowseBackup = new System.Windows.Forms.Button();
            this.lblBackupLocation = new System.Windows.Forms.Label();
            this.txtBackupLoc = new System.Windows.Forms.TextBox();
            this.ckbLocalCopy = new System.Windows.Forms.CheckBox();
            this.tabVCS = new System.Windows.Forms.TabPage();
            this.lblAuthHelp = new System.Windows.Forms.Label();
            this.ckbAuthRequired = new System.Windows.Forms.CheckBox();
            this.lblVCSPass = new System.Windows.Forms.Label();
            this.lblVersionControl = new System.Windows.Forms.Label();
            this.lblVCSUser = new System.Windows.Forms.Label();
            this.txtVCSPass = new System.Windows.Forms.TextBox();
            this.txtVCSUser = new System.Windows.Forms.TextBox();
            this.tabSymbols = new System.Windows.Forms.TabPage();
            this.ckbSrcSrv = new System.Windows.Forms.CheckBox();
            this.lsvSymbolServers = new System.Windows.Forms.ListView();
            this.colSymbolServer = new System.Windows.Forms.ColumnHeader();
            this.lblServerLocs = new System.Windows.Forms.Label();
            this.btnRemoveSymbolLoc = new System.Windows.Forms.Button();
            this.btnAddServerLoc = new System.Windows.Forms.Button();
            this.grpPageContainer = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabctrlMainContainer.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabServers.SuspendLayout();
            this.tabVCS.SuspendLayout();
            this.tabSymbols.SuspendLayout();
            this.grpPageContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsbSourceFolders
            // 
            this.lsbSourceFolders.FormattingEnabled = true;
            this.lsbSourceFolders.Location = new System.Drawing.Point(6, 40);
            this.lsbSourceFolders.Name = "lsbSourceFolders";
            this.lsbSourceFolders.Size = new System.Drawing.Size(309, 95);
            this.lsbSourceFolders.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(323, 362);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lsbSymbolFiles
            // 
            this.lsbSymbolFiles.FormattingEnabled = true;
            this.lsbSymbolFiles.Location = new System.Drawing.Point(6, 175);
            this.lsbSymbolFiles.Name = "lsbSymbolFiles";
            this.lsbSymbolFiles.Size = new System.Drawing.Size(309, 95);
            this.lsbSymbolFiles.TabIndex = 6;
            // 
            // lblWorkingCopy
            // 
            this.lblWorkingCopy.AutoSize = true;
            this.lblWorkingCopy.Location = new System.Drawing.Point(6, 21);
            this.lblWorkingCopy.Name = "lblWorkingCopy";
            this.lblWorkingCopy.Size = new System.Drawing.Size(121, 13);
            this.lblWorkingCopy.TabIndex = 100;
            this.lblWorkingCopy.Text = "Working copy locations:";
            // 
            // lblSymbolFiles
            // 
            this.lblSymbolFiles.AutoSize = true;
            this.lblSymbolFiles.Location = new System.Drawing.Point(6, 156);
            this.lblSymbolFiles.Name = "lblSymbolFiles";
            this.lblSymbolFiles.Size = new System.Drawing.Size(234, 13);
            this.lblSymbolFiles.TabIndex = 101;
            this.lblSymbolFiles.Text = "Debug files (will be backed up to symbol server):";
            // 
            // cmbIndexer
            // 
            this.cmbIndexer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndexer.FormattingEnabled = true;
            this.cmbIndexer.Location = new System.Drawing.Point(137, 15);
            this.cmbIndexer.Name = "cmbIndexer";
            this.cmbIndexer.Size = new System.Drawing.Size(146, 21);
            this.cmbIndexer.TabIndex = 12;
            // 
            // btnAddWorkingCopy
            // 
            this.btnAddWorkingCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddWorkingCopy.BackgroundImage")));
            this.btnAddWorkingCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAddWorkingCopy.Location = new System.Drawing.Point(257, 8);
            this.btnAddWorkingCopy.Name = "btnAddWorkingCopy";
            this.btnAddWorkingCopy.Size = new System.Drawing.Size(26, 26);
            this.btnAddWorkingCopy.TabIndex = 4;
            this.btnAddWorkingCopy.UseVisualStyleBackColor = true;
            this.btnAddWorkingCopy.Click += new System.EventHandler(this.btnAddWorkingCopy_Click);
            // 
            // btnDeleteWorkingCopy
            // 
            this.btnDeleteWorkingCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteWorkingCopy.BackgroundImage")));
            this.btnDeleteWorkingCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDeleteWorkingCopy.Location = new System.Drawing.Point(289, 8);
            this.btnDeleteWorkingCopy.Name = "btnDeleteWorkingCopy";
            this.btnDeleteWorkingCopy.Size = new System.Drawing.Size(26, 26);
            this.btnDeleteWorkingCopy.TabIndex = 5;
            this.btnDeleteWorkingCopy.UseVisualStyleBackColor = true;
            this.btnDeleteWorkingCopy.Click += new System.EventHandler(this.btnDeleteWorkingCopy_Click);
            // 
            // btnAddSymbolFile
            // 
            this.btnAddSymbolFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddSymbolFile.BackgroundImage")));
            this.btnAddSymbolFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAddSymbolFile.Location = new System.Drawing.Point(257, 143);
            this.btnAddSymbolFile.Name = "btnAddSymbolFile";
            this.btnAddSymbolFile.Size = new System.Drawing.Size(26, 26);
            this.btnAddSymbolFile.TabIndex = 7;
            this.btnAddSymbolFile.UseVisualStyleBackColor = true;
            this.btnAddSymbolFile.Click += new System.EventHandler(this.btnAddPdb_Click);
            // 
            // btnRemoveSymbolFile
            // 
            this.btnRemoveSymbolFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveSymbolFile.BackgroundImage")));
            this.btnRemoveSymbolFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRemoveSymbolFile.Location = new System.Drawing.Point(289, 143);
            this.btnRemoveSymbolFile.Name = "btnRemoveSymbolFile";
            this.btnRemoveSymbolFile.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveSymbolFile.TabIndex = 8;
            this.btnRemoveSymbolFile.UseVisualStyleBackColor = true;
            this.btnRemoveSymbolFile.Click += new System.EventHandler(this.btnRemovePdb_Click);
            // 
            // lsbTabPages
            // 
            this.lsbTabPages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lsbTabPages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lsbTabPages.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lsbTabPages.FormattingEnabled = true;
            this.lsbTabPages.ItemHeight = 19;
            this.lsbTabPages.Location = new System.Drawing.Point(12, 12);
            this.lsbTabPages.Name = "lsbTabPages";
            this.lsbTabPages.Size = new System.Drawing.Size(120, 344);
            this.lsbTabPages.TabIndex = 0;
            this.lsbTabPages.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lsbTabPages_DrawItem);
            this.lsbTabPages.SelectedIndexChanged += new System.EventHandler(this.lsbTabPages_SelectedIndexChanged);
            this.lsbTabPages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lsbTabPages_MouseMove);
            this.lsbTabPages.MouseLeave += new System.EventHandler(this.lsbTabPages_MouseLeave);
            // 
            // tabctrlMainContainer
            // 
            this.tabctrlMainContainer.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabctrlMainContainer.Controls.Add(this.tabGeneral);
            this.tabctrlMainContainer.Controls.Add(this.tabServers);
            this.tabctrlMainContainer.Controls.Add(this.tabVCS);
            this.tabctrlMainContainer.Controls.Add(this.tabSymbols);
            this.tabctrlMainContainer.ItemSize = new System.Drawing.Size(58, 19);
            this.tabctrlMainContainer.Location = new System.Drawing.Point(3, 19);
            this.tabctrlMainContainer.Name = "tabctrlMainContainer";
            this.tabctrlMainContainer.Padding = new System.Drawing.Point(0, 0);
            this.tabctrlMainContainer.SelectedIndex = 0;
            this.tabctrlMainContainer.Size = new System.Drawing.Size(329, 319);
            this.tabctrlMainContainer.TabIndex = 2;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lblWorkingCopy);
            this.tabGeneral.Controls.Add(this.lsbSourceFolders);
            this.tabGeneral.Controls.Add(this.btnDeleteWorkingCopy);
            this.tabGeneral.Controls.Add(this.btnAddSymbolFile);
            this.tabGeneral.Controls.Add(this.lsbSymbolFiles);
            this.tabGeneral.Controls.Add(this.btnRemoveSymbolFile);
            this.tabGeneral.Controls.Add(this.btnAddWorkingCopy);
            this.tabGeneral.Controls.Add(this.lblSymbolFiles);
            this.tabGeneral.Location = new System.Drawing.Point(4, 23);
            this.tabGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(321, 292);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // tabServers
            // 
            this.tabServers.Controls.Add(this.btnBrowseSymSrv);
            this.tabServers.Controls.Add(this.lblSymServer);
            this.tabServers.Controls.Add(this.txtSymbolServer);
            this.tabServers.Controls.Add(this.btnBrowseBackup);
            this.tabServers.Controls.Add(this.lblBackupLocation);
            this.tabServers.Controls.Add(this.txtBackupLoc);
            this.tabServers.Controls.Add(this.ckbLocalCopy);
            this.tabServers.Location = new System.Drawing.Point(4, 23);
            this.tabServers.Name = "tabServers";
            this.tabServers.Padding = new System.Windows.Forms.Padding(3);
            this.tabServers.Size = new System.Drawing.Size(321, 292);
            this.tabServers.TabIndex = 1;
            this.tabServers.Text = "Servers";
            this.tabServers.UseVisualStyleBackColor = true;
            // 
            // btnBrowseSymSrv
            // 
            this.btnBrowseSymSrv.Location = new System.Drawing.Point(287, 17);
            this.btnBrowseSymSrv.Name = "btnBrowseSymSrv";
            this.btnBrowseSymSrv.Size = new System.Drawing.Size(28, 23);
            this.btnBrowseSymSrv.TabIndex = 107;
            this.btnBrowseSymSrv.Text = "...";
            this.btnBrowseSymSrv.UseVisualStyleBackColor = true;
            this.btnBrowseSymSrv.Click += new System.EventHandler(this.btnBrowseSymSrv_Click);
            // 
            // lblSymServer
            // 
            this.lblSymServer.AutoSize = true;
            this.lblSymServer.Location = new System.Drawing.Point(6, 3);
            this.lblSymServer.Name = "lblSymServer";
            this.lblSymServer.Size = new System.Drawing.Size(118, 13);
            this.lblSymServer.TabIndex = 108;
            this.lblSymServer.Text = "Symbol Server location:";
            // 
            // txtSymbolServer
            // 
            this.txtSymbolServer.Location = new System.Drawing.Point(6, 19);
            this.txtSymbolServer.Name = "txtSymbolServer";
            this.txtSymbolServer.Size = new System.Drawing.Size(275, 20);
            this.txtSymbolServer.TabIndex = 106;
            // 
            // btnBrowseBackup
            // 
            this.btnBrowseBackup.Enabled = false;
            this.btnBrowseBackup.Location = new System.Drawing.Point(287, 98);
            this.btnBrowseBackup.Name = "btnBrowseBackup";
            this.btnBrowseBackup.Size = new System.Drawing.Size(28, 23);
            this.btnBrowseBackup.TabIndex = 11;
            this.btnBrowseBackup.Text = "...";
            this.btnBrowseBackup.UseVisualStyleBackColor = true;
            this.btnBrowseBackup.Click += new System.EventHandler(this.btnBrowseBackup_Click);
            // 
            // lblBackupLocation
            // 
            this.lblBackupLocation.AutoSize = true;
            this.lblBackupLocation.Location = new System.Drawing.Point(6, 84);
            this.lblBackupLocation.Name = "lblBackupLocation";
            this.lblBackupLocation.Size = new System.Drawing.Size(87, 13);
            this.lblBackupLocation.TabIndex = 102;
            this.lblBackupLocation.Text = "Backup location:";
            // 
            // txtBackupLoc
            // 
            this.txtBackupLoc.Enabled = false;
            this.txtBackupLoc.Location = new System.Drawing.Point(6, 100);
            this.txtBackupLoc.Name = "txtBackupLoc";
            this.txtBackupLoc.Size = new System.Drawing.Size(275, 20);
            this.txtBackupLoc.TabIndex = 10;
            // 
            // ckbLocalCopy
            // 
            this.ckbLocalCopy.AutoSize = true;
            this.ckbLocalCopy.Location = new System.Drawing.Point(9, 64);
            this.ckbLocalCopy.Name = "ckbLocalCopy";
            this.ckbLocalCopy.Size = new System.Drawing.Size(195, 17);
            this.ckbLocalCopy.TabIndex = 9;
            this.ckbLocalCopy.Text = "Backup Modified/Unversioned Files\r\n";
            this.ckbLocalCopy.UseVisualStyleBackColor = true;
            this.ckbLocalCopy.CheckedChanged += new System.EventHandler(this.ckbLocalCopy_CheckedChanged);
            // 
            // tabVCS
            // 
            this.tabVCS.Controls.Add(this.lblAuthHelp);
            this.tabVCS.Controls.Add(this.ckbAuthRequired);
            this.tabVCS.Controls.Add(this.lblVCSPass);
            this.tabVCS.Controls.Add(this.lblVersionControl);
            this.tabVCS.Controls.Add(this.lblVCSUser);
            this.tabVCS.Controls.Add(this.txtVCSPass);
            this.tabVCS.Controls.Add(this.txtVCSUser);
            this.tabVCS.Controls.Add(this.cmbIndexer);
            this.tabVCS.Location = new System.Drawing.Point(4, 23);
            this.tabVCS.Name = "tabVCS";
            this.tabVCS.Size = new System.Drawing.Size(321, 292);
            this.tabVCS.TabIndex = 2;
            this.tabVCS.Text = "Version Control";
            this.tabVCS.UseVisualStyleBackColor = true;
            // 
            // lblAuthHelp
            // 
            this.lblAuthHelp.Location = new System.Drawing.Point(3, 139);
            this.lblAuthHelp.Name = "lblAuthHelp";
            this.lblAuthHelp.Size = new System.Drawing.Size(315, 35);
            this.lblAuthHelp.TabIndex = 106;
            this.lblAuthHelp.Text = "* If no user name or password is supplied they will be requested when the indexer is excecuted";
            // 
            // ckbAuthRequired
            // 
            this.ckbAuthRequired.AutoSize = true;
            this.ckbAuthRequired.Location = new System.Drawing.Point(11, 57);
            this.ckbAuthRequired.Name = "ckbAuthRequired";
            this.ckbAuthRequired.Size = new System.Drawing.Size(140, 17);
            this.ckbAuthRequired.TabIndex = 13;
            this.ckbAuthRequired.Text = "Authentication Required";
            this.ckbAuthRequired.UseVisualStyleBackColor = true;
            this.ckbAuthRequired.CheckedChanged += new System.EventHandler(this.ckbAuthRequired_CheckedChanged);
            // 
            // lblVCSPass
            // 
            this.lblVCSPass.AutoSize = true;
            this.lblVCSPass.Location = new System.Drawing.Point(8, 109);
            this.lblVCSPass.Name = "lblVCSPass";
            this.lblVCSPass.Size = new System.Drawing.Size(59, 13);
            this.lblVCSPass.TabIndex = 105;
            this.lblVCSPass.Text = "Password: ";
            // 
            // lblVersionControl
            // 
            this.lblVersionControl.AutoSize = true;
            this.lblVersionControl.Location = new System.Drawing.Point(8, 18);
            this.lblVersionControl.Name = "lblVersionControl";
            this.lblVersionControl.Size = new System.Drawing.Size(84, 13);
            this.lblVersionControl.TabIndex = 103;
            this.lblVersionControl.Text = "Version Control: ";
            // 
            // lblVCSUser
            // 
            this.lblVCSUser.AutoSize = true;
            this.lblVCSUser.Location = new System.Drawing.Point(8, 83);
            this.lblVCSUser.Name = "lblVCSUser";
            this.lblVCSUser.Size = new System.Drawing.Size(61, 13);
            this.lblVCSUser.TabIndex = 104;
            this.lblVCSUser.Text = "Username: ";
            // 
            // txtVCSPass
            // 
            this.txtVCSPass.Enabled = false;
            this.txtVCSPass.Location = new System.Drawing.Point(137, 106);
            this.txtVCSPass.Name = "txtVCSPass";
            this.txtVCSPass.Size = new System.Drawing.Size(146, 20);
            this.txtVCSPass.TabIndex = 15;
            this.txtVCSPass.UseSystemPasswordChar = true;
            // 
            // txtVCSUser
            // 
            this.txtVCSUser.Enabled = false;
            this.txtVCSUser.Location = new System.Drawing.Point(137, 80);
            this.txtVCSUser.Name = "txtVCSUser";
            this.txtVCSUser.Size = new System.Drawing.Size(146, 20);
            this.txtVCSUser.TabIndex = 14;
            // 
            // tabSymbols
            // 
            this.tabSymbols.Controls.Add(this.ckbSrcSrv);
            this.tabSymbols.Controls.Add(this.lsvSymbolServers);
            this.tabSymbols.Controls.Add(this.lblServerLocs);
            this.tabSymbols.Controls.Add(this.btnRemoveSymbolLoc);
            this.tabSymbols.Controls.Add(this.btnAddServerLoc);
            this.tabSymbols.Location = new System.Drawing.Point(4, 23);
            this.tabSymbols.Name = "tabSymbols";
            this.tabSymbols.Size = new System.Drawing.Size(321, 292);
            this.tabSymbols.TabIndex = 3;
            this.tabSymbols.Text = "Symbols";
            this.tabSymbols.UseVisualStyleBackColor = true;
            // 
            // ckbSrcSrv
            // 
            this.ckbSrcSrv.AutoSize = true;
            this.ckbSrcSrv.Location = new System.Drawing.Point(6, 162);
            this.ckbSrcSrv.Name = "ckbSrcSrv";
            this.ckbSrcSrv.Size = new System.Drawing.Size(245, 30);
            this.ckbSrcSrv.TabIndex = 106;
            this.ckbSrcSrv.Text = "Enable source server\r\n(Source files will be extracted from symbol files)";
            this.ckbSrcSrv.UseVisualStyleBackColor = true;
            // 
            // lsvSymbolServers
            // 
            this.lsvSymbolServers.AutoArrange = false;
            this.lsvSymbolServers.CheckBoxes = true;
            this.lsvSymbolServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSymbolServer});
            this.lsvSymbolServers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lsvSymbolServers.HideSelection = false;
            this.lsvSymbolServers.LabelEdit = true;
            this.lsvSymbolServers.LabelWrap = false;
            this.lsvSymbolServers.Location = new System.Drawing.Point(6, 40);
            this.lsvSymbolServers.MultiSelect = false;
            this.lsvSymbolServers.Name = "lsvSymbolServers";
            this.lsvSymbolServers.Size = new System.Drawing.Size(309, 116);
            this.lsvSymbolServers.TabIndex = 105;
            this.lsvSymbolServers.UseCompatibleStateImageBehavior = false;
            this.lsvSymbolServers.View = System.Windows.Forms.View.Details;
            this.lsvSymbolServers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lsvSymbolServers_MouseDoubleClick);
            this.lsvSymbolServers.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lsvSymbolServers_AfterLabelEdit);
            this.lsvSymbolServers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lsvSymbolServers_ItemCheck);
            this.lsvSymbolServers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsvSymbolServers_KeyDown);
            // 
            // colSymbolServer
            // 
            this.colSymbolServer.Width = 305;
            // 
            // lblServerLocs
            // 
            this.lblServerLocs.AutoSize = true;
            this.lblServerLocs.Location = new System.Drawing.Point(6, 21);
            this.lblServerLocs.Name = "lblServerLocs";
            this.lblServerLocs.Size = new System.Drawing.Size(121, 13);
            this.lblServerLocs.TabIndex = 104;
            this.lblServerLocs.Text = "Symbol server locations:";
            // 
            // btnRemoveSymbolLoc
            // 
            this.btnRemoveSymbolLoc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveSymbolLoc.BackgroundImage")));
            this.btnRemoveSymbolLoc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRemoveSymbolLoc.Location = new System.Drawing.Point(289, 8);
            this.btnRemoveSymbolLoc.Name = "btnRemoveSymbolLoc";
            this.btnRemoveSymbolLoc.Size = new System.Drawing.Size(26, 26);
            this.btnRemoveSymbolLoc.TabIndex = 103;
            this.btnRemoveSymbolLoc.UseVisualStyleBackColor = true;
            this.btnRemoveSymbolLoc.Click += new System.EventHandler(this.btnRemoveSymbolLoc_Click);
            // 
            // btnAddServerLoc
            // 
            this.btnAddServerLoc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddServerLoc.BackgroundImage")));
            this.btnAddServerLoc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAddServerLoc.Location = new System.Drawing.Point(257, 8);
            this.btnAddServerLoc.Name = "btnAddServerLoc";
            this.btnAddServerLoc.Size = new System.Drawing.Size(26, 26);
            this.btnAddServerLoc.TabIndex = 102;
            this.btnAddServerLoc.UseVisualStyleBackColor = true;
            this.btnAddServerLoc.Click += new System.EventHandler(this.btnAddServerLoc_Click);
            // 
            // grpPageContainer
            // 
            this.grpPageContainer.Controls.Add(this.tabctrlMainContainer);
            this.grpPageContainer.Location = new System.Drawing.Point(141, 12);
            this.grpPageContainer.Name = "grpPageContainer";
            this.grpPageContainer.Size = new System.Drawing.Size(338, 344);
            this.grpPageContainer.TabIndex = 1;
            this.grpPageContainer.TabStop = false;
            this.grpPageContainer.Text = "groupBox1";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(404, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.AddExtension = false;
            this.openFileDialog.Filter = "Debug File|*.pdb;*.exe;*.dll;*.ocx";
            this.openFileDialog.Multiselect = true;
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 397);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpPageContainer);
            this.Controls.Add(this.lsbTabPages);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.Text = "Source Indexing Settings";
            this.Load += new System.EventHandler(this.SettingsDialog_Load);
            this.tabctrlMainContainer.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabServers.ResumeLayout(false);
            this.tabServers.PerformLayout();
            this.tabVCS.ResumeLayout(false);
            this.tabVCS.PerformLayout();
            this.tabSymbols.ResumeLayout(false);
            this.tabSymbols.PerformLayout();
            this.grpPageContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lsbSourceFolders;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListBox lsbSymbolFiles;
        private System.Windows.Forms.Label lblWorkingCopy;
        private System.Windows.Forms.Label lblSymbolFiles;
        private System.Windows.Forms.ComboBox cmbIndexer;
        private System.Windows.Forms.Button btnAddWorkingCopy;
        private System.Windows.Forms.Button btnDeleteWorkingCopy;
        private System.Windows.Forms.Button btnAddSymbolFile;
        private System.Windows.Forms.Button btnRemoveSymbolFile;
        private System.Windows.Forms.ListBox lsbTabPages;
        private System.Windows.Forms.TabControl tabctrlMainContainer;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabServers;
        private System.Windows.Forms.GroupBox grpPageContainer;
        private System.Windows.Forms.CheckBox ckbLocalCopy;
        private System.Windows.Forms.Button btnBrowseBackup;
        private System.Windows.Forms.Label lblBackupLocation;
        private System.Windows.Forms.TextBox txtBackupLoc;
        private System.Windows.Forms.TabPage tabVCS;
        private System.Windows.Forms.CheckBox ckbAuthRequired;
        private System.Windows.Forms.Label lblVCSPass;
        private System.Windows.Forms.Label lblVersionControl;
        private System.Windows.Forms.Label lblVCSUser;
        private System.Windows.Forms.TextBox txtVCSPass;
        private System.Windows.Forms.TextBox txtVCSUser;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblAuthHelp;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button btnBrowseSymSrv;
        private System.Windows.Forms.Label lblSymServer;
        private System.Windows.Forms.TextBox txtSymbolServer;
        private System.Windows.Forms.TabPage tabSymbols;
        private System.Windows.Forms.Label lblServerLocs;
        private System.Windows.Forms.Button btnRemoveSymbolLoc;
        private System.Windows.Forms.Button btnAddServerLoc;
        private System.Windows.Forms.ListView lsvSymbolServers;
        private System.Windows.Forms.ColumnHeader colSymbolServer;
        private System.Windows.Forms.CheckBox ckbSrcSrv;
    }
}
