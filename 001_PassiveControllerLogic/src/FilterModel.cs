/*
 * Describes a standard filter by type, frequency, voltage, power and current, all held as strings,
 * and converts between that description and its part number. ParseModel reads a part number into
 * the fields and GeneratePartNumer builds one from them; both end by calling UpdateUnitofPower,
 * which derives HP or kW from the frequency. The static generators list every valid HG and HS part
 * number, or return the custom numbers from CustomRatingTableRepo. Rating names and register
 * values come from a ConcurrentParameterTable, which loadLocalParamTable must create before
 * getAvailableRatings or GetValueFromRatingTableAddresKey use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ParameterManager;
using System.IO;
using System.Runtime.CompilerServices;

[assembly:InternalsVisibleTo ("PassiveControllerLogic.Test")]
namespace PassiveControllerLogic
{
    /// <summary>
    /// The parent class for Custom and Non-Custom Filter Models
    /// </summary>


    public class FilterModel
    {
        #region Properties
        /// <summary>
        /// All of these start as empty strings, and empty means unknown; ratedVoltage holds plain
        /// volts such as "480".
        /// </summary>
        public string type, ratedFrequency, ratedVoltage, ratedPower, ratedCurrent, filterPN, unitOfPower;
        /// <summary>
        /// Replaced by loadLocalParamTable and set to null when that call fails or gets an empty
        /// argument; the rating lookups read it.
        /// </summary>
        public ConcurrentParameterTable cptLocalSelection;
        #endregion
        #region RegEx Statements
        /// <summary>
        /// Position by position: HG, series P or L, a four-digit size, then voltage, frequency,
        /// phase, control, max tags, special, service and suffix characters, matching the order of
        /// HarmonicGuardPartNumberGenerator.
        /// </summary>
        public const string harmonicGuardRegexPattern = "HG([P|L]{1})([0-9]{4})([A|B|C|D|L]{1})([W|X]{1})([0|1|2|3]{1})([S|C]{1})([0|1|2]{1})([0|F]{1})([0|1]{1})([0|H|V|P|T|A]{1})";
        /// <summary>
        /// Position by position: HS, series D, L or E, a four-digit size, then voltage, frequency,
        /// phase, control, NEMA and max-tag characters and a final 0, matching
        /// HarmonicShieldPartNumberGenerator.
        /// </summary>
        public const string harmonicShieldRegexPattern = "HS([D|L|E]{1})([0-9]{4})([A|C]{1})([W]{1})([0|1|3]{1})([0|1]{1})([0|1]{1})([0|1|2]{1})([0]{1})";
        #endregion
        #region PartNumberGenerators
        /// <summary>
        /// Builds the full HG list in three passes. The first covers the HGP and HGL series over
        /// the first size list. The last two cover HGP and HGL with a fixed "LX" in the voltage and
        /// frequency positions over a second size list. Each number concatenates one choice per
        /// position, in loop order.
        /// </summary>
        public static List<string> HarmonicGuardPartNumberGenerator()
        {
            List<string> pns = new List<string>();
            //Filter
            string[] arrfilterType = new string[] { "HG" };
            //FilterSeriesType
            string[] arrfilterSeries = new string[] { "P", "L" };
            //Size
            string[] powerRatings = new string[] { "0003", "0005", "0008", "0010", "0015", "0020", "0025", "0030", "0040", "0050", "0060", "0075", "0100", "0125", "0150", "0200", "0250", "0300", "0350", "0400", "0450", "0500", "0600", "0700", "0800", "0900", "1000", "1100", "1250" };
            //VoltageLevel
            string[] voltageLevels = new string[] { "A", "B", "C", "D" };
            //Frequency
            string[] ratedFrequncies = new string[] { "W" };
            //NumberofPhases
            string[] numberofPhases = new string[] { "0", "1", "2", "3" };
            //ControlType
            string[] ctrlTypes = new string[] { "C", "S" };
            //allconcationsMaxTags
            string[] allconcationsMaxTags = new string[] { "1", "2" };
            string[] allconcationsSpecialTags = new string[] { "0", "F" };
            string[] allconcationsSpenServiceSpecialTags = new string[] { "0", "1" };
            string[] custFinalsuffix = new string[] { "0", "H", "V", "P", "T", "A" };
            foreach (string ft in arrfilterType)
            {
                foreach (string fts in arrfilterSeries)
                {
                    // The L series narrows the voltage to A or C, the phases to 0, 1 or 3 and the
                    // service position to 0, and uses a suffix set with A in place of V; the P
                    // series uses the full sets.
                    string[] fultierVoltages = fts == "L" ? new string[] { "A", "C" } : voltageLevels;
                    string[] filterPhases = fts == "L" ? new string[] { "0", "1", "3" } : numberofPhases;
                    string[] filterMaxTags = fts == "L" ? new string[] { "0" } : allconcationsSpenServiceSpecialTags;
                    string[] filtersuffix = fts == "L" ? new string[] { "0", "H", "P", "T", "A" } : new string[] { "0", "H", "V", "P", "T" } ;
                    // Part Number String Generation.
                    foreach (string power in powerRatings)
                    {
                        foreach (string level in fultierVoltages)
                        {
                            foreach (string freq in ratedFrequncies)
                            {
                                foreach(string phase in filterPhases)
                                {
                                    foreach(string ctltype in ctrlTypes)
                                    {
                                        foreach(string maxtags in allconcationsMaxTags)
                                        {
                                            foreach(string specialtags in allconcationsSpecialTags)
                                            {
                                                foreach (string servicetags in filterMaxTags)
                                                {
                                                    foreach (string custfinal in filtersuffix)
                                                    {
                                                        // The size text is parsed as a number only for the
                                                        // special-option check, so "0125" compares as 125.
                                                        int intpower = int.Parse(power);
                                                        // Special option F is kept only for three-phase
                                                        // units of size 125 or less; for example, size 0150
                                                        // with F is skipped because 150 exceeds 125, and
                                                        // size 0100 with phase 1 and F is skipped too.
                                                        if (specialtags == "F" && (phase != "3" || intpower > 125))
                                                        {
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            // For example, HG, P, 0010, A, W, 3, C, 1, 0, 0 and
                                                            // 0 give HGP0010AW3C1000.
                                                            string partNumber = ft + fts + power + level + freq + phase + ctltype + maxtags + specialtags + servicetags + custfinal;
                                                            pns.Add(partNumber);
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                }


            }
            //For the HGL Specific Pns

            powerRatings = new string[] { "0004", "0005", "0007", "0009", "0011", "0015", "0018", "0022", "0030", "0037", "0045", "0055", "0075", "0090", "0110", "0132", "0160", "0200", "0250", "0300", "0315", "0350", "0355", "0400", "0450", "0500", "0560", "0600", "0630", "0710" };
            // These passes put "LX" where the voltage and frequency letters go, then append phase,
            // control, max tags, a fixed 0 special tag, the service tag and the suffix.
            custFinalsuffix = new string[] { "0", "H", "V", "P", "T" };
            allconcationsSpecialTags = new string[] { "0" };
            foreach( var power in powerRatings)
            {
                foreach(string phase in numberofPhases)
                {
                    foreach( string ctltype in ctrlTypes)
                    {
                        foreach(string mtags in allconcationsMaxTags)
                        {
                            foreach(string specialtags in allconcationsSpecialTags)
                            {
                                foreach(string MaxSpecialTags in allconcationsSpenServiceSpecialTags)
                                {
                                    foreach(string custSuffixTags in custFinalsuffix)
                                    {
                                        // For example, size 0030 with 3, C, 1, 0, 0 and 0 gives
                                        // HGP0030LX3C1000.
                                        string partNumber = "HGP" + power + "LX" + phase + ctltype + mtags + specialtags + MaxSpecialTags + custSuffixTags;
                                        pns.Add(partNumber);
                                    }

                                }

                            }

                        }


                    }

                }

            }

            powerRatings = new string[] { "0004", "0005", "0007", "0009", "0011", "0015", "0018", "0022", "0030", "0037", "0045", "0055", "0075", "0090", "0110", "0132", "0160", "0200", "0250", "0300", "0315", "0350", "0355", "0400", "0450", "0500", "0560", "0600", "0630", "0710" };
            // The HGL pass uses a suffix set with A in place of V; its sizes and other positions
            // match the HGP pass above.
            custFinalsuffix = new string[] { "0", "H", "P", "T", "A" };
            allconcationsSpecialTags = new string[] { "0" };
            foreach (var power in powerRatings)
            {
                foreach (string phase in numberofPhases)
                {
                    foreach (string ctltype in ctrlTypes)
                    {
                        foreach (string mtags in allconcationsMaxTags)
                        {
                            foreach (string specialtags in allconcationsSpecialTags)
                            {
                                foreach (string MaxSpecialTags in allconcationsSpenServiceSpecialTags)
                                {
                                    foreach (string custSuffixTags in custFinalsuffix)
                                    {
                                        string partNumber = "HGL" + power + "LX" + phase + ctltype + mtags + specialtags + MaxSpecialTags + custSuffixTags;
                                        pns.Add(partNumber);
                                    }

                                }

                            }

                        }


                    }

                }

            }
            // No duplicate check is needed because the passes never overlap: the "LX" passes use L
            // in the voltage position, which the first pass never uses.
            return pns;
        }
        /// <summary>
        /// Builds the HS list in two passes. The first covers the D and L series over 27 sizes,
        /// voltages A or C and phases 1 or 3. The second covers the E series with sizes 0005 to
        /// 0150, voltage A, phases 0, 1 or 3 and max tag 1. Every number ends in a fixed 0.
        /// </summary>
        public static List<string> HarmonicShieldPartNumberGenerator()
        {
            List<string> pns = new List<string>();
            //Filter
            string[] arrfilterType = new string[] { "HS" };
            //FilterSeriesType
            string[] arrfilterSeries = new string[] { "D", "L" };
            //Size
            string[] powerRatings = new string[] { "0003", "0005", "0008", "0010", "0015", "0020", "0025", "0030", "0040", "0050", "0060", "0075", "0100", "0125", "0150", "0200", "0250", "0300", "0350", "0400", "0450", "0500", "0600", "0700", "0800", "0900", "1000" };
            //VoltageLevel
            string[] voltageLevels = new string[] { "A", "C" };
            //Frequency
            string[] ratedFrequncies = new string[] { "W" };
            //NumberofPhases
            string[] numberofPhases = new string[] { "1", "3" };
            //ControlType
            string[] ctrlTypes = new string[] { "0", "1" };
            //NEMATypes
            string[] nemaTypes = new string[] { "0", "1" };
            //allconcationsMaxTags
            string[] allconcationsMaxTags = new string[] { "1", "2" };

            foreach(string fType  in arrfilterType)
            {
                foreach (string FSerie in arrfilterSeries)
                {
                    foreach(string power in powerRatings)
                    {
                        foreach (string voltage in voltageLevels)
                        {
                            foreach(string freq in ratedFrequncies)
                            {
                                foreach(string phase in numberofPhases)
                                {
                                    foreach(string ctltype in ctrlTypes)
                                    {
                                        foreach(string nemaType in nemaTypes)
                                        {

                                            foreach(string maxtags in allconcationsMaxTags )
                                            {
                                                // For example, HS, D, 0010, A, W, 3, 1, 0 and 2 give
                                                // HSD0010AW31020.
                                                string partNumber = fType + FSerie + power + voltage + freq + phase + ctltype + nemaType + maxtags + "0" ;
                 
                                                pns.Add(partNumber);
                                            }




                                        }

                                    }

                                }

                            }

                        }


                    }

                }

            }

           // The control and NEMA choices are reused unchanged from the first pass; only the
           // arrays reassigned here differ.
           arrfilterSeries = new string[] { "E" };
           powerRatings = new string[] { "0005", "0008", "0010", "0015", "0020", "0025", "0030", "0040", "0050", "0060", "0075", "0100", "0125", "0150" };
           voltageLevels = new string[] { "A" };
           ratedFrequncies = new string[] { "W" };
           numberofPhases = new string[] { "0", "1", "3" };
           allconcationsMaxTags = new string[] { "1" };

            foreach (string fType in arrfilterType)
            {
                foreach (string FSerie in arrfilterSeries)
                {
                    foreach (string power in powerRatings)
                    {
                        foreach (string voltage in voltageLevels)
                        {
                            foreach (string freq in ratedFrequncies)
                            {
                                foreach (string phase in numberofPhases)
                                {
                                    foreach (string ctltype in ctrlTypes)
                                    {
                                        foreach (string nemaType in nemaTypes)
                                        {

                                            foreach (string maxtags in allconcationsMaxTags)
                                            {
                                                string partNumber = fType + FSerie + power + voltage + freq + phase + ctltype + nemaType + maxtags + "0";

                                                pns.Add(partNumber);
                                            }




                                        }

                                    }

                                }

                            }

                        }


                    }

                }

            }

            return pns;
        }
        /// <summary>
        /// Reads only the local XML files, because GetCustomPartNumbers is called without asking
        /// for the network, and it throws when the bundled ratings file cannot be found.
        /// </summary>
        public static List<string> CustomPartNumberGenerator()
        {
            List<string> partNumbers = new List<string>();
            foreach (var item in CustomRatingTableRepo.GetCustomPartNumbers())
            {
                // The values carry no extension already, so this leaves a number unchanged unless
                // it contains a dot, in which case the text from the last dot onward is dropped.
                string CustomNumber = System.IO.Path.GetFileNameWithoutExtension(item);
                partNumbers.Add(CustomNumber);
            }

            return partNumbers;


        }
        #endregion
        #region Methods
        //Constructor
        public FilterModel()
        {
            filterPN = "";
            type = "";
            ratedFrequency = "";
            ratedVoltage = "";
            ratedPower = "";
            ratedCurrent = "";
            unitOfPower = "";
            // Only the constructor creates a table here; ClearData leaves the table alone.
            cptLocalSelection = new ConcurrentParameterTable();
        }
        /// <summary>
        /// Resets every descriptive string to empty but keeps cptLocalSelection, so a loaded table
        /// survives a failed ParseModel.
        /// </summary>
        public virtual void ClearData()
        {
            filterPN = "";
            type = "";
            ratedFrequency = "";
            ratedVoltage = "";
            ratedPower = "";
            ratedCurrent = "";
            unitOfPower = "";
        }
        /// <summary>
        /// Only the exact texts "60" and "50" give a unit, so a frequency such as "60.0" or an
        /// empty one gives an empty unitOfPower, which IsNonCustomFilterDataComplete rejects.
        /// </summary>
        public void UpdateUnitofPower()
        {
            if (ratedFrequency == "60")
            {
                unitOfPower = "HP";
                return;
            }
            else if (ratedFrequency == "50")
            {
                unitOfPower = "kW";
                return;
            }
            else
            {
                unitOfPower = "";
                return;
            }
        }
        /// <summary>
        /// Maps a part-number voltage letter to volts: A gives 480, B 240, C 600, D 208 and L 400,
        /// and any other letter empties ratedVoltage.
        /// </summary>
        public void ParseVoltage(Char character)
        {
            switch (character)
            {
                case ('A'):
                    ratedVoltage = "480";
                    break;
                case ('B'):
                    ratedVoltage = "240";
                    break;
                case ('C'):
                    ratedVoltage = "600";
                    break;
                case ('D'):
                    ratedVoltage = "208";
                    break;
                case ('L'):
                    ratedVoltage = "400";
                    break;
                default:
                    ratedVoltage = "";
                    break;
            }
        }
        /// <summary>
        /// Inverse of ParseVoltage; an unrecognised voltage gives a space, which GeneratePartNumer
        /// then places in the part number as it stands.
        /// </summary>
        public char GetVoltageCharacter()
        {
            char vc;
            switch (ratedVoltage)
            {
                case "480":
                    vc = 'A';
                    break;
                case "240":
                    vc = 'B';
                    break;
                case "600":
                    vc = 'C';
                    break;
                case "208":
                    vc = 'D';
                    break;
                case "400":
                    vc = 'L';
                    break;
                default:
                    vc = ' ';
                    break;
            }
            
            return vc;
        }
        /// <summary>
        /// Turns tenfold voltage text into plain volts, for example "4800" into "480", and both
        /// stores and returns the result; unknown text, including plain "480", empties
        /// ratedVoltage.
        /// </summary>
        public string VoltageRescaledDown(string voltage)
        {
            switch (voltage)
            {
                case "4800":
                    ratedVoltage = "480";
                    break;
                case "2400":
                    ratedVoltage = "240";
                    break;
                case "6000":
                    ratedVoltage = "600";
                    break;
                case "2080":
                    ratedVoltage = "208";
                    break;
                case "4000":
                    ratedVoltage = "400";
                    break;
                default:
                    ratedVoltage = "";
                    break;
            }
            return ratedVoltage;
        }
        /// <summary>
        /// Reverse of VoltageRescaledDown, for example "480" gives 4800, and unknown text gives 0;
        /// unlike VoltageRescaledDown, it leaves ratedVoltage unchanged.
        /// </summary>
        public int VoltageInt(string voltage)
        {
            int voltageOut;
            switch (voltage)
            {
                case "480":
                    voltageOut = 4800;
                    break;
                case "240":
                    voltageOut = 2400;
                    break;
                case "600":
                    voltageOut = 6000;
                    break;
                case "208":
                    voltageOut = 2080;
                    break;
                case "400":
                    voltageOut = 4000;
                    break;
                default:
                    voltageOut = 0;
                    break;
            }
            return voltageOut;
        }
        public bool IsNonCustomFilterDataComplete()
        {
            // ratedCurrent is not part of this check, so a filter with no current still counts as
            // complete.
            if (String.IsNullOrEmpty(filterPN)|| String.IsNullOrEmpty(type) || String.IsNullOrEmpty(ratedFrequency) || String.IsNullOrEmpty(ratedVoltage) || String.IsNullOrEmpty(ratedPower) || String.IsNullOrEmpty(unitOfPower) )
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds the non-Custom filter part number from the type, power, voltage and frequency.
        /// </summary>
        /// <param name="power"> The power rating of the filter </param>
        /// <returns></returns>
        public virtual bool GeneratePartNumer(string power)
        {
            // ratedPower and the unit are set before the checks, so they change even when the
            // method returns false.
            ratedPower = power;
            UpdateUnitofPower();
            if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(ratedFrequency) || string.IsNullOrEmpty(ratedVoltage))
            {
                return false;
            }
            

            //some code to jigger together the existing parts of the filter to work out. 
            
            string part_number = type;
            double ratedPowerDouble;
            // Pads the power to four characters by range: 100 to 999 gets one 0, 10 to 99 gets two
            // and 1 to 9 gets three, while 1.5 is written as 01P5. For example, type HGP, power
            // 25, voltage 480 and frequency 60 give HGP0025AW.
            if (double.TryParse(ratedPower, out ratedPowerDouble))
            {
                if (ratedPowerDouble > 99 && ratedPowerDouble <= 999)
                {
                    part_number = part_number + '0' + ratedPower;
                }
                else if (ratedPowerDouble > 9 && ratedPowerDouble <= 99)
                {
                    part_number = part_number + '0' + '0' + ratedPower;
                }
                else if (ratedPowerDouble == 1.5)
                {
                    part_number = part_number + "01P5";
                }
                else if (ratedPowerDouble > 0 && ratedPowerDouble <= 9)
                {
                    part_number = part_number + "000" + ratedPower;
                }
                else
                {
                    // Values outside those ranges, such as 1000 or 0, are appended as given.
                    part_number += ratedPower;
                }
            }
            else
            {
                return false;
            }
            

            string vo = GetVoltageCharacter().ToString();
            part_number += vo;
            // Any frequency other than "60" gives X.
            if(ratedFrequency == "60")
            {
                part_number += "W";
            }
            else
            {
                part_number += "X";
            }
            
            Console.WriteLine(part_number);
            // Stored only on success, after the voltage and frequency letters are added.
            this.filterPN = part_number;
            return true;
        }
        /// <summary>
        /// Parses the model number information and checks for valid non-Custom filter part number.
        /// </summary>
        /// <param name="model"> The non-Custom model number </param>
        /// <returns></returns>
        public virtual bool ParseModel(string model)
        {
            // Set before matching, so a number that matches no pattern still ends with filterPN
            // cleared by ClearData below.
            filterPN = model;
            // Patterns are anchored only at the start, so any option characters after the
            // frequency letter are accepted and ignored.
            if (Regex.IsMatch(model, @"^HGP\d{4}(A|B|C|D|L)(W|X)"))
            {
                type = "HGP";
                // Characters 3 to 6 hold the size with leading zeros removed, character 7 the
                // voltage letter and character 8 the frequency letter. For example, HGP0025AW...
                // gives power 25, voltage 480 and frequency 60.
                ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                ratedFrequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HGL\d{4}((A|C)W|LX)"))
            {
                type = "HGL";
                ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                // The HSL, HSD and HSE patterns accept only W in the frequency position, so their
                // frequency is fixed at 60; HGL also accepts LX, which reads as 50.
                ratedFrequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HSL\d{4}(A|C)W"))
            {
                type = "HSL";
                ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                ratedFrequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HSD\d{4}(A|C)(W)"))
            {
                type = "HSD";
                ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                ratedFrequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HSE\d{4}(A)(W)"))
            {
                type = "HSE";
                ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                ratedFrequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HGP01P5(A|B|C|D|L)(W|X)"))
            {
                // Special case because "P5" doesn't fully fill the characters
                type = "HGP";
                // The 1.5 size writes its decimal point as P, which fails the \d{4} patterns
                // above, so it is matched on its own; for example, HGP01P5AX gives power 1.5 and
                // frequency 50.
                ratedPower = "1.5";
                ParseVoltage(model[7]);
                ratedFrequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HGL01P5(A|C)(W)"))
            {
                type = "HGL";
                ratedPower = "1.5";
                ParseVoltage(model[7]);
                ratedFrequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HSD01P5(A|C)(W)"))
            {
                type = "HSD";
                ratedPower = "1.5";
                ParseVoltage(model[7]);
                ratedFrequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HGM\d{4}(A|B|C|D|L)(W|X)"))
            {
                // HGM numbers are accepted here, although neither generator produces them.
                type = "HGM";
                ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                ratedFrequency = model[8] == 'W' ? "60" : "50";

            }
            else
            {
                // Unknown numbers clear every descriptive field and return false without touching
                // cptLocalSelection.
                ClearData();
                return false;
            }
            // Reached only after a match, so the unit always follows the frequency just parsed.
            UpdateUnitofPower();
            return true;
        }
        public bool loadLocalParamTable(string type, string frequency, string voltage, string mainpath)
        {
            try
            {
                // Frequency and voltage are only checked for emptiness and do not take part in the
                // folder path.
                if (type == String.Empty || frequency == String.Empty || voltage == String.Empty)
                {
                    cptLocalSelection = null;
                    return false;
                }
                // The table is read from a folder named after type under mainpath, for example
                // mainpath\HGP\.
                this.cptLocalSelection = new ConcurrentParameterTable(mainpath + @"\" + type + @"\");
                return true;
            }
            catch( Exception error)
            {
                // Any failure while building the table is written to the console and turns into a
                // null table and a false result.
                Console.WriteLine(error);
                cptLocalSelection = null;
                return false;
            }
        }
        public string[] getAvailableRatings(string frequecy, string voltage)
        {
            // The lookup table is loaded only while IsRatingTableLoaded is false, so later calls
            // return the same names whatever voltage and frequency are passed.
            if(cptLocalSelection != null && !cptLocalSelection.IsRatingTableLoaded)
            {
                // Text that does not parse becomes 0, which is then passed to LoadLookUpTable as
                // given.
                int.TryParse(voltage, out int volati);
                int.TryParse(frequecy, out int frequencyi);
                cptLocalSelection.LoadLookUpTable(volati, frequencyi);
            }
            
            if (cptLocalSelection != null)
            {
                // With no table, an empty array is returned instead.
                return cptLocalSelection.RatingNames;
            }
            else
            {
                return new string[0];
            }
        }
        /// <summary>
        /// Reads from preloaded tables instead of cptLocalSelection: the first entry whose type,
        /// voltage and frequency texts all match exactly is used, and no match gives an empty
        /// array.
        /// </summary>
        public string[] getAvailableRatingsOptmized(List<RatingTable> AllPossiblelookUpTables, string type, string frequency, string voltage)
        {
            foreach(var item in AllPossiblelookUpTables)
            {
                if(item.filterType == type && item.filterVoltage == voltage && item.filterFrequency == frequency)
                {
                    return item.ratingNames ;
                }
            }
            return new string[0];
        }

        #endregion

        /// <summary>
        /// Method to return value from the cptLocal Selection
        /// </summary>
        /// <param name="horsepowerRating"> Horsepower Rating selected</param>
        /// <param name="AddressKey"> AddressKey For Rating Selected. </param>
        /// <returns></returns>
        public int GetValueFromRatingTableAddresKey(string horsepowerRating, int AddressKey)
        {
            Dictionary<int, int> ratingTable = new Dictionary<int, int>();
            // The value set for the chosen rating is reloaded on every call, which requires
            // cptLocalSelection to be set.
            ratingTable = cptLocalSelection.LoadWriteValueSet(horsepowerRating);
            // Returns the value stored under AddressKey, or -1 when the key is absent.
            foreach (var item in ratingTable)
            {
                if (item.Key == AddressKey)
                {
                    return item.Value;
                }

            }
            return -1;
        }
        
    }
}
