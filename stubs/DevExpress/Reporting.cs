// Stand-in for the reporting library (a renderer): an XtraReport holds what the report class puts in it (bands of
// labels) and ExportToPdf writes their text as a plain PDF. Nothing of the real library's layout engine is rebuilt.
using System.Text;

namespace DevExpress.XtraPrinting
{
    public enum DirectionMode { Horizontal, ForwardDiagonal, Vertical, BackwardDiagonal }

    public partial class PrintingSystem
    {
        public bool ShowPrintStatusDialog { get; set; } = true;
    }

    public partial class Watermark
    {
        public string Text { get; set; }
        public DirectionMode TextDirection { get; set; }
        public System.Drawing.Font Font { get; set; } = new(new System.Drawing.FontFamily("Helvetica"), 12);
        public System.Drawing.Color ForeColor { get; set; }
    }
}

namespace DevExpress.XtraReports.UI
{
    public partial class XRControl
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public partial class XRLabel : XRControl { }

    public partial class Band
    {
        public List<XRControl> Controls { get; } = new();
    }

    public partial class ReportHeaderBand : Band { }

    public partial class DetailBand : Band { }

    public partial class ReportFooterBand : Band { }

    public partial class XtraReport
    {
        private bool _created;

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool Beautify { get; set; } = true;
        public List<Band> Bands { get; } = new();
        public XtraPrinting.PrintingSystem PrintingSystem { get; } = new();
        public XtraPrinting.Watermark Watermark { get; } = new();

        /// <summary>Lets the report class fill its bands before the document is made.</summary>
        protected virtual void BeforePrint() { }

        public Task CreateDocumentAsync()
        {
            if (!_created)
                BeforePrint();
            _created = true;
            return Task.CompletedTask;
        }

        /// <summary>The report's text, a line a label, in band order.</summary>
        public IList<string> GetLines()
        {
            var lines = Bands.SelectMany(b => b.Controls).Select(c => c.Text ?? string.Empty).ToList();
            // In this stub the watermark's text is added as one more line of text, and its font,
            // colour and direction are not used, unlike DevExpress, which draws the watermark over
            // the pages.
            if (!string.IsNullOrEmpty(Watermark.Text))
                lines.Add(Watermark.Text);
            return lines;
        }

        /// <summary>Writes the report's lines as a plain one-font PDF.</summary>
        public void ExportToPdf(Stream stream)
        {
            if (!_created)
                CreateDocumentAsync().GetAwaiter().GetResult();
            // In this stub the pages are only the label texts, 45 to a page in one font, with none
            // of the band layout, positions or sizes that the real export lays out.
            var pages = GetLines().Chunk(45).DefaultIfEmpty(Array.Empty<string>()).ToList();
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                $"<< /Type /Pages /Kids [{string.Join(" ", pages.Select((_, i) => $"{4 + i * 2} 0 R"))}] /Count {pages.Count} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 11 Tf 50 800 Td 14 TL\n");
                foreach (var line in page)
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count + 2} 0 R >>");
                objects.Add($"<< /Length {Encoding.UTF8.GetByteCount(content.ToString())} >>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(Encoding.UTF8.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = Encoding.UTF8.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF");
            var bytes = Encoding.UTF8.GetBytes(pdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}

namespace System.Drawing
{
    /// <summary>Stand-in of the graphics font the watermark takes (the real one needs a Windows graphics library).</summary>
    public partial class FontFamily
    {
        public FontFamily(string name) => Name = name;
        public string Name { get; }
    }

    public partial class Font
    {
        public Font(FontFamily family, float emSize)
        {
            FontFamily = family;
            Size = emSize;
        }

        public FontFamily FontFamily { get; }
        public float Size { get; }
    }
}
