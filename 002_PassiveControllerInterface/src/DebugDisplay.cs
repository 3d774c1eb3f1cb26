/*
 * The notice the main window shows while the controller reports the debug control mode.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public class DebugDisplay : UserControl
    {
        private readonly Label lblNotice;

        public DebugDisplay()
        {
            lblNotice = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold),
                ForeColor = Color.White,
                BackColor = Color.DarkOrange,
                Text = "DEBUG MODE",
            };
            Controls.Add(lblNotice);
            Size = new Size(200, 30);
        }
    }
}
