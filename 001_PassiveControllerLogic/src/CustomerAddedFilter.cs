/*
 * Holds one user-added custom filter as pairs of fields: each plain field names an XML element,
 * and the matching _VALUE field holds its text. CustomParameterSheetRepo fills the values from a
 * sheet, and CustomRatingTableRepo writes them as a FILTER node only after DataCompleted returns
 * true.
 */
namespace PassiveControllerLogic
{
    public class CustomerAddedFilter
    {

        public string FILTER_NUMBER = "FILTER";
        public string FILTER_NUMBER_VALUE = "";
        public string PART_NUMBER = "PART_NUMBER";
        public string PART_NUMBER_VALUE = "";
        public string PARAMETER_REV = "PARAMETER_REV";
        /// <summary>
        /// The revision starts as Z rather than empty, and neither Clear nor DataCompleted touches
        /// it.
        /// </summary>
        public string PARAMETER_REV_VALUE = "Z";
        public string MODEL = "MODEL";
        public string MODEL_VALUE = "";
        public string FREQUENCY = "FREQUENCY";
        public string FREQUENCY_VALUE ="";
        public string VOLTAGE = "VOLTAGE";
        public string VOLTAGE_VALUE = "";
        public string CURRENT = "CURRENT";
        public string CURRENT_VALUE = "";
        public string HP = "HP";
        public string HP_VALUE = "";

        public CustomerAddedFilter()
        {

        }

        /// <summary>
        /// Checks if the current user filter has all of its required fields filled
        /// </summary>
        /// <returns>True if filter is ok, false otherwise</returns>
        public bool DataCompleted()
        {
            if (FILTER_NUMBER_VALUE == "" || PART_NUMBER_VALUE == "" || MODEL_VALUE == "" || FREQUENCY_VALUE == "" || VOLTAGE_VALUE == "" || CURRENT_VALUE == "" || HP_VALUE == "")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clear empties only the value fields; the element names keep their values so the object
        /// can be refilled and written again.
        /// </summary>
        public void Clear()
        {
            FILTER_NUMBER_VALUE = "";
            PART_NUMBER_VALUE = "";
            MODEL_VALUE = "";
            FREQUENCY_VALUE = "";
            VOLTAGE_VALUE = "";
            CURRENT_VALUE = "";
            HP_VALUE = "";

        }

    }
}
