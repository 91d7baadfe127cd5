/*
 * Runs a four-step wizard that converts chosen .doc files to .docx by calling soffice. currentStep
 * drives TabConfig, which shows and hides controls for each step. btnNext_Click checks the current
 * step, and on leaving step 3 gathers the checked tree files into srcDocFiles. At step 4 it starts
 * DoProcessing on its own thread, which sends progress back to the UI through Invoke. The folder
 * tree's root is built on backgroundWorker's thread, and each folder is filled the first time it
 * is expanded. Register sets IsTrialVersion, and in trial mode only the first five checked files
 * are kept.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Reflection;

namespace DOCXMigrator
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        #region Variables
        /// <summary>
        /// Set to the node most recently passed through tvFolders_BeforeExpand.
        /// </summary>
        private TreeNode m_CurrentNode;

        /// <summary>
        /// Holds the checked file paths from step 3. SetListSpecificFolder reads it when step 4 is
        /// shown, so it must be assigned before the wizard reaches step 4.
        /// </summary>
        public List<string> ListSelectedPath;

        private int Start;
        private int End;

        /// <summary>
        /// The root folder chosen in step 2. DoProcessing cuts this many characters off each file's
        /// folder to get its relative path, so every selected file must lie beneath it.
        /// </summary>
        public String strSourceDirectory;

        /// <summary>
        /// Read by the conversion thread and written by the UI thread. When true, files whose .docx
        /// already exists are converted again.
        /// </summary>
        private bool IsForceToReUpgrade;

        /// <summary>
        /// Runs DoProcessing. It is paused while the re-conversion question is open.
        /// </summary>
        private Thread myThread;

        private String excuteOS;

        private Thread calcThread;

        /// <summary>
        /// The tree's top node, named after the machine. CheckedFileList removes its text from each
        /// checked node's FullPath.
        /// </summary>
        private TreeNode m_MachineNode;

        /// <summary>
        /// Stays true unless Register finds a non-empty value in the registry. When true, only the
        /// first five checked files are converted.
        /// </summary>
        private bool IsTrialVersion;

        // The working folder that MainWindow_Load prepares; soffice writes its output there.
        private string strWorkingDirectory;

        /// <summary>
        /// Lets TabConfig call itself again on the thread that owns the controls.
        /// </summary>
        private delegate void TabConfigCallback(int nTab);
        #endregion

        #region Controls
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageWizard;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.ImageList imageListTree;
        private System.Windows.Forms.ImageList imageListTab;
        private System.Windows.Forms.RichTextBox lblAppInfo;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Panel pnlStep1;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Panel pnlSteps;
        private System.Windows.Forms.Panel pnlStep2;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.Panel pnlStep3;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.Panel pnlStep4;
        private System.Windows.Forms.Label lblStep4;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblStep5;
        private System.Windows.Forms.Panel pnlStep5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ContextMenuStrip contextMenuTree;
        private System.Windows.Forms.TabPage tabPageAbout;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.LinkLabel lnkWebsite;
        private System.Windows.Forms.Label lblSupport;
        private System.Windows.Forms.LinkLabel lnkEmail;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblReadMe;
        private System.Windows.Forms.LinkLabel lnkLabelReadME;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Panel ResultPanel;
        private System.Windows.Forms.ComboBox cboInputListFolder;
        private System.Windows.Forms.Label lblInputListFolder;
        private System.Windows.Forms.Label lblSourceFolder;
        private System.Windows.Forms.TextBox tbSourceFolder;
        private System.Windows.Forms.Label lblDestinationFolder;
        private System.Windows.Forms.TextBox tbDestinationFolder;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblOutlook;
        private System.Windows.Forms.ComboBox cboOutlook;
        private System.Windows.Forms.TextBox tbPathDestination;
        private System.Windows.Forms.Label lblPathDestination;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlPathSource;
        private System.Windows.Forms.TextBox tbPathSource;
        private System.Windows.Forms.TreeView tvFolders;
        private System.Windows.Forms.Label lblListFolder;
        private System.Windows.Forms.Label lblPathSource;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.Button BrowseFolderOld;
        private System.Windows.Forms.Button BrowseFolderNew;
        private System.Windows.Forms.Button btnBrowseSource;
        private System.Windows.Forms.Label lblFileCount;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.OpenFileDialog openFileDialogList;
        private System.Windows.Forms.GroupBox pnlSpecificFolder;
        private System.Windows.Forms.Button lblCalc;
        private System.Windows.Forms.Label lblCalcStatus;
        private System.Windows.Forms.ProgressBar progressBarCalc;
        /// <summary>
        /// Runs AddRootNode each time the wizard enters step 3.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.CheckBox rdoQuickSearch;
        #endregion

        #region From Code

        private string oldPath = string.Empty;
        /// <summary>
        /// Filled by Register only when the second registry value is non-empty.
        /// </summary>
        private string strRegisterValue = string.Empty;
        private bool IsProcessing = false;
        private string strPath = string.Empty;
        private string retval1 = string.Empty;

        /// <summary>
        /// The files to convert, refilled from the checked tree nodes on each pass through step 3.
        /// Its count becomes progressBar.Maximum.
        /// </summary>
        public ArrayList srcDocFiles = new ArrayList();

        private bool IsCompleted = false;
        private string retval2 = string.Empty;
        private string retval3 = string.Empty;
        /// <summary>
        /// Copied from tbPathDestination when conversion starts. It is the root of the output
        /// folder tree.
        /// </summary>
        private string strDestinationDirectory = string.Empty;
        /// <summary>
        /// Tracks cboOutlook's selected text. Conversion starts only when it equals the one item
        /// InitializeWizard adds.
        /// </summary>
        private string strOutlook = string.Empty;

        /// <summary>
        /// Reset to false each time step 3 is entered.
        /// </summary>
        private bool IsCalculate = false;

        /// <summary>
        /// Becomes the window title in Register.
        /// </summary>
        private string strTemp2 = string.Empty;
        /// <summary>
        /// The registry subkey name that Register builds.
        /// </summary>
        private string retval = string.Empty;
        /// <summary>
        /// Caption of every message box. It stays empty until Register assigns it.
        /// </summary>
        private string strTemp = string.Empty;

        /// <summary>
        /// The wizard step shown, starting at 1. Next raises it and Back lowers it.
        /// </summary>
        private int currentStep = 1;

        private Stopwatch stopWatch = new Stopwatch();

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Register File
        /// <summary>
        /// Builds a subkey name by taking the UTF-8 bytes of a decoded string and passing them
        /// through GetBytes with 10. It then reads two values under HKEY_CLASSES_ROOT to choose
        /// between trial and licensed mode, and sets the title and captions to match.
        /// </summary>
        private bool Register()
        {
            // Starts in trial mode, so a missing key or a missing value leaves the trial in place.
            IsTrialVersion = true;

            String ab = EncodedStrings.Decode(1);

            byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(ab);
            // Each byte is XORed with 10. For example, 0x41 becomes 0x4B.
            byte[] bytesDecrypted = GetBytes(passwordBytes, 10);
            retval = System.Text.Encoding.UTF8.GetString(bytesDecrypted);
            RegistryKey rk;
            try
            {
                // OpenSubKey returns null when the key is absent, and that skips both reads.
                rk = Registry.ClassesRoot.OpenSubKey(retval);
                if (rk != null)
                {
                    // Any non-empty value here switches to licensed mode.
                    object val = rk.GetValue(EncodedStrings.Decode(18));
                    if (val == null || val.ToString() == string.Empty)
                    { IsTrialVersion = true; }
                    else { IsTrialVersion = false; }

                    // The second value is kept only when it is non-empty. Otherwise
                    // strRegisterValue keeps its earlier content.
                    val = rk.GetValue(EncodedStrings.Decode(45));
                    if (val != null && val.ToString() != string.Empty)
                    {
                        strRegisterValue = val.ToString();
                    }
                }
            }
            catch (Exception) { }

            if (IsTrialVersion)
            {
                // strTemp is the same in both branches; only the title differs.
                strTemp = EncodedStrings.Decode(62);
                strTemp2 = EncodedStrings.Decode(157);
            }
            else
            {
                strTemp = EncodedStrings.Decode(62);
                strTemp2 = EncodedStrings.Decode(278);
                // In licensed mode both browse buttons are hidden.
                BrowseFolderOld.Visible = false;
                BrowseFolderNew.Visible = false;
            }

            this.Text = strTemp2;
            // Always returns true, whichever mode results.
            return true;
        }

        /// <summary>
        /// Returns a new array of the same length in which each byte is XORed with iValue. Applying
        /// the same iValue twice restores the input. Convert.ToByte throws OverflowException if the
        /// result falls outside 0–255, which can happen when iValue is negative or above 255.
        /// </summary>
        public byte[] GetBytes(byte[] szData, int iValue)
        {
            byte[] szRetVal = new byte[szData.Length];

            for (int i = 0; i < szData.Length; i++)
            {
                szRetVal[i] = System.Convert.ToByte(szData[i] ^ iValue);
            }

            return szRetVal;
        }
        #endregion

        #region Initialize Window
        /// <summary>
        /// InitializeComponent must run first because TabConfig(1) touches the controls it creates.
        /// The intro text is loaded as RTF from a decoded string.
        /// </summary>
        public MainWindow() : base()
        {
            InitializeComponent();
            lblAppInfo.Rtf = EncodedStrings.Decode(10248);
            TabConfig(currentStep);
        }

        /// <summary>
        /// The conversion runs LibreOffice's soffice, so it must be found on PATH.
        /// </summary>
        private bool ValidateEnvironment()
        {
            // If PATH is unset, the split yields one empty entry. Path.Combine then gives just
            // "soffice", which is looked for relative to the current directory.
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
            {
                // Both the bare and the .exe name are tried so the check works with or without the
                // Windows extension.
                if (File.Exists(Path.Combine(dir, "soffice")) || File.Exists(Path.Combine(dir, "soffice.exe"))) return true;
            }
            MessageBox.Show("LibreOffice's soffice was not found on PATH, so no file can be converted.", "DOCX Migrator",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Register must run before the wizard shows messages, since it sets strTemp. Selecting
        /// index 0 raises cboOutlook_SelectedIndexChanged, which sets strOutlook to the same text
        /// that btnNext_Click later compares against.
        /// </summary>
        private void InitializeWizard()
        {
            Register();
            cboOutlook.Items.Add(EncodedStrings.Decode(893));
            cboOutlook.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists the folders that hold the selected files, each once, and selects the first.
        /// </summary>
        private bool SetListSpecificFolder()
        {
            cboInputListFolder.Items.Clear();
            foreach (string path in ListSelectedPath)
            {
                string folder = Path.GetDirectoryName(path);
                // Contains compares strings exactly. For example, files a\x.doc and a\y.doc give
                // one entry "a", but folder names that differ only in case are listed twice.
                if (!cboInputListFolder.Items.Contains(folder)) cboInputListFolder.Items.Add(folder);
            }
            // Returns false when no file was selected. TabConfig ignores the result.
            if (cboInputListFolder.Items.Count == 0) return false;
            cboInputListFolder.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// Shows the controls for one wizard step. When called from a worker thread it re-runs
        /// itself on the UI thread through the synchronous Invoke. Steps outside 1–4 match no case
        /// and change nothing.
        /// </summary>
        private void TabConfig(int nTab)
        {
            try
            {
                if (tabControl.InvokeRequired)
                {
                    this.Invoke(new TabConfigCallback(TabConfig), nTab);
                }
                else
                {
                    // Any exception raised while configuring is caught below and discarded. The
                    // controls are left as far as they had been set.
                    switch (nTab)
                    {
                        case 1:
                            #region Step 1
                            tabControl.TabPages[0].Text = EncodedStrings.Decode(383);
                            lblAppInfo.Visible = true;

                            btnFilter.Visible = false;
                            lblListFolder.Visible = false;
                            tbPathSource.Visible = false;
                            btnBrowseSource.Visible = false;
                            pnlPathSource.Visible = false;

                            tvFolders.Visible = false;

                            ResultPanel.Visible = false;
                            pnlSpecificFolder.Visible = false;
                            lblCalc.Visible = false;

                            break;
                        #endregion
                        // Step 2 shows the source-path input and hides the intro and tree.
                        case 2:
                            #region Step 2
                            tabControl.TabPages[0].Text = EncodedStrings.Decode(398);

                            btnFilter.Visible = true;
                            pnlPathSource.Visible = true;
                            tbPathSource.Visible = true;
                            btnBrowseSource.Visible = true;
                            lblListFolder.Visible = true;

                            lblAppInfo.Visible = false;
                            tvFolders.Visible = false;

                            ResultPanel.Visible = false;
                            pnlSpecificFolder.Visible = false;
                            lblCalc.Visible = false;

                            break;
                        #endregion
                        // pnlSpecificFolder and lblCalc are not touched here. btnNext_Click makes
                        // them visible right after this runs.
                        case 3:
                            #region Step 3
                            tabControl.TabPages[0].Text = EncodedStrings.Decode(427);
                            tvFolders.Visible = true;

                            btnFilter.Visible = true;
                            pnlPathSource.Visible = true;

                            tbPathSource.Visible = false;
                            btnBrowseSource.Visible = false;
                            lblAppInfo.Visible = false;
                            lblListFolder.Visible = false;

                            ResultPanel.Visible = false;

                            btnNext.Text = EncodedStrings.Decode(456);
                            break;
                        #endregion
                        // Step 4 shows the result panel, unchecks rdoQuickSearch and lists the
                        // folders of the selected files.
                        case 4:
                            #region Step 4
                            tabControl.TabPages[0].Text = EncodedStrings.Decode(471);

                            ResultPanel.Visible = true;
                            tvFolders.Visible = false;
                            btnNext.Text = EncodedStrings.Decode(500);
                            rdoQuickSearch.Checked = false;

                            SetListSpecificFolder();
                            break;
                            #endregion
                    }
                }
            }
            catch
            { }


        }
        #endregion

        #region Operation of Tab
        /// <summary>
        /// Checks the current step first. Leaving step 3 collects the files and then falls through
        /// to advance. At step 4 a press either starts conversion or, during a run, asks about
        /// re-conversion. Steps 1 to 3 end by advancing, and entering step 3 rebuilds the tree.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // An empty source path keeps the wizard on step 2.
            if (currentStep == 2 && tbPathSource.Text.Length == 0)
            {
                tabControl.SelectedTab.Text = EncodedStrings.Decode(398);
                MessageBox.Show(EncodedStrings.Decode(517), strTemp,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (currentStep == 3)
            {
                // Walks every level of the tree, not just the top nodes.
                List<string> checkedFiles = CheckedFileList(tvFolders.Nodes);

                // With nothing checked, the wizard stays on step 3.
                if (checkedFiles.Count == 0)
                {
                    MessageBox.Show(EncodedStrings.Decode(604), strTemp, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (IsTrialVersion)
                {
                    // Keeps the first five in tree order. For example, 8 checked files give
                    // RemoveRange(5, 3), which leaves indices 0–4.
                    if (checkedFiles.Count > 5) checkedFiles.RemoveRange(5, checkedFiles.Count - 5);
                }

                // Cleared first so that going Back and Next again does not add files twice.
                srcDocFiles.Clear();
                strSourceDirectory = tbPathSource.Text;
                // ListSelectedPath shares the trimmed list, while srcDocFiles gets its own copy of
                // the entries.
                ListSelectedPath = checkedFiles;

                for (int i = 0; i < checkedFiles.Count; i++)
                {
                    srcDocFiles.Add(checkedFiles[i]);
                }
            }

            if (currentStep >= 4)
            {
                try
                {
                    // The button carries this label only while a run is in progress, so this press
                    // asks about re-conversion instead of starting a new run.
                    if (btnNext.Text == EncodedStrings.Decode(772))
                    {
                        // The conversion thread is paused while the question is open and resumed
                        // whatever the answer.
                        if (myThread != null) myThread.Suspend();

                        DialogResult answer = MessageBox.Show(EncodedStrings.Decode(781), strTemp,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        // Yes affects only files not yet reached. Files already processed are not
                        // redone.
                        if (answer == DialogResult.Yes) IsForceToReUpgrade = true;
                        else IsForceToReUpgrade = false;

                        if (myThread != null) myThread.Resume();
                        return;
                    }

                    // The destination is the folder the user named in step 4.
                    strDestinationDirectory = tbPathDestination.Text;
                    // The maximum is set before the empty check, which then returns without
                    // starting anything.
                    progressBar.Maximum = srcDocFiles.Count;

                    if (srcDocFiles.Count == 0)
                    {
                        MessageBox.Show(EncodedStrings.Decode(844), strTemp,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    //Check tbDestination already exist if not then create
                    if (tbPathDestination.Text.Trim() != string.Empty)
                    {
                        // If the selected item is anything else, nothing starts and no message is
                        // shown.
                        if (this.strOutlook == EncodedStrings.Decode(893))
                        {
                            // CreateDirectory also creates any missing parent folders.
                            if (!Directory.Exists(tbPathDestination.Text)) Directory.CreateDirectory(tbPathDestination.Text);

                            myThread = new Thread(new ThreadStart(DoProcessing));
                            if (myThread != null)
                            {
                                // Exit, Back and the combo box stay disabled until DoProcessing
                                // re-enables them at the end of the run.
                                btnNext.Text = EncodedStrings.Decode(772);
                                btnExit.Enabled = false;
                                btnBack.Enabled = false;
                                cboOutlook.Enabled = false;
                            }
                            myThread.Start();
                        }
                    }
                    else
                    {
                        MessageBox.Show(EncodedStrings.Decode(910), strTemp,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                catch (Exception c)
                {
                    // Shows the full exception text and stays on step 4.
                    MessageBox.Show(c.ToString());
                }
                return;
            }

            currentStep += 1;
            TabConfig(currentStep);

            // RunWorkerAsync throws InvalidOperationException while the worker is busy. The loop
            // therefore pumps messages until the earlier build ends, and the old nodes are removed
            // before the new root is added.
            if (currentStep == 3)
            {
                // A build from an earlier pass that is still running is let finish first.
                while (backgroundWorker.IsBusy) Application.DoEvents();
                IsCalculate = false;
                if (m_MachineNode != null) m_MachineNode.Nodes.Clear();
                if (tvFolders != null) tvFolders.Nodes.Clear();
                pnlSpecificFolder.Visible = true;
                lblCalc.Visible = true;
                backgroundWorker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Asks for confirmation, then shows the previous step.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            DialogResult retval = MessageBox.Show(EncodedStrings.Decode(963), strTemp,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (retval == DialogResult.Yes)
            {
                currentStep -= 1;
                TabConfig(currentStep);
            }
        }

        private void lnkLabelReadME_LinkClicked(object sender, System.EventArgs e)
        {
            // Starts the decoded target through Process.Start.
            System.Diagnostics.Process.Start(new ProcessStartInfo(EncodedStrings.Decode(1058)));
        }

        private void btnBrowseSource_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the path text unchanged.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) tbPathSource.Text = folderBrowserDialog.SelectedPath;
        }

        private void BrowseFolderNew_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) tbPathDestination.Text = folderBrowserDialog.SelectedPath;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cboOutlook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps strOutlook in step with the combo box for the check in btnNext_Click.
            strOutlook = cboOutlook.SelectedItem.ToString();
        }
        #endregion

        #region Calculate File Size
        /// <summary>
        /// Runs on the worker thread. The nodes are built before they join any control, then added
        /// to tvFolders through Invoke because the tree belongs to the UI thread. Invoke blocks the
        /// worker until the add is done.
        /// </summary>
        private void AddRootNode()
        {
            m_MachineNode = new TreeNode(System.Environment.MachineName, 0, 0);

            // Tag holds the full folder path, which tvFolders_BeforeExpand reads to list the
            // contents.
            TreeNode dirNode = new TreeNode(tbPathSource.Text, 2, 2) { Tag = tbPathSource.Text };
            dirNode.Text = tbPathSource.Text;
            // A dummy child gives the node an expand sign, and its text marks the node as not yet
            // loaded.
            dirNode.Nodes.Add(EncodedStrings.Decode(1149));

            m_MachineNode.Nodes.Add(dirNode);

            this.Invoke(new MethodInvoker(delegate()
            {
                tvFolders.Nodes.Add(m_MachineNode);
            }));
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            AddRootNode();
        }

        /// <summary>
        /// A folder's contents are loaded when it is first expanded: its subfolders, each with a
        /// dummy child of its own, then its .doc files.
        /// </summary>
        private void tvFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            // A node is loaded only while its sole child is the dummy, so expanding it again does
            // not reload it. The machine node is skipped because its one child is the source
            // folder, not the dummy.
            if (node.Nodes.Count == 1 && node.Nodes[0].Text == EncodedStrings.Decode(1149))
            {
                node.Nodes.Clear();
                // Tag is the folder's full path, set when the node was created.
                string folder = (string)node.Tag;
                foreach (string dir in Directory.GetDirectories(folder))
                {
                    TreeNode dirNode = node.Nodes.Add(Path.GetFileName(dir));
                    dirNode.Tag = dir;
                    dirNode.Nodes.Add(EncodedStrings.Decode(1149));
                }
                foreach (string file in Directory.GetFiles(folder))
                {
                    // Only a ".doc" extension passes, in any case. For example, Report.DOC is
                    // listed but a.docx is not.
                    if (Path.GetExtension(file).Equals(".doc", StringComparison.OrdinalIgnoreCase))
                        node.Nodes.Add(new TreeNode(Path.GetFileName(file)) { Tag = file });
                }
            }
            m_CurrentNode = node;
        }
        #endregion

        #region Convert Files
        /// <summary>
        /// Converts each selected file with soffice into the working folder and moves the result
        /// to the same relative place under the destination. A file whose output exists is
        /// skipped unless re-conversion was asked for; a file that fails is left out.
        /// </summary>
        private void DoProcessing()
        {
            // Runs on myThread. Every file advances the progress bar, whether it was converted,
            // skipped or failed.
            for (int i = 0; i < srcDocFiles.Count; i++)
            {
                string file = (string)srcDocFiles[i];
                // Declared inside the loop so each delegate sees its own count.
                int done = i + 1;
                try
                {
                    // For example, with source C:\src and file C:\src\a\b\x.doc, the folder is
                    // C:\src\a\b. Substring(6) gives \a\b, the trim leaves a\b, and the output
                    // becomes <destination>\a\b\x.docx. A file directly in the source folder gives
                    // an empty relative part and lands in the destination root.
                    string relative = Path.GetDirectoryName(file).Substring(strSourceDirectory.Length)
                        .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    string name = Path.GetFileNameWithoutExtension(file) + ".docx";
                    string output = Path.Combine(Path.Combine(strDestinationDirectory, relative), name);
                    if (IsForceToReUpgrade || !File.Exists(output))
                    {
                        // soffice writes the result into the working folder under the source's
                        // base name with .docx. The quotes keep paths that contain spaces intact.
                        ProcessStartInfo info = new ProcessStartInfo("soffice",
                            "--headless --convert-to docx --outdir \"" + strWorkingDirectory + "\" \"" + file + "\"");
                        info.UseShellExecute = false;
                        info.CreateNoWindow = true;
                        // The exit code is not read. A conversion that produced nothing shows up
                        // only when File.Copy cannot find the converted file and throws.
                        using (Process process = Process.Start(info)) process.WaitForExit();

                        string converted = Path.Combine(strWorkingDirectory, name);
                        Directory.CreateDirectory(Path.GetDirectoryName(output));
                        // Overwriting lets a forced re-conversion replace the old output. Deleting
                        // the working copy means that if a later x.doc from another folder fails,
                        // its run cannot pick up this file's stale result.
                        File.Copy(converted, output, true);
                        File.Delete(converted);
                    }
                }
                catch { }

                // Controls may only be changed on the UI thread. Invoke runs this there and waits
                // for it to finish.
                this.Invoke(new MethodInvoker(delegate()
                {
                    progressBar.Value = done;
                    lblStatus.Text = file;
                }));
            }

            // After the last file, restores the idle button label and re-enables the controls that
            // were disabled when the run began.
            this.Invoke(new MethodInvoker(delegate()
            {
                btnNext.Text = EncodedStrings.Decode(500);
                btnExit.Enabled = true;
                btnBack.Enabled = true;
                cboOutlook.Enabled = true;
            }));
        }
        #endregion

        /// <summary>
        /// Depth-first and recursive, with each node's path added before its children's. Unchecked
        /// nodes are still searched, so a checked file under an unchecked folder is included.
        /// </summary>
        private List<string> CheckedFileList(TreeNodeCollection nodeCollection)
        {
            List<string> checkedFiles = new List<string>();
            if (nodeCollection != null)
            {
                foreach (TreeNode tn in nodeCollection)
                {
                    if (tn.Checked)
                    {
                        // FullPath joins the node's and its ancestors' texts with the tree's path
                        // separator. Every occurrence of the machine name followed by the decoded
                        // string is removed, and the rest is used as a file path.
                        var strPath = tn.FullPath.Replace((System.Environment.MachineName + EncodedStrings.Decode(1156)), "");

                        // A path that no longer exists is taken as a folder, so it is left out.
                        FileAttributes fileAttribute = System.IO.File.Exists(strPath) ? System.IO.File.GetAttributes(strPath) : FileAttributes.Directory;

                        // Only entries that are not folders are kept. Because missing paths count
                        // as folders, the dummy child of an unexpanded folder is never added.
                        if ((fileAttribute & FileAttributes.Directory) != FileAttributes.Directory)
                            checkedFiles.Add(strPath);
                    }

                    checkedFiles.AddRange(CheckedFileList(tn.Nodes));
                }
            }
            return checkedFiles;
        }

        /// <summary>
        /// Releases the designer's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void cboInputListFolder_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
}
