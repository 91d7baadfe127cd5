namespace DOCXMigrator
{
    public partial class MainWindow
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageWizard = new System.Windows.Forms.TabPage();
            this.tabPageAbout = new System.Windows.Forms.TabPage();
            this.lblAppInfo = new System.Windows.Forms.RichTextBox();
            this.pnlPathSource = new System.Windows.Forms.Panel();
            this.lblListFolder = new System.Windows.Forms.Label();
            this.tbPathSource = new System.Windows.Forms.TextBox();
            this.btnBrowseSource = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.tvFolders = new System.Windows.Forms.TreeView();
            this.pnlSpecificFolder = new System.Windows.Forms.GroupBox();
            this.lblCalc = new System.Windows.Forms.Button();
            this.rdoQuickSearch = new System.Windows.Forms.CheckBox();
            this.ResultPanel = new System.Windows.Forms.Panel();
            this.lblPathDestination = new System.Windows.Forms.Label();
            this.tbPathDestination = new System.Windows.Forms.TextBox();
            this.BrowseFolderNew = new System.Windows.Forms.Button();
            this.BrowseFolderOld = new System.Windows.Forms.Button();
            this.lblOutlook = new System.Windows.Forms.Label();
            this.cboOutlook = new System.Windows.Forms.ComboBox();
            this.lblInputListFolder = new System.Windows.Forms.Label();
            this.cboInputListFolder = new System.Windows.Forms.ComboBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lnkLabelReadME = new System.Windows.Forms.LinkLabel();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            //
            // tabControl
            //
            this.tabControl.Controls.Add(this.tabPageWizard);
            this.tabControl.Controls.Add(this.tabPageAbout);
            this.tabControl.Location = new System.Drawing.Point(8, 8);
            this.tabControl.Size = new System.Drawing.Size(584, 400);
            //
            // tabPageWizard
            //
            this.tabPageWizard.Controls.Add(this.lblAppInfo);
            this.tabPageWizard.Controls.Add(this.pnlPathSource);
            this.tabPageWizard.Controls.Add(this.btnFilter);
            this.tabPageWizard.Controls.Add(this.tvFolders);
            this.tabPageWizard.Controls.Add(this.pnlSpecificFolder);
            this.tabPageWizard.Controls.Add(this.ResultPanel);
            //
            // lblAppInfo
            //
            this.lblAppInfo.Location = new System.Drawing.Point(8, 8);
            this.lblAppInfo.Size = new System.Drawing.Size(560, 356);
            this.lblAppInfo.ReadOnly = true;
            //
            // pnlPathSource
            //
            this.pnlPathSource.Controls.Add(this.lblListFolder);
            this.pnlPathSource.Controls.Add(this.tbPathSource);
            this.pnlPathSource.Controls.Add(this.btnBrowseSource);
            this.pnlPathSource.Location = new System.Drawing.Point(8, 8);
            this.pnlPathSource.Size = new System.Drawing.Size(560, 56);
            this.lblListFolder.Location = new System.Drawing.Point(0, 4);
            this.lblListFolder.Size = new System.Drawing.Size(460, 18);
            this.lblListFolder.Text = "Source folder:";
            this.tbPathSource.Location = new System.Drawing.Point(0, 26);
            this.tbPathSource.Size = new System.Drawing.Size(460, 22);
            this.btnBrowseSource.Location = new System.Drawing.Point(470, 24);
            this.btnBrowseSource.Size = new System.Drawing.Size(90, 26);
            this.btnBrowseSource.Text = "Browse...";
            this.btnBrowseSource.Click += new System.EventHandler(this.btnBrowseSource_Click);
            //
            // btnFilter, tvFolders and pnlSpecificFolder
            //
            this.btnFilter.Location = new System.Drawing.Point(8, 70);
            this.btnFilter.Size = new System.Drawing.Size(90, 26);
            this.tvFolders.CheckBoxes = true;
            this.tvFolders.Location = new System.Drawing.Point(8, 102);
            this.tvFolders.Size = new System.Drawing.Size(560, 224);
            this.tvFolders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvFolders_BeforeExpand);
            this.pnlSpecificFolder.Controls.Add(this.lblCalc);
            this.pnlSpecificFolder.Controls.Add(this.rdoQuickSearch);
            this.pnlSpecificFolder.Location = new System.Drawing.Point(8, 330);
            this.pnlSpecificFolder.Size = new System.Drawing.Size(560, 38);
            this.lblCalc.Location = new System.Drawing.Point(8, 8);
            this.lblCalc.Size = new System.Drawing.Size(90, 26);
            this.rdoQuickSearch.Location = new System.Drawing.Point(110, 12);
            this.rdoQuickSearch.Size = new System.Drawing.Size(20, 20);
            //
            // ResultPanel
            //
            this.ResultPanel.Controls.Add(this.lblPathDestination);
            this.ResultPanel.Controls.Add(this.tbPathDestination);
            this.ResultPanel.Controls.Add(this.BrowseFolderNew);
            this.ResultPanel.Controls.Add(this.lblOutlook);
            this.ResultPanel.Controls.Add(this.cboOutlook);
            this.ResultPanel.Controls.Add(this.lblInputListFolder);
            this.ResultPanel.Controls.Add(this.cboInputListFolder);
            this.ResultPanel.Controls.Add(this.progressBar);
            this.ResultPanel.Controls.Add(this.lblStatus);
            this.ResultPanel.Location = new System.Drawing.Point(8, 102);
            this.ResultPanel.Size = new System.Drawing.Size(560, 224);
            this.lblPathDestination.Location = new System.Drawing.Point(0, 4);
            this.lblPathDestination.Size = new System.Drawing.Size(460, 18);
            this.lblPathDestination.Text = "Destination folder:";
            this.tbPathDestination.Location = new System.Drawing.Point(0, 26);
            this.tbPathDestination.Size = new System.Drawing.Size(460, 22);
            this.BrowseFolderNew.Location = new System.Drawing.Point(470, 24);
            this.BrowseFolderNew.Size = new System.Drawing.Size(90, 26);
            this.BrowseFolderNew.Text = "Browse...";
            this.BrowseFolderNew.Click += new System.EventHandler(this.BrowseFolderNew_Click);
            this.lblOutlook.Location = new System.Drawing.Point(0, 58);
            this.lblOutlook.Size = new System.Drawing.Size(200, 18);
            this.lblOutlook.Text = "Format:";
            this.cboOutlook.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutlook.Location = new System.Drawing.Point(0, 80);
            this.cboOutlook.Size = new System.Drawing.Size(200, 22);
            this.cboOutlook.SelectedIndexChanged += new System.EventHandler(this.cboOutlook_SelectedIndexChanged);
            this.lblInputListFolder.Location = new System.Drawing.Point(0, 112);
            this.lblInputListFolder.Size = new System.Drawing.Size(460, 18);
            this.lblInputListFolder.Text = "Folders:";
            this.cboInputListFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInputListFolder.Location = new System.Drawing.Point(0, 134);
            this.cboInputListFolder.Size = new System.Drawing.Size(560, 22);
            this.cboInputListFolder.SelectedIndexChanged += new System.EventHandler(this.cboInputListFolder_SelectedIndexChanged);
            this.progressBar.Location = new System.Drawing.Point(0, 170);
            this.progressBar.Size = new System.Drawing.Size(560, 20);
            this.lblStatus.Location = new System.Drawing.Point(0, 198);
            this.lblStatus.Size = new System.Drawing.Size(560, 18);
            this.lblStatus.AutoEllipsis = true;
            //
            // tabPageAbout
            //
            this.tabPageAbout.Controls.Add(this.lnkLabelReadME);
            this.tabPageAbout.Text = "About";
            this.lnkLabelReadME.Location = new System.Drawing.Point(16, 16);
            this.lnkLabelReadME.Size = new System.Drawing.Size(200, 18);
            this.lnkLabelReadME.Text = "ReadMe";
            this.lnkLabelReadME.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLabelReadME_LinkClicked);
            //
            // pnlButtons
            //
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Controls.Add(this.btnNext);
            this.pnlButtons.Controls.Add(this.btnExit);
            this.pnlButtons.Location = new System.Drawing.Point(8, 412);
            this.pnlButtons.Size = new System.Drawing.Size(584, 40);
            this.btnBack.Location = new System.Drawing.Point(304, 6);
            this.btnBack.Size = new System.Drawing.Size(85, 28);
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnNext.Location = new System.Drawing.Point(394, 6);
            this.btnNext.Size = new System.Drawing.Size(85, 28);
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnExit.Location = new System.Drawing.Point(484, 6);
            this.btnExit.Size = new System.Drawing.Size(85, 28);
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            //
            // backgroundWorker
            //
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            //
            // MainWindow
            //
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.ResumeLayout(false);
        }
    }
}
