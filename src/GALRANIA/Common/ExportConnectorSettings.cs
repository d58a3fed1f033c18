using System;
using System.IO;

namespace GALRANIA.Common
{
  /// <summary>
  /// The connector's licence state. No activation code is ever accepted: the algorithm that
  /// tells a valid code is not part of this source, so Load refuses every code, nothing reports
  /// activated, and the connector runs in demonstration mode.
  /// </summary>
  internal class ExportConnectorSettings
  {
    private readonly string m_FileName;
    private readonly string m_ExpressId;
    private string m_ActivationCode;

    /// <summary>
    /// Set by CreateInstance; null before.
    /// </summary>
    internal static ExportConnectorSettings Instance { get; private set; }

    /// <summary>
    /// Raised when a code is accepted, or when an accepted code expires: never, as no code is
    /// accepted.
    /// </summary>
    internal static event EventHandler Activated;
    internal static event EventHandler Expired;

    /// <summary>
    /// Reads the state saved for the connector named stringId, for the host's serial number and
    /// licence level.
    /// </summary>
    internal static void CreateInstance(string stringId, string serialNumber, int licenseLevel)
    {
      Instance = new ExportConnectorSettings(stringId, serialNumber, licenseLevel);
    }

    private ExportConnectorSettings(string stringId, string serialNumber, int licenseLevel)
    {
      m_FileName = Path.Combine(Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), stringId),
        "Activation.txt");
      try
      {
        m_ExpressId = Utilities.ExpressId(serialNumber, licenseLevel);
      }
      catch (Exception)
      {
        m_ExpressId = string.Empty;
      }
      m_ActivationCode = File.Exists(m_FileName) ? File.ReadAllText(m_FileName).Trim() : string.Empty;
    }

    /// <summary>
    /// The ID of the host's licence, empty when it can't be made.
    /// </summary>
    internal string ExpressId
    {
      get { return m_ExpressId; }
    }

    /// <summary>
    /// The host's licence gives an ID, so the activation dialog can be used.
    /// </summary>
    internal bool ExpressActivated
    {
      get { return !string.IsNullOrEmpty(m_ExpressId); }
    }

    /// <summary>
    /// The code saved last; it does not activate anything by itself.
    /// </summary>
    internal string ActivationCode
    {
      get { return m_ActivationCode; }
    }

    internal bool IsActivated
    {
      get { return false; }
    }

    /// <summary>
    /// A trial code would expire; none is accepted.
    /// </summary>
    internal bool IsExpiring
    {
      get { return false; }
    }

    internal bool IsExpired
    {
      get { return false; }
    }

    internal bool CheckActivated()
    {
      return IsActivated;
    }

    /// <summary>
    /// Refuses every code with a message for the user.
    /// </summary>
    internal void Load(string activationCode, string serialNumber, int licenseLevel)
    {
      Utilities.ExpressId(serialNumber, licenseLevel);
      throw new Exception(string.Format(
        "The activation code \"{0}\" can't be accepted. The export connector stays in demonstration mode.",
        (activationCode ?? string.Empty).Trim()));
    }

    internal void Save()
    {
      Directory.CreateDirectory(Path.GetDirectoryName(m_FileName));
      File.WriteAllText(m_FileName, m_ActivationCode);
    }
  }
}
