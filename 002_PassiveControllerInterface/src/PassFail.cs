/*
 * A read-only, centered text box that shows a test step's outcome as PASS on green, FAIL on red or
 * INCOMP. on gold; Set can be called again at any time to change it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public class PassFail : TextBox
    {
        public PassFail()
        {
            Set(PassFailState.incomplete);
            InitProperties();
        }

        public PassFail(PassFailState state)
        {
            Set(state);
            InitProperties();
        }

        public void Set(PassFailState state)
        {
            // Any state other than pass or incomplete, including an undefined enum value, falls
            // through to FAIL.
            if (state == PassFailState.pass)
            {
                Text = "PASS";

                BackColor = Color.Green;
                ForeColor = Color.White;
            }

            else if (state == PassFailState.incomplete)
            {
                Text = "INCOMP.";

                BackColor = Color.Gold;
                ForeColor = Color.Black;
            }

            else
            {
                Text = "FAIL";

                BackColor = Color.Red;
                ForeColor = Color.White;
            }
        }

        private void InitProperties()
        {
            TextAlign = HorizontalAlignment.Center;
            ReadOnly = true;
            TabStop = false;
            Enabled = true;
        }

        /// <summary>
        /// fail is the first member, so default(PassFailState) is fail, even though the
        /// parameterless constructor starts at incomplete.
        /// </summary>
        public enum PassFailState
        {
            fail,
            pass,
            incomplete,
            preTest
        }
    }
}
