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
            P3UkeZ6U8E = "messages.txt";
        }

        void ExportDataexcel_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "messages.csv";
        }

        void ExportDatapst_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "messages.pst";
        }

        void ExportDataMSG_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "PstFile.msg";
        }

        void ExportDataHTML_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "Outlook.htm";
        }

        void ExportDataMHTML_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "Outlook.mhtml";
        }

        void ExportDatapdf_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "Outlook.pdf";
        }

        void ExportDataeml_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "messages.eml";
        }

        void ExportDataOther_Click(object o, EventArgs s)
        {
            P3UkeZ6U8E = "messages.dat";
        }

        void ExportFormat_SelectedIndexChanged(object o, EventArgs s)
        {
            // A SelectedIndex of -1 means nothing is selected, so the last chosen file name is
            // kept.
            if (IwSk0CTAeq.SelectedIndex == -1)
                return;
            switch (IwSk0CTAeq.Text)
            {
                case "Text":
                    P3UkeZ6U8E = "messages.txt";
                    break;
                case "Excel":
                    P3UkeZ6U8E = "messages.csv";
                    break;
                case "Pst":
                    P3UkeZ6U8E = "messages.pst";
                    break;
                case "MSG":
                    P3UkeZ6U8E = "PstFile.msg";
                    break;
                case "HTML":
                    P3UkeZ6U8E = "Outlook.htm";
                    break;
                case "MHTML":
                    P3UkeZ6U8E = "Outlook.mhtml";
                    break;
                case "PDF":
                    P3UkeZ6U8E = "Outlook.pdf";
                    break;
                // Any unlisted entry falls back to the text file name, so the name is never left
                // unset by this handler.
                default:
                    P3UkeZ6U8E = "messages.txt";
                    break;
            }
        }
        
        private static bool IsIdeographChar(char o)
        {
            return o >= 0xF900 && o <= 0xFA2D;
        }

        private void CollectSavingMailboxes()
        {
            // This button stays disabled until ResetProgress enables it again.
            this.BtnStart.Enabled = false;

            this.BtnStop.Text = "...";

            // The public folder store is exported as a single pseudo-mailbox with ID "0", and
            // returning here skips the checked-mailbox scan.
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
                // A fully checked mailbox is added once, and continue keeps the child count from
                // running for it.
                if (mailboxdetails.MailBoxTreeNode.Checked)
                {
                    lstExMailBoxDetails.Add(mailboxdetails);
                    continue;
                }
                else
                {
                    // A mailbox with only some checked folders is still exported.
                    if (getItemCount(mailboxdetails.MailBoxTreeNode.Nodes) > 0)
                        lstExMailBoxDetails.Add(mailboxdetails);
                }
            }
        }

        private void InitFolderProgress()
        {
            // The folder bar advances one step per folder.
            this.ProgBarEDBLogCount.Maximum = AllMailboxFolderTreeList.Count;
        }

        private static string GetFolderName(ExMailBoxFolderTreeClass mailboxfoldertree)
        {
            return mailboxfoldertree.FOLDER_NAME;
        }

        void ShowBuildingProgress()
        {
            // Marquee is used because the message total is not known until loading finishes.
            this.v82knkweja.Style = ProgressBarStyle.Marquee;

            this.tHxkmlumCo.AddObject(i5EYtvngUn);
            this.tHxkmlumCo.SelectObject(i5EYtvngUn);
            // Scrolls to the row just added at the end of the list.
            this.tHxkmlumCo.EnsureVisible(this.tHxkmlumCo.GetItemCount() - 1);
            this.LBLMailboxlist.Text = "Building message content";
        }

        private void ShowInsertingProgress()
        {
            this.v82knkweja.Style = ProgressBarStyle.Blocks;
            this.LBLMailboxlist.Text = "Inserting message content";
        }

        private void UpdateLoadedMessageCount()
        {
            // The bar's Maximum follows the loaded message count, so inserting progress can run
            // from 0 to that count.
            this.v82knkweja.Maximum = noCkQsFVb8.Count;
            i5EYtvngUn.loaded_message_count = noCkQsFVb8.Count;
            this.tHxkmlumCo.RefreshObject(i5EYtvngUn);
        }

        private void ResetProgress()
        {
            this.v82knkweja.Value = 0;
            this.ProgBarEDBLogCount.Value = 0;
            this.BtnStop.Text = "Calcel";
            this.BtnStart.Enabled = true;
        }

        void CloseForm()
        {
            this.Close();
        }
    }
}
