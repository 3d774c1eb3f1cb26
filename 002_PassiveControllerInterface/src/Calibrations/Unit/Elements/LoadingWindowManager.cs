/*
 * Shows a message overlay centred over a parent control while that control is disabled, and
 * removes it again on request. One toast control is created up front and reused, so Show and Hide
 * can be called repeatedly in pairs. Both calls move themselves onto the parent's UI thread before
 * touching any control.
 */
using PassiveControllerEntities;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerInterface.Calibrations.Unit.Elements {
    public class LoadingWindowManager {
        private readonly Control _parent;
        private readonly LoadingToast _loadingToast;

        public LoadingWindowManager(Control parent) {
            _parent = parent;
            _loadingToast = new LoadingToast(string.Empty); // Initialize without setting location
        }

        /// <summary>
        /// Shows the loading window.
        /// </summary>
        /// <param name="message">Message to display on the loading window.</param>
        public void Show(string message) {
            // Invoke blocks the calling thread until the UI thread has run Show, so a caller on a
            // worker thread returns only once the overlay is placed.
            if (_parent.InvokeRequired) {
                _parent.Invoke(new Action(() => Show(message)));
                return;
            }

            _loadingToast.Text = message; // Update the toast text
            _parent.Enabled = false; // Disable the parent control
            _parent.Controls.Add(_loadingToast); // Add the loading toast to the parent control

            // Calculate the central location based on the parent control's bounds
            int centralX = (_parent.Width - _loadingToast.Width) / 2;
            // A negative result, when the toast is larger than the parent, is clamped to 0 below;
            // for a 300-wide parent and a 400-wide toast, X is -50 and becomes 0.
            int centralY = (_parent.Height - _loadingToast.Height) / 2;

            // Set the location of the toast
            _loadingToast.Location = new Point(Math.Max(centralX, 0), Math.Max(centralY, 0));

            // Ensure the toast is placed above all other controls
            _loadingToast.Visible = true;
            _loadingToast.BringToFront();

            // Ensure the toast can handle events and remains interactive
            _loadingToast.Enabled = true;
        }

        /// <summary>
        /// Hides the loading window.
        /// </summary>
        public void Hide() {
            if (_parent.InvokeRequired) {
                // Ensure that the method runs on the UI thread
                _parent.Invoke(new Action(Hide));
                return;
            }

            _parent.Enabled = true; // Re-enable the parent control
            // The toast is only removed, not disposed, so the next Show can add it again.
            _parent.Controls.Remove(_loadingToast); // Remove the toast
        }
    }
}
