/*
 * Extends FilterModel with the name of a custom parameter sheet, and lets callers reset every
 * rating field at once or check that the fields a custom filter needs are filled.
 */
using System;

namespace PassiveControllerLogic
{
    public class CustomFilterModel : FilterModel
    {
        public string customParameterSheet;

        public CustomFilterModel()
        {
            customParameterSheet = "";
        }

        public override void ClearData()
        {
            customParameterSheet = "";
            filterPN = "";
            type = "";
            ratedFrequency = "";
            ratedVoltage = "";
            ratedPower = "";
            ratedCurrent = "";
            unitOfPower = "";
        }

        public bool IsFilterCustomDataComplete()
        {
            bool ans = true;

            // Rated current is not among the required fields, so a model with an empty
            // ratedCurrent still counts as complete.
            if (string.IsNullOrEmpty(filterPN) || string.IsNullOrEmpty(type) || string.IsNullOrEmpty(ratedFrequency) ||
                string.IsNullOrEmpty(ratedVoltage) || string.IsNullOrEmpty(ratedPower) || string.IsNullOrEmpty(unitOfPower) || 
                string.IsNullOrEmpty(customParameterSheet))
            {
                return false;
            }


            Console.WriteLine("Custom Filter Data completed");

            return ans;
        }
    }


}
