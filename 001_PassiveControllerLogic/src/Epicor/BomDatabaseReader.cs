/*
 * Reads bill-of-materials rows for one part from the BOM table of a SQL Server database and
 * narrows them in stages. The search strips whitespace from the part number and uppercases it.
 * TryReadBomWithFiltersAsync then keeps the rows of the latest effective date, then the rows whose
 * material description holds a contactor keyword, then those needing at least two of a part.
 * Separately, BuildPartList turns raw rows into Part objects, groups them by effective date and
 * links each row under its parent by BOM level, and GetBomTreeNode renders that hierarchy as
 * Windows Forms tree nodes. All members are static and share only the connection string and the
 * column enum, whose order must match the table's column order.
 */
namespace PassiveControllerLogic.Epicor
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// The <see cref="BomDatabaseReader"/>
    /// Class to read and query the data warehouse database.
    /// </summary>
    public class BomDatabaseReader
    {
        /// <summary>
        /// Result class for BOM read operations.
        /// </summary>
        public class BomReadResult
        {
            /// <summary>
            /// Gets or sets a value indicating whether if the search was successful or not
            /// </summary>
            public bool Success { get; set; }

            /// <summary>
            /// Gets or sets the <see cref="ErrorCodeMessageId"/>
            /// If the search was not successful these will be the reason why.
            /// </summary>
            public string ErrorCodeMessageId { get; set; }

            /// <summary>
            /// Gets or sets the contact options. Two results indicated that we found
            /// Two matches match we need to show to the user for different teleloader amperage types.
            /// </summary>
            public DataTable ContactorOptions { get; set; }
        }

        /// <summary>
        /// Every connection the class opens uses this one string, so the connection test and the
        /// part search always reach the same server and database.
        /// </summary>
        private const string connectionStringDefault = "Server=db.example;Database=EpicorDataWarehouse;User Id=<user>;Password=<password>;";

        /// <summary>
        /// The connection string in use: the default unless a setting replaces it (002's
        /// ConfigService, from app.json).
        /// </summary>
        public static string ConnectionString { get; set; } = connectionStringDefault;

        /// <summary>
        /// The <see cref="ColumnNames"/>
        /// Enum to represent the columns in the BOM table.
        /// The purpose of this class is to make it easier to access the columns by name instead of by index.
        /// The table may change over time and using named columns makes it easier to adapt to those changes.
        /// </summary>
        public enum ColumnNames
        {
            /// <summary>
            /// Each member's numeric value is its column position, from Part at 0 to LastUpdated at
            /// 21, because CreatePartFromRow casts the cell index straight to this enum. Inserting
            /// or reordering members shifts every later field. The filters use the member names
            /// through ToString, so a renamed member must still match the table's column name.
            /// </summary>
            Part,
            RevisionNum,
            EffectiveDate,
            DrawNum,
            Group,
            Class,
            CatalogPart,
            Hold,
            BOMLevel,
            ParentPart,
            MaterialPart,
            MaterialPartDescription,
            Type,
            MaterialHold,
            QtyPer,
            FindNum,
            SupplierIDLatestPO,
            SupplierNameLatestPO,
            SupplierPartNum,
            ManufacturerName,
            ManufacturerPartNum,
            LastUpdated
        }

        /// <summary>
        /// Gets the number columns in the BOM table.
        /// </summary>
        /// <returns>The number of columns in the BOM table.</returns>
        public static int GetNumberColummns()
        {
            // This gives 22 with the current enum. BuildPartList and CreatePartFromRow reject any
            // table or row whose column count differs, so a table column added without a matching
            // member makes BuildPartList return an empty list.
            return Enum.GetNames(typeof(ColumnNames)).Length;
        }

        /// <summary>
        /// Checks to see if it can connect to the database.
        /// </summary>
        /// <returns>True if able to connect, false otherwise.</returns>
        public static bool IsServerConnected()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                try
                {
                    // Only SqlException is caught, so a failure of that kind while opening or
                    // querying reports false; the using block disposes the connection on both
                    // paths.
                    connection.Open();

                    // Test connection with simple query
                    using (SqlCommand command = new SqlCommand("SELECT 1", connection))
                    {
                        // The SELECT 1 round trip means true also shows that the login can run a
                        // query, not only that the connection opened.
                        command.ExecuteScalar();
                        return true;
                    }
                }
                catch (SqlException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs the contactor search for one part and reports the outcome as a BomReadResult. Any
        /// exception from the search or the filters is caught and returned with "Exception: " and
        /// its message in ErrorCodeMessageId, so that field holds either one of the fixed message
        /// ids below or free text. The progress reporter is passed only to the database search.
        /// </summary>
        public static async Task<BomReadResult> TryReadBomWithFiltersAsync(string partNumber, IProgress<string> progress = null)
        {
            try
            {
                var bom = await SearchForPartAsync(partNumber, progress);

                // An empty or whitespace part number also ends here, because the search returns an
                // empty table for it without touching the database.
                if (bom == null || bom.Rows.Count == 0)
                {
                    return new BomReadResult
                    {
                        Success = false,
                        ErrorCodeMessageId = "PartNumberDoesntExistInBOM"
                    };
                }

                var latestRevision = await FilterToLatestRevisionAsync(bom);
                // Only a latest revision with more than one row goes on to the contactor filters;
                // a single row skips them and gets the result after this block.
                if (latestRevision.Rows.Count > 1)
                {
                    // The description filter compares with case-sensitive Contains, so both
                    // casings are listed; a mixed-case description such as "Cnt" is not matched.
                    List<string> keywords = new List<string>() { "CNT", "cnt" };
                    var cntMatched = await FilterByMaterialDescriptionAsync(latestRevision, keywords);
                    // The filters are chained on the rows of the latest revision. For example,
                    // three contactor rows with QtyPer 1, 2 and 3 leave the last two as options.
                    var needDualContactors = await FilterByQtyPerAsync(cntMatched, minQtyPer: 2);

                    if (needDualContactors != null && needDualContactors.Rows.Count > 0)
                    {
                        return new BomReadResult
                        {
                            Success = true,
                            ContactorOptions = needDualContactors,
                            ErrorCodeMessageId = "PartNumberIfDualContactorFound"
                        };
                    }
                    else
                    {
                        // When no contactor row needs two or more, the contactor rows that were
                        // found are still returned so the caller can show them; this table may
                        // hold no rows.
                        return new BomReadResult
                        {
                            Success = false,
                            ContactorOptions = cntMatched,
                            ErrorCodeMessageId = "PartNumberFoundContactorQuantityLessThan2",
                        };
                    }
                }

                return new BomReadResult
                {
                    Success = false,
                    ContactorOptions = null,
                    ErrorCodeMessageId = "PartNumberDoesntExistInBOM"
                };
            }
            catch (Exception ex)
            {
                return new BomReadResult
                {
                    Success = false,
                    ErrorCodeMessageId = "Exception: " + ex.Message
                };
            }
        }

        /// <summary>
        /// Filters the DataTable by QtyPer.
        /// We want those which match the minimum requirements to be kept in the DataTable.
        /// </summary>
        /// <param name="inputTable">The input table.</param>
        /// <param name="minQtyPer">The min number of contactors we need.</param>
        /// <returns>Datatable where the QTY-PER cell is greater and equal to minNumQtyPer.</returns>
        public static async Task<DataTable> FilterByQtyPerAsync(DataTable inputTable, int minQtyPer = 2)
        {
            // The filter runs on a thread-pool thread through Task.Run, so a caller on the UI
            // thread is not blocked while a large table is scanned.
            return await Task.Run(() =>
            {
                var qtyPerColumn = ColumnNames.QtyPer.ToString();
                // A null or empty table, or one without the column, is handed back unchanged
                // rather than filtered.
                if (inputTable == null || inputTable.Rows.Count == 0 || !inputTable.Columns.Contains(qtyPerColumn))
                {
                    return inputTable;
                }

                var filteredRows = inputTable.AsEnumerable().Where(row =>
                {
                    object value = row[qtyPerColumn];
                    if (value == DBNull.Value)
                    {
                        return false;
                    }

                    // The cell is parsed from its text with decimal.TryParse, so whole and
                    // fractional quantities can pass; null cells and text that fails to parse are
                    // dropped.
                    if (decimal.TryParse(value.ToString(), out decimal qty))
                    {
                        return qty >= minQtyPer;
                    }

                    return false;
                });

                // CopyToDataTable throws on an empty sequence, so when nothing matches, a
                // schema-only Clone is returned instead. That keeps the columns for later filters
                // and for Rows.Count checks.
                return filteredRows.Any() ? filteredRows.CopyToDataTable() : inputTable.Clone();
            });
        }

        /// <summary>
        /// Filters the DataTable by MaterialPartDescription.
        /// Searches if the description contains any of the keywords.
        /// We want those which match the description to be kept in the DataTable.
        /// </summary>
        /// <param name="inputTable">The input table.</param>
        /// <param name="keywords">The keywords.</param>
        /// <returns>DataTable where rows which contain a description with the keyword.</returns>
        public static async Task<DataTable> FilterByMaterialDescriptionAsync(DataTable inputTable, List<string> keywords)
        {
            return await Task.Run(() =>
            {
                var materialPartDescription = ColumnNames.MaterialPartDescription.ToString();
                if (inputTable == null || inputTable.Rows.Count == 0 || !inputTable.Columns.Contains(materialPartDescription))
                {
                    return inputTable;
                }

                var filteredRows = inputTable.AsEnumerable()
                    .Where(row =>
                {
                    // A row is kept when its description contains any keyword, compared
                    // case-sensitively. A null description makes the ?. call yield null, which is
                    // not true, so that row is dropped.
                    return keywords.Any(keyword => row.Field<string>(materialPartDescription)?.Contains(keyword) == true);
                });

                // Same empty-result handling as the quantity filter: CopyToDataTable cannot run on
                // no rows, so an empty clone with the original columns is returned.
                return filteredRows.Any() ? filteredRows.CopyToDataTable() : inputTable.Clone();
            });
        }

        /// <summary>
        /// Gets the part number for the schematic based on the part number from the filtered bom table and the keywords.
        /// </summary>
        /// <param name="inputTable">The input table.</param>
        /// <param name="keywords">The keywords.</param>
        /// <returns>The first item matching the table.</returns>
        public static string GetSchematicNumber(DataTable inputTable, List<string> keywords)
        {
            var materialPartDescription = ColumnNames.MaterialPartDescription.ToString();
            var materialPart = ColumnNames.MaterialPart.ToString();

            // Validate inputs
            if (inputTable == null || inputTable.Rows.Count == 0 || !inputTable.Columns.Contains(materialPartDescription))
            {
                // An empty string, not null, signals a missing table or description column, the
                // same value returned when no row matches.
                return string.Empty;
            }

            // Find the first row where description contains BOM schematic
            DataRow match = inputTable.AsEnumerable().FirstOrDefault(row =>
            {
                var description = row.Field<string>(materialPartDescription);
                // Unlike the description filter, this match ignores case through IndexOf with
                // OrdinalIgnoreCase, and empty or null descriptions are skipped before any keyword
                // is tried.
                return !string.IsNullOrEmpty(description) &&
                       keywords.Any(keyword => description.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0);
            });

            // The material part number of the first matching row in table order is returned; later
            // matches are ignored.
            return match == null ? string.Empty : match.Field<string>(materialPart);
        }

        /// <summary>
        /// We return the filtered table based on the latest revision.
        /// We assume that the revision with the most recent effective date is what we are looking for.
        /// </summary>
        /// <param name="inputTable">The bom.</param>
        /// <returns>Bill of materials for the latest effective date/revision.</returns>
        public static async Task<DataTable> FilterToLatestRevisionAsync(DataTable inputTable)
        {
            // Runs on the thread pool. The table passed in is not modified, and the matching rows
            // are copied into a new table.
            return await Task.Run(() =>
            {
                var effectiveData = ColumnNames.EffectiveDate.ToString();
                if (inputTable == null
                    || inputTable.Rows.Count == 0
                    || !inputTable.Columns.Contains(effectiveData))
                {
                    return inputTable;
                }

                // Rows with a null effective date are left out of both the maximum and the result,
                // so they never survive this filter.
                var latestDate = inputTable.AsEnumerable()
                    .Where(row => row[effectiveData] != DBNull.Value)
                    .Select(row => Convert.ToDateTime(row[effectiveData])).Max();
                // Only rows whose date equals the maximum exactly are kept. For example, with two
                // rows at an earlier date and three at a later one, the three later rows are
                // returned.
                return inputTable.AsEnumerable()
                    .Where(row => row[effectiveData] != DBNull.Value && Convert.ToDateTime(row[effectiveData]) == latestDate)
                    .CopyToDataTable();
            });
        }

        /// <summary>
        /// Searches for a part in the BOM table based on the part number.
        /// The search is case-insensitive and whitespace is removed to match variations of the part number.
        /// </summary>
        /// <param name="partNumber">The part number.</param>
        /// <returns>The search results based on the part number.</returns>
        public static async Task<DataTable> SearchForPartAsync(string partNumber, IProgress<string> progress,  CancellationToken cancellationToken = default)
        {
            // The start time is taken before the connection opens, so the reported duration covers
            // opening, the query and filling the table.
            var startTime = DateTime.Now;
            var bomTable = new DataTable();
            // A blank part number returns a table with no columns and no rows, which callers treat
            // the same as a part with no BOM rows.
            if (string.IsNullOrWhiteSpace(partNumber))
            {
                progress?.Report("Invalid part number.");
                return bomTable;
            }

            // Whitespace anywhere is removed and letters are uppercased, so " ab 12-3 " becomes
            // "AB12-3". That string is then compared with the Part column by the query's equality
            // test.
            var sanitizedPart = new string(partNumber.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToUpper();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                // Only the open observes the cancellation token; once the connection is open, the
                // query and Fill run to completion.
                await connection.OpenAsync(cancellationToken);
                using (SqlCommand command = new SqlCommand("SELECT * FROM BOM WHERE Part = @Part", connection))
                {
                    // Passing the part as a parameter keeps the input out of the SQL text;
                    // AddWithValue infers the parameter type from the string value.
                    command.Parameters.AddWithValue("@Part", sanitizedPart);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        // Fill runs synchronously on the calling thread and leaves the already
                        // open connection open for the using block to close. SELECT * makes the
                        // table's column order the order that CreatePartFromRow relies on.
                        adapter.Fill(bomTable);
                    }
                }
            }

            var stopTime = DateTime.Now;
            var duration = stopTime - startTime;
            // The message carries the cleaned part number, the row count and the seconds elapsed.
            progress?.Report($"Search complete for {sanitizedPart}. Rows returned: {bomTable.Rows.Count}, Total database search time was { duration.TotalSeconds} seconds");
            return bomTable;
        }

        /// <summary>
        /// Gets the BOM tree node from a single part.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <returns>The treeview node that represents the part.</returns>
        public static TreeNode GetBomTreeNode(Part part)
        {
            // A null part yields an empty node labelled "BOM", so callers always get a node to add
            // to a tree.
            TreeNode bomNode = new TreeNode("BOM");
            if (part == null)
            {
                return bomNode;
            }

            return CreatePartNode(part);
        }

        /// <summary>
        /// Gets the BOM tree node from a list of parts.
        /// </summary>
        /// <param name="parts">A list of parts from a bill of material.</param>
        /// <returns>The tree node which represents the part.</returns>
        public static TreeNode GetBomTreeNode(List<Part> parts)
        {
            TreeNode bomNode = new TreeNode("BOM");
            // The list must not be null. An empty list gets the placeholder "BOM" node; otherwise
            // the part from Part.ReducePartList becomes the root, or the placeholder again if that
            // part is null.
            if (parts.Count > 0)
            {
                bomNode = GetBomTreeNode(Part.ReducePartList(parts));
            }

            return bomNode;
        }

        private static TreeNode CreatePartNode(Part part)
        {
            // Each node's Name is its part number, so keyed lookups such as Nodes.Find can locate
            // a part. The recursion adds the children from GetMaterials depth first, so the tree
            // is as deep as the material nesting.
            var node = new TreeNode(GetPartTreeNodeText(part)) { Name = part.PartNumber };
            foreach (Part child in part.GetMaterials())
            {
                node.Nodes.Add(CreatePartNode(child));
            }

            return node;
        }

        /// <summary>
        /// Gets the part tree node text. The node will have the part name and the description.
        /// </summary>
        /// <param name="part">The part.</param>
        /// <returns>A string with the PartNumber Description.</returns>
        private static string GetPartTreeNodeText(Part part)
        {
            // A part with an empty description still gets a trailing space after its number.
            return part.PartNumber + " " + part.Description;
        }

        /// <summary>
        /// Builds part list based on the datatable input from the BOM. There will be one or more items in our
        /// parts list.
        /// If there are at least two items in the list that means there are multiple effective dates in the data
        /// and we need to filter to the latest one because we only want the current version.
        /// </summary>
        /// <param name="dataTable">The data from the database.</param>
        /// <returns>List of parts from the bom.</returns>
        public static List<Part> BuildPartList(DataTable dataTable)
        {
            List<Part> parts = new List<Part>();
            // The column count must equal the enum's member count exactly because each row is
            // mapped by position; any other shape gives an empty list.
            if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Columns.Count != GetNumberColummns())
            {
                return parts;
            }

            foreach (DataRow row in dataTable.Rows)
            {
                // Every cell is turned into text first, so DBNull becomes an empty string, and
                // dates and numbers are parsed again by the Parse helpers below.
                var rowData = row.ItemArray.Select(cell => cell.ToString()).ToArray();
                parts.Add(CreatePartFromRow(rowData));
            }

            // Get one list per effective date, so the current revision is kept apart from old revisions/drawings.
            var numEffectiveDates = GetNumberEffectiveDates(parts);
            // There is one list per distinct effective date, so every list receives at least one
            // part and the lists never run short.
            List<Part>[] partLists = new List<Part>[numEffectiveDates];
            for (int i = 0; i < numEffectiveDates; i++)
            {
                partLists[i] = new List<Part>();
            }

            // count points at the next unused list, and a part whose date matches no started list
            // opens it. For dates A, B, A, B in row order this gives lists [A, A] and [B, B], in
            // order of first appearance.
            int count = 0;
            foreach (var part in parts)
            {
                bool isPartAdded = false;

                // Check in each sub-list to see if any part has the same EffectiveDate
                foreach (var subList in partLists)
                {
                    // Only the first part of each list is checked, since every part in a list
                    // shares that date.
                    if (subList.Count > 0 && subList[0].EffectiveDate == part.EffectiveDate)
                    {
                        subList.Add(part);
                        isPartAdded = true;
                        break;
                    }
                }

                // If part does not match any EffectiveDate in sub-lists, assign to the first empty list
                if (!isPartAdded && count < partLists.Length)
                {
                    partLists[count++].Add(part);
                }
            }

            // Clear the original list and add back the combined lists
            parts.Clear();
            // Each date group is linked into a hierarchy and its first remaining top-level part is
            // kept. The result therefore holds one root per effective date, and any other
            // top-level or unlinked parts in a group are dropped.
            foreach (var partList in partLists)
            {
                List<Part> refinedPartList = CreatePartList(partList);
                if (refinedPartList.Count > 0)
                {
                    parts.Add(refinedPartList[0]);
                }
            }

            return parts;
        }

        /// <summary>
        /// Gets the number effective dates.
        /// </summary>
        /// <param name="parts">List of parts.</param>
        /// <returns>Number of effective dates. Can be one or more.</returns>
        private static int GetNumberEffectiveDates(List<Part> parts)
        {
            // Dates are compared with DateTime equality, so all rows whose date failed to parse
            // share DateTime.MinValue and count as one date.
            HashSet<DateTime> uniqueDates = new HashSet<DateTime>(parts.Select(p => p.EffectiveDate));
            return uniqueDates.Count;
        }

        /// <summary>
        /// Gets the parts list that will relate to the same revision/effectivedate.
        /// Do not include old revisions as these could overlap in the part number.
        /// </summary>
        /// <param name="input">List of the parsed database table.</param>
        /// <returns>The refined bom.</returns>
        private static List<Part> CreatePartList(List<Part> input)
        {
            // The input is never empty here, because BuildPartList makes exactly one list for each
            // date that at least one part has; Max would throw on an empty list.
            int maxBom = input.Max(p => p.BomLevel);
            // root is the first level-0 part, and it receives the level-1 parts that have no
            // parent part number.
            Part root = input.FirstOrDefault(p => p.BomLevel == 0);
            // Levels are linked from the deepest upward. Each part at the current level is added
            // to every lower part, of any lower level, whose number matches its ParentPart
            // ignoring case, so it can be attached to more than one parent. For levels 0, 1, 1 and
            // 2, the level-2 part joins its level-1 parent, then both level-1 parts join the
            // level-0 part.
            while (maxBom > 0)
            {
                var currentInputList = input.Where(p => p.BomLevel == maxBom).ToList();
                var lowerInputList = input.Where(p => p.BomLevel < maxBom).ToList();
                foreach (var inputItem in currentInputList)
                {
                    if (maxBom == 1 && string.IsNullOrEmpty(inputItem.ParentPart))
                    {
                        root?.AddPart(inputItem);
                    }
                    else
                    {
                        foreach (var lowerInputItem in lowerInputList)
                        {
                            if (string.Equals(inputItem.ParentPart, lowerInputItem.PartNumber, StringComparison.OrdinalIgnoreCase))
                            {
                                lowerInputItem.AddPart(inputItem);
                            }
                        }
                    }
                }

                // Each pass drops the level just linked, so when maxBom reaches 0 only parts at
                // level 0 or below remain, and the deeper parts are reachable through their
                // materials.
                input = lowerInputList;
                maxBom--;
            }

            return input;
        }

        /// <summary>
        /// Each row of information from the database will be in their respective Material property.
        /// </summary>
        /// <param name="rowData">Array of strings which represent parameters from the database.</param>
        /// <returns>An individual part based on one part number.</returns>
        private static Part CreatePartFromRow(string[] rowData)
        {
            // A row of the wrong length gives a Part with only default values rather than an
            // exception.
            Part part = new Part();
            if (rowData == null || rowData.Length != GetNumberColummns())
            {
                return part;
            }

            for (int i = 0; i < rowData.Length; i++)
            {
                // The cell index is cast to the enum, so this switch is right only when the cells
                // arrive in the enum's order.
                var column = (ColumnNames)i;
                var dataValue = rowData[i];
                switch (column)
                {
                    case ColumnNames.Part:
                        // The Part column is the searched assembly and goes to PartSearch, while
                        // PartNumber takes MaterialPart, the row's own component, which tree nodes
                        // and parent matching use.
                        part.PartSearch = dataValue;
                        break;
                    case ColumnNames.RevisionNum:
                        part.Revision = dataValue;
                        break;
                    case ColumnNames.EffectiveDate:
                        part.EffectiveDate = ParseDateValue(dataValue);
                        break;
                    case ColumnNames.DrawNum:
                        part.Drawing = dataValue;
                        break;
                    case ColumnNames.Group:
                        part.Group = dataValue;
                        break;
                    case ColumnNames.Class:
                        part.Class = dataValue;
                        break;
                    case ColumnNames.CatalogPart:
                        part.CatalogPart = ParseBitValue(dataValue);
                        break;
                    case ColumnNames.Hold:
                        part.Hold = ParseBitValue(dataValue);
                        break;
                    case ColumnNames.BOMLevel:
                        part.BomLevel = ParseIntValue(dataValue);
                        break;
                    case ColumnNames.ParentPart:
                        part.ParentPart = dataValue;
                        break;
                    case ColumnNames.MaterialPart:
                        part.PartNumber = dataValue;
                        break;
                    case ColumnNames.MaterialPartDescription:
                        part.Description = dataValue;
                        break;
                    case ColumnNames.Type:
                        part.PartType = dataValue;
                        break;
                    case ColumnNames.MaterialHold:
                        part.MaterialHold = ParseBitValue(dataValue);
                        break;
                    case ColumnNames.QtyPer:
                        part.QtyPer = ParseDoubleValue(dataValue);
                        break;
                    case ColumnNames.FindNum:
                        part.FindNum = dataValue;
                        break;
                    case ColumnNames.SupplierIDLatestPO:
                        part.SupplierIDLatestPO = ParseIntValue(dataValue);
                        break;
                    case ColumnNames.SupplierNameLatestPO:
                        part.SupplierNameLatestPO = dataValue;
                        break;
                    case ColumnNames.SupplierPartNum:
                        part.SupplierPartNumber = dataValue;
                        break;
                    case ColumnNames.ManufacturerName:
                        part.ManufacturerName = dataValue;
                        break;
                    case ColumnNames.ManufacturerPartNum:
                        part.ManufacturerPartName = dataValue;
                        break;
                    case ColumnNames.LastUpdated:
                        part.UpdateTime = ParseDateValue(dataValue);
                        break;
                }
            }

            return part;
        }

        /// <summary>
        /// Do not throw an exception. We want to continue.
        /// If we can't parse the data we don't care.
        /// </summary>
        private static bool ParseBitValue(string value)
        {
            // bool.TryParse accepts only "True" or "False", ignoring case and surrounding
            // whitespace, so "1", "0" or an empty cell give false.
            return bool.TryParse(value, out bool result) && result ? true : false;
        }

        /// <summary>
        /// Do not throw an exception. We want to continue.
        /// If we can't parse the data we don't care.
        /// </summary>
        private static int ParseIntValue(string value)
        {
            // -1 marks a value that did not parse, including an empty cell from DBNull. A part
            // with a BomLevel of -1 is never attached under a parent in CreatePartList.
            if (!int.TryParse(value, out int result))
            {
                return -1;
            }

            return result;
        }

        /// <summary>
        /// Do not throw an exception. We want to continue.
        /// If we can't parse the data we don't care.
        /// </summary>
        private static double ParseDoubleValue(string value)
        {
            // -1.0 marks an unparsed quantity, below any real quantity. double.TryParse reads the
            // text with the current culture's number format.
            if (!double.TryParse(value, out double result))
            {
                return -1.0;
            }

            return result;
        }

        /// <summary>
        /// Do not throw an exception. We want to continue.
        /// If we can't parse the data we don't care.
        /// </summary>
        private static DateTime ParseDateValue(string value)
        {
            // DateTime.TryParse uses the current culture. DateTime.MinValue marks an unparsed or
            // empty cell, and it groups all such parts under one effective date in BuildPartList.
            if (!DateTime.TryParse(value, out DateTime result))
            {
                return DateTime.MinValue;
            }

            return result;
        }
    }
}
