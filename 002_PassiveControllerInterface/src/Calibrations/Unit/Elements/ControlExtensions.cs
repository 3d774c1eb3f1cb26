/*
 * Runs an async delegate on the control's UI thread through BeginInvoke and returns a task that
 * finishes or faults when that delegate's task does.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public static class ControlExtensions
    {
        public static Task InvokeAsync(this Control control, Func<Task> action)
        {
            var tcs = new TaskCompletionSource<bool>();

            // The lambda is an async void Action, so its exceptions are caught here into tcs;
            // otherwise they would be raised on the UI thread.
            control.BeginInvoke((Action)(async () =>
            {
                try
                {
                    await action();
                    tcs.SetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            }));

            return tcs.Task;
        }
    
    }

}
