/*
 * Chooses the export file name for the save form and updates its progress display. The menu click
 * handlers and the format combo box each set the shared exportFileName to a default name whose
 * extension matches the chosen format. CollectSavingMailboxes disables Start and fills
 * lstExMailBoxDetails with the mailboxes to save. The progress helpers share objSavingLogProgress:
 * ShowBuildingProgress adds it as a row in the mailbox list, UpdateLoadedMessageCount refreshes
 * it, and ResetProgress zeroes both bars and re-enables Start.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Microsoft.Isam.Esent.Interop;
using Microsoft.Isam.Esent.Interop.Vista;
using ExchangeMailBoxRecovery;

namespace ExchangeMailBoxRecovery
{
    public partial class SaveMailbox : Form
    {
        void ExportDatatxt_Click(object o, EventArgs s)
        {
            exportFileName = "messages.txt";
        }

        void ExportDataexcel_Click(object o, EventArgs s)
        {
            exportFileName = "messages.csv";
        }

        void ExportDatapst_Click(object o, EventArgs s)
        {
            exportFileName = "messages.pst";
        }

        void ExportDataMSG_Click(object o, EventArgs s)
        {
            exportFileName = "PstFile.msg";
        }

        void ExportDataHTML_Click(object o, EventArgs s)
        {
            exportFileName = "Outlook.htm";
        }

        void ExportDataMHTML_Click(object o, EventArgs s)
        {
            exportFileName = "Outlook.mhtml";
        }

        void ExportDatapdf_Click(object o, EventArgs s)
        {
            exportFileName = "Outlook.pdf";
        }

        void ExportDataeml_Click(object o, EventArgs s)
        {
            exportFileName = "messages.eml";
        }

        void ExportDataOther_Click(object o, EventArgs s)
        {
            exportFileName = "messages.dat";
        }

        void ExportFormat_SelectedIndexChanged(object o, EventArgs s)
        {
            // Returns early when nothing is selected (index -1), so exportFileName keeps its
            // previous value rather than falling to the default.
            if (exportFormatComboBox.SelectedIndex == -1)
                return;
            switch (exportFormatComboBox.Text)
            {
                case "Text":
                    exportFileName = "messages.txt";
                    break;
                case "Excel":
                    exportFileName = "messages.csv";
                    break;
                case "Pst":
                    exportFileName = "messages.pst";
                    break;
                case "MSG":
                    exportFileName = "PstFile.msg";
                    break;
                case "HTML":
                    exportFileName = "Outlook.htm";
                    break;
                case "MHTML":
                    exportFileName = "Outlook.mhtml";
                    break;
                case "PDF":
                    exportFileName = "Outlook.pdf";
                    break;
                // Any label not matched above falls back to the text export name, so
                // exportFileName always ends up with some value once an item is selected.
                default:
                    exportFileName = "messages.txt";
                    break;
            }
        }
        
        /// <summary>
        /// True only for code points from U+F900 to U+FA2D, both ends included; for example, U+FA2E
        /// returns false.
        /// </summary>
        private static bool IsIdeographChar(char o)
        {
            return o >= 0xF900 && o <= 0xFA2D;
        }

        /// <summary>
        /// Appends to lstExMailBoxDetails and does not clear it first, so earlier entries stay in
        /// the list.
        /// </summary>
        private void CollectSavingMailboxes()
        {
            this.BtnStart.Enabled = false;

            this.BtnStop.Text = "...";

            // A public folder database is stored as one synthetic entry with ID "0" and is added
            // without looking at the tree, so checkbox state plays no part here.
            if (ispubdb)
            {
                var mailboxdetails = new ExMailBoxDetailsClass();
                mailboxdetails.MailBoxID = "0";
                mailboxdetails.MailBoxName = "Public Folder";
                mailboxdetails.MailBoxShortName = "Public Folder";
                lstExMailBoxDetails.Add(mailboxdetails);
                return;
            }
            
            foreach (var mailboxdetails in AllMailBoxDetails)
            {
                // A checked mailbox node is taken whole; continue skips the leaf count, which is
                // only needed for unchecked nodes.
                if (mailboxdetails.MailBoxTreeNode.Checked)
                {
                    lstExMailBoxDetails.Add(mailboxdetails);
                    continue;
                }
                else
                {
                    // An unchecked mailbox is still saved when CountCheckedLeafNodes reports at
                    // least one checked node below it.
                    if (CountCheckedLeafNodes(mailboxdetails.MailBoxTreeNode.Nodes) > 0)
                        lstExMailBoxDetails.Add(mailboxdetails);
                }
            }
        }

        private void InitFolderProgress()
        {
            // One progress step per folder in AllMailboxFolderTreeList.
            this.pbarMailFolderList.Maximum = AllMailboxFolderTreeList.Count;
        }

        private static string GetFolderName(ExMailBoxFolderTreeClass mailboxfoldertree)
        {
            return mailboxfoldertree.FOLDER_NAME;
        }

        void ShowBuildingProgress()
        {
            // Marquee style is used because the message total is not known until
            // UpdateLoadedMessageCount sets Maximum.
            this.pbarMailBoxMessageList.Style = ProgressBarStyle.Marquee;

            this.LVwMailboxlist.AddObject(objSavingLogProgress);
            this.LVwMailboxlist.SelectObject(objSavingLogProgress);
            // Scrolls to the last row of the list view.
            this.LVwMailboxlist.EnsureVisible(this.LVwMailboxlist.GetItemCount() - 1);
            this.LBLMailboxlist.Text = "Building message content";
        }

        private void ShowInsertingProgress()
        {
            // Blocks style lets Value show real progress against the Maximum that
            // UpdateLoadedMessageCount set.
            this.pbarMailBoxMessageList.Style = ProgressBarStyle.Blocks;
            this.LBLMailboxlist.Text = "Inserting message content";
        }

        private void UpdateLoadedMessageCount()
        {
            // The bar maximum and the logged count both come from sMessagesHeaderList.Count at
            // this moment; RefreshObject then redraws the row so the new count appears.
            this.pbarMailBoxMessageList.Maximum = sMessagesHeaderList.Count;
            objSavingLogProgress.loaded_message_count = sMessagesHeaderList.Count;
            this.LVwMailboxlist.RefreshObject(objSavingLogProgress);
        }

        private void ResetProgress()
        {
            // Both bars go back to zero, and Start is enabled again after CollectSavingMailboxes
            // disabled it.
            this.pbarMailBoxMessageList.Value = 0;
            this.pbarMailFolderList.Value = 0;
            this.BtnStop.Text = "Calcel";
            this.BtnStart.Enabled = true;
        }

        void CloseForm()
        {
            this.Close();
        }
    }
}
