using System.IO;
using System.Security.Permissions;

namespace GALRANIA.Common
{
  /// <summary>
  /// Export connector temporary directory manager.
  /// </summary>
  internal class TempDirectory
  {
    /// <summary>
    /// All state is static and shared by every client in the process.
    /// </summary>
    private static readonly object NewInstanceLock = new object();
    private static int m_Clients = 0;
    private static string m_Path = string.Empty;
    private static string m_ShortPath = string.Empty;
    private static int m_FileNumber;

    #region Properties

    internal static string Path
    {
      get
      {
        return m_Path;
      }
    }

    internal static string ShortPath
    {
      get
      {
        return m_ShortPath;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Only the first Open sets the paths and seeds the file counter. Later calls just count
    /// clients, and their arguments are ignored until the count returns to zero.
    /// </summary>
    internal static void Open(string connectorStringId, int fileNumber)
    {
      // Critical section begin #1
      lock (NewInstanceLock)
      {
        if (string.IsNullOrEmpty(m_Path))
        {
          m_Clients = 0;

          m_Path = Utilities.GetSpecialName(
            Utilities.SpecialName.ExportTempDirectory, connectorStringId);

          m_ShortPath = Utilities.GetSpecialName(
            Utilities.SpecialName.ShortPathName, m_Path);

          m_FileNumber = fileNumber;
        }
        m_Clients++;
      }
      // Critical section end #1
    }

    /// <summary>
    /// Each Open needs one Close. The last one deletes the directory and resets the paths and
    /// counter. Close with no path set does nothing. Both run under the same lock.
    /// </summary>
    internal static void Close()
    {
      lock (NewInstanceLock)
      {
        if (!string.IsNullOrEmpty(m_Path))
        {
          if (0 == --m_Clients)
          {
            Utilities.DeleteDirectory(m_Path);

            m_Path = string.Empty;
            m_ShortPath = string.Empty;
            m_FileNumber = 0;
          }
        }
      }
    }

    /// <summary>
    /// Long and short names share one counter, passed by reference.
    /// </summary>
    internal static string NewFileName(string fileExtension)
    {
      return Utilities.GetTempFileName(m_Path, ref m_FileNumber, fileExtension);
    }

    internal static string NewShortFileName(string fileExtension)
    {
      return Utilities.GetTempFileName(m_ShortPath, ref m_FileNumber, fileExtension);
    }

    #endregion

  }
}
