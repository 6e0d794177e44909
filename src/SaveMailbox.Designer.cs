using Aspose.Email;
using Aspose.Email.Outlook.Pst;
using LumiSoft.Net.Mime;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Win32;
using BrightIdeasSoftware;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only the managed call path releases the designer components, because they must not
            // be touched during finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class runs last so the form's own handle is torn down after its child
            // components.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveMailbox));
            this.TxtEdbOutputFilePath = new System.Windows.Forms.TextBox();
            this.LBLEDBOutputFilePath = new System.Windows.Forms.Label();
            this.LBLEDBInputFilePath = new System.Windows.Forms.Label();
            this.LVwMailboxlist = new BrightIdeasSoftware.FastObjectListView();
            this.CMailBox = new BrightIdeasSoftware.OLVColumn();
            this.CLoginName = new BrightIdeasSoftware.OLVColumn();
            this.CSize = new BrightIdeasSoftware.OLVColumn();
            this.CError = new BrightIdeasSoftware.OLVColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Genstatuslbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.BtnStop = new System.Windows.Forms.Button();
            this.BtnStart = new System.Windows.Forms.Button();
            this.BtnOutputBrowse = new System.Windows.Forms.Button();
            this.LBLMailboxlist = new System.Windows.Forms.Label();
            this.pbarMailBoxMessageList = new System.Windows.Forms.ProgressBar();
            this.pbarMailFolderList = new System.Windows.Forms.ProgressBar();
            this.LBLEDBLogSave = new System.Windows.Forms.Label();
            this.LBLEDBRecCount = new System.Windows.Forms.Label();
            this.LBLEDBRecCountData = new System.Windows.Forms.Label();
            this.LBLEDBLogSaveData = new System.Windows.Forms.Label();
            this.CmbProdVer = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.LVwMailboxlist)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TxtEdbOutputFilePath
            // 
            this.TxtEdbOutputFilePath.Enabled = false;
            this.TxtEdbOutputFilePath.Location = new System.Drawing.Point(12, 40);
            this.TxtEdbOutputFilePath.Multiline = true;
            this.TxtEdbOutputFilePath.Name = "TxtEdbOutputFilePath";
            this.TxtEdbOutputFilePath.Size = new System.Drawing.Size(548, 27);
            this.TxtEdbOutputFilePath.TabIndex = 1;
            // 
            // LBLEDBOutputFilePath
            // 
            this.LBLEDBOutputFilePath.AutoSize = true;
            this.LBLEDBOutputFilePath.BackColor = System.Drawing.Color.Transparent;
            this.LBLEDBOutputFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLEDBOutputFilePath.Location = new System.Drawing.Point(12, 15);
            this.LBLEDBOutputFilePath.Name = "LBLEDBOutputFilePath";
            this.LBLEDBOutputFilePath.Size = new System.Drawing.Size(160, 14);
            this.LBLEDBOutputFilePath.TabIndex = 3;
            this.LBLEDBOutputFilePath.Text = "Save Mailbox as PST in Path";
            // 
            // LBLEDBInputFilePath
            // 
            this.LBLEDBInputFilePath.AutoSize = true;
            this.LBLEDBInputFilePath.BackColor = System.Drawing.Color.Transparent;
            this.LBLEDBInputFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLEDBInputFilePath.Location = new System.Drawing.Point(12, 71);
            this.LBLEDBInputFilePath.Name = "LBLEDBInputFilePath";
            this.LBLEDBInputFilePath.Size = new System.Drawing.Size(91, 14);
            this.LBLEDBInputFilePath.TabIndex = 4;
            this.LBLEDBInputFilePath.Text = "Select Mailbox:";
            // 
            // LVwMailboxlist
            // 
            this.LVwMailboxlist.AllColumns.Add(this.CMailBox);
            this.LVwMailboxlist.AllColumns.Add(this.CLoginName);
            this.LVwMailboxlist.AllColumns.Add(this.CSize);
            this.LVwMailboxlist.AllColumns.Add(this.CError);
            this.LVwMailboxlist.AllowColumnReorder = true;
            this.LVwMailboxlist.AllowDrop = true;
            this.LVwMailboxlist.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LVwMailboxlist.CellEditUseWholeCell = false;
            this.LVwMailboxlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CMailBox,
            this.CLoginName,
            this.CSize,
            this.CError});
            this.LVwMailboxlist.Cursor = System.Windows.Forms.Cursors.Default;
            this.LVwMailboxlist.FullRowSelect = true;
            this.LVwMailboxlist.GridLines = true;
            this.LVwMailboxlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LVwMailboxlist.HeaderUsesThemes = true;
            this.LVwMailboxlist.HeaderWordWrap = true;
            this.LVwMailboxlist.HideSelection = false;
            this.LVwMailboxlist.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.LVwMailboxlist.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.LVwMailboxlist.IncludeColumnHeadersInCopy = true;
            this.LVwMailboxlist.Location = new System.Drawing.Point(12, 150);
            this.LVwMailboxlist.Name = "LVwMailboxlist";
            this.LVwMailboxlist.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.LVwMailboxlist.ShowGroups = false;
            this.LVwMailboxlist.ShowImagesOnSubItems = true;
            this.LVwMailboxlist.Size = new System.Drawing.Size(640, 257);
            this.LVwMailboxlist.TabIndex = 6;
            this.LVwMailboxlist.UseCompatibleStateImageBehavior = false;
            this.LVwMailboxlist.UseExplorerTheme = true;
            this.LVwMailboxlist.UseFiltering = true;
            this.LVwMailboxlist.View = System.Windows.Forms.View.Details;
            this.LVwMailboxlist.VirtualMode = true;
            // 
            // CMailBox
            // 
            this.CMailBox.AspectName = "Mailbox";
            this.CMailBox.Text = "Mailbox";
            this.CMailBox.Width = 123;
            // 
            // CLoginName
            // 
            this.CLoginName.AspectName = "LoginName";
            this.CLoginName.FillsFreeSpace = true;
            this.CLoginName.Text = "Login Name";
            this.CLoginName.Width = 181;
            // 
            // CSize
            // 
            this.CSize.AspectName = "Size";
            this.CSize.Text = "Size";
            this.CSize.Width = 100;
            // 
            // CError
            // 
            this.CError.AspectName = "Error";
            this.CError.Text = "Status";
            this.CError.Width = 100;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Genstatuslbl});
            this.statusStrip1.Location = new System.Drawing.Point(0, 549);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(664, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // Genstatuslbl
            // 
            this.Genstatuslbl.Name = "Genstatuslbl";
            this.Genstatuslbl.Size = new System.Drawing.Size(72, 17);
            this.Genstatuslbl.Text = "Ready to Start";
            // 
            // BtnStop
            // 
            this.BtnStop.Image = global::ExchangeMailBoxRecovery.Properties.Resources.stop;
            this.BtnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnStop.Location = new System.Drawing.Point(318, 500);
            this.BtnStop.Name = "BtnStop";
            this.BtnStop.Size = new System.Drawing.Size(85, 37);
            this.BtnStop.TabIndex = 11;
            this.BtnStop.Text = "&Stop";
            this.BtnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnStop.UseVisualStyleBackColor = true;
            this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);
            // 
            // BtnStart
            // 
            this.BtnStart.Image = global::ExchangeMailBoxRecovery.Properties.Resources.start;
            this.BtnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnStart.Location = new System.Drawing.Point(194, 500);
            this.BtnStart.Name = "BtnStart";
            this.BtnStart.Size = new System.Drawing.Size(122, 37);
            this.BtnStart.TabIndex = 10;
            this.BtnStart.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(221694);
            this.BtnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnStart.UseVisualStyleBackColor = true;
            this.BtnStart.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // BtnOutputBrowse
            // 
            this.BtnOutputBrowse.Image = global::ExchangeMailBoxRecovery.Properties.Resources.open;
            this.BtnOutputBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnOutputBrowse.Location = new System.Drawing.Point(568, 39);
            this.BtnOutputBrowse.Name = "BtnOutputBrowse";
            this.BtnOutputBrowse.Size = new System.Drawing.Size(84, 31);
            this.BtnOutputBrowse.TabIndex = 2;
            this.BtnOutputBrowse.Text = "&Browse";
            this.BtnOutputBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnOutputBrowse.UseVisualStyleBackColor = true;
            this.BtnOutputBrowse.Click += new System.EventHandler(this.Browse);
            // 
            // LBLMailboxlist
            // 
            this.LBLMailboxlist.AutoSize = true;
            this.LBLMailboxlist.BackColor = System.Drawing.Color.Transparent;
            this.LBLMailboxlist.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLMailboxlist.Location = new System.Drawing.Point(12, 129);
            this.LBLMailboxlist.Name = "LBLMailboxlist";
            this.LBLMailboxlist.Size = new System.Drawing.Size(37, 14);
            this.LBLMailboxlist.TabIndex = 13;
            this.LBLMailboxlist.Text = "Status";
            // 
            // pbarMailBoxMessageList
            // 
            this.pbarMailBoxMessageList.Location = new System.Drawing.Point(12, 474);
            this.pbarMailBoxMessageList.Name = "pbarMailBoxMessageList";
            this.pbarMailBoxMessageList.Size = new System.Drawing.Size(637, 15);
            this.pbarMailBoxMessageList.TabIndex = 15;
            // 
            // pbarMailFolderList
            // 
            this.pbarMailFolderList.Location = new System.Drawing.Point(12, 432);
            this.pbarMailFolderList.Name = "pbarMailFolderList";
            this.pbarMailFolderList.Size = new System.Drawing.Size(639, 16);
            this.pbarMailFolderList.TabIndex = 16;
            // 
            // LBLEDBLogSave
            // 
            this.LBLEDBLogSave.AutoSize = true;
            this.LBLEDBLogSave.BackColor = System.Drawing.Color.Transparent;
            this.LBLEDBLogSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLEDBLogSave.Location = new System.Drawing.Point(12, 455);
            this.LBLEDBLogSave.Name = "LBLEDBLogSave";
            this.LBLEDBLogSave.Size = new System.Drawing.Size(204, 13);
            this.LBLEDBLogSave.TabIndex = 17;
            this.LBLEDBLogSave.Text = "Number of Log Records Saved into PST:";
            // 
            // LBLEDBRecCount
            // 
            this.LBLEDBRecCount.AutoSize = true;
            this.LBLEDBRecCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLEDBRecCount.Location = new System.Drawing.Point(513, 455);
            this.LBLEDBRecCount.Name = "LBLEDBRecCount";
            this.LBLEDBRecCount.Size = new System.Drawing.Size(26, 13);
            this.LBLEDBRecCount.TabIndex = 18;
            this.LBLEDBRecCount.Text = "0/0";
            // 
            // LBLEDBRecCountData
            // 
            this.LBLEDBRecCountData.AutoSize = true;
            this.LBLEDBRecCountData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLEDBRecCountData.Location = new System.Drawing.Point(513, 415);
            this.LBLEDBRecCountData.Name = "LBLEDBRecCountData";
            this.LBLEDBRecCountData.Size = new System.Drawing.Size(26, 13);
            this.LBLEDBRecCountData.TabIndex = 20;
            this.LBLEDBRecCountData.Text = "0/0";
            // 
            // LBLEDBLogSaveData
            // 
            this.LBLEDBLogSaveData.AutoSize = true;
            this.LBLEDBLogSaveData.BackColor = System.Drawing.Color.Transparent;
            this.LBLEDBLogSaveData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLEDBLogSaveData.Location = new System.Drawing.Point(12, 415);
            this.LBLEDBLogSaveData.Name = "LBLEDBLogSaveData";
            this.LBLEDBLogSaveData.Size = new System.Drawing.Size(160, 13);
            this.LBLEDBLogSaveData.TabIndex = 19;
            this.LBLEDBLogSaveData.Text = "Number of Records Sorted:";
            // 
            // CmbProdVer
            // 
            this.CmbProdVer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbProdVer.FormattingEnabled = true;
            this.CmbProdVer.Items.AddRange(new object[] {
            "Starter/Essentials",
            "2010",
            "2013",
            "2013 SP1",
            "2016",
            "2019",
            "Others"});
            this.CmbProdVer.Location = new System.Drawing.Point(9, 98);
            this.CmbProdVer.Name = "CmbProdVer";
            this.CmbProdVer.Size = new System.Drawing.Size(640, 21);
            this.CmbProdVer.TabIndex = 22;
            this.CmbProdVer.SelectedIndexChanged += new System.EventHandler(this.CmbProdVer_SelectedIndexChanged);
            // 
            // SaveMailbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(664, 571);
            this.Controls.Add(this.CmbProdVer);
            this.Controls.Add(this.LBLEDBRecCountData);
            this.Controls.Add(this.LBLEDBLogSaveData);
            this.Controls.Add(this.LBLEDBRecCount);
            this.Controls.Add(this.LBLEDBLogSave);
            this.Controls.Add(this.pbarMailFolderList);
            this.Controls.Add(this.pbarMailBoxMessageList);
            this.Controls.Add(this.LBLMailboxlist);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.BtnStop);
            this.Controls.Add(this.BtnStart);
            this.Controls.Add(this.LVwMailboxlist);
            this.Controls.Add(this.LBLEDBInputFilePath);
            this.Controls.Add(this.LBLEDBOutputFilePath);
            this.Controls.Add(this.BtnOutputBrowse);
            this.Controls.Add(this.TxtEdbOutputFilePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(670, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(670, 600);
            this.Name = "SaveMailbox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Mailbox As PST";
            this.Load += new System.EventHandler(this.SaveMailbox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LVwMailboxlist)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// This box is disabled in the designer, so the user cannot type a path and it only changes
        /// when code sets it.
        /// </summary>
        private System.Windows.Forms.TextBox TxtEdbOutputFilePath;
        private System.Windows.Forms.Button BtnOutputBrowse;
        private System.Windows.Forms.Label LBLEDBOutputFilePath;
        private System.Windows.Forms.Label LBLEDBInputFilePath;
        /// <summary>
        /// The list runs in virtual mode and each column binds by AspectName to the Mailbox,
        /// LoginName, Size and Error properties, so renaming those properties silently empties the
        /// columns.
        /// </summary>
        private FastObjectListView LVwMailboxlist;
        private OLVColumn CMailBox;
        private OLVColumn CLoginName;
        private System.Windows.Forms.Button BtnStop;
        private System.Windows.Forms.Button BtnStart;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label LBLMailboxlist;
        private System.Windows.Forms.ToolStripStatusLabel Genstatuslbl;
        private System.Windows.Forms.ProgressBar pbarMailBoxMessageList;
        private System.Windows.Forms.ProgressBar pbarMailFolderList;
        private System.Windows.Forms.Label LBLEDBLogSave;
        private System.Windows.Forms.Label LBLEDBRecCount;
        private System.Windows.Forms.Label LBLEDBRecCountData;
        private System.Windows.Forms.Label LBLEDBLogSaveData;
        private OLVColumn CSize;
        private OLVColumn CError;
        /// <summary>
        /// As a DropDownList this box only holds one of the seven designer items, and its index is
        /// what the selection handler sees.
        /// </summary>
        private System.Windows.Forms.ComboBox CmbProdVer;

        public string EDBFilePath { get { return edbFilePath; } set { edbFilePath = value; } }
        public int exchangeVersion { get { return exchange_ver; } set { exchange_ver = value; } }
        public Product pd { get { return produc; } set { produc = value; } }
        public string SoftwareAs { get { return softwarelan; } set { softwarelan = value; } }
        public List<string> LstSpecialCharaters { get { return lst_SpecialCharaters; } set { lst_SpecialCharaters = value; } }

        /// <summary>The output folder chosen with Browse.</summary>
        private string saveDestination;
        private FolderInfo mainFolder;
        private PersonalStorage outPst;
        private List<ExMailHeaderClass> sMessagesHeaderList;
        private string[] messageColumnNames;
        private TreeView TVFolder;
        private string exportFileName;
        private long rootFoldermessageCount;
        private long messageCount;
        private string logFilePath;
        private string messageCharset;
        private string strClientLngCode;
        private string strClientLngCodeCNT;
        private string replayExceptionMsg;
        private string emailFolderName;
        private bool isClosing;
        private List<ExMailBoxDetailsClass> lstExMailBoxDetails;
        private List<ExSetColumnNameWithIndex> lstSetColumnName;
        private List<savingLogProgress> lstSavingLogProgress;
        private savingLogProgress objSavingLogProgress;
        private string edbFilePath;
        private int exchange_ver;
        private Product produc;
        private string softwarelan;
        private List<string> lst_SpecialCharaters;
        private string attachmentTableName20032007;
        private List<ExMailBoxDetailsClass> lstExMailboxesDetailsClass;
        private List<ExMailBoxFolderTreeClass> lstExMailBoxFolderTreeClass;
        private List<ExMailBoxTableList> lstExMailBoxTableList;
        private object esentdbSession;
        /// <summary>
        /// These ESENT session and database handles are paired: dbId is valid only within the
        /// session it was opened on.
        /// </summary>
        private JET_SESID sesId;
        private object esentdbInstance;
        private JET_DBID dbId;
        private string appData;
        private JET_SESID sessionId;
        private Hashtable tableList;
        private ExchangeMailBoxRecovery mailBoxRecovery;
        private bool isPublicDatabase;
    }
}
