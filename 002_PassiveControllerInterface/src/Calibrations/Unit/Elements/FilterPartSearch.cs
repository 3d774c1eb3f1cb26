/*
 * Looks up a part's bill of materials and previews the PDF drawings that belong to it. A search
 * from the button, Return or Tab runs SearchForBOM, which awaits the database reader and reduces
 * the rows to one Part. It then fills the tree and grid, stores the assembly drawing and schematic
 * numbers in fields, and has UpdateUI copy them into the summary boxes. Selecting a tree node, or
 * double-clicking the drawing or schematic box, passes a number to SeachForDrawing, which picks a
 * PDF path and hands it to LoadSharedPdf. The zoom methods and right-click reset all share
 * zoomLevel with the renderer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows.Forms;
using PassiveControllerLogic.Epicor;
using PdfiumViewer;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public partial class FilterPartSearch : UserControl
    {
        /// <summary>
        /// Filled through a ref argument by Part.GetAssemblyDrawing and reset to empty at the start
        /// of each search.
        /// </summary>
        private string assemblyDrawing;
        /// <summary>
        /// Set when a search returns rows and reset at the start of each search.
        /// </summary>
        private string SchematicNumber;
        /// <summary>
        /// Zoom factor pushed to the renderer; 1.0 is the reset value and ZoomOut never goes below
        /// 0.1.
        /// </summary>
        private float zoomLevel = 1.0f;
        /// <summary>
        /// The loaded document, disposed by LoadSharedPdf before the next one is loaded.
        /// </summary>
        public PdfDocument pdfDocument;
        /// <summary>
        /// Set to true by UpdateUI for a non-null part; nothing shown here sets it back to false.
        /// </summary>
        public bool PartLoaded = false;

        public FilterPartSearch()
        {
            InitializeComponent();
            pdfRenderer.MouseClick += PdfRenderer_MouseClick;
        }

        /// <summary>
        /// UpdateUI reads the drawing and schematic fields as well as the part, so callers must set
        /// those fields first. A null part clears all six boxes.
        /// </summary>
        private void UpdateUI(Part part)
        {
            if (part != null)
            {
                textBoxPart.Text = part.PartNumber;
                textBoxRev.Text = part.Revision;
                textBoxAssyDrawing.Text = assemblyDrawing;
                textBoxDescription.Text = part.Description;
                textBoxUpdateDate.Text = part.UpdateTime.ToShortDateString();
                textBoxSchematic.Text = SchematicNumber;

                PartLoaded = true;
            }
            else
            {
                textBoxPart.Text = "";
                textBoxRev.Text = "";
                textBoxAssyDrawing.Text = "";
                textBoxDescription.Text = "";
                textBoxUpdateDate.Text = "";
                textBoxSchematic.Text = "";
            }
        }

        private async void SearchForBOM(string partNumber)
        {
            // Old tree nodes and the old drawing and schematic numbers are cleared so they don't
            // carry over into this search.
            treeViewBom.Nodes.Clear();
            assemblyDrawing = string.Empty;
            SchematicNumber = null;

            // A Progress created on the UI thread posts each report back to that thread, so the
            // reader's messages can update the label.
            var progress = new Progress<string>(msg =>
            {
                labelStatus.Text = "Status: " + msg;
            });

            var result = await BomDatabaseReader.SearchForPartAsync(partNumber, progress);

            // When no rows come back, a null part reaches UpdateUI, which clears the boxes, and the
            // grid gets the empty table.
            Part part = null;

            if(result.Rows.Count > 0)
            {
                // The rows become a list of parts that is reduced to the single root Part used for
                // the tree and the drawing lookup.
                part = Part.ReducePartList(BomDatabaseReader.BuildPartList(result));


                var node = BomDatabaseReader.GetBomTreeNode(part);
                
                treeViewBom.Nodes.Add(node);
                treeViewBom.ExpandAll();

                Part.GetAssemblyDrawing(part, out assemblyDrawing);

                List<string> searchstr = new List<string>();
                searchstr.Add("Schematic");
                searchstr.Add("schematic");

                SchematicNumber = BomDatabaseReader.GetSchematicNumber(result, searchstr);
            }


            // The grid always shows the raw result table, even when it is empty.
            dataGridViewBom.DataSource = result;

            UpdateUI(part);
        }

        private void textBoxPartNumberSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                SearchForBOM(textBoxPartNumberSearch.Text);
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            SearchForBOM(textBoxPartNumberSearch.Text);
        }

        private async void treeViewBom_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node's Name, not its Text, is used as the drawing number. With no selection this
            // passes an empty string, which SeachForDrawing ignores.
            string nodetext = treeViewBom.SelectedNode?.Name ?? ""; 

            Console.WriteLine(nodetext);

            SeachForDrawing(nodetext);
            
        }

        private async void SeachForDrawing(string partNumberNodeText)
        {
            // Prevent null, empty, or whitespace-only nodes
            if (!string.IsNullOrWhiteSpace(partNumberNodeText))
            {
                // Perform the async search without blocking the UI thread
                var (status, data) = await DrawingSearch.SearchForDrawingAsync(partNumberNodeText, checkBoxOldDrawings.Checked);

                Console.WriteLine($"Search Status - {status}\n");

                string fpath = string.Empty;

                if (status == DrawingSearch.SearchStatus.Successfull)
                {
                    foreach (string path in data)
                    {
                        Console.WriteLine(path);

                        // The last PDF in the list wins. For example, [a.pdf, b.dwg, c.pdf] gives
                        // c.pdf.
                        if (DrawingSearch.IsPdf(path))
                        {
                            fpath = path;
                        }
                    }

                    if (!string.IsNullOrEmpty(fpath))
                    {
                        tbxFilePath.Text = fpath;
                        await LoadSharedPdf(fpath);
                    }
                    else
                    {
                        // UnloadPdf runs next and overwrites this with "No PDF loaded".
                        tbxFilePath.Text = status.ToString();
                        UnloadPdf();
                    }

                }
                else
                {
                    // Called before the status is written, so the status text is what stays in the
                    // box.
                    UnloadPdf();
                    tbxFilePath.Text = status.ToString();
                }

            }
        }

        /// <summary>
        /// Shows a message, resets the path text and releases the previous preview.
        /// </summary>
        public void UnloadPdf()
        {
            MessageBox.Show("PDF not found....");
            tbxFilePath.Text = "No PDF loaded";
            pdfDocument?.Dispose();
            pdfDocument = null;
            pdfRenderer.Visible = false;
        }

        public async Task LoadSharedPdf(string networkPath)
        {
            // A missing file leaves the current document loaded.
            if (!File.Exists(networkPath))
            {
                MessageBox.Show("PDF not found at: " + networkPath);
                return;
            }

            try
            {
                // Show loading UI
                loadingLabel.Visible = true;
                loadingSpinner.Visible = true;
                pdfRenderer.Visible = false;

                // Release old PDF if it exists
                pdfDocument?.Dispose();
                pdfDocument = null;

                // Load asynchronously
                PdfDocument loadedDocument = await Task.Run(() =>
                {
                    // Parsing runs on the thread pool. After the await, the renderer is assigned
                    // back on the UI thread.
                    return PdfDocument.Load(networkPath);
                });

                // Assign the loaded document to the renderer
                pdfDocument?.Dispose();
                pdfDocument = loadedDocument;
                pdfRenderer.Load(pdfDocument);
            }
            catch (Exception ex)
            {
                // Any load failure ends here, and the finally block still restores the loading
                // indicators.
                MessageBox.Show("Failed to load PDF: " + ex.Message + "\n"+ ex.StackTrace);
                pdfDocument?.Dispose();
                pdfDocument = null;
            }
            finally
            {
                // Restore UI
                loadingLabel.Visible = false;
                loadingSpinner.Visible = false;
                pdfRenderer.Visible = pdfDocument != null;
            }
        }
        #region ZoomInOut

        public void ZoomIn()
        {
            try
            {
                // There is no upper limit: 1.0 becomes 1.1, then 1.2.
                zoomLevel += 0.1f;
                pdfRenderer.Zoom = zoomLevel;
            }
            catch { }
        }

        public void ZoomOut()
        {
            try
            {
                // For example, from 0.15 the result is Math.Max(0.1, 0.05), which is 0.1.
                zoomLevel = Math.Max(0.1f, zoomLevel - 0.1f);
                pdfRenderer.Zoom = zoomLevel;
            }
            catch { }
        }

        private void PdfRenderer_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // A single right click resets the zoom to 1.
                if (e.Button == MouseButtons.Right && e.Clicks == 1)
                {
                    zoomLevel = 1f;
                    pdfRenderer.Zoom = zoomLevel;
                }
            }
            catch { }

            return;
        }


        #endregion

        /// <summary>
        /// Wired to DoubleClick. Before any search has returned rows SchematicNumber is null, and
        /// SeachForDrawing ignores it.
        /// </summary>
        private async void textBoxSchematic_Click(object sender, EventArgs e)
        {
            Console.WriteLine(SchematicNumber);

            SeachForDrawing(SchematicNumber);
        }

        private async void textBoxAssyDrawing_Click(object sender, EventArgs e)
        {
            Console.WriteLine(assemblyDrawing);

            SeachForDrawing(assemblyDrawing);
        }

    }//END OF CLASS
}
