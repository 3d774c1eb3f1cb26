using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using PicoScope;
using PassiveControllerInterface.Scope;
using Stage = PassiveControllerInterface.PCBCalibrationController.CalibrationStage;

namespace PassiveControllerInterface
{
    /// <summary>
    /// The screen of PCBCalibrationController: the board's offset (null) calibration on the
    /// device's null timer, then its voltage calibration against the scope's readings or the
    /// user's own equipment, then the save to the board, the log file and the final verdict.
    /// </summary>
    public partial class PCBCalibration : Form
    {
        private PCData data;
        private PCLogic logic;
        private PCBcalibrationOptions option;
        private PicoScopeRepo scopeLogic;
        private CapturedDevice capturedDevice;
        private readonly WaveformRepo waveformRepo = new WaveformRepo();
        private bool nullTimerStarted;

        public PCBCalibrationController Controller { get; private set; }

        public PCBCalibration(PCData data, PCLogic logic, PCBcalibrationOptions option, PicoScopeRepo scopeLogic, CapturedDevice capturedDevice)
        {
            this.data = data;
            this.logic = logic;
            this.option = option;
            this.scopeLogic = scopeLogic;
            this.capturedDevice = capturedDevice;

            InitializeComponent();

            Controller = new PCBCalibrationController(data, logic);
            voltageCalibration.InitDataAndLogic(data, logic);

            if (option == PCBcalibrationOptions.scope)
            {
                // The probes carry the line voltages, so channels B and C leave the 20 mV range
                // ConnectToScope set and join channel A on 50 V.
                scopeLogic.SetConnectedPicoChannels(PicoScope4000Library.Imports.Range.Range_50V);
                lblEquipment.Text = capturedDevice.name + " " + capturedDevice.scopeSerialNumber;
            }
            else
            {
                lblEquipment.Text = "Equipment (manual)";
                btnReadScope.Visible = false;
                lblScope.Text = "Enter the voltages measured on the fixture as the targets and press Set.";
                lblScope.Left = btnReadScope.Left;
            }

            foreach (offsetParameter offset in Controller.offsetParameterIDList)
            {
                dgvOffsets.Rows.Add(offset.name, "", offset.status);
            }
            log.AppendLog("PCB calibration, voltages measured by " + lblEquipment.Text);
            UpdateStage();
            tmrUpdate.Start();
        }

        /// <summary>
        /// Starts the null: SYS_NULL_EN is written and the timer ticks follow the device's null
        /// timer until it has run down to 0.
        /// </summary>
        public void StartOffsetCalibration()
        {
            Controller.ClearOffsetParameterStatus();
            nullTimerStarted = false;
            Controller.CalibrationStageUI = Stage.OffsetCalibration;
            Controller.SetPCBCalibration(1);
            log.AppendLog("Offset calibration started.");
            UpdateStage();
        }

        /// <summary>
        /// Captures one block from the scope, saves it and reads it back through WaveformRepo;
        /// when the capture is valid its three RMS values become the voltage targets.
        /// </summary>
        public bool ReadScope()
        {
            BlockModeSampling capture = new BlockModeSampling(scopeLogic.ConnectedScope);
            capture.StartCapture();
            string file = capture.SaveData(PCData.scopeCapturesFolder);
            capture.Cleanup();

            List<WaveformErrorCodes> errorCodes = waveformRepo.ReadExcelData(file);
            if (!waveformRepo.GetIsWaveformDataValid())
            {
                lblScope.Text = waveformRepo.GeneratedErrorInfo(errorCodes);
                log.AppendLog("Scope capture rejected: " + lblScope.Text.Replace("\n", " "));
                return false;
            }

            double a = waveformRepo.GetChannelRMS(ChannelIndexes.channel1);
            double b = waveformRepo.GetChannelRMS(ChannelIndexes.channel2);
            double c = waveformRepo.GetChannelRMS(ChannelIndexes.channel3);
            lblScope.Text = string.Format("Scope: A {0:0.0} V, B {1:0.0} V, C {2:0.0} V", a, b, c);
            log.AppendLog(lblScope.Text);
            try
            {
                voltageCalibration.WriteAutomaticVoltageRms(a, b, c);
            }
            catch (Exception e)
            {
                log.AppendLog("Voltage scalars not written: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the written values to the board's flash, writes the log file and gives the
        /// verdict: the null finished with every offset in range, all nine voltage readings above
        /// their minimum and no wiring error.
        /// </summary>
        public bool SaveResults()
        {
            Controller.CalibrationStageUI = Stage.SaveFlash;
            UpdateStage();
            bool saved = logic.SaveParameters();
            log.AppendLog(saved ? "Calibration saved to the board." : "Could not save the calibration to the board.");

            Controller.CalibrationStageUI = Stage.DumpParameters;
            DumpParameters();

            Controller.CalibrationStageUI = Stage.FinalAutoCalVerification;
            List<PQconnectFeedbackWiringErrorCodes> wiring = new List<PQconnectFeedbackWiringErrorCodes>
            {
                Controller.VLineWiringCheck(), Controller.VLoadWiringCheck(), Controller.VTuneWiringCheck()
            };
            bool passed = saved && Controller.calibrationOK && voltageCalibration.voltageFeedbackAllOK
                && wiring.All(w => w == PQconnectFeedbackWiringErrorCodes.Valid);
            lblResult.Text = passed ? "PCB calibration passed" : "PCB calibration failed";
            lblResult.BackColor = passed ? Color.LightGreen : Color.LightCoral;
            log.AppendLog(lblResult.Text + " (wiring: " + string.Join(", ", wiring) + ")");
            UpdateStage();
            return passed;
        }

        /// <summary>
        /// Writes the session log and every offset with its grade to the local PCB log folder.
        /// </summary>
        private void DumpParameters()
        {
            Directory.CreateDirectory(Controller.localLogFilePath);
            string file = Controller.localLogFilePath + "PCB " + Controller.GetPCBSerialNumber().Replace("/", "-") + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".txt";
            List<string> lines = new List<string> { log.GetLog() };
            foreach (offsetParameter offset in Controller.offsetParameterIDList)
            {
                lines.Add(string.Format("{0},{1},{2:0.00},{3}", offset.name, offset.value, offset.changeRate, offset.status));
            }
            File.WriteAllLines(file, lines);
            log.AppendLog("Log written to " + file);
        }

        /// <summary>
        /// Grades the offsets the null left on the board and moves on to the voltage calibration.
        /// </summary>
        private void CheckOffsets()
        {
            Controller.CalibrationStageUI = Stage.OffsetCalibrationCheck;
            (double dcPercent, double acPercent) = Controller.RefreshOffsetParameters();
            for (int i = 0; i < Controller.offsetParameterIDList.Count; i++)
            {
                offsetParameter offset = Controller.offsetParameterIDList[i];
                DataGridViewRow row = dgvOffsets.Rows[i];
                row.Cells[1].Value = offset.changeRate.ToString("0.00");
                row.Cells[Controller.offsetStatusColumn].Value = offset.status;
                row.Cells[Controller.offsetStatusColumn].Style.BackColor = offset.status == OffsetStatus.CAL_OK ? Color.LightGreen : Color.LightCoral;
            }
            Controller.calibrationOK = Controller.IsPQconnectPCBCalibrated() && Controller.offsetParameterIDList.All(o => o.status == OffsetStatus.CAL_OK);
            lblOffsetStatus.Text = string.Format("{0}   DC {1:0.00} %, AC {2:0.00} %", Controller.calibrationOK ? "Offsets in range" : "Offsets out of range", dcPercent, acPercent);
            log.AppendLog("Offset calibration done: " + lblOffsetStatus.Text);
            Controller.CalibrationStageUI = Stage.VoltageCalibration;
        }

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            if (!data.IsCommActive())
            {
                Controller.CalibrationStageUI = Stage.InValidPQconnectBoard;
            }
            else if (data.isTableLoaded)
            {
                Controller.sysState = (SystemState.SystemStates)data.ParamTable[ParamMap.SYS_STATE].Value;
                Controller.paramState = (ParamStates)data.ParamTable[ParamMap.PARAM_STATE].Value;
                int nullTimer = data.ParamTable[ParamMap.SYS_NULL_TMR].Value;
                // The null timer counts hundredths of a second.
                Controller.calTimerSeconds = (int)Math.Round(nullTimer / 100d);

                if (Controller.CalibrationStageUI == Stage.CheckingPQconnectBoard)
                {
                    lblPCBSerial.Text = Controller.GetPCBSerialNumber();
                    Controller.CalibrationStageUI = option == PCBcalibrationOptions.scope ? Stage.ConnectPicoScope : Stage.ManualCalibration;
                }
                else if (Controller.CalibrationStageUI == Stage.OffsetCalibration)
                {
                    // The enable is a one-shot: it is cleared once the timer runs.
                    Controller.PollPcbMagCalibration();
                    nullTimerStarted |= nullTimer > 0;
                    lblOffsetStatus.Text = "Calibrating...     " + Controller.calTimerSeconds + "s remaining";
                    if (nullTimerStarted && nullTimer == 0)
                    {
                        CheckOffsets();
                    }
                }
                Controller.RememberOldStates();
            }
            UpdateStage();
        }

        private void UpdateStage()
        {
            Stage stage = Controller.CalibrationStageUI;
            lblStage.Text = stage.ToString();
            btnStartOffsetCal.Enabled = stage == Stage.ConnectPicoScope || stage == Stage.ManualCalibration || stage == Stage.FinalAutoCalVerification;
            voltageCalibration.Enabled = stage == Stage.VoltageCalibration || stage == Stage.FinalAutoCalVerification;
            btnReadScope.Enabled = voltageCalibration.Enabled;
            btnSave.Enabled = voltageCalibration.Enabled;
        }

        private void btnStartOffsetCal_Click(object sender, EventArgs e)
        {
            StartOffsetCalibration();
        }

        private void btnReadScope_Click(object sender, EventArgs e)
        {
            ReadScope();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveResults();
        }

        private void PCBCalibration_FormClosed(object sender, FormClosedEventArgs e)
        {
            tmrUpdate.Stop();
            // Frees the scope for the next selection.
            if (option == PCBcalibrationOptions.scope)
            {
                scopeLogic.CloseConnectedPico();
            }
        }
    }
}
