using System;
using System.Windows.Forms;
using PicoScope;
using PassiveControllerInterface.Scope;
using State = PassiveControllerInterface.Scope.ConnectedPicoScopeStateMachine.State;
using Triggers = PassiveControllerInterface.Scope.ConnectedPicoScopeStateMachine.Triggers;

namespace PassiveControllerInterface
{
    /// <summary>
    /// Panel on the main window asking how the board's voltages are measured: by a scope, which
    /// the state machine finds and opens, or by the user's own equipment. The main window polls
    /// PcbSelection, StateMachine and Terminate, opens PCBCalibration and disposes this panel.
    /// </summary>
    public partial class PCBCalibrationSelection : UserControl
    {
        public PCBcalibrationOptions PcbSelection { get; private set; }
        public ConnectedPicoScopeStateMachine StateMachine { get; private set; }
        public bool Terminate { get; private set; }

        public PCBCalibrationSelection()
        {
            InitializeComponent();
            StateMachine = new ConnectedPicoScopeStateMachine();
        }

        /// <summary>
        /// Init → Refresh (lists the scopes) → Connect (the first one listed must be a PicoScope)
        /// → Scope (opens it by its serial number) → Done. Without a scope the machine goes back
        /// to Init and the choice stays open.
        /// </summary>
        public void ConnectScope()
        {
            StateMachine.ExecuteTransition(Triggers.RefreshDeviceList);
            string device = StateMachine.listOfDevices.Rows.Count > 0 ? StateMachine.listOfDevices.Rows[0][0].ToString() : "";
            if (StateMachine.ExecuteTransition(Triggers.RefreshFinished, device) == State.Connect)
            {
                StateMachine.ExecuteTransition(Triggers.ScopeFound);
                StateMachine.ExecuteTransition(StateMachine.capturedDevice.outcome == ConnectedScopeViewErrorCode.SUCCESS ? Triggers.SuccesfulConnection : Triggers.UnSuccesfulConnection);
            }

            if (StateMachine.CurrentState() == State.Done)
            {
                lblStatus.Text = "Connected to " + StateMachine.capturedDevice.name + " " + StateMachine.capturedDevice.scopeSerialNumber;
                PcbSelection = PCBcalibrationOptions.scope;
            }
            else
            {
                lblStatus.Text = "No scope was found. Connect the scope and try again, or choose Equipment.";
            }
        }

        private void btnScope_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ConnectScope();
            Cursor = Cursors.Default;
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            PcbSelection = PCBcalibrationOptions.pbcMode;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Terminate = true;
        }
    }
}
