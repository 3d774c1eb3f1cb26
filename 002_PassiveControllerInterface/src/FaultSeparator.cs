/*
 * The heading of one group in the main window's fault list (Filter, Filter Line, Filter Load):
 * a bold caption as wide as a FaultDisplay, placed in flwFaults above the group's entries.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public class FaultSeparator : UserControl
    {
        private readonly Label lblTitle;

        public FaultSeparator(string title)
        {
            lblTitle = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.BottomLeft,
                Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold),
                Text = title,
            };
            Controls.Add(lblTitle);
            Size = new Size(217, 22);
        }

        public override string Text
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }
    }
}
