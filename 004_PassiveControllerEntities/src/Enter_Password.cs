namespace PassiveControllerEntities
{
    /// <summary>
    /// The password dialog of the access and calibration screens: the engineering password dialog
    /// under the name those screens use. Callers read DialogResult and ReturnValue after ShowDialog.
    /// </summary>
    public class Enter_Password : Enter_Engineering_Password
    {
        public Enter_Password()
        {
        }

        public Enter_Password(string title) : base(title)
        {
        }
    }
}
