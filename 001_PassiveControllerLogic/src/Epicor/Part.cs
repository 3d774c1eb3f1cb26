/*
 * Holds one part record together with a tree of child parts, each child being another Part added
 * through AddPart. Revision checks normalize Revision in place by removing whitespace and
 * upper-casing it before testing, so calling any validity check changes the stored value.
 * ReducePartList picks one part from several candidates by walking them in order and asking
 * PartRevIsNewerAndEffectiveToday whether each should replace the current pick. GetAssemblyDrawing
 * then reads the first word of the chosen part's Drawing. A newly constructed or cleared part has
 * an empty, invalid revision, and the reduction relies on that as its starting point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PassiveControllerLogic.Epicor
{
    [Serializable()]
    public class Part
    {
        #region Static Declarations
        public static readonly int MinPartNumberLength = 3;
        /// <summary>
        /// Because PartRevIsValid accepts only one character, these bounds admit exactly the digits
        /// 0 through 9.
        /// </summary>
        public static readonly int MinNumericRev = 0;
        public static readonly int MaxNumericRev = 9;
        static readonly int minDrawingNumberLength = 3;
        const string coilPartMarker = "Coil";

        #endregion

        #region Id Properties

        public string PartSearch { get; set; }
        public string Revision { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string Drawing { get; set; }
        public string Group { get; set; }
        public string Class { get; set; }
        public bool CatalogPart { get; set; }
        public bool Hold { get; set; }

        #endregion

        #region BOM View Properties
        public int BomLevel { get; set; }
        public string ParentPart { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string PartType { get; set; }
        public bool MaterialHold { get; set; }
        public double QtyPer { get; set; }
        public string FindNum { get; set; }
        #endregion

        #region Material Properties
        public int SupplierIDLatestPO { get; set; }
        public string SupplierNameLatestPO { get; set; }
        public string SupplierPartNumber { get; set; }
        public string ManufacturerName { get; set; }
        public string ManufacturerPartName { get; set; }
        public DateTime UpdateTime { get; set; }
        #endregion
        /// <summary>
        /// Child parts in the order AddPart added them; GetMaterials returns this same list, so
        /// changes a caller makes to it show up here.
        /// </summary>
        private List<Part> materials;
        public Part()
        {
            materials = new List<Part>() { };
            Clear();
        }

        public int GetMaterialsCount()
        {
            return materials.Count();
        }

        /// <summary>
        /// Resets every field: -1 marks BomLevel, QtyPer and SupplierIDLatestPO as unset, and the
        /// dates fall back to DateTime.MinValue. The child list is left unchanged.
        /// </summary>
        public void Clear()
        {
            PartSearch = string.Empty;
            Revision = string.Empty;
            EffectiveDate = new DateTime();
            Drawing = string.Empty;
            Group = string.Empty;
            Class = string.Empty;
            CatalogPart = false;
            Hold = false;
            BomLevel = -1;
            ParentPart = string.Empty;
            PartNumber = string.Empty;
            Description = string.Empty;
            PartType = string.Empty;
            MaterialHold = false;
            QtyPer = -1;
            FindNum = string.Empty;
            SupplierIDLatestPO = -1;
            SupplierNameLatestPO = string.Empty;
            SupplierPartNumber = string.Empty;
            ManufacturerName = string.Empty;
            ManufacturerPartName = string.Empty;
            UpdateTime = new DateTime();
    }

    public override string ToString()
    {
        // FindNum is a string, so the numeric format has no effect on it, while QtyPer prints with
        // one decimal, for example 12345 FN: 10 Qty: 2.0 Bracket; an unset quantity shows as -1.0.
        return PartNumber +
           string.Format(" FN: {0:0} ", FindNum) +
           string.Format("Qty: {0:0.0} ", QtyPer) +
           Description;
    }

    public void AddPart(Part part)
    {
        materials.Add(part);
    }

    public List<Part> GetMaterials()
    {
        return materials;
    }

    /// <summary>
    /// Checks this part and then each child's subtree depth first, matching FindNum
    /// case-insensitively; a part is added once per matching entry, so a find number listed twice
    /// returns the part twice.
    /// </summary>
    public List<Part> GetPartsByFindNums(List<string> findNums)
    {
        List<Part> parts = new List<Part>();

        foreach (string findNum in findNums)
        {
            if (FindNum.Equals(findNum, StringComparison.OrdinalIgnoreCase))
            {
                parts.Add(this);
            }
        }

        foreach (Part part in materials)
        {
            foreach (Part p in part.GetPartsByFindNums(findNums))
            {
                parts.Add(p);
            }
        }

        return parts;
    }
    static List<string> coilBlacklist;

        private bool PartIsOnCoilBlackList(string part)
        {
            bool isBadCoilPart = false;
            if (coilBlacklist.Contains(part))
            {
                isBadCoilPart = true;
            }
            return isBadCoilPart;
        }

        public bool IsValid()
        {
            // The length test runs first, so a too-short number returns false without normalizing
            // Revision.
            bool isValid = true;
            if (PartNumber.Length < MinPartNumberLength)
            {
                isValid = false;
            }
            else if (!PartRevIsValid())
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Parses the whole revision string; numericRev is 0 when parsing fails.
        /// </summary>
        public bool PartRevIsNumeric(out int numericRev)
        {
            return int.TryParse(Revision, out numericRev);
        }

        public bool PartRevIsLetter(out char letterRev)
        {
            bool hasLetterRev = false;
            // Only a single character can be a letter revision; char.IsLetter accepts any Unicode
            // letter, and letterRev is a space when this returns false.
            if (Revision.Length == 1)
            {
                hasLetterRev = char.IsLetter(Revision[0]);
            }

            if (hasLetterRev)
            {
                letterRev = Revision[0];
            }
            else
            {
                letterRev = ' ';
            }

            return hasLetterRev;
        }

        public bool PartRevIsValid()
        {
            bool revIsValid = false;
            // Overwrites the stored revision, so " b " becomes "B"; a two-character value such as
            // 10 or AB stays invalid.
            Revision = new string(Revision.Where(c => !Char.IsWhiteSpace(c)).ToArray());
            Revision = Revision.ToUpper();
            if (Revision.Length == 1)
            {
                int numericRev;
                bool hasNumericRev = PartRevIsNumeric(out numericRev);
                char outLetterRev;
                bool hasLetterRev = PartRevIsLetter(out outLetterRev);

                if (hasNumericRev && (MinNumericRev <= numericRev) && (numericRev <= MaxNumericRev))
                {
                    revIsValid = true;
                }
                else if (hasLetterRev)
                {
                    revIsValid = true;
                }

            }
            return revIsValid;
        }

        /// <summary>
        /// Returns true when comparePart should replace this part. That happens when only
        /// comparePart has a valid revision, or when both do, comparePart's date is not after now,
        /// and this part's date is after now or comparePart took effect strictly later. Equal dates keep this part, and the revision
        /// values themselves are never compared.
        /// </summary>
        public bool PartRevIsNewerAndEffectiveToday(Part comparePart)
        {
            if (!PartRevIsValid() && !comparePart.PartRevIsValid())
            {
                return false;
            }

            if (!PartRevIsValid() && comparePart.PartRevIsValid())
            {
                return true;
            }

            if (PartRevIsValid() && !comparePart.PartRevIsValid())
            {
                return false;
            }

            DateTime now = DateTime.Now;

            // A future-dated comparePart never replaces this part, while a future-dated part is
            // replaced by any part already in effect.
            if (comparePart.EffectiveDate > now)
            {
                return false;
            }

            if (EffectiveDate > now)
            {
                return true;
            }

            if (comparePart.EffectiveDate > EffectiveDate)
            {
                return true;
            }

            return false;
        }

        public static bool GetAssemblyDrawing(Part part, out string assemblyDrawing)
        {
            bool isAssembly = false;
            assemblyDrawing = string.Empty;
            // Split always returns at least one element, so a Drawing of AB123 Rev C gives AB123,
            // while a Drawing that starts with a space gives an empty first word and false.
            string[] descWords = part.Drawing.Split(new char[] { ' ' });

            if (descWords.Count() > 0)
            {
                assemblyDrawing = descWords[0];

                if (assemblyDrawing.Length >= minDrawingNumberLength)
                {
                    isAssembly = true;
                }
                else
                {
                    assemblyDrawing = string.Empty;
                }
            }
            return isAssembly;
        }

        public static bool GetAssemblyDrawing(List<Part> partList, out string assemblyDrawing)
        {
            // An empty list reduces to a cleared Part, whose empty Drawing yields false.
            return GetAssemblyDrawing(Part.ReducePartList(partList), out assemblyDrawing);
        }

        /// <summary>
        /// A single candidate is returned even if its revision is invalid, and an empty list
        /// returns a new cleared Part.
        /// </summary>
        public static Part ReducePartList(List<Part> partList)
        {
            Part part = new Part();
            if (partList.Count == 1)
            {
                part = partList[0];
            }
            else if (partList.Count > 1)
            {
                // Starts from a cleared part with an empty revision, so the first valid candidate
                // is always taken, and the cleared part is returned if no candidate is valid. For
                // example, with A effective in January, B in March and C next year, A is taken, B
                // replaces it, and C is skipped as future-dated.
                Part latestPart = new Part();
                for (int i = 0; i < partList.Count; i++)
                {
                    // Each check also normalizes the candidate's Revision in place.
                    if (partList[i].PartRevIsValid())
                    {
                        if (!latestPart.PartRevIsValid())
                        {
                            latestPart = partList[i];
                        }
                        else
                        {
                            if (latestPart.PartRevIsNewerAndEffectiveToday(partList[i]))
                            {
                                latestPart = partList[i];
                            }
                        }
                    }
                }
                part = latestPart;
            }

            return part;
        }
    }
}
