/*
 * Holds one calibration reading together with the bounds it must fall within, and keeps the result
 * of the latest bounds check in a public flag that starts out false.
 */
using PassiveControllerData;
using PassiveControllerEntities;
using ParameterManager;
using static PassiveControllerEntities.ParameterRange;

namespace PassiveControllerInterface
{
    public class AverageCalibrationRange
    {
        public double min;
        public double max;
        /// <summary>
        /// An integer reading compared against double bounds; it is widened to double for the
        /// comparison in CheckRange.
        /// </summary>
        public int readvalue;
        /// <summary>
        /// one parameter is an string (not the actual parameter enum name as parameter has to be modified for some modes)
        /// </summary>
        public string parameterString;
        public bool WithinRange;

        public AverageCalibrationRange()
        {
            this.parameterString = string.Empty;
            this.min = 0;
            this.max = 0;
            this.readvalue = 0;
            WithinRange = false;
        }

        public AverageCalibrationRange(string parameterString, double min, double max, int readvalue)
        {
            this.parameterString = parameterString;
            this.min = min;
            this.max = max;
            this.readvalue = readvalue;
            WithinRange = false;
        }

        /// <summary>
        /// The bounds are inclusive: with min 10 and max 20, a readvalue of 20 sets WithinRange
        /// true and 21 sets it false. WithinRange keeps its false start value until this is called.
        /// </summary>
        public bool CheckRange()
        {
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
