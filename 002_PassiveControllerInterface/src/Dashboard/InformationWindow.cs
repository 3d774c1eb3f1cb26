using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PassiveControllerInterface.Dashboard
{
    /// <summary>
    /// An alert panel that the calibration screens place over themselves: the subject as its
    /// title, the message, the alert image beside them and an OK button that removes the panel.
    /// A missing image leaves the picture empty.
    /// </summary>
    public class InformationWindow : UserControl
    {
        private readonly Label lblSubject;
        private readonly Label lblMessage;
        private readonly PictureBox picAlert;
        private readonly Button btnOk;

        public InformationWindow(string subject, string message, string imagePath)
        {
            Size = new Size(600, 300);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;

            picAlert = new PictureBox { Location = new Point(15, 15), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
            lblSubject = new Label { Location = new Point(95, 15), Size = new Size(490, 30), Font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold), Text = subject };
            lblMessage = new Label { Location = new Point(95, 55), Size = new Size(490, 185), Font = new Font(FontFamily.GenericSansSerif, 11F), Text = message };
            btnOk = new Button { Location = new Point(490, 255), Size = new Size(95, 30), Text = "OK" };
            btnOk.Click += (sender, e) => { Parent?.Controls.Remove(this); Dispose(); };
            Controls.AddRange(new Control[] { picAlert, lblSubject, lblMessage, btnOk });

            try
            {
                using (FileStream stream = File.OpenRead(imagePath))
                {
                    picAlert.Image = new Bitmap(Image.FromStream(stream));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public override string Text
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }
    }
}
