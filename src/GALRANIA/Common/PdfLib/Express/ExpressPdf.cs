/*
 * Builds the OCR export settings XML for PDF output. AvailableLanguages picks a settings document
 * from embedded resources by the version reported by Utilities.ExpressVer and the current thread's
 * culture, then reads each language entry into an OcrLanguage. Serialize calls AvailableLanguages,
 * keeps only the languages whose Id the caller requested, and writes them with fixed OCR and
 * quality settings into a new document returned as bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

namespace GALRANIA.Common.PdfLib.Express {
    internal class ExpressPdf {

        internal static Guid Id {
            get { return new Guid("{2B1F36CB-D295-45C4-85CB-11D743DFDBE4}"); }
        }

        /// <summary>
        /// Any exception, such as bad XML or a missing InternalName or DisplayName node, is
        /// swallowed. The result then holds whatever languages were added before the failure,
        /// possibly none.
        /// </summary>
        internal static OcrLanguage[] AvailableLanguages() {
            List<OcrLanguage> res = new List<OcrLanguage>();
            try {
                XmlDocument xmlDoc = new XmlDocument();

                var culture = Thread.CurrentThread.CurrentCulture;
                var ver31 = "3.1" == Utilities.ExpressVer();

                // With culture "de" and version "3.1" the key is "PDFExportSettings_3_1_de". Any
                // version string other than "3.1" selects the 3_2 family.
                string content = Resource.ResourceManager.GetString(
                    string.Format(ver31 ? "PDFExportSettings_3_1_{0}" : "PDFExportSettings_3_2_{0}",
                        culture.TwoLetterISOLanguageName), Resource.Culture);

                // A culture without a localized resource returns null here, so the neutral
                // resource for the same version is used instead.
                if (string.IsNullOrEmpty(content)) {
                    content = ver31 ? Resource.PDFExportSettings_3_1 : Resource.PDFExportSettings_3_2;
                }

                xmlDoc.Load(new StringReader(content));
                foreach (
                    XmlNode lang in xmlDoc.DocumentElement.SelectNodes("SelectedLanguages/LanguageSettings")) {
                    res.Add(new OcrLanguage(
                        lang.SelectSingleNode("InternalName").InnerText,
                        lang.SelectSingleNode("DisplayName").InnerText));
                }
            } catch (Exception) {
            }
            return res.ToArray();
        }

        /// <summary>
        /// Languages are written in AvailableLanguages order, not the caller's order. Ids not
        /// offered there are dropped, and a duplicated id still yields one entry.
        /// </summary>
        internal static byte[] Serialize(List<string> ocrLanguages, bool ocrFastMode) {

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));

            XmlNode exportSettings = xmlDoc.AppendChild(xmlDoc.CreateElement("PDFExportSettings"));
            exportSettings.AppendChild(xmlDoc.CreateElement("SupportOCR")).InnerText = "true";
            exportSettings.AppendChild(xmlDoc.CreateElement("SupportSuperCompression")).InnerText = "false";
            XmlNode selectedLanguages = exportSettings.AppendChild(xmlDoc.CreateElement("SelectedLanguages"));
            foreach (var lang in AvailableLanguages()) {
                // List.IndexOf uses default string equality, so ids must match exactly, including
                // case.
                if (-1 < ocrLanguages.IndexOf(lang.Id)) {
                    XmlNode langSettings = selectedLanguages.AppendChild(xmlDoc.CreateElement("LanguageSettings"));
                    langSettings.AppendChild(xmlDoc.CreateElement("InternalName")).InnerText = lang.Id;
                    langSettings.AppendChild(xmlDoc.CreateElement("DisplayName")).InnerText = lang.Label;
                }
            }
            exportSettings.AppendChild(xmlDoc.CreateElement("FastMode")).InnerText = ocrFastMode ? "true" : "false";
            exportSettings.AppendChild(xmlDoc.CreateElement("DetectPicture")).InnerText = "false";
            exportSettings.AppendChild(xmlDoc.CreateElement("SnapToWhite")).InnerText = "true";
            exportSettings.AppendChild(xmlDoc.CreateElement("TextQuality")).InnerText = "3";
            exportSettings.AppendChild(xmlDoc.CreateElement("PictureQuality")).InnerText = "3";
            exportSettings.AppendChild(xmlDoc.CreateElement("BackgroundQuality")).InnerText = "5";
            exportSettings.AppendChild(xmlDoc.CreateElement("ImageOverText")).InnerText = "true";

            // Every version other than "3.1" gets these two extra elements.
            if ("3.1" != Utilities.ExpressVer()) {
                // Since 3.2
                exportSettings.AppendChild(xmlDoc.CreateElement("PDFACompliance")).InnerText = "PCM_Pdfa_1a";
                exportSettings.AppendChild(xmlDoc.CreateElement("PictureFormat")).InnerText = "JPEG";
            }

            // ToArray returns all bytes written by Save, including the XML declaration.
            using (var ms = new MemoryStream()) {
                xmlDoc.Save(ms);
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// ToString returns Label, so converting a language to a string shows its display name rather
    /// than its Id.
    /// </summary>
    internal class OcrLanguage {
        internal readonly string Id;
        internal readonly string Label;

        internal OcrLanguage(string id, string label) {
            Id = id;
            Label = label;
        }

        public override string ToString() {
            return Label;
        }
    }
}
