using System;
using System.Collections.Generic;
using System.IO;

namespace PassiveControllerEntities
{
    /// <summary>
    /// Model rating map read from a text file, one entry per line.
    /// </summary>
    public class ModelRatingMap
    {
        /// <summary>
        /// True if the RatingMap has been loaded successfully, False otherwise
        /// </summary>
        public bool IsValid
        {
            get;
            private set;
        }

        /// <summary>
        /// Map that is sent to controller to configure which ratings tables to use
        /// </summary>
        private List<string> modelRatingMap = new List<string> { };
        public string[] Values
        {
            get
            {
                // Returns a copy, so callers cannot change the stored list.
                return modelRatingMap.ToArray();
            }
        }

        /// <summary>
        /// false initialization
        /// </summary>
        public ModelRatingMap()
        {
            this.IsValid = false;
        }

        /// <summary>
        /// Constructor that instantiates a rating map from a file
        /// </summary>
        /// <param name="path"></param>
        public ModelRatingMap(string path)
        {
            this.IsValid = false;
            this.LoadRatingMap(path);
        }

        /// <summary>
        /// Load the ratings map into memory
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool LoadRatingMap(string path)
        {
            try
            {
                // Splitting on '\n' alone leaves '\r' at line ends, and Trim removes it. A
                // trailing newline adds an empty last entry.
                string[] lines = new string[] { };

                using (StreamReader sr = new StreamReader(path))
                {
                    lines = sr.ReadToEnd().Split('\n');
                }

                foreach (string line in lines)
                {
                    // Entries are appended, never replaced. Loading twice into the same object
                    // doubles the map.
                    modelRatingMap.Add(line.Trim());
                }

                this.IsValid = true;
                return true;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return false;
            }
        }
    }
}
