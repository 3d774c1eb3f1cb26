/*
 * Holds one filter's ratings as strings and converts between them and a part-number string.
 * ParseModel splits a part number into type, power, voltage letter and frequency letter, and
 * GeneratePartNumer builds one back from the stored type, frequency and voltage plus a given
 * power. Voltage is mapped between a letter code, a rated string such as "480", and a tenfold
 * integer such as 4800. A ConcurrentParameterTable built by loadLocalParamTable from a per-type
 * folder supplies rating names and per-rating address/value pairs. getAvailableRatings and
 * GetValueFromRatingTableAddresKey rely on that table having been loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using System.Dynamic;
using System.Windows.Forms;

using ParameterManager;

namespace PassiveControllerLogic
{
    public class FilterModel
    {
        /// <summary>
        /// Every rating field is a string, and an empty string means unknown; the constructor and
        /// ClearData reset them to empty.
        /// </summary>
        public string type;
        public string ratedFrequency;
        public string ratedVoltage;
        public string ratedPower;
        public string ratedCurrent;
        public string filterPN;
        public string unitOfPower;

        /// <summary>
        /// loadLocalParamTable replaces this table, and sets it to null when it gets an empty
        /// argument or the constructor throws.
        /// </summary>
        public ConcurrentParameterTable cptLocalSelection;

        //! Ctor
        public FilterModel()
        {
            filterPN = "";
            type = "";
            ratedFrequency = "";
            ratedVoltage = "";
            ratedPower = "";
            ratedCurrent = "";
            unitOfPower = "";
            cptLocalSelection = new ConcurrentParameterTable();
        }

        /// <summary>
        /// Leaves cptLocalSelection untouched, so a loaded parameter table survives a failed
        /// ParseModel.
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

        /// HZ is rated Frequency
        /// HP to Kw is rated power
        public void UpdateUnitofPower()
        {
            // Only the exact strings "60" and "50" are recognised; anything else, such as "60.0"
            // or empty, clears the unit, which makes IsNonCustomFilterDataComplete return false.
            if (this.ratedFrequency == "60")
            {
                this.unitOfPower = "HP";
            }
            else if (this.ratedFrequency == "50")
            {
                this.unitOfPower = "kW";
            }
            else
            {
                this.unitOfPower = "";
            }
        }

        /// <summary>
        /// The character comes from index 7 of a part number, and an unknown letter clears the
        /// voltage. GetVoltageCharacter is the inverse and returns a space for an unmapped voltage.
        /// </summary>
        public void ParseVoltage(char character)
        {
            switch (character)
            {
                case 'A':
                    this.ratedVoltage = "480";
                    break;
                case 'B':
                    this.ratedVoltage = "240";
                    break;
                case 'C':
                    this.ratedVoltage = "600";
                    break;
                case 'D':
                    this.ratedVoltage = "208";
                    break;
                case 'L':
                    this.ratedVoltage = "400";
                    break;
                default:
                    this.ratedVoltage = "";
                    break;
            }
        }

        public char GetVoltageCharacter()
        {
            char c;
            switch (this.ratedVoltage)
            {
                case "480":
                    c = 'A';
                    break;
                case "240":
                    c = 'B';
                    break;
                case "600":
                    c = 'C';
                    break;
                case "208":
                    c = 'D';
                    break;
                case "400":
                    c = 'L';
                    break;
                default:
                    c = ' ';
                    break;
            }
            return c;
        }

        //! Typically used when reading the complete polling frame as the voltage is gathered in the frame.
        public string VoltageRescaledDown(string voltage)
        {
            // Frame values are ten times the rated voltage, so "4800" sets ratedVoltage to "480".
            // Any other text, including an already rated "480", clears ratedVoltage and returns
            // empty.
            switch (voltage)
            {
                case "4800":
                    this.ratedVoltage = "480";
                    break;
                case "2400":
                    this.ratedVoltage = "240";
                    break;
                case "6000":
                    this.ratedVoltage = "600";
                    break;
                case "2080":
                    this.ratedVoltage = "208";
                    break;
                case "4000":
                    this.ratedVoltage = "400";
                    break;
                default:
                    this.ratedVoltage = "";
                    break;
            }
            return this.ratedVoltage;
        }

        /// <summary>
        /// This is the reverse of VoltageRescaledDown but does not change ratedVoltage: "400" gives
        /// 4000, while an unlisted value such as "415" gives 0.
        /// </summary>
        public int VoltageInt(string voltage)
        {
            int iVoltage = 0;
            switch (voltage)
            {
                case "480":
                    iVoltage = 4800;
                    break;
                case "240":
                    iVoltage = 2400;
                    break;
                case "600":
                    iVoltage = 6000;
                    break;
                case "208":
                    iVoltage = 2080;
                    break;
                case "400":
                    iVoltage = 4000;
                    break;
                default:
                    iVoltage = 0;
                    break;
            }
            return iVoltage;
        }

        /// <summary>
        /// ratedCurrent is not checked, so a filter can count as complete while its current is
        /// empty.
        /// </summary>
        public bool IsNonCustomFilterDataComplete()
        {
            if (string.IsNullOrEmpty(this.filterPN)
            ||  string.IsNullOrEmpty(this.type)
            ||  string.IsNullOrEmpty(this.ratedFrequency)
            ||  string.IsNullOrEmpty(this.ratedVoltage)
            ||  string.IsNullOrEmpty(this.ratedPower)
            ||  string.IsNullOrEmpty(this.unitOfPower))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The power and unit are stored before the other fields are checked, so both updates stick
        /// even when false is returned.
        /// </summary>
        public virtual bool GeneratePartNumer(string power)
        {
            this.ratedPower = power;
            UpdateUnitofPower();
            if (string.IsNullOrEmpty(this.type) || string.IsNullOrEmpty(this.ratedFrequency) || string.IsNullOrEmpty(this.ratedVoltage))
            {
                return false;
            }
            else
            {
                string pn = this.type;
                double dPower;
                if (Double.TryParse(this.ratedPower, out dPower))
                {
                    // Power is padded to four characters by range: "150" gives "0150", "25" gives
                    // "0025" and "5" gives "0005". 1.5 is tested before the 0 to 9 range, so it
                    // becomes "01P5" rather than "0001.5". Other decimals such as "7.5" give
                    // "0007.5", and values above 999 or at most 0 are appended unpadded.
                    if (dPower > 99 && dPower <= 999)
                    {
                        pn += "0" + this.ratedPower;
                    }
                    else if (dPower > 9 && dPower <= 99)
                    {
                        pn += "00" + this.ratedPower;
                    }
                    else if (dPower == 1.5)
                    {
                        pn += "01P5";
                    }
                    else if (dPower > 0 && dPower <= 9)
                    {
                        pn += "000" + this.ratedPower;
                    }
                    else
                    {
                        pn += this.ratedPower;
                    }
                }
                else
                {
                    return false;
                }
                // For example, type "HGP", power "25", voltage "480" and frequency "60" give
                // "HGP0025AW". Any frequency other than "60" gets X.
                pn += GetVoltageCharacter().ToString();
                if (this.ratedFrequency == "60")
                {
                    pn += "W";
                }
                else
                {
                    pn += "X";
                }
                Console.WriteLine(pn);
                this.filterPN = pn;
                return true;
            }
        }

        public virtual bool ParseModel(string model)
        {
            // filterPN keeps the input on success, and ClearData empties it again on failure.
            this.filterPN = model;
            // The patterns are anchored only at the start, so trailing characters are ignored.
            // Power is the four digits after the type with leading zeros removed, so "HGP0025AW"
            // yields power "25", voltage "480" and frequency "60".
            if (Regex.IsMatch(model, @"^HGP\d{4}(A|B|C|D|L)(W|X)"))
            {
                this.type = "HGP";
                this.ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                this.ratedFrequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HGL\d{4}(A|C)W"))
            {
                this.type = "HGL";
                this.ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                this.ratedFrequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HSD\d{4}(A|C)(W)"))
            {
                this.type = "HSD";
                this.ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                this.ratedFrequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HSE\d{4}(A)(W)"))
            {
                this.type = "HSE";
                this.ratedPower = model.Substring(3, 4).TrimStart('0');
                ParseVoltage(model[7]);
                this.ratedFrequency = "60";
            }

            else if (Regex.IsMatch(model, @"^HGP01P5(A|B|C|D|L)(W|X)"))
            {
                // The 1.5 forms contain "01P5", which cannot match the four-digit patterns above,
                // so they are tested separately and their power is set directly.
                this.type = "HGP";
                this.ratedPower = "1.5";
                ParseVoltage(model[7]);
                this.ratedFrequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HGL01P5(A|C)(W)"))
            {
                this.type = "HGL";
                this.ratedPower = "1.5";
                ParseVoltage(model[7]);
                this.ratedFrequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HSD01P5(A|C)(W)"))
            {
                this.type = "HSD";
                this.ratedPower = "1.5";
                ParseVoltage(model[7]);
                // The HSD pattern accepts only W at index 8, so this always yields "60".
                this.ratedFrequency = model[8] == 'W' ? "60" : "50";
            }
            else
            {
                ClearData();
                return false;
            }
            // The unit is derived here because it depends on the frequency that was just set.
            UpdateUnitofPower();
            return true;
        }

        public bool loadLocalParamTable(string type, string frequency, string voltage, string mainpath)
        {
            try
            {
                // Only type goes into the folder path; frequency and voltage are only tested for
                // being empty. A mainpath of root and a type of "HGP" give root\HGP\.
                if ((type == string.Empty) || (frequency == string.Empty) || (voltage == string.Empty))
                {
                    this.cptLocalSelection = null;
                    return false;
                }
                else
                {
                    this.cptLocalSelection = new ConcurrentParameterTable(mainpath + @"\" + type + @"\");
                    Console.WriteLine("Local Parameter Table:  " + mainpath + @"\" + type + @"\");
                    return true;
                }

            }
            catch (Exception ex)
            {
                // Any exception from the table constructor is logged, the table is left null and
                // false is returned.
                Console.WriteLine(ex);
                this.cptLocalSelection = null;
                return false;
            }
        }

        // get rating name List from cptLocalParameter
        public string[] getAvailableRatings(string frequecy, string voltage)
        {
            // The lookup table is loaded only while the current table reports it as not loaded, so
            // repeated calls reuse it. Text that TryParse cannot read becomes 0.
            if (this.cptLocalSelection != null && this.cptLocalSelection.IsRatingTableLoaded == false)
            {
                int iVoltage;   Int32.TryParse(voltage, out iVoltage);
                int iFrequency; Int32.TryParse(frequecy, out iFrequency);

                this.cptLocalSelection.LoadLookUpTable(iVoltage, iFrequency);
            }

            if (this.cptLocalSelection != null)
            {
                return cptLocalSelection.RatingNames;
            }
            else
            {
                // Without a table, the result is an empty array rather than null.
                return new string[] { };
            }
        }


        /// <summary>
        /// cptLocalSelection must be non-null here, so loadLocalParamTable has to have succeeded
        /// first. LoadWriteValueSet is called on every call, and the value stored under AddressKey
        /// is returned, or -1 when that key is absent.
        /// </summary>
        public int GetValueFromRatingTableAddresKey(string horsepowerRating, int AddressKey)
        {
            Dictionary<int, int> dicWriteValueRating = new Dictionary<int, int>();
            dicWriteValueRating = this.cptLocalSelection.LoadWriteValueSet(horsepowerRating);


            foreach (KeyValuePair<int, int> addr_val in dicWriteValueRating)
            {
                if (addr_val.Key == AddressKey)
                {
                    return addr_val.Value;
                }
            }
            return -1;
        }
    }
}
