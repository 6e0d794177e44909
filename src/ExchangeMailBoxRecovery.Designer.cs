using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Management;
using System.Resources;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using Aspose.Email;
namespace ExchangeMailBoxRecovery
{
    #pragma warning disable 1591

    public partial class ExchangeMailBoxRecovery : System.Windows.Forms.Form
    {
        #region Designer
        
        /// <summary>
        /// Builds every control while layout is suspended, resuming only at the end. The message
        /// list runs in virtual mode, and its header checkbox never changes row checks.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeMailBoxRecovery));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDatabaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCheckedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineManualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productOnWebMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.openToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAllToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.productToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.contentSplitContainer = new System.Windows.Forms.SplitContainer();
            this.messageListView = new BrightIdeasSoftware.FastObjectListView();
            this.checkColumn = new BrightIdeasSoftware.OLVColumn();
            this.attachmentColumn = new BrightIdeasSoftware.OLVColumn();
            this.itemTypeColumn = new BrightIdeasSoftware.OLVColumn();
            this.fromColumn = new BrightIdeasSoftware.OLVColumn();
            this.subjectColumn = new BrightIdeasSoftware.OLVColumn();
            this.dateColumn = new BrightIdeasSoftware.OLVColumn();
            this.listImageList = new System.Windows.Forms.ImageList(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.separatorPanel = new System.Windows.Forms.Panel();
            this.dateTextBox = new System.Windows.Forms.TextBox();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.toTextBox = new System.Windows.Forms.TextBox();
            this.subjectTextBox = new System.Windows.Forms.TextBox();
            this.fromTextBox = new System.Windows.Forms.TextBox();
            this.emailLabel = new System.Windows.Forms.Label();
            this.hostLabel = new System.Windows.Forms.Label();
            this.pathLabel = new System.Windows.Forms.Label();
            this.receivedLabel = new System.Windows.Forms.Label();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.messageBrowser = new System.Windows.Forms.WebBrowser();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.attachmentListView = new System.Windows.Forms.ListView();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.contentSplitContainer.Panel1.SuspendLayout();
            this.contentSplitContainer.Panel2.SuspendLayout();
            this.contentSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.messageListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.ControlDark;
            this.menuStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip.BackgroundImage")));
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip1";
            this.menuStrip.Size = new System.Drawing.Size(921, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDatabaseMenuItem,
            this.saveCheckedMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.file));
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(53, 20);
            this.fileMenuItem.Text = "File";
            // 
            // openDatabaseMenuItem
            // 
            this.openDatabaseMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.OpenImage()));
            this.openDatabaseMenuItem.Name = "openDatabaseMenuItem";
            this.openDatabaseMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openDatabaseMenuItem.Text = "&Open Database";
            this.openDatabaseMenuItem.Click += new System.EventHandler(this.OpenMenuItem_Click);
            // 
            // saveCheckedMenuItem
            // 
            this.saveCheckedMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.SaveImage()));
            this.saveCheckedMenuItem.Name = "saveCheckedMenuItem";
            this.saveCheckedMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveCheckedMenuItem.Text = "&Save Checked";
            this.saveCheckedMenuItem.Click += new System.EventHandler(this.SaveMailboxMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.ExitImage()));
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutMenuItem,
            this.onlineManualMenuItem,
            this.productOnWebMenuItem});
            this.helpMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.AboutImage()));
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(60, 20);
            this.helpMenuItem.Text = "Help";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.AboutImage()));
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(148, 22);
            this.aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // onlineManualMenuItem
            // 
            this.onlineManualMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.ManualImage()));
            this.onlineManualMenuItem.Name = "onlineManualMenuItem";
            this.onlineManualMenuItem.Size = new System.Drawing.Size(148, 22);
            this.onlineManualMenuItem.Text = "&On-Line Manual";
            this.onlineManualMenuItem.Click += new System.EventHandler(this.HelpMenuItem_Click);
            // 
            // productOnWebMenuItem
            // 
            this.productOnWebMenuItem.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.WebImage()));
            this.productOnWebMenuItem.Name = "productOnWebMenuItem";
            this.productOnWebMenuItem.Size = new System.Drawing.Size(148, 22);
            this.productOnWebMenuItem.Text = "Product on &Web";
            this.productOnWebMenuItem.Click += new System.EventHandler(this.BuyMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStrip.BackgroundImage")));
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolButton,
            this.toolSeparator1,
            this.saveAllToolButton,
            this.toolSeparator2,
            this.aboutToolButton,
            this.toolSeparator3,
            this.productToolButton,
            this.toolSeparator4,
            this.exitToolButton});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip1";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip.Size = new System.Drawing.Size(921, 62);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // openToolButton
            // 
            this.openToolButton.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.OpenImage()));
            this.openToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.openToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolButton.Name = "openToolButton";
            this.openToolButton.Size = new System.Drawing.Size(61, 59);
            this.openToolButton.Text = "Open";
            this.openToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.openToolButton.Click += new System.EventHandler(this.OpenMenuItem_Click);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            this.toolSeparator1.Size = new System.Drawing.Size(6, 62);
            // 
            // saveAllToolButton
            // 
            this.saveAllToolButton.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.SaveImage()));
            this.saveAllToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveAllToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveAllToolButton.Name = "saveAllToolButton";
            this.saveAllToolButton.Size = new System.Drawing.Size(68, 59);
            this.saveAllToolButton.Text = "Save All";
            this.saveAllToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.saveAllToolButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            this.toolSeparator2.Size = new System.Drawing.Size(6, 62);
            // 
            // aboutToolButton
            // 
            this.aboutToolButton.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.AboutImage()));
            this.aboutToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.aboutToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aboutToolButton.Name = "aboutToolButton";
            this.aboutToolButton.Size = new System.Drawing.Size(77, 59);
            this.aboutToolButton.Text = "About...";
            this.aboutToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aboutToolButton.Click += new System.EventHandler(this.AboutButton_Click);
            // 
            // toolSeparator3
            // 
            this.toolSeparator3.Name = "toolSeparator3";
            this.toolSeparator3.Size = new System.Drawing.Size(6, 62);
            // 
            // productToolButton
            // 
            this.productToolButton.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.WebImage()));
            this.productToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.productToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.productToolButton.Name = "productToolButton";
            this.productToolButton.Size = new System.Drawing.Size(81, 59);
            this.productToolButton.Text = "Product";
            this.productToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.productToolButton.Click += new System.EventHandler(this.BuyMenuItem_Click);
            // 
            // toolSeparator4
            // 
            this.toolSeparator4.Name = "toolSeparator4";
            this.toolSeparator4.Size = new System.Drawing.Size(6, 62);
            // 
            // exitToolButton
            // 
            this.exitToolButton.Image = ((System.Drawing.Image)(global::ExchangeMailBoxRecovery.Properties.Resources.ExitImage()));
            this.exitToolButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.exitToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exitToolButton.Name = "exitToolButton";
            this.exitToolButton.Size = new System.Drawing.Size(53, 59);
            this.exitToolButton.Text = "Exit";
            this.exitToolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.exitToolButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusStrip.BackgroundImage")));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 677);
            this.statusStrip.Name = "statusStrip1";
            this.statusStrip.Size = new System.Drawing.Size(921, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplitContainer.Location = new System.Drawing.Point(6, 89);
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.folderTreeView);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.contentSplitContainer);
            this.mainSplitContainer.Size = new System.Drawing.Size(909, 585);
            this.mainSplitContainer.SplitterDistance = 223;
            this.mainSplitContainer.TabIndex = 3;
            // 
            // folderTreeView
            // 
            this.folderTreeView.CheckBoxes = true;
            this.folderTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTreeView.ImageIndex = 0;
            this.folderTreeView.ImageList = this.treeImageList;
            this.folderTreeView.Location = new System.Drawing.Point(0, 0);
            this.folderTreeView.Name = "folderTreeView";
            this.folderTreeView.SelectedImageIndex = 0;
            this.folderTreeView.Size = new System.Drawing.Size(223, 585);
            this.folderTreeView.TabIndex = 0;
            this.folderTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterCheck);
            this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTreeView_AfterSelect);
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "514.ico");
            this.treeImageList.Images.SetKeyName(1, "1399.ico");
            this.treeImageList.Images.SetKeyName(2, "296.ico");
            this.treeImageList.Images.SetKeyName(3, "132.ico");
            this.treeImageList.Images.SetKeyName(4, "158.ico");
            this.treeImageList.Images.SetKeyName(5, "154.ico");
            this.treeImageList.Images.SetKeyName(6, "174.ico");
            this.treeImageList.Images.SetKeyName(7, "146.ico");
            this.treeImageList.Images.SetKeyName(8, "172.ico");
            this.treeImageList.Images.SetKeyName(9, "170.ico");
            this.treeImageList.Images.SetKeyName(10, "1399.ico");
            this.treeImageList.Images.SetKeyName(11, "131.ico");
            this.treeImageList.Images.SetKeyName(12, "135.ico");
            this.treeImageList.Images.SetKeyName(13, "1399.ico");
            // 
            // contentSplitContainer
            // 
            this.contentSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contentSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.contentSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.contentSplitContainer.Name = "contentSplitContainer";
            this.contentSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // contentSplitContainer.Panel1
            // 
            this.contentSplitContainer.Panel1.Controls.Add(this.messageListView);
            // 
            // contentSplitContainer.Panel2
            // 
            this.contentSplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.contentSplitContainer.Panel2.Controls.Add(this.progressBar);
            this.contentSplitContainer.Panel2.Controls.Add(this.separatorPanel);
            this.contentSplitContainer.Panel2.Controls.Add(this.dateTextBox);
            this.contentSplitContainer.Panel2.Controls.Add(this.hostTextBox);
            this.contentSplitContainer.Panel2.Controls.Add(this.toTextBox);
            this.contentSplitContainer.Panel2.Controls.Add(this.subjectTextBox);
            this.contentSplitContainer.Panel2.Controls.Add(this.fromTextBox);
            this.contentSplitContainer.Panel2.Controls.Add(this.attachmentListView);
            this.contentSplitContainer.Panel2.Controls.Add(this.emailLabel);
            this.contentSplitContainer.Panel2.Controls.Add(this.hostLabel);
            this.contentSplitContainer.Panel2.Controls.Add(this.pathLabel);
            this.contentSplitContainer.Panel2.Controls.Add(this.receivedLabel);
            this.contentSplitContainer.Panel2.Controls.Add(this.subjectLabel);
            this.contentSplitContainer.Panel2.Controls.Add(this.messageBrowser);
            this.contentSplitContainer.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.HandlePaint);
            this.contentSplitContainer.Size = new System.Drawing.Size(682, 585);
            this.contentSplitContainer.SplitterDistance = 253;
            this.contentSplitContainer.TabIndex = 0;
            // 
            // messageListView
            // 
            this.messageListView.AllColumns.Add(this.checkColumn);
            this.messageListView.AllColumns.Add(this.attachmentColumn);
            this.messageListView.AllColumns.Add(this.itemTypeColumn);
            this.messageListView.AllColumns.Add(this.fromColumn);
            this.messageListView.AllColumns.Add(this.subjectColumn);
            this.messageListView.AllColumns.Add(this.dateColumn);
            this.messageListView.AllowColumnReorder = true;
            this.messageListView.AllowDrop = true;
            this.messageListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.messageListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageListView.CellEditUseWholeCell = false;
            this.messageListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.checkColumn,
            this.attachmentColumn,
            this.itemTypeColumn,
            this.fromColumn,
            this.subjectColumn,
            this.dateColumn});
            this.messageListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.messageListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageListView.FullRowSelect = true;
            this.messageListView.GridLines = true;
            this.messageListView.HeaderUsesThemes = true;
            this.messageListView.HeaderWordWrap = true;
            this.messageListView.HideSelection = false;
            this.messageListView.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.messageListView.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.messageListView.IncludeColumnHeadersInCopy = true;
            this.messageListView.LargeImageList = this.listImageList;
            this.messageListView.Location = new System.Drawing.Point(0, 0);
            this.messageListView.Name = "messageListView";
            this.messageListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.messageListView.ShowGroups = false;
            this.messageListView.ShowImagesOnSubItems = true;
            this.messageListView.Size = new System.Drawing.Size(680, 251);
            this.messageListView.SmallImageList = this.listImageList;
            this.messageListView.TabIndex = 0;
            this.messageListView.UnfocusedSelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.messageListView.UnfocusedSelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.messageListView.UseCompatibleStateImageBehavior = false;
            this.messageListView.UseSubItemCheckBoxes = true;
            this.messageListView.View = System.Windows.Forms.View.Details;
            this.messageListView.VirtualMode = true;
            this.messageListView.SelectedIndexChanged += new System.EventHandler(this.MessageListView_SelectedIndexChanged);
            // 
            // checkColumn
            // 
            this.checkColumn.AspectName = "";
            this.checkColumn.ButtonMaxWidth = 70;
            this.checkColumn.HeaderCheckBox = true;
            this.checkColumn.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.checkColumn.MaximumWidth = 70;
            this.checkColumn.Text = "Check";
            this.checkColumn.Width = 70;
            // 
            // infoColumn
            // 
            this.attachmentColumn.AspectName = "";
            this.attachmentColumn.ButtonMaxWidth = 70;
            this.attachmentColumn.HeaderImageKey = "Information.ico";
            this.attachmentColumn.ImageAspectName = "";
            this.attachmentColumn.MaximumWidth = 70;
            this.attachmentColumn.Text = "";
            this.attachmentColumn.ToolTipText = "Information.ico";
            this.attachmentColumn.Width = 70;
            // 
            // iconColumn
            // 
            this.itemTypeColumn.AspectName = "";
            this.itemTypeColumn.ButtonMaxWidth = 70;
            this.itemTypeColumn.HeaderImageKey = "29.ico";
            this.itemTypeColumn.MaximumWidth = 70;
            this.itemTypeColumn.Text = "";
            this.itemTypeColumn.Width = 70;
            // 
            // mailboxColumn
            // 
            this.fromColumn.AspectName = "szFrom";
            this.fromColumn.Text = "Mailbox";
            this.fromColumn.Width = 209;
            // 
            // displayNameColumn
            // 
            this.subjectColumn.AspectName = "szSubject";
            this.subjectColumn.FillsFreeSpace = true;
            this.subjectColumn.Text = "Display Name";
            this.subjectColumn.Width = 277;
            // 
            // folderNameColumn
            // 
            this.dateColumn.AspectName = "szDate";
            this.dateColumn.Text = "Folder Name";
            this.dateColumn.Width = 200;
            // 
            // listImageList
            // 
            this.listImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("listImageList.ImageStream")));
            this.listImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.listImageList.Images.SetKeyName(0, "Properties1.ico");
            this.listImageList.Images.SetKeyName(1, "Directory.ico");
            this.listImageList.Images.SetKeyName(2, "Information.ico");
            this.listImageList.Images.SetKeyName(3, "Collapse1.ico");
            this.listImageList.Images.SetKeyName(4, "Copy1.ico");
            this.listImageList.Images.SetKeyName(5, "Go1.ico");
            this.listImageList.Images.SetKeyName(6, "Paste1.ico");
            this.listImageList.Images.SetKeyName(7, "Save1.ico");
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(2, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(675, 66);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 17;
            this.progressBar.Visible = false;
            // 
            // separatorPanel
            // 
            this.separatorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.separatorPanel.Location = new System.Drawing.Point(0, 75);
            this.separatorPanel.Name = "separatorPanel";
            this.separatorPanel.Size = new System.Drawing.Size(680, 1);
            this.separatorPanel.TabIndex = 16;
            // 
            // emailTextBox
            // 
            this.dateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dateTextBox.Enabled = false;
            this.dateTextBox.Location = new System.Drawing.Point(548, 4);
            this.dateTextBox.Name = "dateTextBox";
            this.dateTextBox.Size = new System.Drawing.Size(130, 13);
            this.dateTextBox.TabIndex = 14;
            // 
            // hostTextBox
            // 
            this.hostTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hostTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hostTextBox.Enabled = false;
            this.hostTextBox.Location = new System.Drawing.Point(49, 57);
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.Size = new System.Drawing.Size(628, 13);
            this.hostTextBox.TabIndex = 13;
            // 
            // pathTextBox
            // 
            this.toTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toTextBox.Enabled = false;
            this.toTextBox.Location = new System.Drawing.Point(49, 38);
            this.toTextBox.Name = "toTextBox";
            this.toTextBox.Size = new System.Drawing.Size(628, 13);
            this.toTextBox.TabIndex = 12;
            // 
            // receivedTextBox
            // 
            this.subjectTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subjectTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.subjectTextBox.Enabled = false;
            this.subjectTextBox.Location = new System.Drawing.Point(50, 21);
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Size = new System.Drawing.Size(627, 13);
            this.subjectTextBox.TabIndex = 11;
            // 
            // subjectTextBox
            // 
            this.fromTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fromTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fromTextBox.Enabled = false;
            this.fromTextBox.Location = new System.Drawing.Point(50, 4);
            this.fromTextBox.Name = "fromTextBox";
            this.fromTextBox.Size = new System.Drawing.Size(457, 13);
            this.fromTextBox.TabIndex = 10;
            // 
            // emailLabel
            // 
            this.emailLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new System.Drawing.Point(511, 3);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(39, 13);
            this.emailLabel.TabIndex = 8;
            this.emailLabel.Text = "E-Mail";
            // 
            // hostLabel
            // 
            this.hostLabel.AutoSize = true;
            this.hostLabel.Location = new System.Drawing.Point(4, 56);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(29, 13);
            this.hostLabel.TabIndex = 7;
            this.hostLabel.Text = "Host:";
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(3, 38);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(29, 13);
            this.pathLabel.TabIndex = 6;
            this.pathLabel.Text = "Path:";
            // 
            // receivedLabel
            // 
            this.receivedLabel.AutoSize = true;
            this.receivedLabel.Location = new System.Drawing.Point(2, 19);
            this.receivedLabel.Name = "receivedLabel";
            this.receivedLabel.Size = new System.Drawing.Size(52, 13);
            this.receivedLabel.TabIndex = 5;
            this.receivedLabel.Text = "Received:";
            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Location = new System.Drawing.Point(3, 3);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(39, 13);
            this.subjectLabel.TabIndex = 4;
            this.subjectLabel.Text = "Subject:";
            // 
            // messageBrowser
            // 
            this.messageBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageBrowser.Location = new System.Drawing.Point(-2, 78);
            this.messageBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.messageBrowser.Name = "messageBrowser";
            this.messageBrowser.Size = new System.Drawing.Size(680, 195);
            this.messageBrowser.TabIndex = 2;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.logoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.logoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.BackgroundImage")));
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(499, 26);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(383, 59);
            this.logoPictureBox.TabIndex = 4;
            this.logoPictureBox.TabStop = false;
            // 
            // attachmentListView
            // 
            this.attachmentListView.BackColor = System.Drawing.Color.White;
            this.attachmentListView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.attachmentListView.Location = new System.Drawing.Point(0, 276);
            this.attachmentListView.Name = "attachmentListView";
            this.attachmentListView.Size = new System.Drawing.Size(680, 50);
            this.attachmentListView.TabIndex = 9;
            this.attachmentListView.UseCompatibleStateImageBehavior = false;
            this.attachmentListView.View = System.Windows.Forms.View.List;
            this.attachmentListView.SelectedIndexChanged += new System.EventHandler(this.HandleEvent);
            // 
            // ExchangeMailBoxRecovery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(921, 699);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "ExchangeMailBoxRecovery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exchange Mailbox Recovery";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.contentSplitContainer.Panel1.ResumeLayout(false);
            this.contentSplitContainer.Panel2.ResumeLayout(false);
            this.contentSplitContainer.Panel2.PerformLayout();
            this.contentSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.messageListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        #endregion
    }
}
