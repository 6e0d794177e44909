/*
 * A fixed-size notice that reports an evaluation copy, using the title and version from pd when it
 * loads; its single OK button closes it with OK.
 */
using System.Windows.Forms;

namespace ExchangeMailBoxRecovery
{
    /// <summary>Tells the user that this copy runs as an evaluation copy of the product.</summary>
    public class EvaluationsDlg : Form
    {
        private readonly Label messageLabel = new Label();
        private readonly Button okButton = new Button();

        public Product pd { get; set; }

        public EvaluationsDlg()
        {
            this.ClientSize = new System.Drawing.Size(360, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.messageLabel.SetBounds(12, 12, 336, 56);
            this.okButton.SetBounds(260, 76, 88, 24);
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.Controls.AddRange(new Control[] { messageLabel, okButton });
            this.AcceptButton = okButton;
            // pd must be set before the form is shown, because this handler reads its title and
            // version with no null check.
            this.Load += (sender, e) =>
            {
                this.Text = pd.pd_title;
                this.messageLabel.Text = pd.pd_title + " " + pd.pd_version + ": evaluation copy.";
            };
        }
    }
}
