/*
 * Locates drawing files for a part or drawing number under a root network folder and returns them
 * together with a SearchStatus. SearchForDrawingAsync splits off the base number before the first
 * dash. An integer base selects a thousand-number folder, which is searched by file-name prefix. A
 * text base selects a folder by letter code and is searched by substring in parallel. If that
 * finds nothing, a BOM lookup supplies an assembly number, which is searched again through the
 * integer route. Any route can end in the catalog folder, and the dash-number filter and then the
 * DG filter narrow the results only when two or more files remain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Data;
using PassiveControllerLogic.Epicor;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public class DrawingSearch
    {
        /// <summary>
        /// Root of every search path; SearchForDrawingAsync treats its absence as no network
        /// access. The DrawingsFolder setting (app.json) replaces it; a relative one is under the
        /// data folder.
        /// </summary>
        static private string NetworkDrawingFolder = Path.Combine(PassiveControllerData.PCData.appData, ConfigService.LoadConfig().DrawingsFolder ?? @"S:\CAD_Drawings");
        /// <summary>
        /// Drawing numbers shorter than this skip both special-case filters, so their results come
        /// back unfiltered.
        /// </summary>
        static private int minDrawingNumberCharLength = 3;

            /// <summary>
            /// Returned with every file list; Null also comes from an empty input number, or from
            /// SearchFile when every match was an old version and was skipped.
            /// </summary>
            public enum SearchStatus
        {
            Null = 0,               // NOT SET
            Successfull,            // SUCCSFULL
            NoNetwork,              // NO NETWORK CONNECTION
            SearchEmpty,            // NO SEARCH PATH
            NumberNotFound,         // BAD DRAWING NUMBER
            ProductNotFound,        // BAD IDEAS
            DrawingNotFound,        // SUCCSFULL SEARCH -NO RESULT-
            DrawingSearchException  // BAD BAD NOT GOOD
        }
        // Filters
        public static bool IsPdf(string filePath)
        {
            // Compares the extension case-insensitively, so .pdf and .PDF both count; a path
            // without an extension gives false.
            return string.Equals(Path.GetExtension(filePath), ".pdf", StringComparison.OrdinalIgnoreCase);
        }

        #region DRAWING SEARCH
        /// <summary>
        /// Routes by the text before the first dash: for 23456-02 the base 23456 parses as an
        /// integer and takes the numbered-folder route, while KDR100-01 takes the letter-code
        /// route. Both routes receive the full number, so files are matched on it with the dash
        /// included. Null or empty input returns Null with an empty list without touching the
        /// network.
        /// </summary>
        public static async Task<(SearchStatus status, List<string> files)> SearchForDrawingAsync(string drawingNumber, bool includeOldVersions)
        {
            SearchStatus status = SearchStatus.Null;
            List<string> files = new List<string>();
            if (!string.IsNullOrEmpty(drawingNumber))
            {
                try
                {
                    // is network available
                    if (!Directory.Exists(NetworkDrawingFolder))
                    {
                        status = SearchStatus.NoNetwork;
                        return (status, files);
                    }
                    // split the input drawing number
                    string[] baseDrawingNumberArray = drawingNumber.Split('-');
                    if (baseDrawingNumberArray.Length < 1)
                    {
                        status = SearchStatus.SearchEmpty;
                        return (status, files);
                    }
                    int baseDrawingNo = -1;
                    // if the drawing number is an integer use old method
                    if (int.TryParse(baseDrawingNumberArray[0], out baseDrawingNo))
                    {
                        (status, files) = await SearchByIntegerBasePartNumber(baseDrawingNo, drawingNumber, includeOldVersions);
                        // handle special cases for selecting dash number file 
                        files = FilterDashNumberSpecialCases(files, drawingNumber);
                        // Dash filtering runs first, so the DG filter sees only files with the
                        // matching dash suffix; either filter can leave an empty list while the status
                        // still reads Successfull.
                        files = FilterDGDrawingSpecialCases(files, drawingNumber);
                    }
                    else
                    {
                        (status, files) = await SearchByTextBasePartNumberAsync(baseDrawingNumberArray[0], drawingNumber, includeOldVersions);
                    }
                    

                }
                catch (Exception ex)
                {
                    // files keeps whatever was last assigned before the throw, which may be a
                    // route's unfiltered result.
                    status = SearchStatus.DrawingSearchException;
                }
                
            }
            return (status, files);
        }
        /// <summary>
        /// Maps the integer base to a folder that holds 1000 numbers. Bases outside 1000–37999 and
        /// 100000–109999 get NumberNotFound and are searched only in the catalog folder.
        /// </summary>
        private static async Task<(SearchStatus status, List<string> files)> SearchByIntegerBasePartNumber(int baseDrawingNumber, string fullDrawingNumber, bool includeOldVersions)
        {
            string searchPath = NetworkDrawingFolder;
            List<string> files = new List<string>();
            SearchStatus status = SearchStatus.Null;
            // LEGACY 
            if (1000 <= baseDrawingNumber && baseDrawingNumber < 38000)
            {
                int folderNumber;
                // Integer division drops the last three digits before multiplying back: 23456
                // gives folder 23000 and 1999 gives 1000.
                folderNumber = (baseDrawingNumber / 1000) * 1000;
                searchPath = Path.Combine(searchPath, folderNumber.ToString());
                status = SearchFile(searchPath, fullDrawingNumber, includeOldVersions, out files);
            }
            else if (100000 <= baseDrawingNumber && baseDrawingNumber < 110000)
            {
                int folderNumber;
                folderNumber = (baseDrawingNumber / 1000) * 1000;   // removes last three digits of basePartNumber
                searchPath = Path.Combine(searchPath, folderNumber.ToString());
                status = SearchFile(searchPath, fullDrawingNumber, includeOldVersions, out files);
            }
            else
            {
                status = SearchStatus.NumberNotFound;
            }
            // if no pdf was found, search the catalog folder instead
            bool pdfNotFound = true;
            // Any file with a .pdf extension clears the flag; non-PDF matches on their own still
            // trigger the catalog search.
            foreach (string file in files)
            {
                if (IsPdf(file))
                {
                    pdfNotFound = false;
                }
            }
            if (pdfNotFound || status != SearchStatus.Successfull)
            {
                // The catalog search replaces both status and files, so any non-PDF matches found
                // in the numbered folder are discarded when it runs.
                searchPath = Path.Combine(NetworkDrawingFolder, "EXPOSED", "WEBSITE", "SelveTia Catalog");
                status = SearchFile(searchPath, fullDrawingNumber, includeOldVersions, out files);
            }
            return (status, files);
        }

        /// <summary>
        /// status starts as ProductNotFound but is always overwritten by the parallel search
        /// result. Letter codes are tested with Contains rather than as a prefix, and in order, so
        /// KTRMG and KTRSWA must stay ahead of KTR; otherwise a base of KTRMG12 would fall into the
        /// KTR folder.
        /// </summary>
        private static async Task<(SearchStatus status, List<string> files)> SearchByTextBasePartNumberAsync(string baseDrawingNumber, string fullDrawingNumber, bool includeOldVersions)
        {
            SearchStatus status = SearchStatus.ProductNotFound;
            string searchPath = NetworkDrawingFolder;
            List<string> files = new List<string>();
            // Serch based upon the letters in the drawing number
            if (baseDrawingNumber.Contains(@"KDR"))
            {
                searchPath = Path.Combine(NetworkDrawingFolder, "KDR");
            }
            else if (baseDrawingNumber.Contains(@"KDS"))
            {
                searchPath = Path.Combine(NetworkDrawingFolder, "KDS");
            }
            else if (baseDrawingNumber.Contains(@"KLC"))
            {
                searchPath = Path.Combine(NetworkDrawingFolder, "KLC");
            }
            else if (baseDrawingNumber.Contains(@"KLR"))
            {
                searchPath = Path.Combine(NetworkDrawingFolder, "KLR");
            }
            else if (baseDrawingNumber.Contains(@"KTRMG"))
            {
                 searchPath = Path.Combine(NetworkDrawingFolder, "KTRMG");
            }
            else if (baseDrawingNumber.Contains(@"KTRSWA"))
            {
                searchPath = Path.Combine(NetworkDrawingFolder, "KTRSWA");
            }
            else if (baseDrawingNumber.Contains(@"KTR"))
            {
                searchPath = Path.Combine(NetworkDrawingFolder, "KTR");
            }
            else if (baseDrawingNumber.Contains(@"V1K"))
            {
                searchPath = Path.Combine(NetworkDrawingFolder, "V1K");
            }
            else
            {
                // Bases with none of the listed codes are searched directly in the catalog folder.
                searchPath = Path.Combine(NetworkDrawingFolder, "EXPOSED", "WEBSITE", "SelveTia Catalog");
            }
            // intial search
            (status, files) = await SearchFileParallelAsync(searchPath, fullDrawingNumber, includeOldVersions);
            files = FilterDashNumberSpecialCases(files, fullDrawingNumber);
            files = FilterDGDrawingSpecialCases(files, fullDrawingNumber);
            try
            {
                // EPICOR search
                if (status != SearchStatus.Successfull)
                {
                    // The progress sink has no handler and the token can never be cancelled, so
                    // the lookup runs to completion with nothing observing it.
                    IProgress<string> progress = new Progress<string>();
                    DataTable bomDataTable = await BomDatabaseReader.SearchForPartAsync(baseDrawingNumber, progress, new System.Threading.CancellationToken());
                    Part partList = new Part();
                    if (bomDataTable.Rows.Count > 0)
                    {
                        string assembyPartNumber = null;
                        // assembyPartNumber stays null unless GetAssemblyDrawing assigns it
                        // through the ref argument; only a non-empty result leads to a second
                        // search.
                        Part.GetAssemblyDrawing(Part.ReducePartList(BomDatabaseReader.BuildPartList(bomDataTable)), out assembyPartNumber);
                        if (!String.IsNullOrEmpty(assembyPartNumber))
                        {
                            int baseAssemblyDrawingNumber = -1;

                            // A non-integer assembly base skips the second search, so status and
                            // files from the initial search are kept but are still filtered by the
                            // assembly number below.
                            if (int.TryParse(RemoveRevSuffix(assembyPartNumber).Split('-')[0], out baseAssemblyDrawingNumber))
                            {
                                (status, files) = await SearchByIntegerBasePartNumber(baseAssemblyDrawingNumber, RemoveRevSuffix(assembyPartNumber), includeOldVersions);
                            }
                            // handle special cases for selecting dash number file 
                            files = FilterDashNumberSpecialCases(files, RemoveRevSuffix(assembyPartNumber));
                            files = FilterDGDrawingSpecialCases(files, RemoveRevSuffix(assembyPartNumber));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure in the BOM lookup or the second search replaces the status but leaves
                // files from the last completed search.
                status = SearchStatus.DrawingSearchException;
            }
            return (status, files);
        }

        /// <summary>
        /// Cuts at the first :Rev found case-insensitively, so 12345-01:revC gives 12345-01; null,
        /// empty or whitespace input is returned unchanged.
        /// </summary>
        public static string RemoveRevSuffix(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            int revIndex = input.IndexOf(":Rev", StringComparison.OrdinalIgnoreCase);
            return revIndex >= 0 ? input.Substring(0, revIndex) : input;
        }

        /// <summary>
        /// Checks the top folder first, then scans every nested folder in parallel. Results go into
        /// a ConcurrentBag because several threads add at once, so their order can vary between
        /// runs. A missing search path returns NoNetwork.
        /// </summary>
        public static async Task<(SearchStatus status, List<string> files)> SearchFileParallelAsync(string searchPath, string filename, bool includeOldVersions)
        {
            var matchingFiles = new ConcurrentBag<string>();
            SearchStatus status = SearchStatus.Null;

            // Step 1: Check for results in top-level directory first
            if (!Directory.Exists(searchPath))
            {
                return (SearchStatus.NoNetwork, new List<string>());
            }

            try
            {
                foreach (var file in Directory.EnumerateFiles(searchPath, "*.pdf", SearchOption.TopDirectoryOnly))
                {
                    if (file.IndexOf(filename, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        if (includeOldVersions || !IsAnOldVersion(file))
                        {
                            matchingFiles.Add(file);
                        }
                    }
                }
                // try to use threads for the sub directories
                var directories = Directory.EnumerateDirectories(searchPath, "*", SearchOption.AllDirectories);
                // Errors inside one folder are swallowed so that the remaining folders are still
                // searched.
                Action<string> body = dir =>
                {
                    try
                    {
                        foreach (var file in Directory.EnumerateFiles(dir, "*.pdf", SearchOption.TopDirectoryOnly))
                        {
                            if (Path.GetFileName(file).IndexOf(filename, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                if (includeOldVersions || !IsAnOldVersion(file))
                                {
                                    matchingFiles.Add(file);
                                }
                            }
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Skip inaccessible folders
                        Console.WriteLine("failed UnauthorizedAccessException");
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("failed Exception");
                    }
                };
                // Task.Run keeps the blocking Parallel.ForEach off the calling thread, which may
                // be the UI thread.
                await Task.Run(() => Parallel.ForEach(directories, body));

                // Successfull needs at least one match that passed the old-version check.
                status = matchingFiles.Count > 0 ? SearchStatus.Successfull : SearchStatus.DrawingNotFound;
            }
            catch (UnauthorizedAccessException ex)
            {
                Console.WriteLine($"Access denied: {ex.Message}");
                status = SearchStatus.NoNetwork;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error during search: {ex.Message}");
                status = SearchStatus.DrawingSearchException;
            }

            // After an exception, files gathered before it are still returned alongside the error
            // status.
            return (status, matchingFiles.ToList());
        }
        /// <summary>
        /// Matches recursively by prefix: for 23456-02 the pattern 23456-02* finds 23456-02.pdf,
        /// and also 23456-021.pdf and files of any extension. A missing folder makes GetFiles
        /// throw, and the exception reaches the try blocks around the calls to
        /// SearchByIntegerBasePartNumber. If every match is an old version, status stays Null and
        /// the list stays empty.
        /// </summary>
        private static SearchStatus SearchFile(string searchPath, string filename, bool includeOldVersions, out List<string> files)
        {
            SearchStatus status = SearchStatus.Null;
            files = new List<string>();
            string[] foundFiles = Directory.GetFiles(searchPath, filename + "*", SearchOption.AllDirectories);
            if (foundFiles.Count() == 0)
            {
                status = SearchStatus.DrawingNotFound;
            }
            else
            {
                foreach (string foundFile in foundFiles)
                {
                    
                    if (includeOldVersions || !IsAnOldVersion(foundFile))
                    {
                        files.Add(foundFile);
                        status = SearchStatus.Successfull;
                    }
                }
            }
            return status;
        }
        /// <summary>
        /// Uses the same prefix match and old-version rule as SearchFile, limited to files directly
        /// in searchPath.
        /// </summary>
        private static SearchStatus SearchFileTopDirOnly(string searchPath, string filename, bool includeOldVersions, out List<string> files)
        {
            SearchStatus status = SearchStatus.Null;
            files = new List<string>();
            string[] foundFiles = Directory.GetFiles(searchPath, filename + "*", SearchOption.TopDirectoryOnly);
            if (foundFiles.Count() == 0)
            {
                status = SearchStatus.DrawingNotFound;
            }
            else
            {
                foreach (string foundFile in foundFiles)
                {
                   
                    if (includeOldVersions || !IsAnOldVersion(foundFile))
                    {
                        
                            files.Add(foundFile);
                            status = SearchStatus.Successfull;
                    }

                }
            }
            return status;
        }
        // Handle special cases for when a drawing is found on the network but thefilename does not exactly match the inputted drawing number
        // Handle modular design circuit types with dash numbers
        private static List<string> FilterDGDrawingSpecialCases(List<string> files, string drawingNumber)
        {
            if (files == null || files.Count < 2 || drawingNumber.Length < minDrawingNumberCharLength)  // if there is only one file we need to return it
            {
                return files; // early return
            }
            List<string> newListFiles = new List<string>();
            // The test is case-sensitive and runs on the full path, so a DG in a folder name also
            // counts.
            if (drawingNumber.Contains("DG"))
            {
                foreach (string file in files)
                {
                    if (file.Contains(@"DG"))
                    {
                        newListFiles.Add(file);
                    }
                }
            }
            else
            {
                foreach (string file in files)
                {
                    if (!file.Contains(@"DG"))
                    {
                        newListFiles.Add(file);
                    }
                }
            }
            // The result can be empty even when the input list was not.
            return newListFiles;
        }

        /// <summary>
        /// For 23456-02 the wanted suffix is -02: 23456-02.pdf is kept, while 23456-021.pdf (-021)
        /// and 23456-02-A.pdf (-02-A) are dropped. Suffixes are compared ignoring case and are
        /// taken from the file name only.
        /// </summary>
        private static List<string> FilterDashNumberSpecialCases(List<string> files, string drawingNumber)
        {
            if (files == null || files.Count < 2 || drawingNumber.Length < minDrawingNumberCharLength)  // if there is only one file we need to return it
            {
                return files; // early return
            }
            List<string> newListFiles = new List<string>();
            if (drawingNumber.Contains(@"-"))  // if there is a dash number we need to match the exact dash number
            {
                string drawingDashNumber = GetDashNumberFromFile(drawingNumber);
                foreach (string file in files)
                {
                    if(drawingDashNumber.Equals(GetDashNumberFromFile(file), StringComparison.OrdinalIgnoreCase))
                    {
                        newListFiles.Add(file);
                    }
                }
            }
            else   // if there is no dash number we need to return the file with no dash number
            {
                foreach (string file in files)
                {
                    // This checks the whole path, so a file without a dash is still dropped when
                    // any folder in its path contains one.
                    if (!file.Contains(@"-"))
                    {
                        newListFiles.Add(file);
                    }
                }
            }
            return newListFiles;
        }

        // not sure how robust this is for files with multiple dashes but it works for the specific cases we have so far
        private static string GetDashNumberFromFile(string file)
        {
            // Drops the extension, then rejoins every segment after the first, so 12345-01-B gives
            // -01-B and a name with no dash gives an empty string.
            string destinationDash = "";
            string[] fileParts = Path.GetFileNameWithoutExtension(file).Split('-');
            if (fileParts.Length > 1)
            {
                for (int i = 1; i < fileParts.Length; i++)
                {
                    destinationDash = destinationDash + "-" + fileParts[i];
                }
            }
            return destinationDash;
        }

        /// <summary>
        /// Flags any path that holds lowercase old as a word of its own, including in folder
        /// names; OLD in capitals and words such as holder do not match. Null or empty paths are
        /// never treated as old.
        /// </summary>
        public static bool IsAnOldVersion(string filePath)
        {
            bool isAnOldVersion = false;
            if (!string.IsNullOrEmpty(filePath))
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(filePath, "(?<![A-Za-z])old(?![A-Za-z])"))
                {
                    isAnOldVersion = true;
                }
            }
            return isAnOldVersion;
        }
        #endregion
    }
}
