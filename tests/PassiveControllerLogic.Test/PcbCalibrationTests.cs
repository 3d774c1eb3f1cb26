/*
 * Runs a full PCB calibration on a DeviceFixture through the PCBCalibration form, using a scope
 * opened by PCBCalibrationSelection. The selection's state machine hands its scope logic and
 * captured device to the form, and closing the form frees the scope. Other tests step
 * ConnectedPicoScopeStateMachine through a found scope, a device that is not a scope, and a scope
 * that does not open. The last tests check PCBCalibrationController's offset grading and
 * line-voltage wiring check on a table built by hand, with no device.
 */
using System;
using System.Windows.Forms;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerInterface;
using PassiveControllerInterface.Scope;
using PicoScope;
using Xunit;
using Stage = PassiveControllerInterface.PCBCalibrationController.CalibrationStage;
using State = PassiveControllerInterface.Scope.ConnectedPicoScopeStateMachine.State;
using Triggers = PassiveControllerInterface.Scope.ConnectedPicoScopeStateMachine.Triggers;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The PCB calibration against the controller stand-in and the stand-in scope (one unit,
    /// SIM01/0001, 480 V rms on its three channels). Needs the X display.
    /// </summary>
    public class PcbCalibrationTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;

        public PcbCalibrationTests(DeviceFixture device)
        {
            data = device.Data;
        }

        [Fact]
        public void ScopeSelectedThenNullVoltagesAndSaveCalibrateTheBoard() => UiThread.Run(() =>
        {
                var logic = new PCLogic(data);
                // Both the software version and the model number must be read before the table is
                // rebuilt from the revision.
                DeviceTests.Until(() => data.ParamTable[ParamMap.DSP_SW_VER].Value != 0 && data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value != 0);
                Assert.True(logic.UpdateTableFromRev());
                // A nonzero V_TUNE_SCALAR_C shows the rebuilt table has been read.
                DeviceTests.Until(() => data.ParamTable[ParamMap.V_TUNE_SCALAR_C].Value != 0);

                var selection = new PCBCalibrationSelection();
                selection.ConnectScope();
                Assert.Equal(PCBcalibrationOptions.scope, selection.PcbSelection);

                var form = new PCBCalibration(data, logic, selection.PcbSelection, selection.StateMachine.scopeLogic, selection.StateMachine.capturedDevice);
                try
                {
                    form.Show();
                    // The condition pumps messages itself, so the form's stage changes are handled
                    // while waiting.
                    DeviceTests.Until(() => { Application.DoEvents(); return form.Controller.CalibrationStageUI == Stage.ConnectPicoScope; });
                    // Offset calibration must reach VoltageCalibration and report calibrationOK
                    // before the voltages are read from the scope.
                    form.StartOffsetCalibration();
                    DeviceTests.Until(() => { Application.DoEvents(); return form.Controller.CalibrationStageUI == Stage.VoltageCalibration; });
                    Assert.True(form.Controller.calibrationOK);

                    // ReadScope and SaveResults must both succeed, in that order, to reach
                    // FinalAutoCalVerification.
                    Assert.True(form.ReadScope());
                    Assert.True(form.SaveResults());
                    Assert.Equal(Stage.FinalAutoCalVerification, form.Controller.CalibrationStageUI);
                }
                finally
                {
                    // Closing frees the scope for the next selection.
                    form.Close();
                }
        });
    }

    public class PcbSelectionTests
    {
        [Fact]
        public void FoundScopeIsConnectedAndDoneTakesNoFurtherTrigger()
        {
            // The sequence is Refresh, then Connect with the first listed device's first column,
            // then Scope, then Done. After Done, any further trigger throws
            // InvalidOperationException.
            var machine = new ConnectedPicoScopeStateMachine();
            Assert.Equal(State.Refresh, machine.ExecuteTransition(Triggers.RefreshDeviceList));
            Assert.Equal(State.Connect, machine.ExecuteTransition(Triggers.RefreshFinished, machine.listOfDevices.Rows[0][0].ToString()));
            Assert.Equal(State.Scope, machine.ExecuteTransition(Triggers.ScopeFound));
            Assert.Equal(ConnectedScopeViewErrorCode.SUCCESS, machine.capturedDevice.outcome);
            Assert.Equal("SIM01/0001", machine.capturedDevice.scopeSerialNumber);
            Assert.Equal(State.Done, machine.ExecuteTransition(Triggers.SuccesfulConnection));
            Assert.Throws<InvalidOperationException>(() => machine.ExecuteTransition(Triggers.RefreshDeviceList));
            // The scope is closed so that later tests can open it again.
            machine.scopeLogic.CloseConnectedPico();
        }

        [Fact]
        public void DeviceThatIsNoScopeGoesBackToInit()
        {
            var machine = new ConnectedPicoScopeStateMachine();
            machine.ExecuteTransition(Triggers.RefreshDeviceList);
            // A device name that is not a scope sends the machine back to Init with an empty
            // captured name.
            Assert.Equal(State.Init, machine.ExecuteTransition(Triggers.RefreshFinished, "USB Serial Port"));
            Assert.Equal("", machine.capturedDevice.name);
        }

        [Fact]
        public void ScopeThatDoesNotOpenGoesBackToInit()
        {
            var machine = new ConnectedPicoScopeStateMachine();
            machine.ExecuteTransition(Triggers.RefreshDeviceList);
            // This entry is recognised as a scope, but opening it leaves the outcome NULL, and an
            // unsuccessful connection returns to Init.
            machine.ExecuteTransition(Triggers.RefreshFinished, "PicoScope:4444 OTHER/0002");
            Assert.Equal(State.Scope, machine.ExecuteTransition(Triggers.ScopeFound));
            Assert.Equal(ConnectedScopeViewErrorCode.NULL, machine.capturedDevice.outcome);
            Assert.Equal(State.Init, machine.ExecuteTransition(Triggers.UnSuccesfulConnection));
        }
    }

    public class PcbCalibrationRuleTests
    {
        [Fact]
        public void OffsetsAreGradedByTheirPercentFromCentre()
        {
            // The table is built by hand, so the controller sees only the parameters added here.
            // Terminate runs in finally.
            var data = new PCData();
            data.ParamTable = new ConcurrentParameterTable();
            data.ParamTable.GetOrAdd(new Parameter(1, ParamMap.I_TUNE_TAP_GAIN, "", true));
            data.ParamTable.GetOrAdd(new Parameter(2, ParamMap.BLUETOOTH_ENABLE, "", true));
            try
            {
                var controller = new PCBCalibrationController(data, new PCLogic(data));
                // DC offsets first, then the AC nulls at higher addresses, as on the board.
                for (int i = 0; i < controller.offsetParameterIDList.Count; i++)
                {
                    // The offsets are placed from address 100 up. DC offsets start at centre 2048
                    // and the later ones at 100.
                    data.ParamTable.GetOrAdd(new Parameter(100 + i, controller.offsetParameterIDList[i].name, "", true));
                    data.ParamTable[100 + i].Value = i < controller.numberDCOffsets ? 2048 : 100;
                }
                // 2088 is 40/2048 ≈ 1.95% from centre and is graded CAL_OK. 2000 is 48/2048 ≈
                // 2.34% from centre and is graded CAL_ERROR. Address 102 stays exactly at centre
                // and is graded NOT_CAL.
                data.ParamTable[100].Value = 2088;
                data.ParamTable[101].Value = 2000;
                // Offset 13 at 200 is graded CAL_ERROR, while offset 14 left at 100 gives a rate
                // of 1.17 and is graded CAL_OK.
                data.ParamTable[113].Value = 200;

                controller.RefreshOffsetParameters();
                Assert.Equal(1.95, controller.offsetParameterIDList[0].changeRate, 2);
                Assert.Equal(OffsetStatus.CAL_OK, controller.offsetParameterIDList[0].status);
                Assert.Equal(OffsetStatus.CAL_ERROR, controller.offsetParameterIDList[1].status);
                Assert.Equal(OffsetStatus.NOT_CAL, controller.offsetParameterIDList[2].status);
                Assert.Equal(OffsetStatus.CAL_ERROR, controller.offsetParameterIDList[13].status);
                Assert.Equal(1.17, controller.offsetParameterIDList[14].changeRate, 2);
                Assert.Equal(OffsetStatus.CAL_OK, controller.offsetParameterIDList[14].status);
            }
            finally { data.Terminate(); }
        }

        [Fact]
        public void LineWiringCheckNamesTheLowPhaseOrAllLow()
        {
            var data = new PCData();
            data.ParamTable = new ConcurrentParameterTable();
            string[] names = { ParamMap.I_TUNE_TAP_GAIN, ParamMap.BLUETOOTH_ENABLE, ParamMap.V_LINE_AB_RMS, ParamMap.V_LINE_BC_RMS, ParamMap.V_LINE_CA_RMS };
            for (int i = 0; i < names.Length; i++)
                data.ParamTable.GetOrAdd(new Parameter(i + 1, names[i], "", false));
            try
            {
                var controller = new PCBCalibrationController(data, new PCLogic(data));
                // Puts AB, BC and CA into addresses 3, 4 and 5, then runs the wiring check on
                // them.
                Func<int, int, int, PQconnectFeedbackWiringErrorCodes> check = (ab, bc, ca) =>
                {
                    data.ParamTable[3].Value = ab;
                    data.ParamTable[4].Value = bc;
                    data.ParamTable[5].Value = ca;
                    return controller.VLineWiringCheck();
                };
                // Three values within 10 of 4800 are Valid.
                Assert.Equal(PQconnectFeedbackWiringErrorCodes.Valid, check(4800, 4790, 4810));
                // Only CA low, at 4000, gives VLineBOPhaseWiringError. All three under 1000 give
                // AllVLineWiringLow.
                Assert.Equal(PQconnectFeedbackWiringErrorCodes.VLineBOPhaseWiringError, check(4800, 4800, 4000));
                Assert.Equal(PQconnectFeedbackWiringErrorCodes.AllVLineWiringLow, check(900, 950, 990));
            }
            finally { data.Terminate(); }
        }
    }
}
