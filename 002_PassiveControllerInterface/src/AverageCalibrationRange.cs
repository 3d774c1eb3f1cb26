/*
 * Stores a labelled integer reading with double limits and reports, and caches in WithinRange,
 * whether the reading lies inside them.
 */
namespace PassiveControllerInterface
{
    public class AverageCalibrationRange
    {
        public double min;
        public double max;
        public int readvalue;
        public string parameterString;
        public bool WithinRange;
        public AverageCalibrationRange()
        {
            parameterString = string.Empty;
            min = 0;
            max = 0;
            readvalue = 0;
            WithinRange = false;
        }
        public AverageCalibrationRange(string parameterString, double min, double max, int readvalue) 
        {
            this.parameterString = parameterString;
            this.min = min;
            this.max = max;
            this.readvalue = readvalue;
            // WithinRange stays false until CheckRange runs, even if the reading is already in
            // range.
            WithinRange = false;
        }
        public bool CheckRange()
        {
            // Both limits are inclusive: with min 1.5 and max 3, a reading of 3 passes and 1
            // fails.
            if (readvalue < min || readvalue > max) 
            {
                WithinRange = false;
            }
            else
            { 
                WithinRange = true;
            }
            return WithinRange;
        }
        
    }
}
