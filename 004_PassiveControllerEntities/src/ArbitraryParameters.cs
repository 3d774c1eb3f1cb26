/*
 * Loads a list of device parameters from a text file and tracks requests to read or write them.
 * Each accepted line gives an integer address and a name. Addresses at or above setpointThreshold
 * go into Setpoints and also get a zero entry in SPWriteVals; lower ones go into Feedbacks; every
 * address gets a zero entry in ParamVals. refreshParam, refreshAllParams and writeParam only queue
 * addresses, without duplicates, in ParamsToRead or ParamsToWrite, and write values are held in
 * SPWriteVals until they are consumed.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace PassiveControllerEntities 
{
    public class ArbitraryParameters
    {
        public ConcurrentDictionary<int, string> Setpoints { get; private set; }
        public ConcurrentDictionary<int, string> Feedbacks { get; private set; }
        public ConcurrentDictionary<int, int> ParamVals { get; set; }
        public ConcurrentQueue<int> ParamsToRead { get; private set; }
        public ConcurrentQueue<int> ParamsToWrite { get; private set; }
        public ConcurrentDictionary<int, int> SPWriteVals { get; private set; }
        public List<ItemCounter> WaitingOn { get; private set; }
        public string location { get; set; }
        /// <summary>
        /// Split point between the two kinds: address 499 becomes a feedback and 500 a setpoint.
        /// </summary>
        private int setpointThreshold = 500;

        public ArbitraryParameters(string location)
        {
            this.location = location;
            ParamsToRead = new ConcurrentQueue<int>();
            Setpoints = new ConcurrentDictionary<int, string>();
            Feedbacks = new ConcurrentDictionary<int, string>();
            ParamsToWrite = new ConcurrentQueue<int>();
            SPWriteVals = new ConcurrentDictionary<int, int>();
            WaitingOn = new List<ItemCounter>();
            // The file is read during construction; a missing or unreadable file is caught inside
            // RereadParams, which leaves Setpoints empty instead of throwing.
            RereadParams();
        }
        
        /// <summary>
        /// ParamVals is replaced with a fresh table on every call, so earlier read values are lost.
        /// Setpoints, Feedbacks and SPWriteVals are filled with GetOrAdd instead, so entries from
        /// earlier calls stay and an existing address keeps its old name.
        /// </summary>
        public void RereadParams()
        {
            List<string> paramNames = new List<string>();
            List<int> paramAddresses = new List<int>();
            ParamVals = new ConcurrentDictionary<int, int>();

            try
            {
                //build list
                string[] lines = File.ReadAllLines(location);
                foreach (string line in lines)
                {
                    // Only lines starting with a double-quoted run of digits are taken. For
                    // "512","Max kVAR" all quotes are removed and the comma split gives ["512",
                    // "Max kVAR"], so a name containing a comma keeps only its first piece.
                    if (Regex.IsMatch(line, @"^""\d+"""))
                    {
                        string[] nextEntity = Regex.Split(line.Replace("\"",""), ",");

                        //Dirty values check
                        int tempval = 0;
                        // Skips digit strings too large for int, such as 99999999999, which the
                        // regex alone accepts.
                        if (int.TryParse(nextEntity[0], out tempval))
                        {
                            int val = Convert.ToInt32(nextEntity[0]);
                            paramNames.Add(nextEntity[1]);
                            paramAddresses.Add(val);
                            ParamVals.GetOrAdd(val, 0);

                            if (val >= setpointThreshold)
                            {
                                Setpoints.GetOrAdd(val, nextEntity[1]);
                                SPWriteVals.GetOrAdd(val, 0);
                            }
                            else
                            {
                                Feedbacks.GetOrAdd(val, nextEntity[1]);
                            }
                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole read, including a matching line with no comma,
                // where nextEntity[1] is out of range. Entries added before it stay in Feedbacks,
                // ParamVals and SPWriteVals, but Setpoints is replaced with an empty table.
                System.Console.WriteLine(ex.StackTrace);
                Setpoints = new ConcurrentDictionary<int, string>(); 
            }
        }

        /// <summary>
        /// Unknown addresses return false. An address already waiting in ParamsToRead is not queued
        /// again, and the call still returns true.
        /// </summary>
        public bool refreshParam(int address)
        {
            if (!Setpoints.Keys.Contains(address) && !Feedbacks.Keys.Contains(address)) { return false; }
            if (!ParamsToRead.Contains(address))
            {
                ParamsToRead.Enqueue(address);
            }

            return true;
        }

        /// <summary>
        /// Only setpoint addresses can be written. While an address is still waiting in
        /// ParamsToWrite, another call neither queues it again nor changes its SPWriteVals entry,
        /// yet returns true.
        /// </summary>
        public bool writeParam(int address, int value)
        {
            if (!Setpoints.Keys.Contains(address)) { return false; }
            if (!ParamsToWrite.Contains(address)) 
            { 
                SPWriteVals.AddOrUpdate(address, value, (k, v) => v = value);
                ParamsToWrite.Enqueue(address); 
            }

            return true;
        }

        /// <summary>
        /// Setpoints are queued before feedbacks, skipping any address already waiting, so repeated
        /// calls do not grow the queue.
        /// </summary>
        public void refreshAllParams()
        {
            foreach (int key in Setpoints.Keys)
            {
                if (!ParamsToRead.Contains(key))
                {
                    ParamsToRead.Enqueue(key);
                }
            }

            foreach (int key in Feedbacks.Keys)
            {
                if (!ParamsToRead.Contains(key))
                {
                    ParamsToRead.Enqueue(key);
                }
            }
        }

        public int getPendingReadCount()
        {
            return ParamsToRead.Count;
        }

        public void incrementWaitingOn() 
        {
            foreach(ItemCounter counter in WaitingOn)
            {
               counter.Count++;
            }    
        }
    }
}
