/*
 * Reads the host's application profile XML for the theme name, preferring the running host
 * window's current theme. Each use of Instance reloads and reparses the file, and throws if the
 * root element is not SerializedRoot.
 */
using System;
using System.Xml;

namespace GALRANIA.Common
{
  internal class AppProfileSettings
  {
    private readonly string m_ThemeName = string.Empty;

    internal string ThemeName
    {
      get
      {
        // No host main window gives null, which throws here, so the profile's theme name is
        // returned instead.
        try
        {
          return Utilities.KofaxExpressMainWindow().ThemesManager.CurrentTheme.Name;
        }
        catch (Exception)
        {
          return m_ThemeName;
        }
      }
    }

    internal static AppProfileSettings Instance
    {
      get
      {
        XmlDocument doc = new XmlDocument();
        doc.Load(Utilities.GetSpecialName(
          Utilities.SpecialName.ExpressAppProfileName, string.Empty));
        XmlNode root = doc.DocumentElement;
        if (root == null || "SerializedRoot" != root.Name)
        {
          throw new Exception("Application profile: Unexpected format.");
        }
        return new AppProfileSettings(root.SelectSingleNode("AppSettings/Members"));
      }
    }

    private AppProfileSettings(XmlNode members)
    {
      m_ThemeName = members.SelectSingleNode("ThemeName").InnerText;
    }
  }
}
