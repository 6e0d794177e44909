using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{
    /// <summary>One message of a folder as the message list shows it, with what the preview reads.</summary>
    public class ExMailHeaderClass
    {
        public long szNo { get; set; }
        public string szFrom { get; set; }
        public string szFromIsp { get; set; }
        public string szDomainMail { get; set; }
        public string szTO { get; set; }
        public string szCC { get; set; }
        public string szBCC { get; set; }
        public string szSubject { get; set; }
        public string szDate { get; set; }
        public string szSentDate { get; set; }
        public string szUnKnownDate { get; set; }
        public string szReply { get; set; }
        public string szPriority { get; set; }
        public string szUnread { get; set; }
        public string szAttachment { get; set; }
        public string szItemSize { get; set; }
        public string szType { get; set; }
        public string szSeekKey { get; set; }
        public string szMailBoxID { get; set; }
        public string szCurrentFolderID { get; set; }
        public string szNodeName { get; set; }
        public string szCHARSET { get; set; }
        public string szTempBody { get; set; }
        public string CodePageValue { get; set; }
        public string BodyTableName { get; set; }
        public string AttachmentTableName { get; set; }
        public ExMailBodyClass MessageBody { get; set; }
        public List<ExMessageAttachment> Attachment { get; set; }
        public List<HashGeyTable> coulmnArrayList { get; set; }
        public Hashtable CalendarItems { get; set; }
        public Hashtable ContactItems { get; set; }
        public Hashtable TasksItems { get; set; }
        public Hashtable JournalItems { get; set; }
        public Hashtable distlist { get; set; }
        public ExMessageCalenderData CalCData { get; set; }
    }

    /// <summary>A message body as it was read, before the preview writes it out.</summary>
    public class ExMailBodyClass
    {
        public string MessageBody { get; set; }
        public string MessageType { get; set; }
    }

    /// <summary>An attachment saved to the temp folder for the preview.</summary>
    public class ExMessageAttachment
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }

    /// <summary>A column name and its value, as the item pages read them.</summary>
    public class HashGeyTable
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    /// <summary>A folder of a mailbox, its tree node and the message headers read for it.</summary>
    public class ExMailBoxFolderTreeClass
    {
        public string ID { get; set; }
        public string PID { get; set; }
        public string REFID { get; set; }
        public string MailBoxID { get; set; }
        public string FOLDER_NAME { get; set; }
        public string CLSTYPE { get; set; }
        public string LEVEL { get; set; }
        public string STATUS { get; set; }
        public bool status { get; set; }
        public long seq_no { get; set; }
        public TreeNode FolderTreeNode { get; set; }
        public List<ExMailHeaderClass> MessageHeaderList { get; set; }
    }

    /// <summary>A mailbox of the database and its node in the folder tree.</summary>
    public class ExMailBoxDetailsClass
    {
        public string MailBoxID { get; set; }
        public string MailBoxName { get; set; }
        public string MailBoxShortName { get; set; }
        public TreeNode MailBoxTreeNode { get; set; }
    }

    /// <summary>A table of the database with its column names.</summary>
    public class ExMailBoxTableList
    {
        public string TableName { get; set; }
        public List<ExMailBoxTableColumnList> ColumnNameList { get; set; }
    }

    /// <summary>A column name of a table.</summary>
    public class ExMailBoxTableColumnList
    {
        public string ColumnName { get; set; }
    }

    /// <summary>A column picked for reading: its name, its place in the read row and its value type.</summary>
    public class ExSetColumnNameWithIndex
    {
        public string ColumnName { get; set; }
        public int Index { get; set; }
        public string type { get; set; }
    }
}

namespace ExchangeMailBoxRecovery
{
    /// <summary>The product's data: its title, version and addresses.</summary>
    public class Product
    {
        public string pd_title { get; set; }
        public string pd_version { get; set; }
        public string pd_buyurl { get; set; }
        public string pd_sales { get; set; }
        public string pd_support { get; set; }
        public string pd_helpurl { get; set; }
        public string pd_support_url { get; set; }
        public string pd_about_url { get; set; }
        public string pd_contact_url { get; set; }
        public string pd_demo_url { get; set; }
    }

    /// <summary>The licence data read at start.</summary>
    public class Lisense
    {
        public string Product { get; set; }
        public string Plan { get; set; }
        public string email_id { get; set; }
        public string machine_id { get; set; }
        public string serial_no { get; set; }
        public string start_date { get; set; }
        public string expire_date { get; set; }
        public string STATUS { get; set; }
        public string signature { get; set; }
    }
}

namespace ExchangeMailBoxRecovery
{
    /// <summary>A row of the catalog table: an object's id, name, owning table id and template.</summary>
    public class ExMyObjectTable
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ObjidTable { get; set; }
        public string TemplateTable { get; set; }
    }
}

namespace ExchangeMailBoxRecovery
{
    /// <summary>A calendar item's location and its start and end.</summary>
    public class ExMessageCalenderData
    {
        public string Location { get; set; }
        public string startdate { get; set; }
        public string enddate { get; set; }
    }
}
