/*
 * Stands in for the PdfiumViewer PDF library (not served), with only the members that the part
 * search (FilterPartSearch) calls. PdfDocument.Load reads a PDF file and counts its pages; the
 * PdfRenderer control renders no drawing but shows which file and page is loaded, at which zoom
 * and rotation.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PdfiumViewer
{
    public enum PdfRotation { Rotate0, Rotate90, Rotate180, Rotate270 }

    public enum PdfViewerZoomMode { None, FitHeight, FitWidth, FitBest }

    /// <summary>A loaded PDF file.</summary>
    public class PdfDocument : IDisposable
    {
        public string FileName { get; private set; }
        public int PageCount { get; private set; }

        /// <summary>Reads the file; one that does not start with the PDF header is refused.</summary>
        public static PdfDocument Load(string path)
        {
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(path));
            if (!text.StartsWith("%PDF-"))
                throw new InvalidDataException("Not a PDF file: " + path);
            // Page objects are "/Type /Page" (not "/Pages", the page tree).
            int pages = Regex.Matches(text, @"/Type\s*/Page(?![a-zA-Z])").Count;
            return new PdfDocument { FileName = path, PageCount = Math.Max(1, pages) };
        }

        public void Dispose()
        {
            FileName = null;
        }
    }

    /// <summary>Shows the loaded document's file, page, zoom and rotation as text.</summary>
    public class PdfRenderer : Control
    {
        private PdfDocument document;
        private int page;
        private double zoom = 1;
        private PdfRotation rotation;

        public PdfDocument Document => document;

        public double Zoom { get => zoom; set { zoom = value; Invalidate(); } }

        public int Page
        {
            get => page;
            set { page = document == null ? value : Math.Max(0, Math.Min(value, document.PageCount - 1)); Invalidate(); }
        }

        public PdfRotation Rotation { get => rotation; set { rotation = value; Invalidate(); } }

        public PdfViewerZoomMode ZoomMode { get; set; }

        public PdfRenderer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.White;
        }

        public void Load(PdfDocument document)
        {
            this.document = document;
            page = 0;
            zoom = 1;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = document?.FileName == null
                ? "No document loaded"
                : $"{Path.GetFileName(document.FileName.Replace('\\', '/'))}\npage {page + 1} of {document.PageCount}\nzoom {zoom:0.0}, {rotation}, {ZoomMode}\n{document.FileName}";
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
