/*
 * Modal password prompt. ShowDialog(message) puts the message in the label and shows the form
 * modally. OK, or Enter through AcceptButton, copies the typed text into ReturnValue and closes
 * with DialogResult.OK. Cancel, or Escape, closes with DialogResult.Cancel. CloseOrCancelFlag
 * becomes true on every close, OK included, so DialogResult is what separates the two outcomes.
 */
using System;
using System.Windows.Forms;

namespace PassiveControllerEntities 
{
    public partial class Enter_Engineering_Password : Form
    {
        public Boolean CloseOrCancelFlag { get; private set; }
        public string ReturnValue { get; set; }
        public string EngineeringMessage { get; set; }

        public Enter_Engineering_Password()
        {
            InitializeComponent();
            CloseOrCancelFlag = false;
        }
        public Enter_Engineering_Password(string title)
        {
            InitializeComponent();
            this.Text = title;
        }

        /// <summary>
        /// Blocks until the form closes and returns nothing, so the caller reads DialogResult and
        /// ReturnValue afterwards.
        /// </summary>
        public void ShowDialog(string EngineeringMessage)
        {
            lblEngineeringMessage.Text = EngineeringMessage;
            this.ShowDialog();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.ReturnValue = txtPassword.Text;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            CloseOrCancelFlag = true;
        }

        private void Enter_Engineering_Password_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseOrCancelFlag = true;
        }
    }
}
