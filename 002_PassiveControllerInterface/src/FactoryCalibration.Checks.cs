/*
 * Runs the closing stages of factory calibration. It rechecks the operator's re-entered
 * configuration against the values already on the form, sets the test voltage and frequency, and
 * drives the contactor through forced-open and forced-closed metering rechecks. It then validates
 * every stage and dumps the log. Each stage records its result in a PassFailState field that
 * CheckForFailCondition and FinalValidation read later. Button and group-box enabling walks the
 * operator through the order: config recheck, test setup, force open check, force close check,
 * dump. Controller owns the device link, parameter table and log file, and Log collects the text
 * that DataDump writes out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface.Properties;
using PicoScope;
using Color = System.Drawing.Color;
using Filter = PassiveControllerLogic.FilterModel;
using Settings = PassiveControllerInterface.Properties.Settings;
using PassiveControllerEntities;
using System.ComponentModel;

namespace PassiveControllerInterface
{
	public partial class FactoryCalibration : Form
	{
		/// <summary>
		/// Filter Configuration Recheck
		/// </summary>
		private void buttonCheckConfig_Click(object sender, EventArgs e)
		{
			// The custom model number is read from the selected part's table before it is shown.
			if (gbxConfigurationReCheck.modelRecheckUseCustom)
			{
				GetCustomsModelNumber();
			}
			gbxConfigurationReCheck.ConfiguratioReCheckPoll();

			Log.AppendLog("Performining configuration recheck.");
			Log.AppendLog(string.Format("Configuration recheck: Serial number set to {0} - {1}", gbxConfigurationReCheck.jobNumberRecheck,
				gbxConfigurationReCheck.lineNumberRecheck));
			Log.AppendLog(string.Format("Configuration recheck: sales order number set to {0}", gbxConfigurationReCheck.salesOrderNumberRecheck));
			Log.AppendLog("Configuration recheck: model set to " + ModelSelect.ModelStringGet(gbxConfigurationReCheck.modelRecheckCustom, false));

			// ConfigurationValidation is evaluated before the unit setup state is tested, so it
			// always runs here, reloading the custom table when that option is used, even when
			// unit setup did not pass.
			if (ConfigurationValidation() && unitSetupPassFailState == PassFail.PassFailState.pass)
			{
				configCheckPassFailState = PassFail.PassFailState.pass;
				Log.AppendLog("Configuration recheck parse success.");
				ConfigRecheckGUIUpdate();
				// Only a passing recheck resets the contactor and enables the metering recheck
				// group, so metering cannot start without it.
				Controller.SetContactorReset(true);
				gbxMeteringReCheck.Enabled = true;
			}
			else
			{
				configCheckPassFailState = PassFail.PassFailState.fail;
				Log.AppendLog("Configuration recheck parse unsuccessful - Recheck inputs.");
				// On failure the recheck entries are cleared so the operator must enter them
				// again.
				gbxConfigurationReCheck.ConfigurationClearOptions();
			}

			// CheckForFailCondition runs on both the pass and the fail path.
			CheckForFailCondition();
		}

		/// <summary>
		/// Builds a file path from customParamPartNum, loads that table into
		/// Controller.customRatingTableRecheck, and scans every entry for the one whose base name
		/// is the DSP model number parameter, keeping its requested value. If several entries
		/// match, the last one wins. If none match, modelRecheckCustom keeps its previous value. A
		/// missing file sets it to 0, which ConfigurationValidation then compares like any other
		/// model value.
		/// </summary>
		private void GetCustomsModelNumber()
		{
			string filePath = "S:\\CAD_Drawings\\Custom Parameter Tables\\" + gbxConfigurationReCheck.customParamPartNum + ".txt";
			if (File.Exists(filePath))
			{
				string fileContents = File.ReadAllText(filePath);
                // The loaded table replaces whatever table the controller held for the previous
                // recheck.
                Controller.customRatingTableRecheck = Controller.data.ParamTable.LoadCustomWriteValueSet(gbxConfigurationReCheck.customParamPartNum, fileContents);
			
				foreach (KeyValuePair<int, ParameterManager.Parameter> kvp in Controller.customRatingTableRecheck)
				{
					if (Controller.data.ParamTable[kvp.Key].BaseName == ParamMap.DSP_MODEL_NUM)
					{
						gbxConfigurationReCheck.modelRecheckCustom = kvp.Value.Requested.Value;
					}
				}	
			}
			else
			{
				gbxConfigurationReCheck.modelRecheckCustom = 0;
			}
		}

		/// <summary>
		/// Returns true only when all four checks hold: the serial number text and the sales order
		/// text match the labels showing the present values, the model matches the filter type,
		/// and, for custom units, the part number matches the selected custom unit.
		/// </summary>
		private bool ConfigurationValidation()
		{
			bool jobNum = false;
			bool salesOrderNum = false;
			bool model = false;
			bool custPartNum = false;

			if (labelPresentSerialNumber.Text == gbxConfigurationReCheck.SerialNumberGet())
			{
				jobNum = true;
			}

			if (lblSalesOrderPresent.Text == gbxConfigurationReCheck.SalesOrderGet())
			{
				salesOrderNum = true;
			}

			// A non-custom recheck with model 0 (nothing chosen) fails at once, before any model
			// comparison.
			if (!gbxConfigurationReCheck.modelRecheckUseCustom && gbxConfigurationReCheck.modelRecheck == 0)
			{
				return false;
			}

			int modelVal = 0;
			if (gbxConfigurationReCheck.modelRecheckUseCustom)
			{
				GetCustomsModelNumber();
				modelVal = gbxConfigurationReCheck.modelRecheckCustom;
			}
			else {
				modelVal = gbxConfigurationReCheck.modelRecheck;
			}

			// The entered model is compared with the standard-mode integer for the filter type
			// currently held by Controller.Filter.
			if (modelVal == ModelSelect.ModelIntGet(Controller.Filter.type, Mode.STANDARD))
			{
				model = true;
			}

            if (gbxConfigurationReCheck.modelRecheckUseCustom)
			{
				if(gbxConfigurationReCheck.customParamPartNum == cbxCustomUnitSelect.SelectedItem.ToString())
				{
					custPartNum = true;
				}
			}
			else
			{
				// Non-custom units have no part number to compare, so this check passes
				// automatically.
				custPartNum = true;
			}

			return jobNum && salesOrderNum && model && custPartNum;
		}

		/// <summary>
		/// With CheckInProcess true, hides the present-value labels and all configuration entry
		/// controls. With the default false, shows them again. The recheck handler uses the default
		/// after a pass.
		/// </summary>
		private void ConfigRecheckGUIUpdate(bool CheckInProcess = false)
		{
			if (CheckInProcess)
			{
				labelPresentSerialNumber.Visible = false;
				lblSalesOrderPresent.Visible = false;
				lblPresetModel.Visible = false;
				lblPresetModel.Visible = false;
				tbxJobNumber.Visible = false;
				tbxLineNumber.Visible = false;
				tbxSalesOrderNumber.Visible = false;
				cbxModelSelect.Visible = false;
				cbxCustomUnitSelect.Visible = false;
			}
			else
			{
				labelPresentSerialNumber.Visible = true;
				lblSalesOrderPresent.Visible = true;
				lblPresetModel.Visible = true;
				lblPresetModel.Visible = true;
				tbxJobNumber.Visible = true;
				tbxLineNumber.Visible = true;
				tbxSalesOrderNumber.Visible = true;
				cbxModelSelect.Visible = true;
				cbxCustomUnitSelect.Visible = true;
			}
		}

		/// <summary>
		/// Filter Test Ratings Setup
		/// </summary>
		private void btnSetTest_Click(object sender, EventArgs e)
		{
			// On PQconnect revisions below 16 the contactor is reset before the test ratings are
			// applied.
			if ((int)Controller.GetPQconnectRev() < 16)
			{
				Controller.SetContactorReset(true);
			}

			if (TestRatingsValidation())
			{
				// With no contactor, or with the read-only control mode reporting CT_BYPASS, the
				// force-open check is marked passed without a measurement, and only Force Close is
				// enabled.
				if (NoContactorSel || Controller.data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value == (uint)SystemControlModes.CT_BYPASS)
				{
					ForceOpenCheckBypass = true;
					Log.AppendLog("Filter has no contactor - force open check will be bypassed.");
					meteringForceOpenPassFailState = PassFail.PassFailState.pass;
					MeteringCheckGUIUpdate(false, true);
				}
				else
				{
					ForceOpenCheckBypass = false;
					// Otherwise only Force Open is enabled, so the open check must come before the
					// close check.
					MeteringCheckGUIUpdate(true);
				}
			}
		}

		/// <summary>
		/// Parses the text boxes into the testVoltage and testFrequency fields. A failed parse
		/// leaves the field at 0. Each value must lie within the controller's inclusive min/max
		/// range. Values are written to the device and the state set to pass only when both
		/// survive.
		/// </summary>
		private bool TestRatingsValidation()
		{
			bool voltageVal = UInt32.TryParse(extendedTextBoxTestVoltage.Text, out testVoltage);
			bool frequencyVal = UInt32.TryParse(extendedTextBoxTestFrequency.Text, out testFrequency);

			if(voltageVal)
			{
				if(testVoltage < Controller.testVoltageMin || testVoltage > Controller.testVoltageMax)
				{
					voltageVal = false;
				}
			}

			if(frequencyVal)
			{
				if(testFrequency < Controller.testFrequencyMin || testFrequency > Controller.testFrequencyMax)
				{
					frequencyVal = false;
				}
			}

			// A nonzero voltage with a zero frequency is rejected even if 0 lies within the
			// frequency range. For example, "480" and "0" fail here.
			if(testVoltage != 0 && testFrequency == 0)
			{
				frequencyVal = false;
			}

			if(voltageVal && frequencyVal)
			{
				Controller.WriteTestParameters(testVoltage, testFrequency);
				Log.AppendLog("Test votlage-frequncy set to " + testVoltage + "V - " + testFrequency + "Hz.");
				testSetupPassFailState = PassFail.PassFailState.pass;
				Log.AppendLog("Test ratings parse successful.");
			}
			else
			{
				testSetupPassFailState = PassFail.PassFailState.fail;
				Log.AppendLog("Test ratings parse failed.");
			}

			if(testSetupPassFailState != PassFail.PassFailState.pass)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A shared handler for the Force Open and Force Close buttons; the sender decides the
		/// branch. The guard blocks only incomplete or preTest states, so a failed test setup still
		/// reaches the branches below.
		/// </summary>
		private void btnContactorModeRecheck(object sender, EventArgs e)
		{
			if(testSetupPassFailState == PassFail.PassFailState.incomplete || testSetupPassFailState == PassFail.PassFailState.preTest)
			{
				System.Windows.Forms.MessageBox.Show("Please set the test setup voltage and frequency.", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Set here and cleared by the two check handlers once their validation finishes.
			MeteringRecheckInProcess = true;
			Log.AppendLog("Desired control mode = " + Controller.desiredControlMode.ToString());

			Button btn = (Button)sender;
			if (btn == btnForceOpen)
			{
				Controller.SetContactor(SystemControlModes.FORCE_OPEN);
				Log.AppendLog("Control mode set to " + "FORCE OPEN.");
				// Enables the six reading boxes and Check Force Open. Force Open stays enabled so
				// the step can be repeated, and Force Close stays off.
				MeteringRecheckGUIUpdate(SystemControlModes.FORCE_OPEN, true);
				MeteringCheckGUIUpdate(true, false, true);
			}
			else if (btn == btnForceClose)
			{
				int line = 0;
				int load = 0;
				int fault = 0;

				line = Controller.GetFilterFaultStatus();
				load = Controller.GetFilterLineStatus();
				fault = Controller.GetFilterLoadStatus();

				// A zero sum of the three status values gives a plain force close. Otherwise,
				// revisions below 16 get a contactor reset first, and newer revisions use
				// DEBUG_FORCE_CLOSE. All three branches leave the GUI in the same FORCE_CLOSE
				// state.
				if(line + load + fault == 0)
				{
					Controller.SetContactor(SystemControlModes.FORCE_CLOSE);
					Log.AppendLog("Control mode set to " + "FORCE CLOSE.");
					MeteringRecheckGUIUpdate(SystemControlModes.FORCE_CLOSE, true);
					MeteringCheckGUIUpdate(false, true, false, true);
				}
				else if ((int)Controller.GetPQconnectRev() < 16) {
					Controller.SetContactorReset(true);
					Controller.SetContactor(SystemControlModes.FORCE_CLOSE);
					Log.AppendLog("Control mode set to " + "FORCE CLOSE.");
					MeteringRecheckGUIUpdate(SystemControlModes.FORCE_CLOSE, true);
					MeteringCheckGUIUpdate(false, true, false, true);
				}
				else
				{
					Controller.SetContactor(SystemControlModes.DEBUG_FORCE_CLOSE);
					Log.AppendLog("Control mode set to DEBUG_FORCE_CLOSE.");
					MeteringRecheckGUIUpdate(SystemControlModes.FORCE_CLOSE, true);
					MeteringCheckGUIUpdate(false, true, false, true);
				}
			}
		}

		/// <summary>
		/// Shows the check button that matches FORCE_OPEN or FORCE_CLOSE and leaves button
		/// visibility alone for any other mode. The six reading boxes are enabled only when
		/// enableTextboxes is set with one of those two modes. Every other call, such as NORMAL or
		/// the default arguments, clears and disables them.
		/// </summary>
		private void MeteringRecheckGUIUpdate(SystemControlModes controlMode = SystemControlModes.FORCE_OPEN,
			bool enableTextboxes = false)
		{
			if (controlMode == SystemControlModes.FORCE_OPEN)
			{
				btnCheckForceOpen.Enabled = true;
				btnCheckForceOpen.Visible = true;
				btnCheckForceClose.Visible = false;
			}
			else if (controlMode == SystemControlModes.FORCE_CLOSE)
			{
				btnCheckForceClose.Enabled = true;
				btnCheckForceOpen.Visible = false;
				btnCheckForceClose.Visible = true;
			}

			if (enableTextboxes && controlMode == SystemControlModes.FORCE_CLOSE)
			{
				extendedTextBoxVLineARecheck.Enabled = true;
				extendedTextBoxVLineBRecheck.Enabled = true;
				extendedTextBoxVLineCRecheck.Enabled = true;
				extendedTextBoxILineARecheck.Enabled = true;
				extendedTextBoxILineBRecheck.Enabled = true;
				extendedTextBoxILineCRecheck.Enabled = true;
			}
			else if (enableTextboxes && controlMode == SystemControlModes.FORCE_OPEN)
			{
				extendedTextBoxVLineARecheck.Enabled = true;
				extendedTextBoxVLineBRecheck.Enabled = true;
				extendedTextBoxVLineCRecheck.Enabled = true;
				extendedTextBoxILineARecheck.Enabled = true;
				extendedTextBoxILineBRecheck.Enabled = true;
				extendedTextBoxILineCRecheck.Enabled = true;
			}
			else
			{
				extendedTextBoxVLineARecheck.Text = "";
				extendedTextBoxVLineBRecheck.Text = "";
				extendedTextBoxVLineCRecheck.Text = "";
				extendedTextBoxILineARecheck.Text = "";
				extendedTextBoxILineBRecheck.Text = "";
				extendedTextBoxILineCRecheck.Text = "";

				extendedTextBoxVLineARecheck.Enabled = false;
				extendedTextBoxVLineBRecheck.Enabled = false;
				extendedTextBoxVLineCRecheck.Enabled = false;
				extendedTextBoxILineARecheck.Enabled = false;
				extendedTextBoxILineBRecheck.Enabled = false;
				extendedTextBoxILineCRecheck.Enabled = false;
			}
		}

		/// <summary>
		/// Sets the enabled state of Force Open, Force Close, Check Force Open and Check Force
		/// Close to the four flags in that order. With no arguments, all four are disabled.
		/// </summary>
		private void MeteringCheckGUIUpdate(bool FO = false, bool FC = false, bool CFO = false, bool CFC = false)
		{
			if (FO)
			{
				btnForceOpen.Enabled = true;
			}
			else
			{
				btnForceOpen.Enabled = false;
			}

			if (FC)
			{
				btnForceClose.Enabled = true;
			}
			else
			{
				btnForceClose.Enabled = false;
			}

			if (CFO)
			{
				btnCheckForceOpen.Enabled = true;
			}
			else
			{
				btnCheckForceOpen.Enabled = false;
			}

			if (CFC)
			{
				btnCheckForceClose.Enabled = true;
			}
			else
			{
				btnCheckForceClose.Enabled = false;
			}
		}

		private void btnCheckForceOpen_Click(object sender, EventArgs e)
		{
			// The state stays incomplete while validation runs and is then replaced by pass or
			// fail.
			meteringForceOpenPassFailState = PassFail.PassFailState.incomplete;
			if(MeteringRecheckValidation(SystemControlModes.FORCE_OPEN, out bool OpenCntCurrentPresent))
			{
				meteringForceOpenPassFailState = PassFail.PassFailState.pass;
				Log.AppendLog("Metering recheck validation passed.");
				// On pass only Force Close is enabled. On fail, Force Open and Check Force Open
				// are re-enabled for a retry.
				MeteringCheckGUIUpdate(false, true);
			}
			else
			{
				meteringForceOpenPassFailState = PassFail.PassFailState.fail;
				Log.AppendLog("Metering recheck validation failed.");
				MeteringCheckGUIUpdate(true, false, true);
				if (OpenCntCurrentPresent)
				{
					MessageBox.Show("Phantom current detected. See Engineering.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Log.AppendLog("Phantom current detected.");
				}
			}

			// Whatever the result, the contactor goes back to the desired mode for custom filters,
			// or to NORMAL otherwise. MeteringRecheckGUIUpdate then clears and disables the
			// entered readings, because enableTextboxes defaults to false.
			if(Controller.IsCustomFilter)
			{
				Controller.SetContactor(Controller.desiredControlMode);
				Log.AppendLog("FO: Contactor control mode set to " + Controller.desiredControlMode.ToString() + ".");
				MeteringRecheckGUIUpdate(Controller.desiredControlMode);
			}
			else {
				Controller.SetContactor(SystemControlModes.NORMAL);
				Log.AppendLog("FO: Contactor control mode set to " + SystemControlModes.NORMAL.ToString() + ".");
				MeteringRecheckGUIUpdate(SystemControlModes.NORMAL);
			}

			MeteringRecheckInProcess = false;
			CheckForFailCondition();
		}

		private void btnCheckForceClose_Click(object sender, EventArgs e)
		{
			// A pass disables all four metering buttons and opens the dump group. A fail keeps
			// Force Close and Check Force Close enabled for a retry.
			meteringForceClosePassFailState = PassFail.PassFailState.incomplete;
			if(MeteringRecheckValidation(SystemControlModes.FORCE_CLOSE, out bool OpenCntCurrentPresent))
			{
				meteringForceClosePassFailState = PassFail.PassFailState.pass;
				Log.AppendLog("Metering recheck validation passed.");
				MeteringCheckGUIUpdate();
				gbxDumpParameters.Enabled = true;
			}
			else
			{
				meteringForceClosePassFailState = PassFail.PassFailState.fail;
				Log.AppendLog("Metering recheck validation failed.");
				MeteringCheckGUIUpdate(false, true, false, true);
				Log.AppendLog("Final Report: FAIL");
				if (OpenCntCurrentPresent)
				{
					MessageBox.Show("Phantom current detected. See Engineering.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Log.AppendLog("Phantom current detected.");
				}
			}

			// Either way, FORCE_OPEN is queued through the parameter write queue rather than
			// through SetContactor.
			Controller.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.FORCE_OPEN);
			MeteringRecheckGUIUpdate();
			Log.AppendLog("FC: Contactor control mode set to " + SystemControlModes.FORCE_OPEN.ToString() + ".");

			MeteringRecheckInProcess = false;
			// The default-argument GUI update above makes Check Force Open visible and enabled, so
			// it is turned off again here.
			btnCheckForceOpen.Enabled = false;
			CheckForFailCondition();
		}

		/// <summary>
		/// Parses the six operator readings. FORCE_CLOSE needs all six, while FORCE_OPEN needs only
		/// the voltages; unparsed currents are passed on as 0. Any other mode skips both checks.
		/// The contactor is switched to the requested mode if it is not already there, then the
		/// controller compares the readings. OpenCntCurrentPresent stays false on the early
		/// returns.
		/// </summary>
		private bool MeteringRecheckValidation(SystemControlModes controlMode, out bool OpenCntCurrentPresent)
		{
			Log.AppendLog("Metering Recheck:");
			bool VLineA = Double.TryParse(extendedTextBoxVLineARecheck.Text, out double vLineARecheck);
			bool VLineB = Double.TryParse(extendedTextBoxVLineBRecheck.Text, out double vLineBRecheck);
			bool VLineC = Double.TryParse(extendedTextBoxVLineCRecheck.Text, out double vLineCRecheck);
			bool Voltage = VLineA && VLineB && VLineC;


			bool ILineA = Double.TryParse(extendedTextBoxILineARecheck.Text, out double iLineARecheck);
			bool ILineB = Double.TryParse(extendedTextBoxILineBRecheck.Text, out double iLineBRecheck);
			bool ILineC = Double.TryParse(extendedTextBoxILineCRecheck.Text, out double iLineCRecheck);
			bool Current = ILineA && ILineB && ILineC;

			OpenCntCurrentPresent = false;

			if (controlMode == SystemControlModes.FORCE_CLOSE)
			{
				if (!Voltage || !Current)
				{
					return false;
				}
			}

			if (controlMode == SystemControlModes.FORCE_OPEN && !Voltage)
			{
				return false;
			}

			if (Controller.GetContactor() != controlMode)
			{
				Controller.SetContactor(controlMode);
			}

			return Controller.MeteringRecheckValidation(vLineARecheck, vLineBRecheck, vLineCRecheck, iLineARecheck,
				iLineBRecheck, iLineCRecheck, out OpenCntCurrentPresent, out _);
		}

		/// <summary>
		/// Log file and dumping.
		/// </summary>
		private void cbxSaveLocally_CheckedChanged(object sender, EventArgs e)
		{
			// AccessNetwork is saved as the inverse of the checkbox before the log setup is tried.
			// If network setup fails, the checkbox is forced on, which, when it changes the value,
			// raises this handler again for local saving.
			Properties.Settings.Default.AccessNetwork = !cbxSaveLocally.Checked;
			Properties.Settings.Default.Save();
			if (!Controller.SetupLogFile(cbxSaveLocally.Checked, true))
			{
				MessageBox.Show("Network not available.");
				cbxSaveLocally.Checked = true;
				return;
			}
			labelLogFilePath.Text = "Path: " + Controller.calFile.LogFilePath;
		}

		private void btnDumpData_Click(object sender, EventArgs e)
		{
			// For custom filters using the custom table, the typed part number replaces the filter
			// part number used in the dump file name.
			if (cbxUseCustomUnitTable.Checked && Controller.IsCustomFilter)
			{
				Controller.Filter.filterPN = tbxCustomPartNum.Text;
			}

			// Test voltage and frequency are cleared to 0 before the contactor mode is chosen: the
			// desired mode for custom filters, CT_BYPASS for units without a contactor or
			// reporting CT bypass, and NORMAL otherwise.
			Controller.WriteTestParameters(0, 0);

			if(Controller.IsCustomFilter)
			{
				Controller.SetContactor(Controller.desiredControlMode);
			}
			else if (NoContactorSel || Controller.data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value == (uint)SystemControlModes.CT_BYPASS)
			{
				Controller.SetContactor(SystemControlModes.CT_BYPASS);
			}
			else
			{
				Controller.SetContactor(SystemControlModes.NORMAL);
			}

			// FinalValidation runs first, and its result chooses the log subfolder. The completion
			// alert and the procedure PDF appear only when the dump is written; they do not depend
			// on validation passing. The log goes to the shared engineering folder when it can be
			// reached, otherwise to the local calibration logs.
			if (DataDump(Directory.Exists(Controller.logFilePath) ? 1 : 0, FinalValidation())) {
				ShowAlertWindow("Filter Calibration Completed, \nrequres futher validation review Section 7 of of the Procedure ",
						"The Passive Harmonic Filter has successfully passed Unit Calibration. \n" +
						" Please proceed with the following steps: \n" +
						"\t 1. Document the Required measurements to the HG Test App.\n" +
						"\t 2. Power down the filter and after 10 seconds power the filter back up.\n" +
						"\t 3. After Power Up validated that the Unit's serial number on PQvision Dashboard gets shown.\n" +
						"\t   and matches to the Filter's serial number on its nameplate.\n\n" +
						"⚠ **If the final validation fails, notify Engineering immediately.**");
				openPDFFile("S:\\Shop\\_Documentation\\Testing Procedures\\31434-HGPWithPQconnectTestingProcedure.pdf");
            }
        }

		/// <summary>
		/// Checks that the file exists first, then opens it with its default program. The three
		/// caught exception types are shown in message boxes; any other exception propagates to the
		/// caller.
		/// </summary>
		private void openPDFFile(string pdfPath)
		{
			if (!File.Exists(pdfPath))
			{
				MessageBox.Show("PDF file not found at specified location.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				// Using Process.Start to open PDF with the default program
				Process.Start(pdfPath);
			}
			catch (Win32Exception ex)
			{
				MessageBox.Show($"Error launching PDF viewer: {ex.Message}", "Launch Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (System.Security.SecurityException sEx)
			{
				MessageBox.Show($"Security error opening PDF file: {sEx.Message}", "Security Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (UnauthorizedAccessException uEx)
			{
				MessageBox.Show($"Access denied to PDF file: {uEx.Message}", "Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// PathSel 1 builds the network folder from the shared base plus the subfolder picked by
		/// LogFilePathSelection from the validation result, creates it if needed, and points
		/// calFile at it. Any other value builds the local path, and calFile's path is left as it
		/// was. Returns true only when calFile has a valid path and the dump ran.
		/// </summary>
		private bool DataDump(int PathSel, bool FinalValPass) {
			if (PathSel == 1)
			{
				Controller.logFilePath = "S:\\Shop\\Production Test\\EngineeringReference\\PQConnectUnitTesting-31434\\" +
					Controller.LogFilePathSelection(FinalValPass);
				if (!Directory.Exists(Controller.logFilePath))
				{
					Directory.CreateDirectory(Controller.logFilePath);
				}
				Controller.calFile.SetLogFilePath(Controller.logFilePath);
			}
			else
			{
				Controller.logFilePath = Controller.localLogFilePath + Controller.LogFilePathSelection(FinalValPass);
			}

			Log.AppendLog("Dumping logs to network file.");
			TimeSpan calTimeSpan = TimeSpan.MinValue;
			// calStartTime is reset to MinValue after it is reported, so a second dump logs that
			// the time cannot be calculated. For example, 750.4 seconds elapsed is logged as 750.
			if (calStartTime > DateTime.MinValue)
			{
				calTimeSpan = DateTime.Now - calStartTime;
				Log.AppendLog("Total cal time was roughly " + Math.Round(calTimeSpan.TotalSeconds) +
					" seconds.");
				calStartTime = DateTime.MinValue;
			}
			else
			{
				Log.AppendLog("Unable to calculate total cal time.");
			}

			if (Controller.calFile.HaveValidPath())
			{
				Controller.calFile.SetLogText(Log.GetLog());
				string filename = Controller.calFile.DumpParametersToFile(false, "SerialNumber",
					Controller.salesOrderNumber.ToString(), Controller.Filter.filterPN);
				Log.AppendLog("Log file name: " + filename);

				Log.AppendLog("Log dump complete.");
				return true;
			}
			else
			{
				Log.AppendLog("Cannot dump log file because network drive not available.");
				return false;
			}

		}

		/// <summary>
		/// Each of the eight stage states must be pass for the summary to pass. Every stage is
		/// logged, summaryPassFailState is set, and the done box turns green with the Section 7
		/// message or red with a failure message. The return value equals summaryPassFailState
		/// being pass.
		/// </summary>
		private bool FinalValidation()
		{
			bool unitSetup = false;
			bool testSetup = false;
			bool calStart = false;
			bool calRef = false;
			bool postCal = false;
			bool save = false;
			bool configCheck = false;
			bool meteringCheck = false;

			if (unitSetupPassFailState == PassFail.PassFailState.pass)
			{
				unitSetup = true;
			}

			if (testSetupPassFailState == PassFail.PassFailState.pass)
			{
				testSetup = true;
			}

			if (calStartPassFailState == PassFail.PassFailState.pass)
			{
				calStart = true;
			}

			if (calRefPassFailState == PassFail.PassFailState.pass)
			{
				calRef = true;
			}

			if (postCalPassFailState == PassFail.PassFailState.pass)
			{
				postCal = true;
			}

			if (savePassFailState == PassFail.PassFailState.pass)
			{
				save = true;
			}

			if (configCheckPassFailState == PassFail.PassFailState.pass)
			{
				configCheck = true;
			}

			if (meteringCheckPassFailState == PassFail.PassFailState.pass)
			{
				meteringCheck = true;
			}

			Log.AppendLog("Final Validation Summary:");
			Log.AppendLog(string.Format("PreCal Unit Setup = {0}", unitSetup));
			Log.AppendLog(string.Format("Calibrate Start = {0}", calStart));
			Log.AppendLog(string.Format("Calibrate Setup = {0}", calRef));
			Log.AppendLog(string.Format("PostCal Unit Setup = {0}", postCal));
			Log.AppendLog(string.Format("Save Flash = {0}", save));
			Log.AppendLog(string.Format("Config Recheck = {0}", configCheck));
			Log.AppendLog(string.Format("Test Setup = {0}", testSetup));
			Log.AppendLog(string.Format("Metering Recheck = {0}", meteringCheck));

			if (unitSetup && testSetup && calStart && calRef && postCal && save && configCheck && meteringCheck)
			{
				summaryPassFailState = PassFail.PassFailState.pass;
				Log.AppendLog("Final validation report: CALIBRATION COMPLETED, GO TO SECTION 7 OF PROCEDURE");
				tbxDone.Text = "CAL DONE, GO TO SECTION 7 OF PROCEDURE";
				tbxDone.BackColor = Color.Green;
				tbxDone.ForeColor = Color.White;
			}
			else
			{
				summaryPassFailState = PassFail.PassFailState.fail;
				Log.AppendLog("Final validation report: FAIL");
				tbxDone.Text = "CALIBRATION FAILED";
				tbxDone.BackColor = Color.Red;
				tbxDone.ForeColor = Color.White;
			}

			if (summaryPassFailState != PassFail.PassFailState.pass)
			{
				return false;
			}

			return true;
		}

		private void buttonDebugScreen_Click(object sender, EventArgs e)
		{
			try
			{
				// A new debug window is created only when none exists or the old one was disposed.
				// Any exception creates a fresh one, and finally brings the window to the front
				// either way.
				if (formDebugWaveform == null || formDebugWaveform.IsDisposed)
				{
					formDebugWaveform = new DebugWaveform(Controller.data, Controller.logic);
					formDebugWaveform.Show();
				}
			}
			catch
			{
				formDebugWaveform = new DebugWaveform(Controller.data, Controller.logic);
				formDebugWaveform.Show();
			}
			finally
			{
				formDebugWaveform.BringToFront();
			}
		}

		/// <summary>
		/// Reset the resets the calibration sequence.
		/// </summary>
		private void btnReset_Click(object sender, EventArgs e)
		{
			Enter_Engineering_Password passwordResult = new Enter_Engineering_Password();

			// An OK result with the wrong value aborts, and Cancel returns without resetting.
			passwordResult.ShowDialog("Engineering password required to reset the calibration.");

			if (passwordResult.DialogResult == DialogResult.OK)
			{
				if (passwordResult.ReturnValue != "13210611")
				{
					MessageBox.Show("Cannot reset calibration sequence; incorrect password was entered.", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else if (passwordResult.DialogResult == DialogResult.Cancel)
			{
				return;
			}

			// Queues the user command request parameter with 300, then disposes this form, ending
			// the calibration sequence.
			Controller.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 300);

			Dispose();
		}

		/// <summary>
		/// Builds an information window using the alert image from the application data folder and
		/// adds it to this form's controls. It is centred horizontally and placed a third of the
		/// way down, clamped at 0. For example, a form 1000 by 900 with a 400 by 300 window gives
		/// the location (300, 200). Exceptions are written to the console only.
		/// </summary>
		private void ShowAlertWindow(string subject, string message)
		{
			CompletetionInfo = new Dashboard.InformationWindow(subject, message, PassiveControllerData.PCData.appData + @"\alertnotice.png");

			try
			{
				CompletetionInfo.Text = message;
				Enabled = true;
				Controls.Add(CompletetionInfo);
				int iX = (Width - CompletetionInfo.Width) / 2;
				int iY = (Height - CompletetionInfo.Height) / 3;
				CompletetionInfo.Location = new Point(Math.Max(iX, 0), Math.Max(iY, 0));
				CompletetionInfo.Visible = true;
				CompletetionInfo.BringToFront();

			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
			}
		}

		// Event handlers to trigger action on Enter key press
		private void btnTesterInitials_KeyDown(object sender, KeyEventArgs e)
		{
			// Pressing Enter in the initials box acts as a click on its button.
			if (e.KeyCode == Keys.Enter)
			{
				btnTesterInitials_Click(sender, e);
			}
		}

		private void cbxModelSelect_KeyDown(object sender, KeyEventArgs e)
		{
			// In each model and rating combo box, pressing S opens the drop-down list.
			if (e.KeyCode == Keys.S)
				cbxModelSelect.DroppedDown = true;
		}

		private void cbxRatedVoltage_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.S)
				cbxRatedVoltage.DroppedDown = true;
		}

		private void cbxRatedFrequency_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.S)
				cbxRatedFrequency.DroppedDown = true;
		}

		private void cbxRatedPower_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.S)
				cbxRatedPower.DroppedDown = true;
		}

		private void cbxCustomUnitSelect_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.S)
				cbxCustomUnitSelect.DroppedDown = true;
		}

		private void cbxCTRatio_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.S)
				cbxCTRatio.DroppedDown = true;
		}

        /// <summary>
        /// Proceeds only when there is no contactor or the contactor already reports the desired
        /// mode. A pass hides the other windows, enables the flash write group, sets SaveParameters
        /// and records pass. A wrong mode is only logged, and postCalPassFailState is left
        /// unchanged.
        /// </summary>
        private void PostUnitCalCheck_Click(object sender, EventArgs e)
		{
			if(NoContactorSel || Controller.GetContactor() == Controller.desiredControlMode)
			{
				if(PostCalValidationCheck() == PassFail.PassFailState.pass)
				{
					ToggleWindows(false);
					gbxWriteFlash.Enabled = true;
					SaveParameters = true;
					postCalPassFailState = PassFail.PassFailState.pass;
				}
				else
				{
					Log.AppendLog("Average Voltage THD for Load and Line are greater than 1.0%.");
					postCalPassFailState = PassFail.PassFailState.fail;
				}
			}
			else
			{
				Log.AppendLog("Desired Control Mode is incorrect, looking for " + Controller.desiredControlMode.ToString() + ".");
			}
		}

		/// <summary>
		/// Designer components are disposed only on an explicit dispose, before the base form
		/// releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
