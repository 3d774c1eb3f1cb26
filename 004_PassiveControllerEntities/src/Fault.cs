/*
 * Turns the controller's 64-bit fault word into display records, one Fault per bit. The
 * constructor derives each fault's mask as 2 to the power of its number, its visibility from
 * whether the title is empty, and its colours from its severity. FaultManager keeps a static table
 * of 64 Fault objects numbered 0 to 63 in array order: filter types on 0 to 31, line types on 32
 * to 47 and load types on 48 to 63. The getActive methods test a fault word against every entry
 * and keep those of one type. setFaultEnabled writes three masks into those same shared objects,
 * so every later reader of the table sees the flags it set.
 */
using System.Drawing;
using System;

namespace PassiveControllerEntities
{
    /// <summary>
    /// One fault bit with text and colours fixed at construction. All setters are private, so
    /// afterwards only isEnabled, isActionable and isRelayOutput can change, and only through the
    /// three set methods.
    /// </summary>
    public class Fault
    {
        /// <summary>
        /// Bit position in the fault word: 0 to 63 for table entries, and -1 for the record that
        /// getStatusOK builds.
        /// </summary>
        public int faultNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Single-bit mask computed once in the constructor; isActive and the three set methods all
        /// test their masks against it.
        /// </summary>
        public UInt64 faultCode
        {
            get;
            private set;
        }

        /// <summary>
        /// Short display text. An empty title marks a reserved bit and turns both isValid and
        /// isDisplayed off.
        /// </summary>
        public string title
        {
            get;
            private set;
        }

        /// <summary>
        /// Longer explanation that goes with the title; reserved table entries leave it empty.
        /// </summary>
        public string description
        {
            get;
            private set;
        }

        /// <summary>
        /// Used only to pick faultColor and textColor in the constructor; the class uses severity
        /// for nothing else.
        /// </summary>
        public FaultSeverity severity
        {
            get;
            private set;
        }

        /// <summary>
        /// Group used by the getActive methods to sort faults into line, filter and load lists; a
        /// Fault of type none never matches any of them.
        /// </summary>
        public FaultType type
        {
            get;
            private set;
        }

        /// <summary>
        /// Background colour chosen from severity. textColor is set in the same branch and is black
        /// only when the background is yellow.
        /// </summary>
        public Color faultColor
        {
            get;
            private set;
        }

        public Color textColor
        {
            get;
            private set;
        }

        /// <summary>
        /// Always equal to isDisplayed, because both come from the same title test.
        /// </summary>
        public bool isValid
        {
            get;
            private set;
        }

        /// <summary>
        /// Identifier-style name of the fault. Reserved entries leave it empty, and getStatusOK
        /// uses OK.
        /// </summary>
        public string enumName
        {
            get;
            private set;
        }

        public bool isDisplayed
        {
            get;
            private set;
        }

        /// <summary>
        /// False after construction until setEnabled finds this fault's bit in an enable mask, for
        /// example when FaultManager.setFaultEnabled runs.
        /// </summary>
        public bool isEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// False after construction; setActionable sets it from the action mask.
        /// </summary>
        public bool isActionable
        {
            get;
            private set;
        }

        /// <summary>
        /// False after construction; setRelayOutput sets it from the relay mask.
        /// </summary>
        public bool isRelayOutput
        {
            get;
            private set;
        }

        /// <summary>
        /// Callers pass only the bit number, the text, the severity and the type; the mask,
        /// visibility and colours are derived here, and the three mask flags start false.
        /// </summary>
        public Fault(int faultNumber, string enumName, string title, string description, FaultSeverity severity, FaultType type)
        {
            this.faultNumber       = faultNumber;
            // Math.Pow works on doubles, but powers of two are exact in double, so the cast gives
            // the exact bit for 0 to 63. For example, 5 gives 32 and 63 gives 9223372036854775808.
            // A faultNumber of -1 gives 0.5, which the cast truncates to 0, so that record matches
            // no bit.
            this.faultCode         = (UInt64)Math.Pow(2, faultNumber);
            this.enumName          = enumName;
            this.title             = title;
            this.description       = description;
            this.severity          = severity;
            this.type              = type;

            // isDisplayed and isValid use the same test and therefore always agree. A null title
            // is not equal to "" and so leaves both flags true.
            if (title == "")
            {
                this.isDisplayed = false;
            }
            else
            {
                this.isDisplayed = true;
            }

            if (title == "")
            {
                this.isValid = false;
            }
            else
            {
                this.isValid = true;
            }

            // Severity picks the colour pair: noFault gives green, information gives blue, both
            // with white text, and caution gives yellow with black text.
            if (severity == FaultSeverity.noFault)
            {
                this.faultColor        = Color.Green;
                this.textColor         = Color.White;
            }
            else if (severity == FaultSeverity.information)
            {
                this.faultColor        = Color.Blue;
                this.textColor         = Color.White;
            }
            else if (severity == FaultSeverity.caution)
            {
                this.faultColor        = Color.Yellow;
                this.textColor         = Color.Black;
            }
            else
            {
                // critical and any other severity value land here, giving red with white text.
                this.faultColor        = Color.Red;
                this.textColor         = Color.White;
            }
        }

        /// <summary>
        /// True when the word has this fault's bit set. For example, word 0x100000005 sets bits 0,
        /// 2 and 32, so TUN_A, TUN_C and LINE_LPHASE_A answer true and every other table entry
        /// answers false. A record whose faultCode is 0 always answers false.
        /// </summary>
        public bool isActive(UInt64 faultCode)
        {
            // On an unsigned value, > 0 tests the same thing as the != 0 that the set methods use.
            if ((this.faultCode & faultCode) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites isEnabled on every call instead of accumulating, so a later mask without this
        /// bit turns the flag back off.
        /// </summary>
        public void setEnabled(UInt64 enableMask)
        {
            if ((this.faultCode & enableMask) != 0)
            {
                isEnabled = true;
            }
            else
            {
                isEnabled = false;
            }
        }

        /// <summary>
        /// Same rule as setEnabled, applied to isActionable: only the latest mask decides.
        /// </summary>
        public void setActionable(UInt64 actionMask)
        {
            if ((this.faultCode & actionMask) != 0)
            {
                isActionable = true;
            }
            else
            {
                isActionable = false;
            }
        }

        /// <summary>
        /// Same rule again for isRelayOutput: only the latest relay mask decides.
        /// </summary>
        public void setRelayOutput(UInt64 relayMask)
        {
            if ((this.faultCode & relayMask) != 0)
            {
                isRelayOutput = true;
            }
            else
            {
                isRelayOutput = false;
            }
        }
    }

    /// <summary>
    /// Entry i of the shared table has faultNumber i, so faultTable[n] is the fault for bit n. Bits
    /// 20 to 31, 41 to 47 and 54 to 63 are reserved entries with empty text, noFault severity and
    /// isValid false. They still carry a type, so a getActive method returns them when their bit is
    /// set. The array is built once with the class, and setFaultEnabled later changes the flags on
    /// these same objects.
    /// </summary>
    public static class FaultManager
    {
        /// <summary>
        ///     Fault Interpretation Table
        /// </summary>
        public static readonly Fault[] faultTable = new Fault[]
        {
            //                               Name        Title                                                   Description                                                                                                          Severity                     Type
            new Fault  ( 0, "TUN_A",         "Phase A Tune Phase Loss",                              "Phase A tune circuit loss of phase voltage. Contactor failure or fuse open.",                                              FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 1, "TUN_B",         "Phase B Tune Phase Loss",                              "Phase B tune circuit loss of phase voltage. Contactor failure or fuse open.",                                              FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 2, "TUN_C",         "Phase C Tune Phase Loss",                              "Phase C tune circuit loss of phase voltage. Contactor failure or fuse open.",                                              FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 3, "UBAL_CUR_A",    "Phase A Tune Current Unbal.",                          "Phase A tune circuit current is lower than other phases. Tune circuit capacitor alarm.",                                   FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 4, "UBAL_CUR_B",    "Phase B Tune Current Unbal.",                          "Phase B tune circuit current is lower than other phases. Tune circuit capacitor alarm.",                                   FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 5, "UBAL_CUR_C",    "Phase C Tune Current Unbal.",                          "Phase C tune circuit current is lower than other phases. Tune circuit capacitor alarm.",                                   FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 6, "TUN_UCUR_A",    "Phase A Tune Undercurrent",                            "Tune circuit fundamental capacitor current in phase A is below expected threshold. Tune circuit capacitor alarm.",         FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 7, "TUN_UCUR_B",    "Phase B Tune Undercurrent",                            "Tune circuit fundamental capacitor current in phase B is below expected threshold. Tune circuit capacitor alarm.",         FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 8, "TUN_UCUR_C",    "Phase C Tune Undercurrent",                            "Tune circuit fundamental capacitor current in phase C is below expected threshold. Tune circuit capacitor alarm.",         FaultSeverity.caution,       FaultType.filter), 
            new Fault  ( 9, "TUN_OCUR_A",    "Phase A Tune Overcurrent",                             "Tune circuit current in phase A is above expected threshold.",                                                             FaultSeverity.caution,       FaultType.filter), 
            new Fault  (10, "TUN_OCUR_B",    "Phase B Tune Overcurrent",                             "Tune circuit current in phase B is above expected threshold.",                                                             FaultSeverity.caution,       FaultType.filter), 
            new Fault  (11, "TUN_OCUR_C",    "Phase C Tune Overcurrent",                             "Tune circuit current in phase C is above expected threshold.",                                                             FaultSeverity.caution,       FaultType.filter), 
            new Fault  (12, "UTEMP",         "Under Temperature",                                    "Detected internal ambient temperature is below expected threshold or the temperature sensor has failed.",                  FaultSeverity.information,   FaultType.filter), 
            new Fault  (13, "OTEMP",         "Over Temperature",                                     "Detected internal ambient temperature is above expected threshold.",                                                       FaultSeverity.information,   FaultType.filter), 
            new Fault  (14, "CPU_FAULT",     "CPU Fault",                                            "PQ Connect CPU cyc time exceeded.",                                                                                        FaultSeverity.caution,       FaultType.filter), 
            new Fault  (15, "TUN_THERM_SW",  "Tune Reactor Thermal SW",                              "Tune circuit reactor thermal switch activated.",                                                                           FaultSeverity.information,   FaultType.filter), 
            new Fault  (16, "CLOSE_LIMIT",   "Reclose Limit",                                        "Max auto contactor reclosure attempts reached.",                                                                           FaultSeverity.information,   FaultType.filter), 
            new Fault  (17, "NCP_A",         "NCP Fault A",                                          "Bluetooth processor not responding.",                                                                                      FaultSeverity.caution,       FaultType.filter), 
            new Fault  (18, "NCP_B",         "NCP Fault B",                                          "Ethernet processor not responding.",                                                                                       FaultSeverity.caution,       FaultType.filter), 
            new Fault  (19, "LIN_THERM_SW",  "Line Reactor Thermal SW",                              "Line circuit reactor thermal switch activated.",                                                                           FaultSeverity.information,   FaultType.filter), 
            new Fault  (20, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (21, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (22, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (23, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (24, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (25, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (26, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (27, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (28, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (29, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (30, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (31, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.filter),   
            new Fault  (32, "LINE_LPHASE_A", "Phase A Line Phase Loss",                              "Phase A loss of phase voltage.",                                                                                           FaultSeverity.information,   FaultType.line), 
            new Fault  (33, "LINE_LPHASE_B", "Phase B Line Phase Loss",                              "Phase B loss of phase voltage.",                                                                                           FaultSeverity.information,   FaultType.line), 
            new Fault  (34, "LINE_LPHASE_C", "Phase C Line Phase Loss",                              "Phase C loss of phase voltage.",                                                                                           FaultSeverity.information,   FaultType.line), 
            new Fault  (35, "LINE_OVPHASE_A","Phase A Line Overvoltage",                             "Phase A voltage is above expected threshold.",                                                                             FaultSeverity.information,   FaultType.line), 
            new Fault  (36, "LINE_OVPHASE_B","Phase B Line Overvoltage",                             "Phase B voltage is above expected threshold.",                                                                             FaultSeverity.information,   FaultType.line), 
            new Fault  (37, "LINE_OVPHASE_C","Phase C Line Overvoltage",                             "Phase C voltage is above expected threshold.",                                                                             FaultSeverity.information,   FaultType.line), 
            new Fault  (38, "FQ_MISMATCH",   "Frequency Mismatch",                                   "The configured unit frequency does not match the detected grid frequency.",                                                FaultSeverity.caution,       FaultType.line), 
            new Fault  (39, "HI_V_THD",      "High Voltage THD",                                     "Source Voltage THD value is above expected threshold.",                                                                    FaultSeverity.information,   FaultType.line), 
            new Fault  (40, "PHASE_ROT",     "Phase Rotation",                                       "The detected voltage phase rotation does not match the configured voltage phase rotation.",
                                                                                                                                                                                                                                                                                                                                  FaultSeverity.information,   FaultType.line), 
            new Fault  (41, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.line),     
            new Fault  (42, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.line),     
            new Fault  (43, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.line),     
            new Fault  (44, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.line),     
            new Fault  (45, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.line),     
            new Fault  (46, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.line),     
            new Fault  (47, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.line),     
            new Fault  (48, "PHASE_UBAL_A",  "Phase A Load Current Unbal.",                         "Phase A load current is lower than other phases.",                                                                          FaultSeverity.information,   FaultType.load), 
            new Fault  (49, "PHASE_UBAL_B",  "Phase B Load Current Unbal.",                         "Phase B load current is lower than other phases.",                                                                          FaultSeverity.information,   FaultType.load), 
            new Fault  (50, "PHASE_UBAL_C",  "Phase C Load Current Unbal.",                         "Phase C load current is lower than other phases.",                                                                          FaultSeverity.information,   FaultType.load), 
            new Fault  (51, "PHASE_OCUR_A",  "Phase A Load Overcurrent",                            "Load current in phase A is above expected threshold.",                                                                      FaultSeverity.information,   FaultType.load), 
            new Fault  (52, "PHASE_OCUR_B",  "Phase B Load Overcurrent",                            "Load current in phase B is above expected threshold.",                                                                      FaultSeverity.information,   FaultType.load), 
            new Fault  (53, "PHASE_OCUR_C",  "Phase C Load Overcurrent",                            "Load current in phase C is above expected threshold.",                                                                      FaultSeverity.information,   FaultType.load), 
            new Fault  (54, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (55, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (56, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (57, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (58, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (59, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (60, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (61, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (62, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
            new Fault  (63, "",              "",                                                     "",                                                                                                                         FaultSeverity.noFault,       FaultType.load),     
        };

        /// <summary>
        ///     Retreive all the active Line faults based on the controller command fault word
        /// </summary>
        /// <param name="faultCode">current controller fault word</param>
        /// <returns>All Active Line Faults</returns>
        public static Fault[] getActiveLineFaults(UInt64 faultCode)
        {
            // A new list is built on every call, so each caller owns its result. When no line bit
            // is set, the method returns an empty array, not null.
            System.Collections.Generic.List<Fault> activeLineFaults = new System.Collections.Generic.List<Fault>();

            // Walks the table in array order, so results come out in ascending bit order.
            foreach (Fault f in faultTable)
            {
                // Both tests are needed: the bit test finds the set bits and the type test keeps
                // only line entries. For example, word 0x100000001 sets bits 0 and 32, and only
                // LINE_LPHASE_A (bit 32) is kept here, while TUN_A belongs to the filter list.
                if (f.isActive(faultCode) && f.type == FaultType.line)
                {
                    activeLineFaults.Add(f);
                }
            }

            return activeLineFaults.ToArray();
        }

        /// <summary>
        ///     Retreive all the active Filter faults based on the controller command fault word
        /// </summary>
        /// <param name="faultCode">current controller fault word</param>
        /// <returns>All Active Filter Faults</returns>
        public static Fault[] getActiveFilterFaults(UInt64 faultCode)
        {
            // Same scan as the line list, this time keeping filter entries, which occupy bits 0 to
            // 31.
            System.Collections.Generic.List<Fault> activeLineFaults = new System.Collections.Generic.List<Fault>();

            foreach (Fault f in faultTable)
            {
                // For example, word 0x102000 sets bits 13 and 20, so this returns OTEMP and the
                // reserved entry for bit 20, whose isValid is false.
                if (f.isActive(faultCode) && f.type == FaultType.filter)
                {
                    activeLineFaults.Add(f);
                }
            }

            return activeLineFaults.ToArray();
        }

        /// <summary>
        ///     Retreive all the active Load faults based on the controller command fault word
        /// </summary>
        /// <param name="faultCode">current controller fault word</param>
        /// <returns>All Active Load Faults</returns>
        public static Fault[] getActiveLoadFaults(UInt64 faultCode)
        {
            // Same scan again, keeping load entries, which occupy bits 48 to 63.
            System.Collections.Generic.List<Fault> activeLineFaults = new System.Collections.Generic.List<Fault>();

            foreach (Fault f in faultTable)
            {
                // Bit 51 is 0x0008000000000000, so a word with only that bit set returns
                // PHASE_OCUR_A alone.
                if (f.isActive(faultCode) && f.type == FaultType.load)
                {
                    activeLineFaults.Add(f);
                }
            }

            return activeLineFaults.ToArray();
        }

        /// <summary>
        /// Builds a new record on each call instead of taking one from the table. Its number -1
        /// gives faultCode 0 and its type is none, so no getActive method can return it and
        /// setFaultEnabled never reaches it. Its title is set, so isValid and isDisplayed are true,
        /// and noFault gives it green with white text.
        /// </summary>
        public static Fault getStatusOK()
        {
            return new Fault(-1, "OK", "Status OK", "Status OK", FaultSeverity.noFault, FaultType.none);
        }

        /// <summary>
        ///     Set the HMI faults to the current state of the command system
        /// </summary>
        /// <param name="EnabledMask"></param>
        /// <param name="RelayMask"></param>
        /// <param name="ActionableMask"></param>
        public static void setFaultEnabled(UInt64 EnabledMask, UInt64 RelayMask, UInt64 ActionableMask)
        {
            // Applies the three masks to all 64 table entries. Each set method overwrites its
            // flag, so a bit that is clear in a mask turns that flag off. The argument order is
            // enable, relay, then actionable, which differs from the order of the calls below.
            foreach (Fault f in faultTable)
            {
                f.setEnabled(EnabledMask);
                f.setRelayOutput(RelayMask);
                f.setActionable(ActionableMask);
            }
        }
    }
}
