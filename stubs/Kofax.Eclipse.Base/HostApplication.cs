// Stand-in for the capture host's application object: the host's own licence data (which the
// connector only passes on) and the host's profile XML, which the host keeps in the user's
// local application data and the connector reads the theme name from.
using System;
using System.IO;
using System.Xml;

namespace Kofax.Eclipse.Base
{
    public class HostApplication : IApplication
    {
        /// <summary>Creates the host's profile (theme "DevExpress Style") where there is none yet.</summary>
        public HostApplication(string serialNumber, int licenseLevel)
        {
            SerialNumber = serialNumber;
            LicenseLevel = licenseLevel;
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Kofax Express", "AppProfile.xml");
            if (File.Exists(profile)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(profile));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<SerializedRoot><AppSettings><Members><ThemeName>DevExpress Style</ThemeName></Members></AppSettings></SerializedRoot>");
            doc.Save(profile);
        }

        public string SerialNumber { get; }
        public int LicenseLevel { get; }
    }
}
