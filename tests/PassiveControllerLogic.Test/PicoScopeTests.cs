/*
 * Checks the waveform maths, the saving and reading of capture files, and a live scope capture
 * against synthetic three-phase 60 Hz sine waves. Phase builds each phase's samples.
 * FftRmsAndImbalanceOfThreePhases passes them straight to WaveformMath, while SaveCapture writes
 * them through ScopeData to a CSV file that the WaveformRepo tests read back and judge. The last
 * test needs exactly one attached scope: it connects, captures through a BlockModeSampling
 * subclass that exposes the scaled buffer, and closes the unit before checking the samples.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PicoScope;
using Xunit;

namespace PassiveControllerLogic.Test
{
    public class PicoScopeTests
    {
        // Phase n of a 60 Hz three-phase set at pointsPerCycle samples a cycle.
        private static double[] Phase(double rms, int n, int pointsPerCycle, int count, double fifthRatio = 0)
        {
            // Each phase lags the one before by 120 degrees and the fifth harmonic gets no shift;
            // the peak is rms times √2, so the fundamental's rms equals the given value.
            double shift = -n * 2 * Math.PI / 3;
            return Enumerable.Range(0, count).Select(i => rms * Math.Sqrt(2) *
                (Math.Sin(2 * Math.PI * i / pointsPerCycle + shift) + fifthRatio * Math.Sin(5 * 2 * Math.PI * i / pointsPerCycle))).ToArray();
        }

        [Fact]
        public void FftRmsAndImbalanceOfThreePhases()
        {
            double[] rms = { 240, 230, 220 };
            var fft = new double[3][];
            for (int ph = 0; ph < 3; ph++)
            {
                // Only phase A gets a 5 % fifth harmonic, and its 200 samples make exactly one
                // cycle at 200 points a cycle.
                Assert.True(WaveformMath.DoFFT(200, Phase(rms[ph], ph, 200, 200, ph == 0 ? 0.05 : 0), out fft[ph], out _));
                Assert.Equal(rms[ph], fft[ph][0], 6);
            }
            // A 5 % fifth harmonic on 240 V puts 0.05 × 240 = 12 in that bin and is expected as a
            // THD of 5.
            Assert.Equal(0.05 * 240, fft[0][Constants.harmonic5thIndex], 6);
            Assert.Equal(5, WaveformMath.THDCalculation(fft[0]), 6);
            WaveformMath.ChannelRMSValue(fft[1], out double rmsB, Constants.totalHarmonics);
            Assert.Equal(230, rmsB, 6);

            double imbalance = WaveformMath.ThreePhaseVoltageImbalanceCalculation(fft[0][0], fft[1][0], fft[2][0], out _);
            // The phases average 230 V and the largest deviation is 10 V, so the expected
            // imbalance is 100 × 10 / 230 ≈ 4.35.
            Assert.Equal(100.0 * 10 / 230, imbalance, 6);
        }

        // Writes a capture file the way a scope capture is saved: 200 points a cycle for 5 cycles.
        private static string SaveCapture(params double[] rms)
        {
            var data = new ScopeData();
            data.SetupBuffers(3);
            Assert.Equal(0, data.GetMaxChannelData(0));
            var phases = Enumerable.Range(0, 3).Select(ph => Phase(rms[ph], ph, 200, 1000)).ToArray();
            for (int i = 0; i < 1000; i++)
            {
                // Time steps of 1/12000 s put 200 samples in each 60 Hz cycle, so the 1000 samples
                // span 5 cycles.
                data.AddTime(i / (60.0 * 200));
                for (int ph = 0; ph < 3; ph++)
                    data.AddValue(ph, phases[ph][i]);
            }
            // A new folder under the temp path for each call keeps runs apart; the folder path
            // ends in a separator.
            string folder = Path.Combine(Path.GetTempPath(), "picoscope-test-" + Guid.NewGuid()) + Path.DirectorySeparatorChar;
            string file = data.SaveRawDataAsCsv(folder);
            Assert.True(data.GetDataIsSet());
            return file;
        }

        [Fact]
        public void WaveformRepoReadsSavedCapture()
        {
            var repo = new WaveformRepo();
            Assert.Equal(new List<WaveformErrorCodes> { WaveformErrorCodes.NoError }, repo.ReadExcelData(SaveCapture(240, 240, 240)));
            Assert.True(repo.GetIsWaveformDataValid());
            for (int ch = 0; ch < 3; ch++)
                Assert.Equal(240, repo.GetChannelRMS(ch), 0.1);
        }

        [Fact]
        public void WaveformRepoRejectsLowAndImbalancedPhase()
        {
            var repo = new WaveformRepo();
            List<WaveformErrorCodes> codes = repo.ReadExcelData(SaveCapture(240, 240, 150));
            // With 150 V on phase C against 240 V on A and B, the second code is expected to be
            // the channel 3 range error.
            Assert.Equal(WaveformErrorCodes.Ch3VoltageNotWithinRange, codes[1]);
            Assert.Contains(WaveformErrorCodes.VoltageImbalanceFound, codes);
            Assert.False(repo.GetIsWaveformDataValid());
        }

        private class Capture : BlockModeSampling
        {
            public Capture(PicoScope.PicoScope scope) : base(scope) { }
            /// <summary>
            /// Exposes the protected scaled buffer so the test can read the captured samples.
            /// </summary>
            public ScopeData Scaled => scaledScopeData;
        }

        [Fact]
        public void ConnectedScopeCapturesThreePhaseSine()
        {
            var repo = new PicoScopeRepo();
            List<string> found = repo.SearchingforScopes();
            Assert.Single(found);
            // The last space-separated word of the scope's search listing is what ConnectToScope
            // is given.
            Assert.True(repo.ConnectToScope(found[0].Split(' ').Last()));
            repo.SetConnectedPicoChannels(PicoScope4000Library.Imports.Range.Range_50V);

            var capture = new Capture(repo.ConnectedScope);
            capture.StartCapture();
            capture.Cleanup();
            repo.CloseConnectedPico();
            // A closed unit ends the timebase search with the driver's error.
            Assert.True(Task.Run(() => repo.SetConnectedPicoTimeBase()).Wait(5000));
            Assert.NotEqual(PicoScope4000Library.Imports.OK, repo.ConnectedScope.currentStatus);

            Assert.Equal(0, capture.scopeOverflow);
            // The simulated inputs are 4.8 V rms; BlockModeSampling scales volts by 100.
            for (int ch = 0; ch < 3; ch++)
            {
                List<double> samples = capture.Scaled.GetChannelData(ch);
                Assert.Equal(repo.ConnectedScope.BUFFER_SIZE, samples.Count);
                Assert.Equal(480, Math.Sqrt(samples.Average(v => v * v)), 1.0);
            }
        }
    }
}
