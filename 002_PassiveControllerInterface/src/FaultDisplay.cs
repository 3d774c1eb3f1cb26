using PassiveControllerEntities;
using System.Linq;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    /// <summary>
    /// A control to display a fault record
    /// </summary>
    public partial class FaultDisplay : UserControl
    {
        private Fault fault;

        /// <summary>
        /// Create a new Fault display panel
        /// </summary>
        public FaultDisplay(Fault fault)
        {
            // fault must not be null, since its fields are read straight away. Setting Message
            // also rewraps the description for the tooltip.
            InitializeComponent();
            this.fault = fault;
            FaultName = fault.title;
            Message = fault.description;
            tbxFaultStatus.BackColor = fault.faultColor;
            tbxFaultStatus.ForeColor = fault.textColor;
        }

        /// <summary>
        /// Create a blank fault display, since us industrial programmers have to make sure everything
        /// we make can be used correctly from the visual editor.
        /// </summary>
        public FaultDisplay()
        {
            // Left with the designer defaults, a red "FAULTED" panel with no tooltip.
            InitializeComponent();
        }

        /// <summary>
        /// String used in the fault display tooltip
        /// </summary>
        public string Message
        {
            get { return ttpHoverText.GetToolTip(this); }
            set {
                string toSet = "";
                int charCount = 0;
                // value must not be null. charCount counts characters since the last line break.
                // The first space after 100 characters becomes a newline. With no such space, the
                // 111th character is pushed onto a new line after a hyphen, so a 250-character
                // unbroken word splits after 110 and 220 characters.
                foreach (char chr in value.ToArray())
                {
                    charCount++;
                    if(chr == '\n')
                    {
                        // A newline already in the text resets the count, so existing lines are
                        // measured on their own.
                        charCount = 0;
                    }
                    if (charCount > 100 && chr == ' ')
                    {
                        toSet += "\n"; //add a new line instead of a space if we go
                        //over 100 characters
                        charCount = 0;
                    }
                    else if (charCount > 110)
                    {
                        toSet += "-\n" + chr.ToString(); //add a hyphen and a new line if we go over
                        //110 characters
                        charCount = 1;
                    }
                    else
                    {
                        toSet += chr.ToString();
                    }
                }


                // The tooltip is set on both the panel and the docked text box, because the text
                // box fills the panel and would otherwise receive all hovers. The getter reads it
                // back from the panel, so it returns the wrapped text.
                ttpHoverText.SetToolTip(this, toSet);
                ttpHoverText.SetToolTip(tbxFaultStatus, toSet);
            }
        }

        /// <summary>
        /// String with fault title displayed in the panel
        /// </summary>
        public string FaultName
        {
            get { return tbxFaultStatus.Text; }
            set { tbxFaultStatus.Text = value; }
        }

        /// <summary>
        /// clean up this panel
        /// </summary>
        /// <param name="disposing">are we disposing of the panel?</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
