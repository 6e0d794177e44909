/*
 * Holds the state of a Windows Forms window that works with ESENT databases: designer controls
 * (menus, toolbar, folder tree, a fast object list with six columns, header text boxes, an
 * embedded browser and a property list), ESENT session and database handles, background workers,
 * lists of folder, message and header objects, and assorted paths, counters and flags. Its one
 * method, Dispose, releases the designer component container when disposed explicitly and then
 * defers to the base Form. Static fields are shared by every instance of the window, while the
 * rest belong to each instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using System.Resources;
using System.Security.Cryptography;
using Microsoft.Win32;

using System.Management;

using System.Xml.XPath;
using MarkupConverter;

using Microsoft.Isam;
using Microsoft.Isam.Esent;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Isam.Esent.Interop.Implementation;




#region Aspose.Email Namespaces
using Aspose.Email;
using Aspose.Email.Mail;


#endregion

#region BrightIdeasSoftware namespace
using BrightIdeasSoftware;
#endregion

#region MIME Namespace
using System.Net.Mail;

#endregion

namespace ExchangeMailBoxRecovery
{
    public partial class ExchangeMailBoxRecovery : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer container whose contents Dispose releases; it stays null when no designer
        /// component was placed in it, hence the null check below.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.TreeView folderTreeView;
        /// <summary>
        /// FastObjectListView lists its model objects virtually, which keeps large message lists
        /// responsive; olvColumn1 to olvColumn6 are its columns.
        /// </summary>
        private BrightIdeasSoftware.FastObjectListView lvwEmailMetadata;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.WebBrowser webMsgContentBrowser;
        private System.Windows.Forms.ImageList imageList1;
        private BrightIdeasSoftware.OLVColumn olvColumn6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.TextBox txtCc;
        private System.Windows.Forms.TextBox txtBcc;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.ToolStripButton OpenEDBToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnOpenRecentFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton btnCloseEDB;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpTopicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.PictureBox picSearchProgressBar;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ListView lstProperties;
        /// <summary>
        /// JET_SESID is a value-type handle, so until assigned it holds the default handle rather
        /// than null.
        /// </summary>
        private JET_SESID _tempsesid;
        /// <summary>
        /// Each window gets its own two lock objects, created with the form, so locking on them
        /// never meets null and two separate critical sections can be guarded independently.
        /// </summary>
        private object InstanceLock = new object();
        private object InstanceLock2 = new object();
        /// <summary>
        /// An ESENT database ID is valid only within the session that opened it, so LastDbid is
        /// meaningful only together with Lastsesid.
        /// </summary>
        private JET_DBID LastDbid;
        private string LastEDB;
        private JET_SESID Lastsesid;
        private string LastTable;
        private string NewTable;
        /// <summary>
        /// isRecoveryMode and Recoverymode are distinct static fields despite the similar names; as
        /// statics, their values carry over between window instances.
        /// </summary>
        private static bool isRecoveryMode;
        private static string UserName;
        private static string ExMailLog;
        private static string ApplicationError;
        private static string ExMailHistory;
        private static string ProductLog;
        private string DefaultEDBLocation;
        private bool DefaultBrowserVersionInfo;
        private string MAPITag;
        private static string JunkEmailR;
        private static string EdbRecovery;
        private string[] ParagraphTag;
        private string[] P_Close;
        private string[] UlTag;
        private string[] LiTag;
        private string[] removedTags;
        private List<string> Folders;
        private ExchangeMailBoxRecovery Parent;
        private ExMailBoxFolderTreeClass SearchResultFolder;
        /// <summary>
        /// Each BackgroundWorker raises its progress and completion events through the
        /// synchronization context active when RunWorkerAsync is called, so workers started on the
        /// UI thread can let those handlers update controls, while DoWork itself runs on a pool
        /// thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker XMLworker;
        private System.ComponentModel.BackgroundWorker tableworker;
        private bool ResetFolders;
        private string ExtraTable;
        private string ExtraColumn;
        private string ExtraCondition;
        public static string PdName;
        private Lisense lobj;
        private Product pobj;
        private string ActivationStatus;
        private string DisplayMessage;
        private string ConversionStatus;
        private string ConfigurationFile;
        private string DefaultSavingDir;
        private string Logfilename;
        public string EDBTempPath;
        private int M_RowImported;
        /// <summary>
        /// Folder counts are kept as 64-bit values.
        /// </summary>
        private long totalfolders;
        private long loadedfolders;
        private long CheckFolders;
        private string[] UlOlTags_flags;
        private static string[] RTF_tag;
        private static string[] RTFtags;
        private static string[] RTF_ReplceTags;
        /// <summary>
        /// Because this field shares its name with its element type, the bare name in an expression
        /// inside this class binds to the list, so static members of that type need a qualified
        /// name; type positions such as declarations and new still see the type. The same holds for
        /// ExMailBoxDetailsClass below.
        /// </summary>
        private List<ExMailBoxFolderTreeClass> ExMailBoxFolderTreeClass;
        private List<ExMailBoxDetailsClass> ExMailBoxDetailsClass;
        private List<ExMailHeaderClass> ExMailHeaderTempList;
        private int endpcount;
        private JET_COLUMNID indexcolumidtable;
        private bool stopsearch;
        private bool indextypeint;
        private long UniqueProperty;
        private static bool Recoverymode;
        private ImageList ExImgLstSmallIcon = new ImageList();
        private ImageList ExImgLstLargeIcon = new ImageList();
        private IconListManager iconListManager1;
        private bool CompressFile;
        private string RecoverdEDBName;
        private bool Attachcopy;
        private string EXFormatPath;
        private string ExportFileName;
        private string ExportFolderPath;
        /// <summary>
        /// Static, so one list is shared by every window instance.
        /// </summary>
        private static List<ExMailBoxTableList> ExMailBoxList;
        private List<ExMailBoxTableColumnList> ExSetColumnIdCheckBox;
        /// <summary>
        /// Non-generic Hashtable: values come back as object and need casts, and keys match by
        /// Equals and GetHashCode.
        /// </summary>
        private Hashtable PropertyList;
        private static Hashtable RecProperyList;
        private List<ExMailHeaderClass> ExMailHandlerClass;
        private List<ExSetColumnNameWithIndex> ExNameWithIndex;
        private System.ComponentModel.BackgroundWorker UILock;
        #region Methods: Protected

        /// <summary>
        /// The debugger treats this method as non-user code and steps through it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call; on the finalizer path other
            // managed objects may already be finalized and must not be touched.
            if (disposing)
            {
                // The container exists only when the designer created one, so disposing it
                // unconditionally could throw a NullReferenceException.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Called on both paths so the base Form always releases its own window handle and
            // resources.
            base.Dispose(disposing);
        }
        #endregion

    }
}
