using System;
using System.Windows.Forms;
using ParameterManager;

namespace PassiveControllerInterface
{
    /// <summary>
    /// This class was created to extend the standard .Net TextBox control.
    /// The purpose is to allow ample time to fill in a text field before
    /// triggering a text changed event.
    /// You will want to set the DelayedTextChangedTimeout property
    /// To whatever is approriate for how you want it to time out.
    /// The lastInput will return the text that was put in the box and will
    /// make it easier to tell a pause after entering the necessary data
    /// </summary>
    public class ExtendedTextBox : TextBox
    {
        /// <summary>
        /// Created lazily on the first text change, and recreated whenever
        /// DelayedTextChangedTimeout differs from its Interval.
        /// </summary>
        private System.Windows.Forms.Timer delayedTextChangedTimer;

        /// <summary>
        /// This event occurs when the timer for a specified amount of time since an
        /// update in the text box
        /// </summary>
        public event EventHandler DelayedTextChanged;

        /// <summary>
        /// Determines the amount of time since last typed before a periodic
        /// PeriodicTimeout event occurs
        /// </summary>
        public int DelayedTextChangedTimeout { get; set; }

        /// <summary>
        /// Linked Parameter assocaited with the expected Focus Lost action
        /// Used with a action focus lost event
        /// </summary>
        public String LinkedParameter { get; set; }

        /// <summary>
        /// Used for the Dependent Value Textbox Control Specificatlly.
        /// </summary>
        public String SecondaryLinkedParameter { get; set; }

        /// <summary>
        /// The time that the text box will allow to go after the text
        /// has not changed before triggering the periodic timeout when
        /// running a delayed text change event. (Set in milliseconds)
        /// </summary>
        private readonly int defaultTimeoutPeroid = 4000;
        /** Description of defaultText: Default Text
	    */
        private readonly String defaultText = "";

        /// <summary>
        /// Default linked parameter value.  Ideally should be none
        /// </summary>
        private readonly String defaultLinkedParameter = ParamMap.USER_STATE;

        /// <summary>
        /// Default Constructer
        /// </summary>
        public ExtendedTextBox()
            : base()
        {
            // Assigning Text through the override calls OnTextChanged, so a default-constructed
            // box already has the delay timer running and raises DelayedTextChanged once after
            // 4000 ms.
            DelayedTextChangedTimeout = defaultTimeoutPeroid;
            this.Text = defaultText;
            LinkedParameter = defaultLinkedParameter;
            SecondaryLinkedParameter = defaultLinkedParameter;
        }

        /// <summary>
        /// Dispose of all elements of this object.
        /// </summary>
        /// <param name="disposing">Triggering disposal or cleanup action</param>
        protected override void Dispose(bool disposing)
        {
            // The timer is stopped on both disposal paths so it cannot tick on a disposed control.
            // Only the disposing path releases it.
            if (delayedTextChangedTimer != null)
            {
                delayedTextChangedTimer.Stop();
                if (disposing)
                {
                    delayedTextChangedTimer.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adjustment to the text property set, to allow the text changed event
        /// to be fired when the property is set.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // The base setter already raises TextChanged when the value differs. This extra
                // call makes every assignment, even one with identical text, restart the delay, so
                // a changed value can raise TextChanged twice.
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Allow easy checking if the textbox currently contains the default text
        /// </summary>
        public bool TextBoxIsShowingDefaultText()
        {
            // defaultText is empty, so this is true whenever the box holds no text.
            if (String.Equals(Text, defaultText))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is everything that gets run when the textbox fires an event
        ///(which it does each time new text shows up in it)
        /// </summary>
        protected virtual void OnDelayedTextChanged(EventArgs e)
        {
            if (DelayedTextChanged != null)
            {
                DelayedTextChanged(this, e);
            }
        }

        /// <summary>
        /// Adjustment to runthe intialize DelayedTextChanged event when ever the default
        /// Is run.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            //call the initialize delayedTextChanged 
            InitializeDelayedTextChangedEvent();
            base.OnTextChanged(e);
        }

        private void InitializeDelayedTextChangedEvent()
        {
            // we only want one inflight timeout at a time, so stop the previous one if it exists
            if (delayedTextChangedTimer != null)
            {
                // Stopping and then restarting the timer is what makes the event fire only after
                // typing pauses. Each keystroke pushes the deadline back by a full timeout.
                delayedTextChangedTimer.Stop();
            }

            // if there's no existing timer, or the setting for the timeout has changed, then create a new one
            if (delayedTextChangedTimer == null ||
                delayedTextChangedTimer.Interval != DelayedTextChangedTimeout)
            {
                // A replaced timer is detached from the tick handler and disposed.
                if (delayedTextChangedTimer != null)
                {
                    delayedTextChangedTimer.Tick -= HandleDelayedTextChangedTimerTick;
                    delayedTextChangedTimer.Dispose();
                }
                delayedTextChangedTimer = new Timer();
                delayedTextChangedTimer.Tick += new EventHandler(HandleDelayedTextChangedTimerTick);
                delayedTextChangedTimer.Interval = DelayedTextChangedTimeout;
            }

            // start the timer that will fire the periodic timeout event when it's complete
            // the timer will be cancelled and restarted every time the text is changed.
            delayedTextChangedTimer.Start();
        }

        /// <summary>
        /// Set actions for the delayed text value for this element
        /// </summary>
        private void HandleDelayedTextChangedTimerTick(Object sender, EventArgs e)
        {
            (sender as Timer).Stop();
            // The timer is stopped first, so the event fires once per pause rather than once every
            // interval.
            OnDelayedTextChanged(EventArgs.Empty);
        }
    }
}
