using ParameterManager;
using PassiveControllerData;
using PassiveControllerInterface.Properties;
using PicoScope;
using Stateless;
using System;
using System.Data;
using System.IO;
using System.Text;

namespace PassiveControllerInterface.Scope
{
    /// <summary>
    /// State Machine for Opening a Device Connected either by USB or Through HSE that is supported by PQvision
    /// </summary>
    public class ConnectedPicoScopeStateMachine
    {
        #region enums

        /// <summary>
        /// States that the Connected PicoScope can be in
        ///     1. Init, the starting state, clears the captured device
        ///     2. Refresh, rebuilds the list of devices
        ///     3. Connect, checks that the selected device is a PicoScope
        ///     4. Scope, opens the selected PicoScope by its serial number
        ///     5. Done to end the machine   
        /// </summary>
        public enum State { Init, Refresh, Connect, Scope, Done }
        /// <summary>
        /// Triggers that can Fire the machine into the next State
        /// </summary>
        public enum Triggers
        {
            /* Transition for Init -> Refresh, Pushed when Refresh List is Pressed */  RefreshDeviceList,
            /* Transition for Refresh -> Connect, Pushed when Refresh List is Finished */   RefreshFinished,
            /* Not permitted in any state */ CheckDevice,
            /* Transition for Connect -> Scope, Pushed when a PicoScope is selected */          ScopeFound,
            /* Transition for Scope -> Done, Pushed when a Device is Found  */                SuccesfulConnection,
            /* Transition for Connect or Scope -> Init, Pushed when a Device is Not Found  */              UnSuccesfulConnection,
        }

        #endregion enums
        public PicoScope.PicoScopeRepo scopeLogic = null; //PicoScope repo for the state machine
        public CapturedDevice capturedDevice = new CapturedDevice(); //CapturedDevice Logic
        public bool isConfigured;
        public bool doneFlag = false;
        public State previousState { get; private set; }//State the machine was in before the last transition
        public DataTable listOfDevices { get; private set; } //Basic Data table to hold a list of any USB Device within line of sight of the computer

        private readonly StateMachine<State, Triggers> machine; //Main variable that controls the state machine

        /// <summary>
        /// Conduit to run the State Machine
        /// </summary>
        /// <param name="trigger">THe trigger used to change from the Current State to the Next State</param>
        /// <returns>Returns the State that the flow will execute</returns>
        public State ExecuteTransition(Triggers trigger)
        {
            // previousState is updated even when the trigger is rejected and an exception is
            // thrown. After a failed call it equals the current state.
            previousState = machine.State; //saving the State to the previous state variable
            if (machine.CanFire(trigger)) //confirming the Trigger is meant for the Current State
            {
                machine.Fire(trigger);//Changing the state with the Trigger
            }
            else //Throwing an exception if this Transition is wrong
            {
                throw new InvalidOperationException(
                    string.Format("Cannot transition from {0} via {1}", machine.State, trigger));
            }
            return CurrentState(); //Returns the Current state to be used anywhere in the program
        }

        /// <summary>
        /// Conduit to run the State Machine
        /// </summary>
        /// <param name="trigger">THe trigger used to change from the Current State to the Next State</param>
        /// <param name="selectedDevice">Used to Select a Device from the List of Devices in the Data Grid View and is used for connection</param>
        /// <returns>Returns the State that the flow will execute</returns>
        public State ExecuteTransition(Triggers trigger, string selectedDevice)
        {
            previousState = machine.State; //saving the State to the previous state variable
            // The name is overwritten before the trigger is checked. A rejected trigger still
            // replaces the captured selection.
            capturedDevice.name = selectedDevice; //Capturing the Selected device for the Scope Logic
            if (machine.CanFire(trigger)) //confirming the Trigger is meant for the Current State
            {
                machine.Fire(trigger);//Changing the state with the Trigger
            }
            else //Throwing an exception if this Transition is wrong
            {
                throw new InvalidOperationException(string.Format("Cannot transition from {0} via {1}", machine.State, trigger));
            }
            return CurrentState(); //Returns the Current state to be used anywhere in the program
        }

        /// <summary>
        /// Provides the Current State
        /// </summary>
        /// <returns>Returns the current state</returns>
        public State CurrentState()
        {
            // machine is readonly and set in the constructor, so this check only matters if a call
            // reaches here before construction finishes.
            if (machine == null)
                throw new InvalidOperationException("LogginStateMachine hasn't been configured yet.");
            return machine.State;
        }

        /// <summary>
        /// Confirms whether or not the Trigger is Valid within the "current" state
        /// </summary>
        /// <param name="trigger">the Desired "Next Trigger/State that is wanted for the machine</param>
        /// <returns>True or False</returns>
        public bool CanFireTrigger(Triggers trigger)
        {
            return machine.CanFire(trigger);
        }
        public  ConnectedPicoScopeStateMachine()
        {
            listOfDevices = new DataTable();
            listOfDevices.Columns.Add("Device", typeof(string));
            capturedDevice = new CapturedDevice();
            scopeLogic = new PicoScopeRepo();

            machine = new StateMachine<State, Triggers>(State.Init); //Sets machine to "Init" State
            // Starting previousState equal to the current state means a check before the first
            // transition never sees a change that did not happen.
            previousState = machine.State; // does the same for the previous state to avoid flip flop errors
            machine.OnTransitioned(OnTransition); //logs each transition

            #region State Machine Configurations
            machine.Configure(State.Init)
                .Permit(Triggers.RefreshDeviceList, State.Refresh)
                .OnEntry(OnInitEntry);

            machine.Configure(State.Refresh)
                .Permit(Triggers.RefreshFinished, State.Connect)
                .OnEntry(OnRefreshEntry);

            machine.Configure(State.Connect)
                .Permit(Triggers.ScopeFound, State.Scope)
                .Permit(Triggers.UnSuccesfulConnection, State.Init)
                .OnEntry(OnConnectEntry);

            machine.Configure(State.Scope)
                .Permit(Triggers.SuccesfulConnection, State.Done)
                .Permit(Triggers.UnSuccesfulConnection, State.Init)
                .OnEntry(OnScopeEntry);

            // Done permits no triggers, so ExecuteTransition throws for every trigger once the
            // machine reaches it. Leaving Done requires a new instance.
            machine.Configure(State.Done)
                .OnEntry(OnDoneEntry);//this doesn't have a change in state as the Code Flow can only be addressed by clicking on the button and not by activating a new function
            #endregion State Machine Configurations

            // This handler is reached only by calling Fire directly. ExecuteTransition checks
            // CanFire first and throws instead.
            machine.OnUnhandledTrigger(
                    (state, trigger) =>
                    {
                        Console.WriteLine("Unhandled: '{0}' state, '{1}' trigger!", state, trigger);
                    }
            );

            isConfigured = true;
            // Stateless does not run OnEntry for the starting state, so the reset and the first
            // device scan are done here instead of in OnInitEntry.
            ResetData();
            UpdateListofScopes();
        }

        private void ResetData()
        {
            // ResetData returns capturedDevice to its empty defaults: no outcome,
            // Dont_Reconfigure, and empty strings. Later steps can then treat an empty serial
            // number as "nothing selected".
            doneFlag = false; //confirms the machine has finished the Done state
            capturedDevice.outcome = ConnectedScopeViewErrorCode.NULL;
            capturedDevice.deviceType = DeviceOptions.Dont_Reconfigure;
            capturedDevice.name = "";
            capturedDevice.scopeSerialNumber = "";
            capturedDevice.filepath = "";
            capturedDevice.nameOfFile = "";
        }
        private void OnScopeEntry()
        {
            string[] selectedDevice = capturedDevice.name.Split(' ');
            doneFlag = false;
            capturedDevice.outcome = ConnectedScopeViewErrorCode.NULL;
            capturedDevice.deviceType = DeviceOptions.PicoScope;
            // The serial number is the last space-separated token and the name is cut down to the
            // first token. For example, "PicoScope 4444 AB123/0045" gives the serial "AB123/0045"
            // and the name "PicoScope". A name with no spaces yields that same text for both.
            capturedDevice.scopeSerialNumber = selectedDevice[selectedDevice.Length-1];
            capturedDevice.name = selectedDevice[0];

            Console.Write("=====Opening Scope based on serial configuration====");
            // If the connection fails, outcome stays NULL and the machine remains in Scope. The
            // caller must check outcome and fire UnSuccesfulConnection or SuccesfulConnection
            // itself.
            if (scopeLogic.ConnectToScope(capturedDevice.scopeSerialNumber))
                capturedDevice.outcome= ConnectedScopeViewErrorCode.SUCCESS;
            else
                scopeLogic.CloseConnectedPico();
        }
        private void OnInitEntry()
        {
            ResetData();
            Console.WriteLine("OnInitEntry");
        }
        private void OnCancelEntry()
        {
            ResetData();
            listOfDevices.Clear();
            Console.WriteLine("OnCancelEntry");
        }
        private void OnRefreshEntry()
        {
            // UpdateListofScopes only appends rows. Clearing first keeps repeated refreshes from
            // listing the same device twice.
            listOfDevices.Rows.Clear();
            ResetData();
            UpdateListofScopes();
            Console.WriteLine("OnRefreshEntry");
        }
        private void OnChangeSelectionEntry()
        {
            doneFlag = false; //exiting the done state
            capturedDevice.outcome = ConnectedScopeViewErrorCode.NULL;
            capturedDevice.deviceType = DeviceOptions.Dont_Reconfigure;
            capturedDevice.scopeSerialNumber = "";
            Console.WriteLine("OnChangeSelectionEntry");
        }
        private void OnConnectEntry()
        {
            doneFlag = false; //exiting the done state
            capturedDevice.scopeSerialNumber = "";
            capturedDevice.deviceType = DeviceOptions.Dont_Reconfigure;
            capturedDevice.outcome = ConnectedScopeViewErrorCode.NULL;
            Console.WriteLine("OnConnectEntry");

            // The match is case-sensitive and can appear anywhere in the name. Only names
            // containing exactly "PicoScope" are treated as scopes and allowed to fire ScopeFound.
            if (capturedDevice.name.Contains("PicoScope"))
            {
                capturedDevice.deviceType = DeviceOptions.PicoScope;
            }
            else
            {
                capturedDevice.deviceType = DeviceOptions.Dont_Reconfigure;
                // The empty string replaces the selected name, and the Init state's entry action
                // then clears the rest of capturedDevice. A non-PicoScope selection therefore
                // always ends back at Init without the UI firing anything further.
                ExecuteTransition(Triggers.UnSuccesfulConnection, "");
            }
        }
        private void OnDoneEntry()
        {
            doneFlag = true; //confirms the machine has finished the Done state
            // Done is entered only through SuccesfulConnection, so outcome is forced to SUCCESS
            // here no matter what OnScopeEntry recorded.
            capturedDevice.outcome = ConnectedScopeViewErrorCode.SUCCESS;
            Console.WriteLine("OnDoneEntry");
        }
        private void OnTransition(StateMachine<State, Triggers>.Transition transition)
        {
            Console.WriteLine($"Transitioned from {transition.Source}" + $" to " + $"{transition.Destination} via {transition.Trigger}.");
        }
        /// <summary>
        /// Creates the State Machine logic in Dot Graph and saves it to a text file in the app data folder
        /// </summary>
        /// <returns>the graph in dot format</returns>
        public string ToDotGraph()
        {
            // File.Create overwrites any earlier export. It throws if the StateMachines folder
            // does not exist under PCData.appData.
            var Graph = Stateless.Graph.UmlDotGraph.Format(machine.GetInfo());
            //saving file into local app data
            using (FileStream fs = File.Create(PCData.appData + @"\StateMachines\ConnectedDeviceStateMachine.txt"))
            {
                Byte[] title = new UTF8Encoding(true).GetBytes(Graph);
                fs.Write(title, 0, title.Length);
                // A new byte array is zero-filled, so the file ends with the graph text followed
                // by a single zero byte.
                byte[] line = new byte[1];
                fs.Write(line, 0, line.Length);
            }

            return Graph;
        }

        private void UpdateListofScopes()
        {
            // The search runs on a separate PicoScopeRepo instance and does not touch the
            // connection held by scopeLogic.
            foreach(var scope in new PicoScopeRepo().SearchingforScopes())
            {
                listOfDevices.Rows.Add(scope);
            }
        }
        public void AddToListOfDevices(string name)
        {
            listOfDevices.Rows.Add(name );
        }
    }
}
