// Stand-in for PdfiumViewer (a PDF renderer over the native pdfium library, not served): a plain
// control that shows which document is loaded and its page count, rendering no pages.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PdfiumViewer
{
    public enum PdfViewerZoomMode
    {
        FitHeight,
        FitWidth,
        FitBest
    }

    public class PdfDocument : IDisposable
    {
        public int PageCount { get; private set; }
        public long Length { get; private set; }

        /// <summary>Reads the whole stream; a stream that is no PDF throws, as the renderer does.</summary>
        public static PdfDocument Load(Stream stream)
        {
            var bytes = new MemoryStream();
            stream.CopyTo(bytes);
            string text = System.Text.Encoding.ASCII.GetString(bytes.ToArray());
            if (!text.StartsWith("%PDF-")) throw new InvalidDataException("Tệp không phải PDF");
            return new PdfDocument { Length = bytes.Length, PageCount = Regex.Matches(text, @"/Type\s*/Page[^s]").Count };
        }

        public void Dispose() { }
    }

    public class PdfViewer : UserControl
    {
        readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        PdfDocument document;

        public PdfViewer()
        {
            Controls.Add(label);
        }

        public bool ShowBookmarks { get; set; }
        public PdfViewerZoomMode ZoomMode { get; set; }

        public PdfDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                label.Text = value == null ? "" : "PDF: " + value.PageCount + " trang, " + value.Length + " byte";
            }
        }
    }
}
