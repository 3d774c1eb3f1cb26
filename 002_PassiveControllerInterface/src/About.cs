/*
 * The Help -> About window: the program's name and version.
 */
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + Application.ProductVersion;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
