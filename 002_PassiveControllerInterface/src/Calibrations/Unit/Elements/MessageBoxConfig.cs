/*
 * Holds one message entry from the JSON file; Buttons and Icon are enum names parsed when shown.
 */
namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public class MessageBoxConfig
    {
        public string Message { get; set; }
        public string Title { get; set; }
        public string Buttons { get; set; }
        public string Icon { get; set; }

    }
}
