using System;
using System.Collections.Generic;
using System.Linq;

namespace PicoScope
{
    //Pico Math does all the necessary calculations, being for this specific case: FFT, Harmonics and THD
    public static class WaveformMath
    {
        //Does a FFT based off the PPC and the signal
        public static bool DoFFT(double pointsPerCycle, double[] signal, out double[] spectrumResult, out double[] phaseAngleResult)
        {
            // Room for 51 harmonics; index 0 is the fundamental, which is bin K = 1.
            spectrumResult = new double[51];
            phaseAngleResult = new double[51];

            // Needs at least one full cycle of samples.
            if (signal.Length < pointsPerCycle)
            {
                return false;
            }

            // A fractional points-per-cycle value is truncated, so the window is not an exact
            // whole cycle.
            int arraySize = (int)pointsPerCycle;
            int numberOfPointsToLookAt = arraySize;

            double[] Dr = new double[52], Di = new double[52]; // det real and det implex parts
            _ = new double[numberOfPointsToLookAt]; // test arrays

            // Bin K is K cycles across the window; for example 200 points gives 2π/200 per sample
            // for the fundamental.
            double angstep = (2 * Math.PI) / (double)(arraySize);

            for (int K = 1; K <= 51; K++)
            {
                double Ang = (double)K * angstep;

                for (int N = 0; N < arraySize; N++)
                {
                    // Indexes Dr and Di by K up to 51, so both hold 52 entries.
                    Dr[K] = Dr[K] + signal[N] * Math.Cos(Ang * N);   // real Part
                    Di[K] = Di[K] + signal[N] * Math.Sin(Ang * N);
                }

                // Sum over N then divided by N gives half the peak amplitude, so a sine with peak
                // A gives A/2 here.
                spectrumResult[K - 1] = Math.Sqrt((Dr[K] * Dr[K]) + (Di[K] * Di[K])) / (arraySize);
                // Atan2 keeps quadrant and sign, giving -180 to 180 degrees.
                phaseAngleResult[K - 1] = 180 * Math.Atan2(Di[K], Dr[K]) / Math.PI;
            }

            // A near-zero fundamental means no usable signal, and the ratios computed from it
            // would blow up.
            if (spectrumResult[0] < 0.000001)
            {
                return false;
            }

            // work out RMS components by dividing by Sqrt 2   
            for (int K = 1; K <= 51; K++)
            {
                // Half the peak times √2 gives peak/√2, the RMS; for example A = 10 gives 5 ×
                // 1.414 ≈ 7.07.
                spectrumResult[K - 1] = Math.Sqrt(2) * (spectrumResult[K - 1]);
            }

            return true;
        }

        //Calculates the Percentage from the FFT and its respective value across the entire range
        public static int PercentFundamental(double[] channelFFT, out double[] channelPercFund, int ARRAY_SIZE)
        {
            channelPercFund = new double[ARRAY_SIZE];
            // The fundamental is checked before the length, so an empty array throws rather than
            // returning -1.
            if (channelFFT[0] == 0 || channelFFT.Length != ARRAY_SIZE)
            {
                return -1;
            }
            for (int i = 0; i < ARRAY_SIZE; i++)
            {
                // Gives a ratio, not a percentage; the fundamental comes out as exactly 1.
                channelPercFund[i] = (double)(channelFFT[i] / (double)channelFFT[0]);
            }
            return 0;
        }

        //Value obtained by squaring and adding all percentage values in the referenced lists
        public static int ChannelRMSValue(double[] channelFFT, out double channelRMS, int ARRAY_SIZE)
        {
            double total = 0;
            channelRMS = 0;
            if (channelFFT.Length != ARRAY_SIZE)
            {
                return -1;
            }
            for (int i = 0; i < ARRAY_SIZE; i++)
            {
                total = total + Math.Pow(channelFFT[i], 2);
            }

            // The square root of the sum of squared harmonic RMS values, fundamental included.
            channelRMS = Math.Sqrt(total);

            return 0;
        }

        //Value obtained by squaring and adding all percentage values in the referenced lists BESIDE THE FUNDAMENTAL!
        public static int HarmonicRMSValue(double[] data, out double harmonicRMS, int ARRAY_SIZE)
        {
            double total = 0;
            harmonicRMS = 0;
            if (data.Length != ARRAY_SIZE)
            {
                return -1;
            }

            // Starts at 1 to leave out the fundamental.
            for (int i = 1; i < ARRAY_SIZE; i++)
            {
                total += Math.Pow(data[i], 2);
            }

            harmonicRMS = Math.Sqrt(total);
            return 0;
        }

        //The THD Calculation, this the formule used (Sqrt(Sum of the respective harmonic^2)/fundamental)*100
        public static double THDCalculation(double[] channelFFT)
        {
            double total = 0;

            // Returns 0 instead of dividing by zero.
            if (0 == channelFFT[0])
            {
                return 0;
            }
            // working out THD components by dividing by stored current

            for (int i = 1; i < channelFFT.Length; i++)
            {
                total += Math.Pow(channelFFT[i], 2);
            }

            // For example, harmonics 3 and 4 over a fundamental of 100 give √(9 + 16) / 100 × 100
            // = 5%.
            return (Math.Sqrt(total) / channelFFT[0]) * 100;
        }

        //Obtains the three phase voltage imbalance and the respective lowest rms, then gets the voltage imbalance and
        //outs the lowest rms calculated
        public static double ThreePhaseVoltageImbalanceCalculation(double Ch1Rms, double Ch2Rms, double Ch3Rms, out double LowestRms)
        {
            // If all three inputs are 0 the result below is NaN (0/0).
            double averageVoltage = (Ch1Rms + Ch2Rms + Ch3Rms) / 3;
            LowestRms = 0;
            List<double> temp = new List<double>
            {
                Math.Abs(Ch1Rms - averageVoltage),
                Math.Abs(Ch2Rms - averageVoltage),
                Math.Abs(Ch3Rms - averageVoltage),
            };

            // The lowest of the three phase RMS values.
            LowestRms = Math.Min(Ch1Rms, Math.Min(Ch2Rms, Ch3Rms));

            // Largest deviation from the average as a percent of the average; for example 230, 220
            // and 240 give 10/230 × 100 ≈ 4.35%.
            return 100 * (temp.Max() / averageVoltage);
        }

        //Checks that the three phase voltage is within range between 200V
        public static bool CheckThreePhaseVoltageIsWithinRange(double voltageRms)
        {
            // Strictly greater, so exactly 200 counts as out of range.
            if (voltageRms > 200)
            {
                return true;
            }
            return false;
        }

        //Check that the first harmonic of 50Hz (or at least to account for the offset of 0.5/.95 for safe measures)
        public static bool CheckThreePhaseVoltageIsNotHarmonic(double Harmonic1st)
        {
            // Expects a value near 1, such as the fundamental in PercentFundamental's output; both
            // limits are exclusive.
            if (Harmonic1st < 1.05 && Harmonic1st > 0.95)
            {
                return true;
            }
            return false;
        }
    }
}
