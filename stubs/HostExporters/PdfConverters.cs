// Stand-in for the capture host's exporters: the "PDF" and "PDF/A" document converters. They make
// a searchable PDF of the page images by handing on to tesseract (Debian: tesseract-ocr and its
// language data, e.g. tesseract-ocr-eng), and for a PDF/A compliance on to Ghostscript (Debian:
// ghostscript, with its sRGB profile as output intent).
//
// Settings are UTF-8 XML (no byte order mark) in the form the connector writes (ExpressPdf.Serialize):
//   <PDFExportSettings> ... <SelectedLanguages><LanguageSettings><InternalName>English</InternalName>
//   <DisplayName>English</DisplayName></LanguageSettings></SelectedLanguages> ...
//   <PDFACompliance>PCM_Pdfa_1b</PDFACompliance> ... </PDFExportSettings>
// Used here: the languages (English language names, or tesseract codes, for `tesseract -l`) and
// PDFACompliance (PCM_None, or PCM_Pdfa_<part><level> for `gs -dPDFA=<part>`, which writes level B).
// Other elements are kept as they are. An empty settings stream gives the defaults.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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
            string list = Path.GetTempFileName(), pdf = list + ".pdf";
            try
            {
                // tesseract reads a text file of image names as a list of pages and writes <base>.pdf.
                File.WriteAllLines(list, Enumerable.Range(1, document.PageCount).Select(n => document.GetPage(n).OutputFileName));
                string[] codes = Languages.Select(TesseractLanguage).ToArray();
                Run("tesseract", null, Quote(list) + " " + Quote(list) + (0 < codes.Length ? " -l " + string.Join("+", codes) : "") + " pdf");
                File.Delete(outputFile);
                Match part = Regex.Match(Compliance, "^PCM_Pdfa_([1-3])");
                if (!part.Success) File.Move(pdf, outputFile);
                // Run in Ghostscript's profile folder: its PDFA_def.ps reads srgb.icc from there.
                else Run("gs", "/usr/share/color/icc/ghostscript", "-dPDFA=" + part.Groups[1].Value + " -dBATCH -dNOPAUSE -dQUIET -sDEVICE=pdfwrite" +
                    " -dPDFACompatibilityPolicy=1 -sColorConversionStrategy=RGB --permit-file-read=srgb.icc -sOutputFile=" + Quote(Path.GetFullPath(outputFile)) + " PDFA_def.ps " + Quote(pdf));
            }
            finally
            {
                File.Delete(list);
                File.Delete(pdf);
            }
        }

        /// <summary>An English language name ("German") gives its ISO 639-2 code ("deu"), as tesseract names its data; anything else is taken as a code.</summary>
        private static string TesseractLanguage(string name)
        {
            CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(c => c.EnglishName == name);
            return culture == null ? name : culture.ThreeLetterISOLanguageName;
        }

        private static string Quote(string path) { return "\"" + path + "\""; }

        private static void Run(string program, string folder, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (folder != null) info.WorkingDirectory = folder;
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
}
