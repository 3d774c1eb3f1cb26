/*
 * Guides a board-replacement flow through a set of UI stages and collects selected parameter
 * values into an address-to-value map for writing. The collecting methods only fill in addresses
 * the caller's map lacks, taking values from the current parameter table, and return that same
 * map. The write goes to the board only while the stage is WritingData, using the replacement mode
 * of the shared base method.
 */
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using System.Collections.Generic;
using ParameterManager;
using System.Threading;

namespace PassiveControllerInterface
{
    public class PQconnectReplacementController : CommonCalibrationController
    {
        public enum CalibrationUIStages
        {
            CheckingPQconnectBoard,
            PreCalSetup,
            SelectModel,
            WritingData,
            EnableOptions,
            VerifyAndSave,
            InValidPQconnectBoard
        }
        public CalibrationUIStages CalibrationStagesUI;

        /// <summary>
        /// Blocks the constructing thread for 500 ms before setting the starting stage.
        /// </summary>
        public PQconnectReplacementController(PCData data, PCLogic logic) : base(data, logic, CalibrationType.Replacement)
        {
            Thread.Sleep(500);
            CalibrationStagesUI = CalibrationUIStages.CheckingPQconnectBoard;
        }

        /// <summary>
        /// Changes and returns the same dictionary it is given, which must not be null. Entries
        /// already present win, so only missing addresses are filled from the table. For example,
        /// if the map already holds the SYS_CONTROL_MODE address with 3, that 3 is kept.
        /// </summary>
        public Dictionary<int, int> GetEnableOptions(Dictionary<int, int> writeValueSet)
        {
            // Keys are the parameters' table addresses, not their names, so values go into the map
            // by address.
            int address = data.ParamTable[ParamMap.RELAY_INPUT_2_CONFIG].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.RELAY_INPUT_2_CONFIG].Value);
            }

            address = data.ParamTable[ParamMap.RELAY_INPUT_1_CONFIG].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.RELAY_INPUT_1_CONFIG].Value);
            }

            address = data.ParamTable[ParamMap.SYS_CONTROL_MODE].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.SYS_CONTROL_MODE].Value);
            }

            address = data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].Value);
            }

            return writeValueSet;
        }

        /// <summary>
        /// Applies the same fill-if-missing rule to the six line and tune current scalars for
        /// phases A to C.
        /// </summary>
        public Dictionary<int, int> GetCurrentScalars(Dictionary<int, int> writeValueSet)
        {
            int address = data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Value);
            }

            address = data.ParamTable[ParamMap.I_LINE_EST_B_SCALAR].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.I_LINE_EST_B_SCALAR].Value);
            }

            address = data.ParamTable[ParamMap.I_LINE_EST_C_SCALAR].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.I_LINE_EST_C_SCALAR].Value);
            }

            address = data.ParamTable[ParamMap.I_TUNE_EST_A_SCALAR].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.I_TUNE_EST_A_SCALAR].Value);
            }

            address = data.ParamTable[ParamMap.I_TUNE_EST_B_SCALAR].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.I_TUNE_EST_B_SCALAR].Value);
            }

            address = data.ParamTable[ParamMap.I_TUNE_EST_C_SCALAR].Address;
            if (!writeValueSet.ContainsKey(address))
            {
                writeValueSet.Add(address, data.ParamTable[ParamMap.I_TUNE_EST_C_SCALAR].Value);
            }
            return writeValueSet;
        }

        /// <summary>
        /// Returns false without writing unless the flow has reached WritingData. Otherwise it
        /// hands the model to the base write with the Replacement mode and a true flag, and returns
        /// that call's result.
        /// </summary>
        public bool WriteToPQconnectBoard(string model)
        {
            if (CalibrationStagesUI == CalibrationUIStages.WritingData)
                return WriteDataToPQconnectBoard(model, PassiveControllerEntities.Mode.Replacement, true);
            else
                return false;
        }

        /// <summary>
        /// Looks the parameter up by its address and returns its current value as decimal text.
        /// </summary>
        public string GetParamterValue(int address)
        {
            return data.ParamTable[address].Value.ToString();
        }
    }

    /// <summary>
    /// Values of the board's data mode (SYS_DS_MODE, as GetActiveDataMode returns it): 1 is the
    /// data simulation mode.
    /// </summary>
    public static class DataDigitizerMode
    {
        public const int DataSimulationMode = 1;
    }
}
