/*
 * Runs kit calibration as a staged sequence held in CalibrationStageUI. It waits for the contactor
 * to read Open, puts the board into calibration mode, watches the self-calibration on a background
 * thread, and then saves settings with a chosen contactor mode. CheckingContactorState and
 * CheckingContactorRecloseTimer poll the board and move the stage; the second starts AutoCalLoop
 * on its own thread once calibration mode is reached. UpdateProgressUI turns the current state
 * into status text, and FactoryCalibration picks the access level that IsConnectionValid checks,
 * which also keeps AutoCalLoop running.
 */
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using System;
using System.Collections.Generic;
using System.Threading;

namespace PassiveControllerInterface
{
    public class KitCalibrationController : CommonCalibrationController
    {
        public CalibrationStage CalibrationStageUI;
        public enum CalibrationStage
        {
            CheckingPQconnectBoard,
            PendingStart,
            AwaitingContactor,
            SelectTable,
            WriteTable,                // Write Parameter Table to PQConnect
            EnterCalibrationMode,      // Put PQConnect into unit calibration mode
            AutoCal,                   // Wait for PQConnect to complete its self-calibration
            AveCal,
            ReadyToSave,
            Saving,
            InValidPQconnectBoard
        };

        public Thread AutoCalLoopThread;
        /// <summary>
        /// Set by the first CalFail state seen during CheckingContactorRecloseTimer, so that a
        /// second CalFail fails the calibration.
        /// </summary>
        private bool calFailSeen;

        /// <summary>
        /// True for the factory calibration, false for the user calibration.
        /// </summary>
        public bool FactoryCalibration;

        public KitCalibrationController(PCData data, PCLogic logic, bool factoryCalibration)
            : base (data, logic, CalibrationType.HardwareSoftwareCalibration)
        {
            FactoryCalibration = factoryCalibration;
            // Allow PQConnect Software some time to ready itself
            Thread.Sleep(500);
            CalibrationStageUI = CalibrationStage.CheckingPQconnectBoard;
        }

        /// <summary>
        /// The factory calibration needs the factory access level; the user calibration is offered
        /// at the technician (customer) level too.
        /// </summary>
        public new Boolean IsConnectionValid()
        {
            // Declared with new, so a caller holding a base-class reference reaches the base
            // method instead of this one.
            return base.IsConnectionValid(FactoryCalibration ? ParamAccessLevel.adminpassword : ParamAccessLevel.Customer);
        }

        public CalibratorErrorCode CheckingContactorState()
        {
            CalibrationStage startStage = CalibrationStageUI;
            // The loop tests the stage captured on entry, so it keeps polling until the control
            // mode reads Open. Any other starting stage returns UndefinedError at once.
            while (startStage == CalibrationStage.PendingStart || startStage == CalibrationStage.AwaitingContactor)
            {
                if (data.ParamTable[ParamMap.SYS_CONTROL_MODE].Value != (int)SystemControlModes.Open)
                {
                    CalibrationStageUI = CalibrationStage.AwaitingContactor;
                }
                else
                {
                    CalibrationStageUI = CalibrationStage.SelectTable;
                    return CalibratorErrorCode.OK;
                }
            }
            return CalibratorErrorCode.UndefinedError;
        }

        public CalibratorErrorCode CheckingContactorRecloseTimer()
        {
            CalibratorErrorCode thisErrorCode = CalibratorErrorCode.UndefinedError;
            if (CalibrationStageUI == CalibrationStage.EnterCalibrationMode)
            {
                SystemState.SystemStates tempSysState = SystemState.SystemStates.Default;
                bool noPCBCalFlag = false;
                // Cleared on each entry so that a CalFail from an earlier attempt does not count
                // against this one.
                calFailSeen = false;
                // Retries until the board reaches an active calibration state, or stops when the
                // board reports a safety error or a failed calibration.
                while (tempSysState != SystemState.SystemStates.CalActive && tempSysState != SystemState.SystemStates.NeedRefCurrents && tempSysState != SystemState.SystemStates.WaitForRefReset)
                {
                    // The loop condition uses the state read here, not the one
                    // EnterCalibrationMode rereads. So after the board turns active, one more pass
                    // runs and its result is the one returned, while BadState keeps the loop
                    // going.
                    tempSysState = GetPQconnectCurrentState();
                    Console.Write("System State: \t" + tempSysState + "\n");
                    thisErrorCode = EnterCalibrationMode(tempSysState, out noPCBCalFlag);
                    if (thisErrorCode == CalibratorErrorCode.SafeState || thisErrorCode == CalibratorErrorCode.CalibrationFailed) { break; }
                }
            }
            if (thisErrorCode == CalibratorErrorCode.OK)
            {
                // Only an OK result starts the background loop, and the thread is kept in
                // AutoCalLoopThread.
                AutoCalLoopThread = new Thread(new ThreadStart(AutoCalLoop));
                AutoCalLoopThread.Start();
            }
            return thisErrorCode;
        }

        private CalibratorErrorCode EnterCalibrationMode(SystemState.SystemStates sysState, out bool noPCBCalFlag)
        {
            // Each call sleeps at least one second, or two on a first CalFail, before rereading
            // the state. Example: CalFail on two calls in a row returns CalibrationFailed.
            // EnterCAL sets the flag to 1, and a CalActive read after the wait sets it again and
            // returns OK.
            noPCBCalFlag = calFailSeen;
            switch (sysState)
            {
                // A first CalFail state waits and retries; a later CalFail state fails.
                case SystemState.SystemStates.CalFail:
                    if (noPCBCalFlag) { return CalibratorErrorCode.CalibrationFailed; }
                    Thread.Sleep(1000);
                    noPCBCalFlag = calFailSeen = true;
                    break;
                case SystemState.SystemStates.EnterCAL:
                    SetSystemMagCallibration(1);
                    break;
                case SystemState.SystemStates.SafetyError:
                    return CalibratorErrorCode.SafeState;
            }
            Thread.Sleep(1000);
            sysState = GetPQconnectCurrentState();
            // WaitForRefReset returns OK without writing the flag, and any other state after the
            // wait is BadState.
            if (sysState == SystemState.SystemStates.CalActive || sysState == SystemState.SystemStates.NeedRefCurrents)
            {
                SetSystemMagCallibration(1);
                return CalibratorErrorCode.OK;
            }
            else if (sysState == SystemState.SystemStates.WaitForRefReset)
            {
                return CalibratorErrorCode.OK;
            }
            else
            {
                return CalibratorErrorCode.BadState;
            }
        }
 
        public double UpdateProgressUI(out string AutoCalStatus)
        {
            SystemState.SystemStates sysState = GetPQconnectCurrentState();
            AutoCalStatus = string.Empty;
            double value = 0;
            
            if (sysState == SystemState.SystemStates.CalActive)
            {
                // Here the raw timer is divided by 10: 25 gives 2.5 and Calibrating, while 8 gives
                // 0.8 and Initializing. Outside CalActive the method returns 0, and any state
                // other than WaitForRefReset reads as Done.
                value = data.ParamTable[ParamMap.SYS_NULL_TMR].Value/10.0;

                if (value > 1)
                {
                    AutoCalStatus = "Calibrating - This may take up to 2 minutes";
                }
                else
                {
                    AutoCalStatus = "Initializing";
                }
            }
            else if (sysState == SystemState.SystemStates.WaitForRefReset)
            {
                AutoCalStatus = "Awaiting Current References";
            }
            else
            {
                AutoCalStatus = "Done";
            }
            return value;
        }

        public void AutoCalLoop()
        {
            Console.WriteLine("Inside Autocal loop\n");
            // Keeps running while the connection stays valid, and ends once ReadyToSave is set.
            while(IsConnectionValid())
            {
                Thread.Sleep(500);
                SystemState.SystemStates sysState = GetPQconnectCurrentState();
                Console.WriteLine("System State when inside autocal loop" + sysState + "\n");
                if (sysState == SystemState.SystemStates.CalActive)
                {
                    Thread.Sleep(10);
                }
                else if(sysState == SystemState.SystemStates.WaitForRefReset)
                {
                    Thread.Sleep(10);
                }
                else if (IsBoardUnitCalibrated())
                {
                    CalibrationStageUI = CalibrationStage.ReadyToSave;
                    break;
                }
            }
        }

        public bool SaveSettings(bool enableContactor, bool enableAutoReset)
        {
            SetAdjustments();
            SetAutoReset(enableAutoReset);
            if (enableContactor)
            {
                // The contactor defaults to Closed, but a complete custom filter sheet can supply
                // a mode of 6 or less, found by parameter address. When the contactor is not
                // enabled, Kit mode is used instead, and either way the mode is set before the
                // save is requested.
                SystemControlModes controlMode = SystemControlModes.Closed;

                if (IsCustomFilter && Filter.IsFilterCustomDataComplete())
                {
                    Dictionary<int, int> customParameterSheet = new Dictionary<int, int>();
                    customParameterSheet = CustomParameterSheetRepo.GetCustomParameterSheet(Filter.customParameterSheet);
                    int contModeAdr = data.ParamTable[ParamMap.SYS_CONTROL_MODE].Address;
                    if (customParameterSheet.ContainsKey(contModeAdr))
                    {
                        int contMode = customParameterSheet[contModeAdr];
                        if (contMode <= 6)
                        {
                            controlMode = (SystemControlModes)contMode;
                            Console.WriteLine("Contactor mode changed to " + controlMode.ToString());
                        }
                    }
                }
                SetContactor(controlMode);
            }else
            {
                SetContactor(SystemControlModes.Kit);
            }
            return logic.SaveParameters();
        }
    }
}
