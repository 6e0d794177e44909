using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Isam.Esent.Interop;

namespace ExchangeMailBoxRecovery
{
    /// <summary>
    /// The designer's controls and the form's state. Method bodies reach the controls under the
    /// names InitializeComponent gives them (Control.Name); those names forward to the fields.
    /// </summary>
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
        private BrightIdeasSoftware.FastObjectListView messageListView;
        private BrightIdeasSoftware.OLVColumn checkColumn;
        private BrightIdeasSoftware.OLVColumn infoColumn;
        private BrightIdeasSoftware.OLVColumn iconColumn;
        private BrightIdeasSoftware.OLVColumn mailboxColumn;
        private BrightIdeasSoftware.OLVColumn displayNameColumn;
        private BrightIdeasSoftware.OLVColumn folderNameColumn;
        private ImageList listImageList;
        private ProgressBar progressBar;
        private Panel separatorPanel;
        private TextBox emailTextBox;
        private TextBox hostTextBox;
        private TextBox pathTextBox;
        private TextBox receivedTextBox;
        private TextBox subjectTextBox;
        private Label emailLabel;
        private Label hostLabel;
        private Label pathLabel;
        private Label receivedLabel;
        private Label subjectLabel;
        private WebBrowser messageBrowser;
        private PictureBox logoPictureBox;
        private ListView attachmentListView;

        private TreeView IDirwFAJDs => folderTreeView;
        private BrightIdeasSoftware.FastObjectListView XC5rBAn1Ct => messageListView;
        private WebBrowser dItr6L3OTd => messageBrowser;
        private ListView PkwrDZHkTH => attachmentListView;
        private ProgressBar jI9r4JdNRm => progressBar;
        private ToolStripStatusLabel RdSr0eBTdu => statusLabel;
        private TextBox EdDrppBhBJ => subjectTextBox;
        private TextBox cQvrCAnIyU => receivedTextBox;
        private TextBox pg2rZbu33V => pathTextBox;
        private TextBox fDfrUJF8yJ => emailTextBox;
        private BrightIdeasSoftware.OLVColumn MvEr2xgV1O => infoColumn;
        private BrightIdeasSoftware.OLVColumn giIr54U15l => iconColumn;
        private ImageList pY9h0OTI2Z { get => ExImgLstSmallIcon; set => ExImgLstSmallIcon = value; }
        private ImageList Dm4hKjVWUR { get => ExImgLstLargeIcon; set => ExImgLstLargeIcon = value; }
        private IconListManager nshh4ugSH3 { get => iconListManager1; set => iconListManager1 = value; }

        private Product irGhu0naow { get => pobj; set => pobj = value; }
        private Lisense b7lhokqAEd { get => lobj; set => lobj = value; }
        private string b0JhgAmXJy { get => ActivationStatus; set => ActivationStatus = value; }
        private static List<ExMailBoxTableList> RsGTGhgGlC { get => ExMailBoxTableColumnNameList; set => ExMailBoxTableColumnNameList = value; }
        private string v6jhQAVvmO { get => EDBTempPath; set => EDBTempPath = value; }

        // The opened database: its path, size, page size, instance, session and database id.
        private string tG3hC4x36b;
        private long pUAhcZq9B8;
        private int ekkhngYsdH;
        private int MithU3KeXu { get => ExchangeServerVersionNumber; set => ExchangeServerVersionNumber = value; }
        private Instance B7XrdNXTss;
        private Session UpurQbOtgb;
        private JET_SESID OkurXd8Xh3;
        private JET_SESID mYmhGgUuox;
        private JET_DBID Ymcre1So5F;
        // Layout flags: 2010 (yakhjpRbm2), 2013 (ID0h1kd5Hx), a finished load (pX7h6EEjhs).
        private bool yakhjpRbm2;
        private bool ID0h1kd5Hx;
        private bool pX7h6EEjhs;
        private bool RCmhDOiL6Q;
        private static bool FGBhqpyZAw;
        private static bool mcghfGvFKp;
        // Table names of the database (lower case to name) and the mailbox and folder lists.
        private Hashtable qQlTVDpYoM;
        private List<ExMailBoxDetailsClass> Ux1h3XhJ1c = new List<ExMailBoxDetailsClass>();
        private List<ExMailBoxFolderTreeClass> gxnh7gdFIw = new List<ExMailBoxFolderTreeClass>();
        private bool dgmhXHppbU;
        private long FnuhmFiHv9;
        private List<string> hvBh53WPuh = new List<string>();
        private List<ExSetColumnNameWithIndex> GpPThP2Vmv { get => tableColumn; set => tableColumn = value; }
        // The selected folder and the headers shown for it.
        private ExMailBoxFolderTreeClass L6ThvXa9is;
        private List<ExMailHeaderClass> Wd7h9mDBrB = new List<ExMailHeaderClass>();
        private List<ExMailHeaderClass> sPsTrRcHWh = new List<ExMailHeaderClass>();
        private long qGOhxLDvrO;
        private BackgroundWorker kihhOsyy9u;
        private BackgroundWorker qIqTTN6jTR;
        private BackgroundWorker zAAhNQ2j2A;
        private ExchangeMailBoxRecovery gOJhFWPoQh;
        private string a86hAT1c8C;
        // Registry key path, product id, and a registry value read at start.
        private string ftEhIxjkA9 = @"Software\ExchangeMailBoxRecovery";
        private string cmohPRhGyp = "ExchangeMBR";
        private string r8rhtWh4rI;
        private string bKHhdmy4lJ;
        private string OguhpEKqwp;
        private string Gm8rzuAZcb;
        private static string jvBhrxNaVk;
        private static string EbShhSSjW7;
        private static string ysThTqcm5I;
        private static string yC5hHHQaQJ;
        private static string Td9hkPjWJx;
        private static string K5lhy9fFj4;
        private static string GrkhSNaZbx;
        private static string[] XrWhMBW3OI;
        private static string[] suOhJCGHks;
        private static string[] ga8hlVZp93;
        private static Hashtable WmLTqecyCo;
    }
}
