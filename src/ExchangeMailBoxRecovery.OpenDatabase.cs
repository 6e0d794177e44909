/*
 * Opens an ESENT database file picked in a dialog and loads its tables, mailboxes and folders for
 * display. BrowseDatabase_Click copies the session, database id and file path from the dialog into
 * form fields and starts a BackgroundWorker. LoadWorker_DoWork then calls LoadDatabase, which
 * guesses ExchangeServerVersionNumber from the page size, refills the special-characters list and
 * hands off to LoadMailboxes. LoadMailboxes settles the version and the layout flags, reads the
 * mailbox table through ReadMailboxTable, processes the mailboxes or reads the folder table, and
 * builds the tree on the UI thread. LoadTablesAndColumns gathers table and column names into
 * ExMailBoxTableColumnNameList, and the static byte helpers turn raw column bytes into hex,
 * integer or text.
 */
namespace ExchangeMailBoxRecovery
{
    using Microsoft.Isam.Esent.Interop;
    using BrightIdeasSoftware;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class ExchangeMailBoxRecovery : Form
    {
        /// <summary>
        /// Lists every table in the database into ExMailBoxTableColumnNameList and inserts one extra entry ahead of
        /// the first table with the matching prefix. Entries are appended and the list is never
        /// cleared here, so calling it twice duplicates them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTableNames(JET_SESID session, JET_DBID database)
        {
            // Set once the extra entry has been added, so later tables with the same prefix get no
            // second one.
            bool flag = false;
            try
            {
                foreach (string str2 in Api.GetTableNames(session, database))
                {
                    string str = string.Empty;
                    // The prefix runs up to and including the character at the match position. A
                    // match at index 5 gives the first 6 characters. A match at index 0 or no
                    // match (-1) leaves the prefix empty, and the name is never compared.
                    int index = str2.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205888));
                    if (index > 0)
                    {
                        str = str2.Substring(0, index + 1);
                    }
                    // The prefix is lower-cased before the comparison, so the match ignores the
                    // case of the table name.
                    if ((!string.IsNullOrEmpty(str) && (str.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205894))) && !flag)
                    {
                        flag = true;
                        ExMailBoxTableList oNewObj = new ExMailBoxTableList
                        {
                            TableName = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914)
                        };
                        // The extra entry goes in just before the table whose prefix matched, so
                        // it sits ahead of that table in the list.
                        ExMailBoxTableColumnNameList.Add(oNewObj);
                    }
                    ExMailBoxTableList item = new ExMailBoxTableList
                    {
                        TableName = str2
                    };
                    ExMailBoxTableColumnNameList.Add(item);
                }
            }
            catch (Exception exception)
            {
                // Entries added before the failure stay in the list. The error text is shown under
                // the title from irGhu0naow.pd_title.
                MessageBox.Show(exception.ToString(), this.irGhu0naow.pd_title);
            }
        }

        /// <summary>
        /// Fills ExMailBoxTableColumnNameList with table names and, unless tableNamesOnly is true,
        /// with each table's column names. If the plain table listing produced nothing, it scans
        /// rows of a fixed table for names instead. For ExchangeServerVersionNumber 2003 or 2007 it
        /// ends by calling ReadObjectTables. Every exception is swallowed, so the caller gets
        /// whatever was filled in before a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadTablesAndColumns(JET_SESID session, JET_DBID database, bool tableNamesOnly)
        {
            try
            {
                this.LoadTableNames(session, database);

                if (!tableNamesOnly)
                {
                    // The count includes entries left by any earlier call, because LoadTableNames
                    // only appends. The fallback below runs only when the list is still empty.
                    if (ExMailBoxTableColumnNameList.Count > 0)
                    {
                        foreach (ExMailBoxTableList list in ExMailBoxTableColumnNameList)
                        {
                            string item = list.TableName;
                            List<ExMailBoxTableColumnList> list3 = new List<ExMailBoxTableColumnList>();
                            // A table whose columns can't be read keeps its old ColumnNameList,
                            // and the loop moves on to the next table.
                            try
                            {
                                foreach (ColumnInfo info in Api.GetTableColumns(session, database, item))
                                {
                                    ExMailBoxTableColumnList list4 = new ExMailBoxTableColumnList
                                    {
                                        ColumnName = info.Name
                                    };
                                    list3.Add(list4);
                                }
                                // The finished list is assigned only after every column has been
                                // read, so a failure partway leaves no half-filled list on the
                                // entry.
                                list.ColumnNameList = list3;
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Same role as in LoadTableNames: only the first name with the matching
                        // prefix gets the extra entry ahead of it.
                        bool flag = false;
                        // The loop walks the fixed table's column definitions until it finds the
                        // one column whose name matches. The break at the end of that branch stops
                        // the walk after the first match, whether the scan succeeded or threw.
                        foreach (ColumnInfo info2 in Api.GetTableColumns(session, database, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205698)))
                        {
                            // Rebuilt for each column, so it holds a single reader: the one for
                            // the matched column.
                            List<Func<JET_SESID, JET_TABLEID, string>> columns = new List<Func<JET_SESID, JET_TABLEID, string>>();
                            JET_COLUMNID columnid = info2.Columnid;
                            if (info2.Name == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(6042))
                            {
                                // Text is decoded as UTF-16 when the column's code page is
                                // Unicode. Any other code page is read as ASCII.
                                Encoding encoding = (info2.Cp == JET_CP.Unicode) ? Encoding.Unicode : Encoding.ASCII;
                                // The delegate ignores its session argument and reads through the
                                // captured session, on whatever table id it is passed.
                                columns.Add((sesid, tableid) => Api.RetrieveColumnAsString(session, tableid, columnid, encoding));
                                try
                                {
                                    // Opened read-only. The Table is disposed in the finally
                                    // below, even if the scan throws.
                                    Table table = new Table(session, database, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205698), OpenTableGrbit.ReadOnly);
                                    try
                                    {
                                        // Marks the cursor for a sequential scan. The matching
                                        // reset after the loop ends that mode before the table is
                                        // closed.
                                        Api.JetSetTableSequential(session, table, SetTableSequentialGrbit.None);
                                        // The do-while body runs once at this position before the
                                        // first TryMoveNext. A row whose read throws is dropped by
                                        // the empty catches, and the scan goes on.
                                        Api.MoveBeforeFirst(session, table);
                                        do
                                        {
                                            try
                                            {
                                                // The query is lazy, so the column read happens only
                                                // when JoinValues enumerates it.
                                                IEnumerable<string> enumerable = from columnDef in columns
                                                                                 select columnDef(session, table);
                                                try
                                                {
                                                    ExMailBoxTableList list4 = new ExMailBoxTableList();
                                                    // With a single reader, the joined string is just
                                                    // the matched column's value for the current row.
                                                    string tablename = JoinValues(enumerable, cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205786));

                                                    // Rows whose value is null or empty add nothing to
                                                    // the list.
                                                    if (!string.IsNullOrEmpty(tablename))
                                                    {
                                                        string tableprefix = string.Empty;
                                                        // The prefix is found the same way as in
                                                        // LoadTableNames: up to and including the character
                                                        // at the separator match. A match at index 0 gives
                                                        // no prefix.
                                                        int index = tablename.IndexOf(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205888));
                                                        if (index > 0)
                                                        {
                                                            tableprefix = tablename.Substring(0, index + 1);
                                                        }
                                                        if ((!string.IsNullOrEmpty(tableprefix) && (tableprefix.ToLower() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205894))) && !flag)
                                                        {
                                                            flag = true;
                                                            list4.TableName = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914);
                                                            ExMailBoxTableColumnNameList.Add(list4);
                                                            // A fresh object is made so the row's own name
                                                            // doesn't overwrite the extra entry just added.
                                                            list4 = new ExMailBoxTableList();
                                                        }
                                                        list4.TableName = tablename;
                                                        ExMailBoxTableColumnNameList.Add(list4);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        while (Api.TryMoveNext(session, table));
                                        // Reached only when TryMoveNext returns false, which means
                                        // the scan has moved past the last row.
                                        Api.JetResetTableSequential(session, table, ResetTableSequentialGrbit.None);
                                        // This covers only the entries added by the scan, because
                                        // the list was empty when it began.
                                        foreach (ExMailBoxTableList list5 in ExMailBoxTableColumnNameList)
                                        {
                                            string str4 = list5.TableName;
                                            List<ExMailBoxTableColumnList> list6 = new List<ExMailBoxTableColumnList>();
                                            try
                                            {
                                                foreach (ColumnInfo info3 in Api.GetTableColumns(session, database, str4))
                                                {
                                                    ExMailBoxTableColumnList list7 = new ExMailBoxTableColumnList
                                                    {
                                                        ColumnName = info3.Name
                                                    };
                                                    list6.Add(list7);
                                                }
                                                list5.ColumnNameList = list6;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        if (table != null)
                                        {
                                            table.Dispose();
                                        }
                                    }
                                    // The matched column has been handled, so the walk over the
                                    // remaining column definitions stops.
                                    break;
                                }
                                catch
                                {
                                    // If opening or scanning the table throws, the walk also
                                    // stops. Entries added before the failure remain.
                                    break;
                                }
                            }
                        }
                    }
                }
                // ExchangeServerVersionNumber holds whatever LoadDatabase or LoadMailboxes last
                // set. ReadObjectTables runs even when only table names were requested.
                if ((this.ExchangeServerVersionNumber == 2003) || (this.ExchangeServerVersionNumber == 2007))
                {
                    this.ReadObjectTables(session, database);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sizes the list's first six columns from its current width, so the list must have at
        /// least six columns or indexing throws. The unit is Width / 15, at least 1. Columns 0 to 2
        /// get one unit each and columns 3 to 5 get four each, 15 units in all. A width of 600
        /// gives 40, 40, 40, 160, 160, 160. A width of 10 gives a unit of 0, which is raised to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeListColumns(FastObjectListView listView)
        {
            // Auto-sizing runs first, so any column after the sixth keeps its content-based width.
            // The first six are then overwritten.
            listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            int num = ((listView.Width / 15) == 0) ? 1 : (listView.Width / 15);
            listView.Columns[0].Width = num;
            listView.Columns[1].Width = num;
            listView.Columns[2].Width = num;
            listView.Columns[3].Width = num * 4;
            listView.Columns[4].Width = num * 4;
            listView.Columns[5].Width = num * 4;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowseDatabase_Click(object sender, EventArgs e)
        {
            BrowseLoadDialog frm = new BrowseLoadDialog();
            // The dialog receives irGhu0naow through pd, the same object that supplies the message
            // box titles here.
            frm.Owner = this;
            frm.pd = this.irGhu0naow;
            frm.StartPosition = FormStartPosition.CenterScreen;
            // FormClosed fires while ShowDialog is still running, before the using block disposes
            // the dialog. That is why the dialog's properties can still be read here.
            frm.FormClosed += (dialog, args) =>
            {
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.jetSessionId = frm.Session;
                    // Database is read with .Value, so a dialog that closes with OK must have set
                    // it. Otherwise this line throws.
                    this.jetDatabaseId = frm.Database.Value;
                    // Cleared on each new load. LoadMailboxes sets it again if no mailboxes are
                    // found.
                    isPublicFolderDatabase = false;
                    this.edbFilePath = frm.SelectedFilePath;
                    // The status label shows a fixed prefix followed by the chosen path.
                    this.statusLabel.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(0x61a) + this.edbFilePath;
                    this.progressBar.Style = ProgressBarStyle.Marquee;
                    this.progressBar.MarqueeAnimationSpeed = 30;
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += new DoWorkEventHandler(this.LoadWorker_DoWork);
                    // The worker passes itself as the argument. DoWork hides the progress bar when
                    // the load ends; a load that throws is shown by LoadWorker_RunWorkerCompleted.
                    worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.LoadWorker_RunWorkerCompleted);
                    worker.RunWorkerAsync(worker);
                }
            };
            using (frm)
            {
                // The database is loaded on the worker after the dialog closes. This method
                // returns without waiting for the load.
                frm.ShowDialog();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a pool thread, so the control is normally reached through Invoke.
            // Invoke blocks until the UI thread has applied the change.
            if (this.progressBar.InvokeRequired)
            {
                this.progressBar.Invoke((MethodInvoker)delegate
                {
                    this.progressBar.Visible = true;
                });
            }
            else
            {
                this.progressBar.Visible = true;
            }

            // An exception escaping LoadDatabase ends DoWork before the bar is hidden;
            // LoadWorker_RunWorkerCompleted shows it and hides the bar.
            this.LoadDatabase();

            if (this.progressBar.InvokeRequired)
            {
                this.progressBar.Invoke((MethodInvoker)delegate
                {
                    this.progressBar.Visible = false;
                });
            }
            else
            {
                this.progressBar.Visible = false;
            }
        }

        /// <summary>
        /// A load that threw is shown and the progress bar hidden. The resume worker starts off
        /// the UI thread, so this also runs off it: the work goes through Invoke.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.progressBar.Visible = false;
                    MessageBox.Show(e.Error.Message, this.irGhu0naow.pd_title);
                });
            }
        }

        /// <summary>
        /// Clears names and fills it with a fixed set of strings, in array order. Several entries
        /// repeat the same lookup, so the list can hold duplicates. One entry is the same string
        /// used as the table-name separator above. Any exception, including a null list, is
        /// swallowed and leaves names as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FillFieldNames(ref List<string> names)
        {
            try
            {
                names.Clear();
                string[] strArray = new string[] { 
                    cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205926), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205934), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205944), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205952), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205960), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205968), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205976), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205984), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205992), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206000), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205968), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206008), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206016), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206024), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206032), 
                    cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206040), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205976), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206048), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206056), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206062), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206068), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206076), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206086), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206094), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(2030), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206102), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206110), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206118), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206124), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206130), 
                    cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206136), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206142), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206148), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206154), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206160), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206166), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206172), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206180), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206186), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206194), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206202), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206210), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206086), 
                    cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206216), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206224), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206234), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206242), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206248), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206254), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206260), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206266), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206272), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205888), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206280), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206286), 
                    cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206292), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206298), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206304), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206312), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206318), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206324), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206330), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206338), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206344), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206324), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206350), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206358), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206364), 
                    cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206370), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206376), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205944), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205952), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206382), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206390), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206398), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206254), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206404), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206412), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206418), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206426), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206432), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206440), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206426), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206448)
                 };
                foreach (string str in strArray)
                {
                    names.Add(str);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDatabase()
        {
            // ReadDatabasePageSize reads the page size from the file at edbFilePath. The first
            // version guess uses it: 8192 gives 2007 and 4096 gives 2003. Any other size keeps the
            // previous number.
            this.edbPageSize = ReadDatabasePageSize(this.edbFilePath);
            if (this.edbPageSize == 8192)
            {
                this.ExchangeServerVersionNumber = 2007;
            }
            else if (this.edbPageSize == 4096)
            {
                this.ExchangeServerVersionNumber = 2003;
            }
            // The file size is read from disk separately from the ESENT session opened by the
            // dialog.
            this.edbFileSize = new System.IO.FileInfo(this.edbFilePath).Length;
            FillFieldNames(ref this.specialCharacters);
            // LoadMailboxes assigns ExchangeServerVersionNumber again, so the guess above only
            // holds until that call begins.
            this.LoadMailboxes();
            // Set only if everything above returns without throwing. An exception leaves it
            // unchanged and ends up in LoadWorker_RunWorkerCompleted.
            this.databaseLoaded = true;
        }

        /// <summary>
        /// Picks the version from the page size and the entry read into tableNameLookup, reads the
        /// mailbox table, then updates the tree and the status text on the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadMailboxes()
        {
            this.RCmhDOiL6Q = false;
            this.AttachDatabaseAndMapTables();
            // The version falls back to 2003 before the layout checks. Only the 32768 branch can
            // raise it to 2010 or 2013.
            this.ExchangeServerVersionNumber = 2003;
            if (this.edbPageSize == 32768)
            {
                // The 2013 layout is chosen only when tableNameLookup exists and the entry's
                // value, as a string, equals its own key. A missing or different value falls
                // through to 2010.
                if ((this.tableNameLookup != null) && ((this.tableNameLookup[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914)] != null) && (this.tableNameLookup[cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914)].ToString() == cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205914))))
                {
                    this.is2013Layout = true;
                    this.is2010Layout = false;
                    this.ExchangeServerVersionNumber = 2013;
                }
                else
                {
                    this.is2010Layout = true;
                    this.is2013Layout = false;
                    this.ExchangeServerVersionNumber = 2010;
                }
            }
            // Both flags are assigned only in the 32768 branch. For any other page size they keep
            // the values they already had.
            if (!this.is2010Layout && !this.is2013Layout)
            {
                // On the older path, 8192 gives 2007. Every other size, including 4096, gives
                // 2003.
                if (this.edbPageSize == 8192)
                {
                    this.ExchangeServerVersionNumber = 2007;
                }
                else
                {
                    this.ExchangeServerVersionNumber = 2003;
                }
                // ReadMailboxTable picks its column set from ExchangeServerVersionNumber, which
                // has just been set above.
                this.ReadMailboxTable(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206454));

                // An empty mailbox result sets isPublicFolderDatabase. On this path ReadFolderTable runs whether or
                // not rows were found.
                if (this.mailboxDetailsList.Count == 0)
                {
                    isPublicFolderDatabase = true;
                }
                this.ReadFolderTable(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206472), "", "");
            }
            else if (is2010Layout)
            {
                this.ReadMailboxTable(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206454));
                // On the 2010 path the folder table is read only when no mailbox rows were found.
                // Otherwise the mailboxes are processed.
                if (this.mailboxDetailsList.Count == 0)
                {
                    isPublicFolderDatabase = true;
                    this.ReadFolderTable(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206472), "", "");
                }
                else
                {
                    this.ProcessMailBoxes(this.dgmhXHppbU);
                }
            }
            else if (is2013Layout)
            {
                this.ReadMailboxTable(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206454));
                if (this.mailboxDetailsList.Count == 0)
                {
                    isPublicFolderDatabase = true;
                    // The 2013 folder read uses a different table string and passes the same
                    // separator string used in the table-name checks.
                    this.ReadFolderTable(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206490), cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(205888), "");
                }
                else
                {
                    // The 2013 layout uses its own processing method but receives the same
                    // dgmhXHppbU argument as the 2010 path.
                    this.ProcessMailBoxes2013(this.dgmhXHppbU);
                }
            }

            // progressBar is on the form's UI thread, so its InvokeRequired tells whether the
            // tree-view work must also be marshalled there.
            if (progressBar.InvokeRequired)
            {
                progressBar.Invoke((MethodInvoker)delegate
                {

                    BuildFolderTree(this.folderTreeView, this.edbFilePath);
                });
            }
            else
            {
                BuildFolderTree(this.folderTreeView, this.edbFilePath);
            }


            // Set only after the tree is built, so the final status text appears once loading is
            // done.
            if (progressBar.InvokeRequired)
            {
                progressBar.Invoke((MethodInvoker)delegate
                {
                    this.statusLabel.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286);
                });
            }
            else
            {
                this.statusLabel.Text = cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(1286);
            }
        }

        /// <summary>
        /// Reads rows from tableName into the mailbox list. 2013 uses mailboxTableColumns2013 and
        /// every other version uses mailboxTableColumns. Every exception is swallowed, so
        /// LoadMailboxes sees whatever mailboxDetailsList held when the failure happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadMailboxTable(string tableName)
        {
            try
            {
                string[] fieldNames;
                List<Func<JET_SESID, JET_TABLEID, string>> columns = new List<Func<JET_SESID, JET_TABLEID, string>>();
                if (this.ExchangeServerVersionNumber == 2013)
                {
                    fieldNames = this.mailboxTableColumns2013;
                }
                else
                {
                    fieldNames = this.mailboxTableColumns;
                }

                JET_SESID session1 = this.jetSessionId;
                JET_DBID database2 = this.jetDatabaseId;

                object stream = null;
                Hashtable fieldTable = new Hashtable();
                // BuildColumnReaders fills columns with one reader delegate per found field,
                // through the ref parameters. The stream and fieldTable it also fills are not used
                // afterwards.
                this.BuildColumnReaders(session1, database2, tableName, fieldNames, ref columns, ref stream, ref fieldTable, false);
                // FillMailboxList runs the readers over the table's rows, using the same session
                // and database id the dialog opened.
                this.FillMailboxList(session1, database2, tableName, columns);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null for null input and an empty string for an empty array. Otherwise each byte
        /// is formatted with the same format string, in array order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToHex(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            // The capacity is two characters per byte, so three bytes reserve room for six.
            StringBuilder builder = new StringBuilder(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                builder.AppendFormat(cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206506), data[i]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads the first eight bytes as a signed 64-bit integer in the machine's byte order, then
        /// puts a fixed prefix in front. Bytes after the eighth are ignored. On a little-endian
        /// machine, 01 00 00 00 00 00 00 00 gives 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToInt64String(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            try
            {
                // BitConverter.ToInt64 throws when fewer than eight bytes are available. That
                // failure ends in the empty string returned below.
                return (cg7QiDlw6LxHmkOr9d.h3nKWheJhZoyRSsKrX.dwASLo7YBS(206522) + BitConverter.ToInt64(data, 0).ToString());
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Decodes the bytes as UTF-16 little-endian, two bytes per character. With the default
        /// decoder, a trailing odd byte becomes a replacement character rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToUnicodeString(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            // An empty array gives an empty string. The null check above keeps null input from
            // reaching GetString.
            return Encoding.Unicode.GetString(data);
        }

        /// <summary>
        /// Returns null for null input. Invalid UTF-8 sequences become replacement characters with
        /// the default decoder. The catch returns an empty string if decoding throws for any other
        /// reason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string BytesToUtf8String(byte[] data)
        {
            try
            {
                if (data == null)
                {
                    return null;
                }
                return Encoding.UTF8.GetString(data);
            }
            catch
            {
                return "";
            }
        }
    }
}
