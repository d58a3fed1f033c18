// Stand-in for the capture host's exporters: the "PDF" and "PDF/A" document converters. They write
// a searchable PDF 1.4 of the page images themselves, in the layout the connector's PDF reader
// (GALRANIA.Common.PdfLib.Pdf) reads, and hand only the OCR on to tesseract (Debian: tesseract-ocr
// and its language data, e.g. tesseract-ocr-eng), one `tesseract IMAGE BASE -l LANGS tsv` a page.
// Each page: the image as an XObject (colour and grey JPEG, black and white 1 bit Flate) at its
// resolution, and over it each OCR line as invisible text (3 Tr) in its own BT..ET, each word placed
// by Tm on the line's baseline and stretched by Tz to its box, in Helvetica (/F1, WinAnsiEncoding,
// with a ToUnicode map); contents Flate-compressed; a classic cross-reference table and trailer.
//
// Settings are UTF-8 XML (no byte order mark) in the form the connector writes (ExpressPdf.Serialize):
//   <PDFExportSettings> ... <SelectedLanguages><LanguageSettings><InternalName>English</InternalName>
//   <DisplayName>English</DisplayName></LanguageSettings></SelectedLanguages> ...
//   <PDFACompliance>PCM_Pdfa_1b</PDFACompliance> ... </PDFExportSettings>
// Used here: the languages (English language names, or tesseract codes, for `tesseract -l`), and
// PDFACompliance (PCM_None, or PCM_Pdfa_<part><level>), offered in Setup: with a PDF/A one, the
// catalog refers to an XMP metadata stream (the last object) that gives that part and conformance
// and the producer; the PDF is otherwise the same. Other elements are kept as they are. An empty
// settings stream gives the defaults.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Kofax.Eclipse.Base;

namespace HostExporters
{
    public class PdfConverter : IExporterEx, IDocumentOutputConverter
    {
        private XmlDocument m_Settings;

        public PdfConverter() { m_Settings = Defaults(); }

        public virtual Guid Id { get { return new Guid("{2b1f36cb-d295-45c4-85cb-11d743dfdbe4}"); } }
        public virtual string Name { get { return "PDF"; } }
        public virtual string Description { get { return "Searchable PDF: the page images with their OCR text."; } }
        public string DefaultExtension { get { return ".pdf"; } }
        public bool IsCustomizable { get { return true; } }
        /// <summary>The PDFACompliance values offered; the first is the default.</summary>
        protected virtual string[] Compliances { get { return new[] { "PCM_None", "PCM_Pdfa_1a", "PCM_Pdfa_1b" }; } }

        private XmlDocument Defaults()
        {
            XmlDocument settings = new XmlDocument();
            settings.LoadXml("<?xml version=\"1.0\"?><PDFExportSettings><SupportOCR>true</SupportOCR><SelectedLanguages>" +
                "<LanguageSettings><InternalName>English</InternalName><DisplayName>English</DisplayName></LanguageSettings>" +
                "</SelectedLanguages><FastMode>false</FastMode><PDFACompliance>" + Compliances[0] + "</PDFACompliance></PDFExportSettings>");
            return settings;
        }

        private List<string> Languages
        {
            get { return m_Settings.SelectNodes("/PDFExportSettings/SelectedLanguages/LanguageSettings/InternalName").Cast<XmlNode>().Select(n => n.InnerText).ToList(); }
            set
            {
                XmlNode selected = m_Settings.SelectSingleNode("/PDFExportSettings/SelectedLanguages") ??
                    m_Settings.DocumentElement.AppendChild(m_Settings.CreateElement("SelectedLanguages"));
                selected.RemoveAll();
                foreach (string language in value)
                {
                    XmlNode settings = selected.AppendChild(m_Settings.CreateElement("LanguageSettings"));
                    settings.AppendChild(m_Settings.CreateElement("InternalName")).InnerText = language;
                    settings.AppendChild(m_Settings.CreateElement("DisplayName")).InnerText = language;
                }
            }
        }

        private string Compliance
        {
            get { XmlNode node = m_Settings.SelectSingleNode("/PDFExportSettings/PDFACompliance"); return node == null ? "PCM_None" : node.InnerText; }
            set
            {
                (m_Settings.SelectSingleNode("/PDFExportSettings/PDFACompliance") ??
                    m_Settings.DocumentElement.AppendChild(m_Settings.CreateElement("PDFACompliance"))).InnerText = value;
            }
        }

        public void DeserializeSettings(Stream input)
        {
            MemoryStream bytes = new MemoryStream();
            input.CopyTo(bytes);
            m_Settings = Defaults();
            bytes.Position = 0;
            if (0 < bytes.Length) m_Settings.Load(bytes);
        }

        public void SerializeSettings(Stream output)
        {
            using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false }))
                m_Settings.Save(writer);
        }

        public void Setup(IDictionary<string, string> releaseData) { Setup(releaseData, null); }

        /// <summary>A small dialog for the OCR languages and the PDF/A compliance; OK keeps them.</summary>
        public void Setup(IDictionary<string, string> releaseData, List<IDocument> documents)
        {
            using (Form form = new Form { Text = Name, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ClientSize = new System.Drawing.Size(324, 155), StartPosition = FormStartPosition.CenterParent })
            {
                TextBox languages = new TextBox { Text = string.Join(", ", Languages), Left = 12, Top = 32, Width = 300 };
                ComboBox compliance = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 82, Width = 300 };
                compliance.Items.AddRange(Compliances.Union(new[] { Compliance }).ToArray());
                compliance.SelectedItem = Compliance;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 156, Top = 120 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 237, Top = 120 };
                form.Controls.AddRange(new Control[] {
                    new Label { Text = "OCR languages (comma separated):", Left = 12, Top = 12, AutoSize = true }, languages,
                    new Label { Text = "PDF/A compliance:", Left = 12, Top = 62, AutoSize = true }, compliance, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (DialogResult.OK != form.ShowDialog()) return;
                Languages = languages.Text.Split(',').Select(l => l.Trim()).Where(l => 0 < l.Length).ToList();
                Compliance = (string)compliance.SelectedItem;
            }
        }

        public void Convert(IDocument document, string outputFile)
        {
            string[] codes = Languages.Select(TesseractLanguage).ToArray();
            try
            {
                using (FileStream output = new FileStream(outputFile, FileMode.Create))
                {
                    SearchablePdf pdf = new SearchablePdf(output, document.PageCount, Compliance);
                    for (int n = 1; n <= document.PageCount; n++)
                    {
                        string image = document.GetPage(n).OutputFileName, tsv = Path.GetTempFileName();
                        try
                        {
                            // tesseract writes <base>.tsv: each word with its box and its block, paragraph and line numbers.
                            Run("tesseract", Quote(image) + " " + Quote(tsv) + (0 < codes.Length ? " -l " + string.Join("+", codes) : "") + " tsv");
                            pdf.AddPage(new PageImage(image), File.ReadAllLines(tsv + ".tsv"));
                        }
                        finally
                        {
                            File.Delete(tsv);
                            File.Delete(tsv + ".tsv");
                        }
                    }
                    pdf.Finish();
                }
            }
            catch
            {
                File.Delete(outputFile);
                throw;
            }
        }

        /// <summary>An English language name ("German") gives its ISO 639-2 code ("deu"), as tesseract names its data; anything else is taken as a code.</summary>
        private static string TesseractLanguage(string name)
        {
            CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(c => c.EnglishName == name);
            return culture == null ? name : culture.ThreeLetterISOLanguageName;
        }

        private static string Quote(string path) { return "\"" + path + "\""; }

        private static void Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                Task<string> output = process.StandardOutput.ReadToEndAsync();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (0 != process.ExitCode) throw new Exception(string.Format("{0} failed (exit code {1}): {2}{3}", program, process.ExitCode, output.Result, error));
            }
        }
    }

    public class PdfAConverter : PdfConverter
    {
        public override Guid Id { get { return new Guid("{b8ed3080-72c5-4f2b-976d-3629dd70cd48}"); } }
        public override string Name { get { return "PDF/A"; } }
        public override string Description { get { return "Searchable PDF/A: the page images with their OCR text."; } }
        protected override string[] Compliances { get { return new[] { "PCM_Pdfa_1b", "PCM_Pdfa_1a", "PCM_Pdfa_2b" }; } }
    }

    /// <summary>
    /// Writes a searchable PDF 1.4, objects in number order: 1 catalog, 2 pages, 3 info, 4 font /F1,
    /// 5 its ToUnicode map, then four a page (page, resources, image, contents), and last, for PDF/A,
    /// the XMP metadata.
    /// </summary>
    internal sealed class SearchablePdf
    {
        /// <summary>Helvetica's widths of the codes 32 to 126 in WinAnsiEncoding, per 1000 of the font size.</summary>
        private static readonly int[] Widths = {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556,
            556, 556, 278, 278, 584, 584, 584, 556, 1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556, 333, 556, 556, 500, 556, 556, 278, 556,
            556, 222, 222, 500, 222, 833, 556, 556, 556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584 };
        private static readonly Encoding WinAnsi = Encoding.GetEncoding(1252);
        private readonly Stream m_Output;
        private readonly List<long> m_Offsets = new List<long>();
        private readonly byte[] m_Metadata;

        /// <summary>compliance: PCM_None, or PCM_Pdfa_&lt;part&gt;&lt;conformance&gt; for a PDF/A with its XMP metadata.</summary>
        internal SearchablePdf(Stream output, int pageCount, string compliance)
        {
            m_Output = output;
            if (compliance.StartsWith("PCM_Pdfa_", StringComparison.Ordinal))
                m_Metadata = Encoding.UTF8.GetBytes("<?xpacket begin=\"\uFEFF\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>\n" +
                    "<x:xmpmeta xmlns:x=\"adobe:ns:meta/\">\n<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">\n" +
                    "<rdf:Description rdf:about=\"\" xmlns:pdf=\"http://ns.adobe.com/pdf/1.3/\" xmlns:pdfaid=\"http://www.aiim.org/pdfa/ns/id/\">\n" +
                    "<pdf:Producer>HostExporters</pdf:Producer>\n<pdfaid:part>" + compliance.Substring(9, 1) + "</pdfaid:part>\n" +
                    "<pdfaid:conformance>" + compliance.Substring(10).ToUpperInvariant() + "</pdfaid:conformance>\n" +
                    "</rdf:Description>\n</rdf:RDF>\n</x:xmpmeta>\n<?xpacket end=\"w\"?>");
            // A comment of four bytes over 127 on the second line marks the file as binary.
            Write("%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
            Object("/Type /Catalog /Pages 2 0 R" + (m_Metadata == null ? "" : " /Metadata " + (6 + 4 * pageCount) + " 0 R"));
            Object("/Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pageCount).Select(p => (6 + 4 * p) + " 0 R")) + "] /Count " + pageCount);
            Object("/Producer (HostExporters) /CreationDate (D:" + DateTime.UtcNow.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + "Z)");
            Object("/Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding /ToUnicode 5 0 R");
            // The codes 128 to 159 differ from Latin-1: map them for readers that take the codes as characters.
            string[] codes = Enumerable.Range(128, 32).Where(c => WinAnsi.GetString(new[] { (byte)c }) != "?")
                .Select(c => string.Format("<{0:X2}> <{1:X4}>", c, (int)WinAnsi.GetString(new[] { (byte)c })[0])).ToArray();
            Object("/Filter /FlateDecode", Deflate(Latin1("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n" +
                "/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n" +
                "1 begincodespacerange\n<00> <FF>\nendcodespacerange\n2 beginbfrange\n<20> <7E> <0020>\n<A0> <FF> <00A0>\nendbfrange\n" +
                codes.Length + " beginbfchar\n" + string.Join("\n", codes) + "\nendbfchar\n" +
                "endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n")));
        }

        /// <summary>One page: the image, and over it the words of tesseract's TSV output (a header line, then
        /// level, page, block, paragraph, line, word, left, top, width, height, confidence, text; boxes in pixels).</summary>
        internal void AddPage(PageImage image, IEnumerable<string> tsv)
        {
            int number = m_Offsets.Count + 1;
            float width = image.Width * 72f / image.DpiX, height = image.Height * 72f / image.DpiY;
            Object(string.Format("/Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources {2} 0 R /Contents {3} 0 R", Number(width), Number(height), number + 1, number + 3));
            Object(string.Format("/ProcSet [/PDF /Text /ImageB /ImageC] /XObject << /Im1 {0} 0 R >> /Font << /F1 4 0 R >>", number + 2));
            if (image.Color == ImageColor.Bitonal)
            {
                // 1 bit a pixel, 1 for white, each row filled up to a whole byte.
                int stride = (image.Width + 7) / 8;
                byte[] bits = new byte[stride * image.Height];
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                        if (128 <= PageImage.Red(image.Pixels[y * image.Width + x])) bits[y * stride + (x >> 3)] |= (byte)(0x80 >> (x & 7));
                Object(string.Format("/Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceGray /BitsPerComponent 1 /Filter /FlateDecode", image.Width, image.Height), Deflate(bits));
            }
            else Object(string.Format("/Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode", image.Width, image.Height), Jpeg(image));

            // The image fills the page; each OCR line is one text object, its words on one baseline (the
            // bottom of the line's box), so that a reader that starts a line at each new Y keeps them together.
            StringBuilder contents = new StringBuilder(string.Format("q\n{0} 0 0 {1} 0 0 cm\n/Im1 Do\nQ\n", Number(width), Number(height)));
            float size = 0, baseline = 0;
            bool open = false;
            foreach (string[] row in tsv.Skip(1).Select(line => line.Split('\t')).Where(row => 12 == row.Length))
            {
                int[] box = row.Take(10).Select(v => int.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                if (4 == box[0])
                {
                    if (open) contents.Append("ET\n");
                    open = false;
                    size = box[9] * 72f / image.DpiY;
                    baseline = height - (box[7] + box[9]) * 72f / image.DpiY;
                }
                else if (5 == box[0] && 0 < row[11].Trim().Length)
                {
                    if (!open) contents.AppendFormat("BT\n3 Tr\n/F1 {0} Tf\n", Number(size));
                    open = true;
                    byte[] word = WinAnsi.GetBytes(row[11].Trim());
                    float natural = word.Sum(c => 32 <= c && c <= 126 ? Widths[c - 32] : 556) * size / 1000;
                    // The word and a space, stretched so that the word fills its box.
                    contents.AppendFormat("1 0 0 1 {0} {1} Tm\n{2} Tz\n({3} ) Tj\n", Number(box[6] * 72f / image.DpiX), Number(baseline),
                        Number(100 * box[8] * 72f / image.DpiX / natural), new string(word.Select(c => (char)c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
                }
            }
            if (open) contents.Append("ET\n");
            Object("/Filter /FlateDecode", Deflate(Latin1(contents.ToString())));
        }

        /// <summary>The metadata, if any, then the cross-reference table and the trailer.</summary>
        internal void Finish()
        {
            if (m_Metadata != null) Object("/Type /Metadata /Subtype /XML", m_Metadata);
            long xref = m_Output.Position;
            Write("xref\n0 " + (m_Offsets.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(m_Offsets.Select(o => o.ToString("D10") + " 00000 n \n")) +
                "trailer\n<< /Size " + (m_Offsets.Count + 1) + " /Root 1 0 R /Info 3 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
        }

        /// <summary>The next object: a dictionary of the entries given, with its stream when there is one.</summary>
        private void Object(string entries, byte[] stream = null)
        {
            m_Offsets.Add(m_Output.Position);
            Write(m_Offsets.Count + " 0 obj\n<< " + entries + (stream == null ? "" : " /Length " + stream.Length) + " >>\n");
            if (stream != null)
            {
                Write("stream\n");
                m_Output.Write(stream, 0, stream.Length);
                Write("\nendstream\n");
            }
            Write("endobj\n");
        }

        private void Write(string text) { byte[] bytes = Latin1(text); m_Output.Write(bytes, 0, bytes.Length); }

        private static byte[] Latin1(string text) { return text.Select(c => (byte)c).ToArray(); }

        /// <summary>A number as PDF writes it: no exponent, at most two decimals, a digit before the point.</summary>
        private static string Number(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

        /// <summary>zlib format (RFC 1950), as /FlateDecode wants: a header, the deflated data, its Adler-32.</summary>
        private static byte[] Deflate(byte[] data)
        {
            MemoryStream output = new MemoryStream();
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
            using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                deflate.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            foreach (byte d in data)
            {
                a = (a + d) % 65521;
                b = (b + a) % 65521;
            }
            output.Write(new[] { (byte)(b >> 8), (byte)b, (byte)(a >> 8), (byte)a }, 0, 4);
            return output.ToArray();
        }

        /// <summary>The page as a baseline JPEG (quality 75) of its RGB pixels.</summary>
        private static byte[] Jpeg(PageImage image)
        {
            using (Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb))
            using (MemoryStream jpeg = new MemoryStream())
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[image.Width * 3];
                for (int y = 0; y < image.Height; y++)
                {
                    for (int x = 0; x < image.Width; x++)
                    {
                        int argb = image.Pixels[y * image.Width + x];
                        row[3 * x] = (byte)PageImage.Blue(argb);
                        row[3 * x + 1] = (byte)PageImage.Green(argb);
                        row[3 * x + 2] = (byte)PageImage.Red(argb);
                    }
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
                bitmap.UnlockBits(data);
                EncoderParameters parameters = new EncoderParameters(1);
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 75L);
                bitmap.Save(jpeg, ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid), parameters);
                return jpeg.ToArray();
            }
        }
    }
}
