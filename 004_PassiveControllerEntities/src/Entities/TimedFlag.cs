/*
 * Wraps a public bool that converts implicitly to and from bool, so a TimedFlag can be used in
 * conditions and assignments. An elapsed-timer handler resets the flag to false.
 */
namespace Entities
{
    public class TimedFlag
    {
        public bool flag;

        System.Timers.Timer timer;

        public TimedFlag()
        { }

        public TimedFlag(bool flag)
        {
            this.flag = flag;
        }

        /// <summary>
        /// Reads tf.flag, so converting a null TimedFlag throws NullReferenceException.
        /// </summary>
        public static implicit operator bool(TimedFlag tf)
        {
            return tf.isTrue();
        }

        private bool isTrue()
        {
            return this.flag;
        }

        private void TimerElapsedEventHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.flag = false;
        }

        /// <summary>
        /// Each conversion from bool builds a new instance.
        /// </summary>
        public static implicit operator TimedFlag(bool flag)
        {
            return (new TimedFlag(flag));
        }
    }
}
