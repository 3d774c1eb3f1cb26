/*
 * Tracks the PCB calibration of a board through a fixed list of offset parameters, each holding
 * its latest raw value, its deviation as a percent and a pass status. RefreshOffsetParameters
 * reads every offset from the shared parameter table, converts it to a percent by a DC or an AC
 * formula, updates each status and returns the average absolute deviation of each group. The
 * controller also holds current and previous system and parameter states. The CheckFor methods
 * detect transitions by comparing the two, so callers must compare before calling
 * RememberOldStates each cycle. The three wiring checks read three RMS values, report when all
 * three are low, and name the lowest one when they are unbalanced.
 */
using System;
using System.Collections.Generic;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using PicoScope;
using static PassiveControllerEntities.SystemState;
using SystemStates = PassiveControllerEntities.SystemState.SystemStates;

namespace PassiveControllerInterface
{
    public class offsetParameter
    {
        public string name;
        /// <summary>
        /// Percent deviation written by RefreshOffsetParameters; UpdateStatus grades it.
        /// </summary>
        public double changeRate;
        public OffsetStatus status;
        /// <summary>
        /// Raw table value captured at the last refresh.
        /// </summary>
        public int value;

        public offsetParameter(string name, double change, OffsetStatus status, int value = 0)
        {
            this.name = name;
            this.changeRate = change;
            this.status = status;
            this.value = value;
        }

        /// <summary>
        /// Exactly zero is NOT_CAL, a magnitude up to and including 2 is CAL_OK, and anything
        /// larger is CAL_ERROR. For example, -1.5 passes and 2.01 fails.
        /// </summary>
        public void UpdateStatus()
        {
            if (changeRate == 0)
            {
                status = OffsetStatus.NOT_CAL;
            } 
            else if (Math.Abs(changeRate) <= 2)
                status = OffsetStatus.CAL_OK;
            else
                status = OffsetStatus.CAL_ERROR;
        }
    }

    public class PCBCalibrationController : CommonCalibrationController
    {
        public enum CalibrationStage
        {
            CheckingPQconnectBoard,
            ConnectPicoScope,
            ManualCalibration,
            VoltageCalibration,
            OffsetCalibration,
            OffsetCalibrationCheck,
            SaveFlash,
            DumpParameters,
            FinalAutoCalVerification,
            InValidPQconnectBoard
        }

        public PCBCalibrationController.CalibrationStage CalibrationStageUI;
        public readonly string logFilePath = @"S:\Shop\Production Test\EngineeringReference\PQConnectPCBTesting-31433\HGP\";
        public readonly string localLogFilePath = PCData.appData + @"Calibration Logs/PCB/";

        public List<offsetParameter> offsetParameterIDList;
        public readonly int offsetStatusColumn = 2;
        public int numberDCOffsets;
        public int numberACOffsets;
        public bool calibrationOK;
        public bool defaultFlashed;
        public SystemStates sysState;
        public ParamStates paramState;
        /// <summary>
        /// The Old copies hold the previous cycle's states; the edge checks below are only
        /// meaningful before RememberOldStates overwrites them.
        /// </summary>
        public SystemStates sysStateOld;
        public ParamStates paramStateOld;
        /// <summary>
        /// Copied into calTimerSecondsOld by RememberOldStates alongside the states.
        /// </summary>
        public int calTimerSeconds;
        public int calTimerSecondsOld;

        public PCBCalibrationController(PCData data, PCLogic logic) : base(data, logic, CalibrationType.PCB)
        {
            InitParameterList();
            CalibrationStageUI = CalibrationStage.CheckingPQconnectBoard;
            sysState = SystemState.SystemStates.PowerUpState;
            paramState = ParamStates.SelfTest;
            sysStateOld = SystemState.SystemStates.PowerUpState;
            paramStateOld = ParamStates.SelfTest;

            // The constructor blocks the calling thread for 500 ms after setting up the list and
            // states.
            System.Threading.Thread.Sleep(500);
        }

        private void InitParameterList()
        {
            // Thirteen DC voltage offsets come first and twelve AC sine and cosine nulls follow,
            // 25 entries in all, each starting at zero and NOT_CAL.
            offsetParameterIDList = new List<offsetParameter>()
            {
                new offsetParameter(ParamMap.V_LINE_A_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_LINE_B_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_LINE_C_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_LOAD_A_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_LOAD_C_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_TUNE_A_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_TUNE_C_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_DIFF_LINE_A_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_DIFF_LINE_B_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_DIFF_LINE_C_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_DIFF_TUNE_A_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_DIFF_TUNE_B_OFFSET, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.V_DIFF_TUNE_C_OFFSET, 0, OffsetStatus.NOT_CAL, 0),

                new offsetParameter(ParamMap.I_LINE_EST_A_SIN_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_LINE_EST_A_COS_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_LINE_EST_B_SIN_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_LINE_EST_B_COS_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_LINE_EST_C_SIN_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_LINE_EST_C_COS_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_TUNE_EST_A_SIN_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_TUNE_EST_A_COS_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_TUNE_EST_B_SIN_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_TUNE_EST_B_COS_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_TUNE_EST_C_SIN_NULL, 0, OffsetStatus.NOT_CAL, 0),
                new offsetParameter(ParamMap.I_TUNE_EST_C_COS_NULL, 0, OffsetStatus.NOT_CAL, 0),
            };

            numberDCOffsets = 13; //there are DC offsets for line voltages plus tune voltages plus differential versions of those
            // RefreshOffsetParameters sorts entries by table address, not list position, but
            // divides the group sums by these two counts, so both must match the list: 25 - 13
            // leaves 12 AC offsets.
            numberACOffsets = offsetParameterIDList.Count - numberDCOffsets;
            defaultFlashed = false;
        }

        /// <summary>
        /// Updates value, changeRate and status on every entry as a side effect, and returns the
        /// mean of the absolute percents for the DC group and for the AC group.
        /// </summary>
        public (double, double) RefreshOffsetParameters() // returns average DC and AC percents offset from expected
        {
            double DCOffsetPeakPercent = 0;
            double ACOffsetPeakPercent = 0;
            ConcurrentParameterTable table = data.ParamTable;
            int currOffset;
            foreach (var param in offsetParameterIDList)
            {
                currOffset = table[param.name].Value;

                string offsetName = param.name.ToString();
                param.value = currOffset;
                // Any entry whose table address is at or above that of I_LINE_EST_A_SIN_NULL is
                // graded with the AC formula, so the grouping depends on the AC nulls sitting at
                // or after that address.
                if (data.ParamTable[offsetName.ToString()].Address >= data.ParamTable[ParamMap.I_LINE_EST_A_SIN_NULL].Address) // these are AC offsets
                {
                    double offsetAsPercent = currOffset;
                    offsetAsPercent *= 0.2390625;
                    // AC percent is value × 0.2390625 / 2048 × 100. For example, a value of 100
                    // gives 23.90625 / 2048 × 100 ≈ 1.17 %, which is CAL_OK.
                    offsetAsPercent = (offsetAsPercent / 2048d) * 100d;
                    param.changeRate = offsetAsPercent;
                    ACOffsetPeakPercent += Math.Abs(offsetAsPercent);
                }
                else //DC offsets
                {
                    double offsetAsPercent = currOffset;
                    // DC offsets are measured from a centre of 2048. For example, 2100 gives 52 /
                    // 2048 × 100 ≈ 2.54 %, which is CAL_ERROR, and exactly 2048 gives 0, which
                    // UpdateStatus reports as NOT_CAL.
                    offsetAsPercent = ((offsetAsPercent - 2048) / 2048d) * 100d;
                    param.changeRate = offsetAsPercent;
                    DCOffsetPeakPercent += Math.Abs(offsetAsPercent);
                }

                param.UpdateStatus();
            }
            //calculate average percent offset
            DCOffsetPeakPercent = DCOffsetPeakPercent/numberDCOffsets;
            // The sums are of absolute percents, so positive and negative deviations do not cancel
            // in the averages.
            ACOffsetPeakPercent = ACOffsetPeakPercent/numberACOffsets;
            return(DCOffsetPeakPercent, ACOffsetPeakPercent);
        }

        /// <summary>
        /// Resets only the status; value and changeRate keep their last refreshed numbers until the
        /// next refresh.
        /// </summary>
        public void ClearOffsetParameterStatus()
        {
            for (int i = 0; i < offsetParameterIDList.Count; i++)
            {
                offsetParameterIDList[i].status = OffsetStatus.NOT_CAL;
            }
        }

        public bool CheckForActiveDefaultFlash()
        {
            // SetDefaultAndWriteFlash counts as active for both this check and the write-flash
            // check.
            if (paramState == ParamStates.SetDefault || paramState == ParamStates.SetDefaultAndWriteFlash)
            {
                return true;
            }
            return false;
        }

        public bool CheckForActiveWriteOfFlash()
        {
            if (paramState == ParamStates.WriteFlash || paramState == ParamStates.SetDefaultAndWriteFlash)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the parameter state has just become Write after a default state. It is also
        /// true whenever the state is Write while the current system state is EraseFlash, whatever
        /// the previous parameter state was.
        /// </summary>
        public bool CheckForEndOfDefaultFlash()
        {
            if (paramState == ParamStates.Write)
            {
                if (paramStateOld == ParamStates.SetDefault || paramStateOld == ParamStates.SetDefaultAndWriteFlash || sysState == SystemStates.EraseFlash)
                    return true;
            }
            return false;
        }

        public bool CheckForEndOfWriteOfFlash()
        {
            if (paramState == ParamStates.Write)
            {
                // Mirrors the default-flash check, with Flashing as the system state that also
                // ends it.
                if (paramStateOld == ParamStates.WriteFlash || paramStateOld == ParamStates.SetDefaultAndWriteFlash || sysState == SystemStates.Flashing)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Matches only the single step from ManualCalibration to PCBCalibration, so it reports
        /// true for one cycle as long as RememberOldStates runs every cycle.
        /// </summary>
        public bool CheckForStartOfCalibration()
        {
            if (sysState == SystemStates.PCBCalibration && sysStateOld == SystemStates.ManualCalibration)
            {
                return true;
            }
            return false;
        }

        public void RememberOldStates()
        {
            sysStateOld = sysState;
            paramStateOld = paramState;
            calTimerSecondsOld = calTimerSeconds;
        }

        public PQconnectFeedbackWiringErrorCodes VLineWiringCheck()
        {
            // Both the raw value and 10 are integers, so the quotient is truncated before it is
            // widened to double: a raw value of 995 gives 99.
            double loadrms = data.ParamTable[ParamMap.V_LINE_AB_RMS].Value / 10;
            double invrms = data.ParamTable[ParamMap.V_LINE_BC_RMS].Value / 10;
            double tuningrms = data.ParamTable[ParamMap.V_LINE_CA_RMS].Value / 10;

            // Reports the all-low code only if all three readings are under 100. If just one or
            // two are low, the imbalance check decides instead.
            if (loadrms < 100  && invrms < 100 && tuningrms < 100)
            {
                return PQconnectFeedbackWiringErrorCodes.AllVLineWiringLow;
            }

            // The imbalance is computed over the three scaled readings; vline is returned through
            // the out parameter but not used here.
            double imbalance = WaveformMath.ThreePhaseVoltageImbalanceCalculation(loadrms, invrms, tuningrms, out double vline);
            // Above 10, the lowest reading is named as the faulty phase. If the lowest readings
            // are equal, the first of them in AB, BC, CA order is named.
            if (imbalance > 10.0)
            {
                if (loadrms <= invrms && loadrms <= tuningrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VLineROPhaseWiringError;
                }
                else if (invrms < loadrms && invrms <= tuningrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VLineYOPhaseWiringError;
                }
                else if (tuningrms < loadrms && tuningrms < invrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VLineBOPhaseWiringError;
                }
            }
            return PQconnectFeedbackWiringErrorCodes.Valid;
        }

        /// <summary>
        /// Same steps as the line check on the three load readings. Here every phase test is
        /// strict, so if the two lowest readings are equal no branch matches and Valid is returned
        /// even above 10.
        /// </summary>
        public PQconnectFeedbackWiringErrorCodes VLoadWiringCheck()
        {
            double loadrms = data.ParamTable[ParamMap.V_LOAD_AB_RMS].Value / 10;
            double invrms = data.ParamTable[ParamMap.V_LOAD_BC_RMS].Value / 10;
            double tuningrms = data.ParamTable[ParamMap.V_LOAD_CA_RMS].Value / 10;

            if (loadrms < 100  && invrms < 100 && tuningrms < 100)
            {
                return PQconnectFeedbackWiringErrorCodes.AllVLoadWiringLow;
            }

            double imbalance = WaveformMath.ThreePhaseVoltageImbalanceCalculation(loadrms, invrms, tuningrms, out double vline);
            if (imbalance > 10.0)
            {
                if (loadrms < invrms && loadrms < tuningrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VLoadROPhaseWiringError;
                }
                else if (invrms < loadrms && invrms < tuningrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VLoadYOPhaseWiringError;
                }
                else if (tuningrms < loadrms && tuningrms < invrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VLoadBOPhaseWiringError;
                }
            }
            return PQconnectFeedbackWiringErrorCodes.Valid;
        }

        /// <summary>
        /// Reads the per-phase A, B and C tune RMS values rather than phase-pair values. It uses
        /// the same low threshold, imbalance limit and strict tie handling as the load check.
        /// </summary>
        public PQconnectFeedbackWiringErrorCodes VTuneWiringCheck()
        {
            double loadrms = data.ParamTable[ParamMap.V_TUNE_A_RMS].Value / 10;
            double invrms = data.ParamTable[ParamMap.V_TUNE_B_RMS].Value / 10;
            double tuningrms = data.ParamTable[ParamMap.V_TUNE_C_RMS].Value / 10;

            if (loadrms < 100  && invrms < 100 && tuningrms < 100)
            {
                return PQconnectFeedbackWiringErrorCodes.AllVTuneWiringLow;
            }

            double imbalance = WaveformMath.ThreePhaseVoltageImbalanceCalculation(loadrms, invrms, tuningrms, out double vline);
            if (imbalance > 10.0)
            {
                if (loadrms < invrms && loadrms < tuningrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VTuneROPhaseWiringError;
                }
                else if (invrms < loadrms && invrms < tuningrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VTuneYOPhaseWiringError;
                }
                else if (tuningrms < loadrms && tuningrms < invrms)
                {
                    return PQconnectFeedbackWiringErrorCodes.VTuneBOPhaseWiringError;
                }
            }
            return PQconnectFeedbackWiringErrorCodes.Valid;
        }
    }
}
