using PicoScope4000Library;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

//This handles all things Data saving and data handling

namespace PicoScope
{
    //ScopeData contains all the required Data information for a scope + saving it for further processes
    public class ScopeData
    {
        //true if CSV is created
        private bool dataIsSet = false;

        public int numberOfChannels { get; private set; } = 0;
        public List<double>[] channelData { get; private set; }
        public List<double> channelTime { get; private set; }

        public ScopeData()
        {
            numberOfChannels = 0;
            // A one-slot array holding null until SetupBuffers runs, so Clear skips it and saving
            // before setup writes nothing.
            channelData = new List<double>[1];//Instantiate to at least 1 value, this is being done because we don't know for sure how many scopes are initalizing data, but we know at least one is
            channelTime = new List<double>();
            dataIsSet = false;
        }

        //Getter function to get the true or false if data has already been saved
        public bool GetDataIsSet()
        {
            return dataIsSet;
        }

        //Instantiating the Buffers depending on the number of channels utilized
        public void SetupBuffers(int numChannels)
        {
            numberOfChannels = numChannels;
            // Replaces the lists with new ones, so lists returned earlier are unaffected.
            channelData = new List<double>[numberOfChannels];
            for (int i = 0; i < numberOfChannels; i++)
            {
                channelData[i] = new List<double>();
            }
            channelTime = new List<double>();

        }

        //Adds the times and values for the respective channels from a pico scope
        public void AddTime(double time)
        {
            channelTime.Add(time);
        }
        public void AddValue(int channel, double value)
        {
            channelData[channel].Add(value);
        }

        //Clears the data saved 
        public void Clear()
        {
            foreach (var item in channelData)
            {
                if (item != null)
                {
                    item.Clear();
                }
            }
            channelTime.Clear();
            dataIsSet = false;

        }

        //Getter function to the respective values
        public List<double> GetChannelData(int channel)
        {
            if (channelData != null && channel < numberOfChannels && channelData[channel] != null)
            {
                // Returns a copy; callers cannot change the stored samples. Channels out of range
                // or not set up give an empty list.
                return new List<double>(channelData[channel]);
            }
            else
            {
                return new List<double>();
            }
        }
        //Gets the Maximum Value from the data list
        public double GetMaxChannelData(int channel)
        {
            if (channelData != null && channel < numberOfChannels && channelData[channel] != null)
            {
                // Only the highest positive value is checked, so a clip on the negative side is
                // not detected here. A channel with no samples gives 0.
                return (new List<double>(channelData[channel])).DefaultIfEmpty().Max();
            }
            else
            {
                // A channel not set up gives 0.
                return (new List<double>()).DefaultIfEmpty().Max();
            }
        }
        public List<double> GetChannelTime()
        {
            if (channelTime == null)
            {
                return new List<double>();
            }
            return new List<double>(channelTime);
        }
        //Saves the capture data
        public string SaveRawDataAsCsv(string scopeCapturesFolder)
        {
            Console.WriteLine("Creating the Scope Capture Directory if it doesnt exist");
            if (!Directory.Exists(scopeCapturesFolder))
            {
                Directory.CreateDirectory(scopeCapturesFolder);
            }
            //Creates the file in the directory with the name + date and hour
            string date = DateTime.Now.ToLongDateString().Replace("/", " "); string time = DateTime.Now.ToLongTimeString().Replace(":", " ");
            // No separator is added, so the folder path must end with a separator or the name is
            // joined onto the last folder.
            String file = scopeCapturesFolder + "ScopeCapture Logged Date-" + date + "-" + time + ".csv";
            Console.WriteLine("CSV File:" + file);
            Console.WriteLine("File Created");

            // The row loop reads channels 0, 1 and 2, so saving needs at least three set-up
            // channels, each as long as the time list.
            if (numberOfChannels >= 3 && channelTime.Count == channelData[0].Count && channelTime.Count == channelData[1].Count && channelTime.Count == channelData[2].Count)//Saves only if equal,
                                                          //Else state isn't updates, thats
                                                          //Intentionally to help it crash less
            {

                using (StreamWriter writer = new StreamWriter(file))
                {
                    Console.WriteLine("Using the Streamwriter");

                    // write the header on the first row
                    writer.WriteLine("x-axis,1,2,3");
                    // The unit row says Volt, but the values are scaled by the probe factor.
                    writer.WriteLine("second,Volt,Volt,Volt"); //These are the second and volt qualities of the data being exposed
                    // write the rest of the data
                    for (int i = 0; i < channelTime.Count; i++)
                    {
                        // add the time values from the first channel
                        String row = channelTime[i].ToString(CultureInfo.InvariantCulture);

                        // add the channel data
                        row += "," + channelData[0][i].ToString(CultureInfo.InvariantCulture) + "," + channelData[1][i].ToString(CultureInfo.InvariantCulture) + "," + channelData[2][i].ToString(CultureInfo.InvariantCulture);
                        writer.WriteLine(row);

                    }

                }
                Console.WriteLine("Writing was completed");
                dataIsSet = true;
            }
            else
            {
                dataIsSet = false;
            }
            // The file path is returned even when no file was written, so callers should check
            // GetDataIsSet.
            return file;
        }
    }
}
