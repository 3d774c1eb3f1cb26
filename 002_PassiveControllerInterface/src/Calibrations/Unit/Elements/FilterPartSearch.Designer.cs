namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    partial class FilterPartSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterPartSearch));
            this.groupBoxPartSearch = new System.Windows.Forms.GroupBox();
            this.checkBoxOldDrawings = new System.Windows.Forms.CheckBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.textBoxPartNumberSearch = new System.Windows.Forms.TextBox();
            this.labelUpdateDate = new System.Windows.Forms.Label();
            this.textBoxUpdateDate = new System.Windows.Forms.TextBox();
            this.groupBoxPartSummary = new System.Windows.Forms.GroupBox();
            this.textBoxSchematic = new System.Windows.Forms.TextBox();
            this.labelSchematic = new System.Windows.Forms.Label();
            this.textBoxAssyDrawing = new System.Windows.Forms.TextBox();
            this.labelDrawing = new System.Windows.Forms.Label();
            this.labelPart = new System.Windows.Forms.Label();
            this.textBoxPart = new System.Windows.Forms.TextBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelRev = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxRev = new System.Windows.Forms.TextBox();
            this.tabPageBomTable = new System.Windows.Forms.TabPage();
            this.dataGridViewBom = new System.Windows.Forms.DataGridView();
            this.tabPageBomTree = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewBom = new System.Windows.Forms.TreeView();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.loadingSpinner = new System.Windows.Forms.PictureBox();
            this.pdfRenderer = new PdfiumViewer.PdfRenderer();
            this.tabControlSourceBom = new System.Windows.Forms.TabControl();
            this.tbxFilePath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxFilePath = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPartSearch.SuspendLayout();
            this.groupBoxPartSummary.SuspendLayout();
            this.tabPageBomTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBom)).BeginInit();
            this.tabPageBomTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadingSpinner)).BeginInit();
            this.tabControlSourceBom.SuspendLayout();
            this.groupBoxFilePath.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPartSearch
            // 
            this.groupBoxPartSearch.AutoSize = true;
            this.groupBoxPartSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPartSearch.BackColor = System.Drawing.SystemColors.Info;
            this.groupBoxPartSearch.Controls.Add(this.checkBoxOldDrawings);
            this.groupBoxPartSearch.Controls.Add(this.labelStatus);
            this.groupBoxPartSearch.Controls.Add(this.buttonSearch);
            this.groupBoxPartSearch.Controls.Add(this.textBoxPartNumberSearch);
            this.groupBoxPartSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPartSearch.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPartSearch.Margin = new System.Windows.Forms.Padding(6);
            this.groupBoxPartSearch.Name = "groupBoxPartSearch";
            this.groupBoxPartSearch.Size = new System.Drawing.Size(1082, 89);
            this.groupBoxPartSearch.TabIndex = 10;
            this.groupBoxPartSearch.TabStop = false;
            this.groupBoxPartSearch.Text = "Part BOM Search";
            // 
            // checkBoxOldDrawings
            // 
            this.checkBoxOldDrawings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxOldDrawings.AutoSize = true;
            this.checkBoxOldDrawings.Location = new System.Drawing.Point(517, 20);
            this.checkBoxOldDrawings.Name = "checkBoxOldDrawings";
            this.checkBoxOldDrawings.Size = new System.Drawing.Size(156, 23);
            this.checkBoxOldDrawings.TabIndex = 23;
            this.checkBoxOldDrawings.Text = "Include Old Versions";
            this.checkBoxOldDrawings.UseVisualStyleBackColor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(14, 48);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(54, 19);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "Status: ";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(393, 13);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(119, 27);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "Search for BOM";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // textBoxPartNumberSearch
            // 
            this.textBoxPartNumberSearch.Location = new System.Drawing.Point(9, 15);
            this.textBoxPartNumberSearch.Name = "textBoxPartNumberSearch";
            this.textBoxPartNumberSearch.Size = new System.Drawing.Size(369, 26);
            this.textBoxPartNumberSearch.TabIndex = 0;
            this.textBoxPartNumberSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPartNumberSearch_KeyDown);
            // 
            // labelUpdateDate
            // 
            this.labelUpdateDate.AutoSize = true;
            this.labelUpdateDate.Location = new System.Drawing.Point(4, 161);
            this.labelUpdateDate.Name = "labelUpdateDate";
            this.labelUpdateDate.Size = new System.Drawing.Size(86, 19);
            this.labelUpdateDate.TabIndex = 20;
            this.labelUpdateDate.Text = "Last Update:";
            // 
            // textBoxUpdateDate
            // 
            this.textBoxUpdateDate.Location = new System.Drawing.Point(81, 156);
            this.textBoxUpdateDate.Name = "textBoxUpdateDate";
            this.textBoxUpdateDate.ReadOnly = true;
            this.textBoxUpdateDate.Size = new System.Drawing.Size(434, 26);
            this.textBoxUpdateDate.TabIndex = 22;
            // 
            // groupBoxPartSummary
            // 
            this.groupBoxPartSummary.AutoSize = true;
            this.groupBoxPartSummary.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPartSummary.Controls.Add(this.textBoxSchematic);
            this.groupBoxPartSummary.Controls.Add(this.labelSchematic);
            this.groupBoxPartSummary.Controls.Add(this.textBoxAssyDrawing);
            this.groupBoxPartSummary.Controls.Add(this.labelDrawing);
            this.groupBoxPartSummary.Controls.Add(this.labelUpdateDate);
            this.groupBoxPartSummary.Controls.Add(this.labelPart);
            this.groupBoxPartSummary.Controls.Add(this.textBoxUpdateDate);
            this.groupBoxPartSummary.Controls.Add(this.textBoxPart);
            this.groupBoxPartSummary.Controls.Add(this.textBoxDescription);
            this.groupBoxPartSummary.Controls.Add(this.labelRev);
            this.groupBoxPartSummary.Controls.Add(this.labelDescription);
            this.groupBoxPartSummary.Controls.Add(this.textBoxRev);
            this.groupBoxPartSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPartSummary.Location = new System.Drawing.Point(8, 8);
            this.groupBoxPartSummary.Margin = new System.Windows.Forms.Padding(5);
            this.groupBoxPartSummary.Name = "groupBoxPartSummary";
            this.groupBoxPartSummary.Size = new System.Drawing.Size(1063, 210);
            this.groupBoxPartSummary.TabIndex = 12;
            this.groupBoxPartSummary.TabStop = false;
            this.groupBoxPartSummary.Text = "Part Summary";
            // 
            // textBoxSchematic
            // 
            this.textBoxSchematic.Location = new System.Drawing.Point(77, 128);
            this.textBoxSchematic.Name = "textBoxSchematic";
            this.textBoxSchematic.ReadOnly = true;
            this.textBoxSchematic.Size = new System.Drawing.Size(438, 26);
            this.textBoxSchematic.TabIndex = 27;
            this.textBoxSchematic.DoubleClick += new System.EventHandler(this.textBoxSchematic_Click);
            // 
            // labelSchematic
            // 
            this.labelSchematic.AutoSize = true;
            this.labelSchematic.Location = new System.Drawing.Point(3, 131);
            this.labelSchematic.Name = "labelSchematic";
            this.labelSchematic.Size = new System.Drawing.Size(89, 19);
            this.labelSchematic.TabIndex = 26;
            this.labelSchematic.Text = "Schematic #: ";
            // 
            // textBoxAssyDrawing
            // 
            this.textBoxAssyDrawing.Location = new System.Drawing.Point(77, 102);
            this.textBoxAssyDrawing.Name = "textBoxAssyDrawing";
            this.textBoxAssyDrawing.ReadOnly = true;
            this.textBoxAssyDrawing.Size = new System.Drawing.Size(438, 26);
            this.textBoxAssyDrawing.TabIndex = 17;
            this.textBoxAssyDrawing.DoubleClick += new System.EventHandler(this.textBoxAssyDrawing_Click);
            // 
            // labelDrawing
            // 
            this.labelDrawing.AutoSize = true;
            this.labelDrawing.Location = new System.Drawing.Point(3, 105);
            this.labelDrawing.Name = "labelDrawing";
            this.labelDrawing.Size = new System.Drawing.Size(95, 19);
            this.labelDrawing.TabIndex = 16;
            this.labelDrawing.Text = "Assy Drawing:";
            // 
            // labelPart
            // 
            this.labelPart.AutoSize = true;
            this.labelPart.Location = new System.Drawing.Point(48, 27);
            this.labelPart.Name = "labelPart";
            this.labelPart.Size = new System.Drawing.Size(37, 19);
            this.labelPart.TabIndex = 18;
            this.labelPart.Text = "Part:";
            // 
            // textBoxPart
            // 
            this.textBoxPart.Location = new System.Drawing.Point(83, 24);
            this.textBoxPart.Name = "textBoxPart";
            this.textBoxPart.ReadOnly = true;
            this.textBoxPart.Size = new System.Drawing.Size(986, 26);
            this.textBoxPart.TabIndex = 19;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(77, 50);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.Size = new System.Drawing.Size(992, 26);
            this.textBoxDescription.TabIndex = 25;
            // 
            // labelRev
            // 
            this.labelRev.AutoSize = true;
            this.labelRev.Location = new System.Drawing.Point(45, 79);
            this.labelRev.Name = "labelRev";
            this.labelRev.Size = new System.Drawing.Size(34, 19);
            this.labelRev.TabIndex = 21;
            this.labelRev.Text = "Rev:";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 53);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(81, 19);
            this.labelDescription.TabIndex = 24;
            this.labelDescription.Text = "Description:";
            // 
            // textBoxRev
            // 
            this.textBoxRev.Location = new System.Drawing.Point(77, 76);
            this.textBoxRev.Name = "textBoxRev";
            this.textBoxRev.ReadOnly = true;
            this.textBoxRev.Size = new System.Drawing.Size(438, 26);
            this.textBoxRev.TabIndex = 23;
            // 
            // tabPageBomTable
            // 
            this.tabPageBomTable.Controls.Add(this.dataGridViewBom);
            this.tabPageBomTable.Location = new System.Drawing.Point(4, 28);
            this.tabPageBomTable.Name = "tabPageBomTable";
            this.tabPageBomTable.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBomTable.Size = new System.Drawing.Size(1059, 467);
            this.tabPageBomTable.TabIndex = 0;
            this.tabPageBomTable.Text = "Bom Table";
            this.tabPageBomTable.UseVisualStyleBackColor = true;
            // 
            // dataGridViewBom
            // 
            this.dataGridViewBom.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewBom.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewBom.Name = "dataGridViewBom";
            this.dataGridViewBom.RowHeadersWidth = 51;
            this.dataGridViewBom.Size = new System.Drawing.Size(1053, 461);
            this.dataGridViewBom.TabIndex = 2;
            // 
            // tabPageBomTree
            // 
            this.tabPageBomTree.Controls.Add(this.splitContainer1);
            this.tabPageBomTree.Location = new System.Drawing.Point(4, 28);
            this.tabPageBomTree.Name = "tabPageBomTree";
            this.tabPageBomTree.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBomTree.Size = new System.Drawing.Size(1059, 466);
            this.tabPageBomTree.TabIndex = 1;
            this.tabPageBomTree.Text = "Bom Tree";
            this.tabPageBomTree.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(5);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewBom);
            this.splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.loadingLabel);
            this.splitContainer1.Panel2.Controls.Add(this.loadingSpinner);
            this.splitContainer1.Panel2.Controls.Add(this.pdfRenderer);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(1053, 460);
            this.splitContainer1.SplitterDistance = 527;
            this.splitContainer1.TabIndex = 5;
            // 
            // treeViewBom
            // 
            this.treeViewBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewBom.Location = new System.Drawing.Point(0, 0);
            this.treeViewBom.Name = "treeViewBom";
            this.treeViewBom.Size = new System.Drawing.Size(527, 460);
            this.treeViewBom.TabIndex = 4;
            this.treeViewBom.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewBom_AfterSelect);
            // 
            // loadingLabel
            // 
            this.loadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loadingLabel.AutoSize = true;
            this.loadingLabel.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loadingLabel.Location = new System.Drawing.Point(178, 287);
            this.loadingLabel.Name = "loadingLabel";
            this.loadingLabel.Size = new System.Drawing.Size(219, 41);
            this.loadingLabel.TabIndex = 5;
            this.loadingLabel.Text = "Loading Pdf....";
            this.loadingLabel.Visible = false;
            // 
            // loadingSpinner
            // 
            this.loadingSpinner.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loadingSpinner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.loadingSpinner.Image = ((System.Drawing.Image)(resources.GetObject("loadingSpinner.Image")));
            this.loadingSpinner.Location = new System.Drawing.Point(176, 132);
            this.loadingSpinner.Name = "loadingSpinner";
            this.loadingSpinner.Padding = new System.Windows.Forms.Padding(10);
            this.loadingSpinner.Size = new System.Drawing.Size(182, 144);
            this.loadingSpinner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.loadingSpinner.TabIndex = 4;
            this.loadingSpinner.TabStop = false;
            this.loadingSpinner.Visible = false;
            // 
            // pdfRenderer
            // 
            this.pdfRenderer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfRenderer.Location = new System.Drawing.Point(0, 0);
            this.pdfRenderer.Name = "pdfRenderer";
            this.pdfRenderer.Page = 0;
            this.pdfRenderer.Rotation = PdfiumViewer.PdfRotation.Rotate0;
            this.pdfRenderer.Size = new System.Drawing.Size(522, 460);
            this.pdfRenderer.TabIndex = 0;
            this.pdfRenderer.Text = "pdfRenderer";
            this.pdfRenderer.ZoomMode = PdfiumViewer.PdfViewerZoomMode.FitHeight;
            // 
            // tabControlSourceBom
            // 
            this.tabControlSourceBom.Controls.Add(this.tabPageBomTree);
            this.tabControlSourceBom.Controls.Add(this.tabPageBomTable);
            this.tabControlSourceBom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSourceBom.Location = new System.Drawing.Point(6, 229);
            this.tabControlSourceBom.Name = "tabControlSourceBom";
            this.tabControlSourceBom.SelectedIndex = 0;
            this.tabControlSourceBom.Size = new System.Drawing.Size(1067, 498);
            this.tabControlSourceBom.TabIndex = 11;
            // 
            // tbxFilePath
            // 
            this.tbxFilePath.Location = new System.Drawing.Point(83, 24);
            this.tbxFilePath.Name = "tbxFilePath";
            this.tbxFilePath.ReadOnly = true;
            this.tbxFilePath.Size = new System.Drawing.Size(986, 26);
            this.tbxFilePath.TabIndex = 19;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 19);
            this.label4.TabIndex = 18;
            this.label4.Text = "FilePath:";
            // 
            // groupBoxFilePath
            // 
            this.groupBoxFilePath.AutoSize = true;
            this.groupBoxFilePath.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxFilePath.Controls.Add(this.label4);
            this.groupBoxFilePath.Controls.Add(this.tbxFilePath);
            this.groupBoxFilePath.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxFilePath.Location = new System.Drawing.Point(0, 810);
            this.groupBoxFilePath.Name = "groupBoxFilePath";
            this.groupBoxFilePath.Size = new System.Drawing.Size(1082, 75);
            this.groupBoxFilePath.TabIndex = 28;
            this.groupBoxFilePath.TabStop = false;
            this.groupBoxFilePath.Text = "File Preview Info";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.OutsetDouble;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxPartSummary, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabControlSourceBom, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 79);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.4685F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 69.53149F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1079, 733);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // FilterPartSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxPartSearch);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupBoxFilePath);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FilterPartSearch";
            this.Size = new System.Drawing.Size(1082, 885);
            this.groupBoxPartSearch.ResumeLayout(false);
            this.groupBoxPartSearch.PerformLayout();
            this.groupBoxPartSummary.ResumeLayout(false);
            this.groupBoxPartSummary.PerformLayout();
            this.tabPageBomTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBom)).EndInit();
            this.tabPageBomTree.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadingSpinner)).EndInit();
            this.tabControlSourceBom.ResumeLayout(false);
            this.groupBoxFilePath.ResumeLayout(false);
            this.groupBoxFilePath.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPartSearch;
        private System.Windows.Forms.CheckBox checkBoxOldDrawings;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.TextBox textBoxPartNumberSearch;
        private System.Windows.Forms.Label labelUpdateDate;
        private System.Windows.Forms.TextBox textBoxUpdateDate;
        private System.Windows.Forms.GroupBox groupBoxPartSummary;
        private System.Windows.Forms.TextBox textBoxAssyDrawing;
        private System.Windows.Forms.Label labelDrawing;
        private System.Windows.Forms.Label labelPart;
        private System.Windows.Forms.TextBox textBoxPart;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelRev;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxRev;
        private System.Windows.Forms.TabPage tabPageBomTable;
        private System.Windows.Forms.DataGridView dataGridViewBom;
        private System.Windows.Forms.TabPage tabPageBomTree;
        private System.Windows.Forms.TreeView treeViewBom;
        private System.Windows.Forms.TabControl tabControlSourceBom;
        private System.Windows.Forms.TextBox textBoxSchematic;
        private System.Windows.Forms.Label labelSchematic;
        private PdfiumViewer.PdfRenderer pdfRenderer;
        private System.Windows.Forms.GroupBox groupBoxFilePath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxFilePath;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox loadingSpinner;
        private System.Windows.Forms.Label loadingLabel;
    }
}
