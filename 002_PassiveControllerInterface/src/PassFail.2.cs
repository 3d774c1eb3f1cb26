/*
 * Shows a test result in a read-only, centred text box whose text and colours come from a
 * three-state enum. Both constructors apply a state through Set and then fix the box's behaviour
 * in InitProperties, and the parameterless one starts in the incomplete state.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PassiveControllerInterface
{
    public class PassFail : TextBox
    {
        public enum PassFailState
        {
            fail = 0,
            pass,
            incomplete
        }

        public PassFail() : base()
        {
            this.Set(PassFail.PassFailState.incomplete);
            this.InitProperties();
        }

        public PassFail(PassFailState state) : base()
        {
            this.Set(state);
            this.InitProperties();
        }

        /// <summary>
        /// Only pass and incomplete are tested explicitly; fail and any other cast value, such as
        /// (PassFailState)5, show red FAIL.
        /// </summary>
        public void Set(PassFailState state)
        {
            if (state == PassFailState.pass)
            {
                this.Text = "PASS";
                this.BackColor = Color.Green;
                this.ForeColor = Color.White;
            }
            else if (state == PassFailState.incomplete)
            {
                this.Text = "INCOMP.";
                this.BackColor = Color.Gold;
                this.ForeColor = Color.Black;
            }
            else
            {
                this.Text = "FAIL";
                this.BackColor = Color.Red;
                this.ForeColor = Color.White;
            }
        }
        /// <summary>
        /// ReadOnly and TabStop false keep the result as display only: it can't be edited or
        /// reached with Tab.
        /// </summary>
        private void InitProperties()
        {
            this.TextAlign = HorizontalAlignment.Center;
            this.ReadOnly = true;
            this.TabStop = false;
            this.Enabled = true;
        }
    }
}
