/*
 * A user control that shows one grid row per fault, with Enable, Relay and Contactor settings each
 * held by a checkbox column and a read-only text column, and exposes their visibility and the two
 * buttons' enabled state as bool properties. The host fills rows through AddRow, reads them back
 * through getRows, and reacts to the ApplyConfiguration and Clear events, since the buttons only
 * raise those events. Ending a cell edit sets userEditedFaults and enables the Clear button. The
 * AlertManager subclass drops the Enable columns in its constructor and adds a six-value AddRow to
 * match.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public partial class AlertManagerLegacy : UserControl
    {
        #region Properties

        /// <summary>
        /// The designer starts the three checkbox columns hidden and their read-only text twins
        /// shown; each property toggles one column on its own, so showing both of a pair gives two
        /// columns with the same header.
        /// </summary>
        public bool EnableEn
        {
            get
            {
                return clmEnabled.Visible;
            }
            set
            {
                clmEnabled.Visible = value;
            }
        }

        public bool RelayEn
        {
            get
            {
                return clmRelay.Visible;
            }
            set
            {
                clmRelay.Visible = value;
            }
        }

        public bool ContactorEn
        {
            get
            {
                return clmContactor.Visible;
            }
            set
            {
                clmContactor.Visible = value;
            }
        }

        public bool EnableEnRO
        {
            get
            {
                return clmEnableRO.Visible;
            }
            set
            {
                clmEnableRO.Visible = value;
            }
        }

        public bool RelayEnRO
        {
            get
            {
                return clmRelayRO.Visible;
            }
            set
            {
                clmRelayRO.Visible = value;
            }
        }

        public bool ContactorEnRO
        {
            get
            {
                return clmContactorRO.Visible;
            }
            set
            {
                clmContactorRO.Visible = value;
            }
        }

        public bool ClearButtonEn
        {
            get
            {
                return btnClearFaultChanges.Enabled;
            }
            set
            {
                btnClearFaultChanges.Enabled = value;
            }
        }

        public bool SaveButtonEn
        {
            get
            {
                return btnSaveFaultSettings.Enabled;
            }
            set
            {
                btnSaveFaultSettings.Enabled = value;
            }
        }

        /// <summary>
        /// AllowUserToAddRows is false, so there is no blank new-row line and this equals the
        /// number of rows added.
        /// </summary>
        public int RowCount
        {
            get
            {
                return dgvFaultControl.RowCount;
            }
        }

        #endregion

        /// <summary>
        /// Set by any finished cell edit and never cleared in this class.
        /// </summary>
        public bool userEditedFaults = false;


        public AlertManagerLegacy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Values fill the columns by position, so the argument order must match the designer's
        /// column order of eight columns.
        /// </summary>
        public void AddRow(string faultNumber, string faultTitle, bool enabled, string enableContent, bool relay, string relayContent, bool contactor, string contactorContent)
        {
            dgvFaultControl.Rows.Add(new object[] { faultNumber, faultTitle, enabled, enableContent, relay, relayContent, contactor, contactorContent });
        }

        /// <summary>
        /// Returns the grid's own row collection, so rows read or changed here are the rows on
        /// screen.
        /// </summary>
        public DataGridViewRowCollection getRows()
        {
            return dgvFaultControl.Rows;
        }

        /// <summary>
        /// Commits a cell still in edit mode, so a host reading rows just after a click sees the
        /// edited value.
        /// </summary>
        public void EndEdit()
        {
            dgvFaultControl.EndEdit();
        }

        public void ClearRows()
        {
            dgvFaultControl.Rows.Clear();
        }

        /// <summary>
        /// Takes the Enable columns out of the grid, for the AlertManager of newer firmware.
        /// </summary>
        protected void RemoveEnableColumns()
        {
            // Removing these moves every later column down two places, e.g. the Relay checkbox
            // from index 4 to 2.
            dgvFaultControl.Columns.Remove(clmEnabled);
            dgvFaultControl.Columns.Remove(clmEnableRO);
        }

        private void dgvFaultControl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            userEditedFaults = true;
            // CellEndEdit fires when editing ends even if the value is unchanged, so this marks
            // edits without comparing values.
            btnClearFaultChanges.Enabled = true;
        }

        ///<summary>
        /// Occurs when the Apply Configuration button is pressed.
        ///</summary>
        [Browsable(true)]
        public event EventHandler ApplyConfiguration;
        /// <summary>
        /// Passes the button's EventArgs through, with this control as sender.
        /// </summary>
        private void btnSaveFaultSettings_Click(object sender, EventArgs e)
        {
            // Alert the User App of Changes
            ApplyConfiguration?.Invoke(this, e);
        }

        ///<summary>
        /// Occurs when the Clear Changes button is pressed.
        ///</summary>
        [Browsable(true)]
        public event EventHandler Clear;
        private void btnClearFaultChanges_Click(object sender, EventArgs e)
        {
            // Alert the User App of Changes
            Clear?.Invoke(this, e);
        }



    }

    /// <summary>
    /// The alert manager of firmware from sw_rev_LEDCore_ControlCore on: the same per-fault grid
    /// without the Enable columns, so a row is Number, Name, Relay, Relay (read-only), Contactor,
    /// Contactor (read-only).
    /// </summary>
    public class AlertManager : AlertManagerLegacy
    {
        public AlertManager()
        {
            // Runs after the base constructor has built all eight columns; afterwards EnableEn and
            // EnableEnRO still read and set the removed column objects but no longer change the
            // grid.
            RemoveEnableColumns();
        }

        public void AddRow(string faultNumber, string faultTitle, bool relay, string relayContent, bool contactor, string contactorContent)
        {
            // Example: AddRow("3", "Name", true, "Yes", false, "No") fills the six remaining
            // columns in order.
            getRows().Add(new object[] { faultNumber, faultTitle, relay, relayContent, contactor, contactorContent });
        }
    }
}
