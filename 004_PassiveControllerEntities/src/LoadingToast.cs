using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerEntities
{
    /// <summary>
    /// A small bordered panel with one line of text, which a form centres over itself while a slow
    /// controller operation runs and removes when it ends.
    /// </summary>
    public class LoadingToast : UserControl
    {
        private readonly Label lblMessage;

        public LoadingToast(string text)
        {
            lblMessage = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold),
            };
            Controls.Add(lblMessage);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;
            Size = new Size(300, 80);
            Text = text;
        }

        public override string Text
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }
    }
}
