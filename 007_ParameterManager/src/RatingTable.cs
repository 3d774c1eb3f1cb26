namespace ParameterManager
{
    /// <summary>
    /// The rating names of one rating table file, with the filter type, frequency and voltage
    /// of the folder it was read from.
    /// </summary>
    public class RatingTable
    {
        public string filterType;
        public string filterVoltage;
        public string filterFrequency;
        public string[] ratingNames;
    }
}
