/*
 * Declares the main form's designer controls and the state its other methods share. That state
 * covers the open database's path, size, page size, ESENT instance, session and ids; the layout
 * flags; the mailbox and folder lists; and the selected folder and its headers. It also holds the
 * background workers and the registry and product strings. Fields marked static hold one value
 * shared by every instance of the form. The three private properties hold nothing themselves: they
 * only forward to pobj, lobj and ActivationStatus.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    /// <summary>The designer's controls and the form's state.</summary>
    public partial class ExchangeMailBoxRecovery : Form
    {
        private MenuStrip menuStrip;
        private ToolStripMenuItem openDatabaseMenuItem;
        private ToolStripMenuItem saveCheckedMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem onlineManualMenuItem;
        private ToolStripMenuItem productOnWebMenuItem;
        private ToolStrip toolStrip;
        private ToolStripButton openToolButton;
        private ToolStripSeparator toolSeparator1;
        private ToolStripButton saveAllToolButton;
        private ToolStripSeparator toolSeparator2;
        private ToolStripButton aboutToolButton;
        private ToolStripSeparator toolSeparator3;
        private ToolStripButton productToolButton;
        private ToolStripSeparator toolSeparator4;
        private ToolStripButton exitToolButton;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private SplitContainer mainSplitContainer;
        private ImageList treeImageList;
        private SplitContainer contentSplitContainer;
        /// <summary>
        /// Its from, subject and date columns get their aspect names in BindMessageListColumns,
        /// which also gives the list its small image list.
        /// </summary>
        private BrightIdeasSoftware.FastObjectListView messageListView;
        private BrightIdeasSoftware.OLVColumn checkColumn;
        private BrightIdeasSoftware.OLVColumn attachmentColumn;
        private BrightIdeasSoftware.OLVColumn itemTypeColumn;
        private BrightIdeasSoftware.OLVColumn fromColumn;
        private BrightIdeasSoftware.OLVColumn subjectColumn;
        private BrightIdeasSoftware.OLVColumn dateColumn;
        private ImageList listImageList;
        /// <summary>
        /// InitializeFormSettings creates this control's window handle on the form's thread while
        /// it is still hidden.
        /// </summary>
        private ProgressBar progressBar;
        private Panel separatorPanel;
        private TextBox dateTextBox;
        private TextBox hostTextBox;
        private TextBox toTextBox;
        private TextBox subjectTextBox;
        private TextBox fromTextBox;
        private Label emailLabel;
        private Label hostLabel;
        private Label pathLabel;
        private Label receivedLabel;
        private Label subjectLabel;
        private WebBrowser messageBrowser;
        private PictureBox logoPictureBox;
        private ListView attachmentListView;

        /// <summary>
        /// Reading or writing through either name changes the same value; InitializeFormSettings
        /// assigns a new Product and a new Lisense through these two.
        /// </summary>
        private Product irGhu0naow { get => pobj; set => pobj = value; }
        private Lisense b7lhokqAEd { get => lobj; set => lobj = value; }
        private string b0JhgAmXJy { get => ActivationStatus; set => ActivationStatus = value; }

        // The opened database: its path, size, page size, instance, session and database id.
        private string edbFilePath;
        private long edbFileSize;
        private int edbPageSize;
        private Instance esentInstance;
        private Session esentSession;
        /// <summary>
        /// ReadAttachmentRecord passes jetSessionId and jetDatabaseId to the ESENT column and table
        /// calls, so both must name an open session and database before any attachment is read.
        /// </summary>
        private JET_SESID jetSessionId;
        private JET_SESID saveSessionId;
        private JET_DBID jetDatabaseId;
        // Layout flags, and whether a load has finished.
        private bool is2010Layout;
        private bool is2013Layout;
        private bool databaseLoaded;
        private bool RCmhDOiL6Q;
        /// <summary>
        /// Static, so every instance of the form sees the same value.
        /// </summary>
        private static bool isPublicFolderDatabase;
        private static bool databaseCorrupted;
        // Table names of the database (lower case to name) and the mailbox and folder lists.
        private Hashtable tableNameLookup;
        /// <summary>
        /// FillMailboxList only appends one entry per row of the mailbox table.
        /// ProcessMailBoxes2013 then numbers the mailboxes from 1 in this list's order as it reads
        /// their folder tables.
        /// </summary>
        private List<ExMailBoxDetailsClass> mailboxDetailsList = new List<ExMailBoxDetailsClass>();
        private List<ExMailBoxFolderTreeClass> mailboxFolderList = new List<ExMailBoxFolderTreeClass>();
        private bool dgmhXHppbU;
        private long folderSeqNo;
        private List<string> specialCharacters = new List<string>();
        // The selected folder and the headers shown for it.
        private ExMailBoxFolderTreeClass selectedFolder;
        private List<ExMailHeaderClass> shownMessageHeaders = new List<ExMailHeaderClass>();
        private List<ExMailHeaderClass> selectedFolderHeaders = new List<ExMailHeaderClass>();
        private long nextMessageNumber;
        private BackgroundWorker resumeLoadWorker;
        private BackgroundWorker folderLoadWorker;
        private BackgroundWorker previewWorker;
        private ExchangeMailBoxRecovery mainForm;
        private string topFolderName;
        // Registry key path, product id, and a registry value read at start.
        private string ftEhIxjkA9 = @"Software\ExchangeMailBoxRecovery";
        private string cmohPRhGyp = "ExchangeMBR";
        private string r8rhtWh4rI;
        private string attachmentTableName2003;
        private string stmFilePath;
        private string workTempPath;
        private static string currentEdbFilePath;
        private static string currentStmFilePath;
        private static string messageCharsetName;
        private static string headerCharsetName;
        private static string forcedEncodingName;
        private static string K5lhy9fFj4;
        private static string GrkhSNaZbx;
        /// <summary>
        /// These static arrays and the table stay null until they are assigned.
        /// </summary>
        private static string[] folderTableColumns;
        private static string[] sortedFolderNames;
        private static string[] draftsFolderNames;
        private static Hashtable folderNamesById;
    }
}
