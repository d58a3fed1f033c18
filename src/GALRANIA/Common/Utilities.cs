using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  /// <summary>
  /// Helpers shared by the export connector: special folders, temp names, host facts and
  /// settings transfer.
  /// </summary>
  internal static class Utilities
  {
    internal enum SpecialName
    {
      ExpressAppProfileName,
      ExportTempDirectory,
      ShortPathName,
      ExportLogDirectory,
      ExpressExportersDirectory,
    }

    #region Folders and files

    /// <summary>
    /// ExportTempDirectory and ExportLogDirectory take the connector's string id as arg and are
    /// created; ShortPathName takes a path; the other names ignore arg.
    /// </summary>
    internal static string GetSpecialName(SpecialName name, string arg)
    {
      switch (name)
      {
        case SpecialName.ExpressAppProfileName:
          return Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Kofax Express"), "AppProfile.xml");
        case SpecialName.ExportTempDirectory:
          return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), arg)).FullName;
        case SpecialName.ShortPathName:
          return ShortPathName(arg);
        case SpecialName.ExportLogDirectory:
          return Directory.CreateDirectory(Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), arg),
            "Log")).FullName;
        case SpecialName.ExpressExportersDirectory:
          // The host's exporters sit in the Exporters folder of the host's install folder.
          return Path.Combine(Path.GetDirectoryName(typeof(IApplication).Assembly.Location),
            "Exporters");
      }
      throw new ArgumentOutOfRangeException("name");
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetShortPathName(string longPath, StringBuilder shortPath, int size);

    /// <summary>
    /// Only Windows has short names; elsewhere, or when the system gives none, the path is kept.
    /// </summary>
    private static string ShortPathName(string path)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
      {
        StringBuilder shortPath = new StringBuilder(1024);
        if (0 < GetShortPathName(path, shortPath, shortPath.Capacity))
        {
          return shortPath.ToString();
        }
      }
      return path;
    }

    /// <summary>
    /// Deletes the directory with all it holds. A missing or locked directory is left as it is.
    /// </summary>
    internal static void DeleteDirectory(string path)
    {
      try
      {
        if (Directory.Exists(path))
        {
          Directory.Delete(path, true);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Called in finally blocks, so a missing or locked file never throws.
    /// </summary>
    internal static void DeleteFile(string fileName)
    {
      try
      {
        if (File.Exists(fileName))
        {
          File.Delete(fileName);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// The number names the file and is advanced past every name taken, so no name is given
    /// twice. The extension includes its dot.
    /// </summary>
    internal static string GetTempFileName(string directory, ref int number, string extension)
    {
      string fileName;
      do
      {
        fileName = Path.Combine(directory,
          number.ToString(CultureInfo.InvariantCulture) + extension);
        number++;
      } while (File.Exists(fileName) || Directory.Exists(fileName));
      return fileName;
    }

    #endregion

    #region Values

    internal static string GetValue(IList<string> values, int index)
    {
      if (null == values || 0 > index || index >= values.Count || null == values[index])
      {
        return string.Empty;
      }
      return values[index];
    }

    internal static string UserName
    {
      get
      {
        return Environment.UserName;
      }
    }

    internal static string ComputerName
    {
      get
      {
        return Environment.MachineName;
      }
    }

    /// <summary>
    /// Pages of every document of the batch.
    /// </summary>
    internal static int BatchPageCount(IBatch batch)
    {
      int count = 0;
      for (int documentNumber = 1; documentNumber <= batch.DocumentCount; documentNumber++)
      {
        count += batch.GetDocument(documentNumber).PageCount;
      }
      return count;
    }

    /// <summary>
    /// Sheets of every document of the batch: the pages of one sheet (front and back) count once.
    /// </summary>
    internal static int BatchSheetCount(IBatch batch)
    {
      int count = 0;
      for (int documentNumber = 1; documentNumber <= batch.DocumentCount; documentNumber++)
      {
        IDocument document = batch.GetDocument(documentNumber);
        List<int> sheets = new List<int>();
        for (int pageNumber = 1; pageNumber <= document.PageCount; pageNumber++)
        {
          int sheet = document.GetPage(pageNumber).SheetNumber;
          if (!sheets.Contains(sheet))
          {
            sheets.Add(sheet);
          }
        }
        count += sheets.Count;
      }
      return count;
    }

    #endregion

    #region Host

    /// <summary>
    /// The host's version as "major.minor", read from its API assembly.
    /// </summary>
    internal static string ExpressVer()
    {
      Version version = typeof(IApplication).Assembly.GetName().Version;
      return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Minor);
    }

    internal static bool IsExpectedKofaxExpressVersion()
    {
      string version = ExpressVer();
      return "3.1" == version || "3.2" == version;
    }

    /// <summary>
    /// The host's main window when it runs in this process, otherwise null.
    /// </summary>
    internal static MainForm.MainWindow KofaxExpressMainWindow()
    {
      foreach (Form form in Application.OpenForms)
      {
        MainForm.MainWindow mainWindow = form as MainForm.MainWindow;
        if (null != mainWindow)
        {
          return mainWindow;
        }
      }
      return null;
    }

    /// <summary>
    /// Message boxes shown later use this skin.
    /// </summary>
    internal static void SetThemeName(string themeName)
    {
      DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = themeName;
    }

    /// <summary>
    /// The ID shown in the activation dialog: a digest of the host's serial number and licence
    /// level, as five groups of four characters.
    /// </summary>
    internal static string ExpressId(string serialNumber, int licenseLevel)
    {
      if (string.IsNullOrEmpty(serialNumber) || string.IsNullOrEmpty(serialNumber.Trim()))
      {
        throw new Exception("No Express ID: Kofax Express has no serial number.");
      }
      byte[] digest;
      using (SHA256 sha = SHA256.Create())
      {
        digest = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Format(CultureInfo.InvariantCulture,
          "{0}|{1}", serialNumber.Trim().ToUpperInvariant(), licenseLevel)));
      }
      const string digits = "0123456789ABCDEFGHJKLMNPQRSTUVWXYZ";
      StringBuilder id = new StringBuilder();
      for (int i = 0; i < 20; i++)
      {
        if (0 < i && 0 == i % 4)
        {
          id.Append('-');
        }
        id.Append(digits[digest[i] % digits.Length]);
      }
      return id.ToString();
    }

    internal static string GetAssemblyVersion(Type type)
    {
      return type.Assembly.GetName().Version.ToString();
    }

    #endregion

    #region Settings transfer

    /// <summary>
    /// The clipboard holds the settings as text: the type id, then the serialized bytes in
    /// base 64.
    /// </summary>
    internal static void ToClipboard(ISerializable settings)
    {
      using (MemoryStream stream = new MemoryStream())
      {
        settings.Serialize(new Serializer(stream));
        Clipboard.SetText(settings.TypeId.ToString("B") + Convert.ToBase64String(stream.ToArray()));
      }
    }

    /// <summary>
    /// Null when the clipboard holds no settings of the prototype's type; otherwise the
    /// prototype, loaded from the clipboard.
    /// </summary>
    internal static ISerializable FromClipboard(ISerializable prototype)
    {
      try
      {
        string prefix = prototype.TypeId.ToString("B");
        string text = Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty;
        if (text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        {
          using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(text.Substring(prefix.Length))))
          {
            return prototype.Deserialize(new Deserializer(stream));
          }
        }
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>
    /// The host exporter's own settings, as its SerializeSettings writes them.
    /// </summary>
    internal static byte[] SerializeExporter(IExporter exporter)
    {
      using (MemoryStream stream = new MemoryStream())
      {
        exporter.SerializeSettings(stream);
        return stream.ToArray();
      }
    }

    internal static void DeserializeExporter(IExporter exporter, byte[] settings)
    {
      using (MemoryStream stream = new MemoryStream(settings))
      {
        exporter.DeserializeSettings(stream);
      }
    }

    #endregion
  }
}
