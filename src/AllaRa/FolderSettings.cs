/*
 * Holds the connection, proxy and output-file options of an export destination and converts them
 * to and from a versioned binary stream. Serialize writes format 12: a leading version number,
 * then every field in a fixed order. Deserialize reads that number and picks a case that reads
 * exactly the fields that version wrote, filling the others with fixed values. Any exception while
 * reading, including an unknown version, resets every field to the defaults in the catch block, so
 * Deserialize returns this instead of throwing. Setup registers connector settings for the given
 * id and license data, then opens a modal setup dialog that receives this object and its exporter
 * settings dictionary.
 */
using System;
using System.Collections.Generic;
using Kofax.Eclipse.Base;
using GALRANIA.Common;

namespace AllaRa
{
  /// <summary>
  /// Fields are plain internal members with initializers. Only the fields that the matching
  /// Deserialize case reads are overwritten from a stream, and the catch block restores the same
  /// defaults. When a default changes, the initializer and the catch block should change together.
  /// </summary>
  internal class FolderSettings : ISerializable
  {
    /// <summary>
    /// A new Guid is parsed from the same literal on every access, so callers get equal values, not
    /// one cached instance.
    /// </summary>
    public Guid TypeId => new Guid("{52D53939-55E2-4aaa-88F5-C34B6D7AB25F}");
    public string Label => "Secure File Transfer";
    /// <summary>
    /// Stored as a bare int and cast back without a range check, so Batch=0, Document=1 and Page=2
    /// are part of the saved format. For example, a stored 2 reads back as Page. Reordering or
    /// inserting members would change the meaning of settings already saved.
    /// </summary>
    internal enum ImageLevel
    {
      Batch,
      Document,
      Page,
    };
    /// <summary>
    /// Document=0 and Page=1 are likewise stored as ints, but only from format 10 onward. Earlier
    /// formats get a fixed level instead.
    /// </summary>
    internal enum FullTextLevel
    {
      Document,
      Page,
    };

    internal string Host = string.Empty;
    /// <summary>
    /// Read only from format 8, where it sits between Host and Port. Deserialize sets it to 60
    /// before the switch, so older formats keep 60.
    /// </summary>
    internal int Timeout = 60;
    /// <summary>
    /// The initializer and the catch block both use 21. Every format version reads this value from
    /// the stream.
    /// </summary>
    internal int Port = 21;
    internal Destination.Protocol Protocol;
    /// <summary>
    /// A flags combination of three TLS versions, stored as one int from format 11 on. Deserialize
    /// does not set it before the switch, so reading formats 0 to 10 leaves whatever value the
    /// object already holds.
    /// </summary>
    internal Rebex.Net.TlsVersion SslAllowedVersions = Rebex.Net.TlsVersion.TLS10 | Rebex.Net.TlsVersion.TLS11 | Rebex.Net.TlsVersion.TLS12;
    internal string UserName = string.Empty;
    /// <summary>
    /// Read only in format 12, just before Password. It is not reset before the switch, so older
    /// formats keep the current value, which is true on a fresh instance.
    /// </summary>
    internal bool UsePassword = true;
    internal string Password = string.Empty;
    /// <summary>
    /// Read only in format 12, right after Password, and left untouched for older formats in the
    /// same way as UsePassword.
    /// </summary>
    internal string KeyFileName = string.Empty;
    /// <summary>
    /// Stored as an int from format 6 on. Before the switch it is set to 0, so older formats have
    /// no proxy type.
    /// </summary>
    internal int ProxyType = 0;
    internal string ProxyHost = string.Empty;
    /// <summary>
    /// The initializer here and the catch block use 0. Deserialize sets 8090 before the switch, so
    /// a format 0 to 5 stream ends with 8090.
    /// </summary>
    internal int ProxyPort = 0;
    internal string ProxyUserName = string.Empty;
    internal string ProxyPassword = string.Empty;
    internal bool HighSpeed = true;
    /// <summary>
    /// Read only from format 9, between HighSpeed and Log. It is set to false before the switch for
    /// older formats.
    /// </summary>
    internal bool NoList = false;
    internal bool Log = false;
    /// <summary>
    /// Read with ReadPath and written with WritePath, not with the plain string calls. The two must
    /// stay paired or the stream offsets go out of step.
    /// </summary>
    internal string ExportFolder = "/";
    internal bool DownloadFile = false;
    /// <summary>
    /// The initializer and the catch block use 1, but formats 0 to 3 set 0 explicitly. Format 4 and
    /// later read it as an int right after DownloadFile.
    /// </summary>
    internal int OverwriteMode = 1;
    internal bool ImageFileCreate = true;
    internal ImageLevel ImageFileLevel = ImageLevel.Document;
    /// <summary>
    /// Each output kind has a default file-type Guid taken from a fixed literal. The catch block
    /// repeats the same literals, so a failed read yields the same types as a fresh instance.
    /// </summary>
    internal Guid ImageFileType = new Guid("{C54A0141-B5B4-4b8f-A31B-3885473ABD94}");
    /// <summary>
    /// In a verbatim string each doubled quote is one quote character. The stored text is therefore
    /// &lt;BatchName&gt;"\"&lt;DocNumberWithZero[8]&gt;&lt;SequenceCounter&gt;&lt;FileTypeExtension&gt;,
    /// with a quoted backslash between the angle-bracket tokens. Serialize writes it unchanged.
    /// </summary>
    internal string ImageFileName = @"<BatchName>""\""<DocNumberWithZero[8]><SequenceCounter><FileTypeExtension>";
    internal bool BatchHeaderCreate = false;
    internal Guid BatchHeaderFileType = new Guid("{627137CD-E21B-497b-8A12-5A86FFC2AAAA}");
    /// <summary>
    /// Unlike the other name patterns, this one has no quoted backslash segment. Formats 0 and 1
    /// force this exact value after reading.
    /// </summary>
    internal string BatchHeaderFileName = @"<BatchName><FileTypeExtension>";
    internal bool BatchIndexCreate = false;
    internal Guid BatchIndexFileType = new Guid("{9F61814D-478A-4594-847B-791632769F9E}");
    internal string BatchIndexFileName = @"<BatchName>""\""<BatchName><FileTypeExtension>";
    internal bool DocumentIndexCreate = false;
    internal Guid DocumentIndexFileType = new Guid("{755D19D0-6A10-4205-9EB8-87AB0006B0DB}");
    internal string DocumentIndexFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
    internal bool FullTextCreate = false;
    /// <summary>
    /// The initializer says Page. Deserialize forces Document for formats 0 to 2 and Page for
    /// formats 3 to 9, and reads the level only from format 10.
    /// </summary>
    internal FullTextLevel FullTextFileLevel = FullTextLevel.Page;
    internal Guid FullTextFileType = new Guid("{8910D305-8B5F-49b4-9817-B93A6F1305DE}");
    /// <summary>
    /// The catch block uses a longer pattern that adds a second quoted backslash and
    /// &lt;DocImageNumber&gt;. A failed read therefore gives a different full-text name than a
    /// fresh instance.
    /// </summary>
    internal string FullTextFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
    /// <summary>
    /// Keyed by Guid with opaque byte arrays. Every format reads it last, replacing the whole
    /// dictionary object. Setup passes this same instance to the setup dialog.
    /// </summary>
    internal IDictionary<Guid, byte[]> ExporterSettings = new Dictionary<Guid, byte[]>();

    /// <summary>
    /// The first int selects one of thirteen layouts, 0 through 12. Each case reads its fields in
    /// the exact order that format wrote them, since the stream has no field tags. Fields a format
    /// lacks are set to fixed values, either before the switch or inside the case. Returns this so
    /// the call can be chained.
    /// </summary>
    public ISerializable Deserialize(Deserializer reader)
    {
      try
      {
        // These fields are missing from one or more older formats, so they are reset first rather
        // than left from an earlier state. For example, a format 5 stream ends with Timeout 60,
        // ProxyPort 8090, NoList false and ProxyType 0.
        Timeout = 60;
        ProxyType = 0;
        ProxyHost = string.Empty;
        // This is the pre-read value for ProxyPort, not the 0 used by the initializer and the
        // catch block.
        ProxyPort = 8090;
        ProxyUserName = string.Empty;
        ProxyPassword = string.Empty;
        NoList = false;
        // The leading version int decides the layout. Serialize always writes 12, so new saves
        // take the last case, and the other cases exist only to read older data.
        switch (reader.ReadInt32())
        {
          // Format 0 layout: Host, Port, Protocol, UserName and Password, then ExportFolder, then
          // the image, batch header, batch index and document index settings, then
          // ExporterSettings. Everything else gets fixed values.
          case 0:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              // Format 0 is the only layout that stores the password with ReadString. From format
              // 1 on the password is read with ReadPassword.
              Password = reader.ReadString();
              HighSpeed = true;
              Log = false;
              ExportFolder = reader.ReadPath();
              DownloadFile = false;
              // Formats 0 to 3 force 0 here, while a fresh instance holds 1.
              OverwriteMode = 0;
              // Formats 0 to 2 store no image create flag or level, so creation is on and the
              // level is Document.
              ImageFileCreate = true;
              ImageFileLevel = ImageLevel.Document;
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              // The stored name must still be read so the stream moves past it, even though it is
              // replaced further down for this format.
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              // Formats 0 to 2 store no full-text settings at all. Full text is off, and the type
              // and name are set from the same literals as the initializers.
              FullTextCreate = false;
              FullTextFileLevel = FullTextLevel.Document;
              FullTextFileType = new Guid("{8910D305-8B5F-49b4-9817-B93A6F1305DE}");
              FullTextFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
              // The dictionary is read before the name overrides below, so the order of reads
              // matches the stream.
              ExporterSettings = reader.ReadDicoGuidByteArray();
              // For formats 0 and 1 the three index and header names read above are discarded and
              // replaced with fixed patterns. Format 2 keeps the stored names.
              BatchHeaderFileName = "<BatchName><FileTypeExtension>";
              BatchIndexFileName = @"<BatchName>""\""<BatchName><FileTypeExtension>";
              DocumentIndexFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
            }
            break;
          // Format 1 has the same layout as format 0, except that Password is read with
          // ReadPassword.
          case 1:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              HighSpeed = true;
              Log = false;
              ExportFolder = reader.ReadPath();
              DownloadFile = false;
              OverwriteMode = 0;
              ImageFileCreate = true;
              ImageFileLevel = ImageLevel.Document;
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = false;
              FullTextFileLevel = FullTextLevel.Document;
              FullTextFileType = new Guid("{8910D305-8B5F-49b4-9817-B93A6F1305DE}");
              FullTextFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
              ExporterSettings = reader.ReadDicoGuidByteArray();
              BatchHeaderFileName = "<BatchName><FileTypeExtension>";
              BatchIndexFileName = @"<BatchName>""\""<BatchName><FileTypeExtension>";
              DocumentIndexFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
            }
            break;
          // Format 2 matches format 1 in field order. The difference is that the stored batch
          // header, batch index and document index names are kept, not overridden.
          case 2:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              HighSpeed = true;
              Log = false;
              ExportFolder = reader.ReadPath();
              DownloadFile = false;
              OverwriteMode = 0;
              ImageFileCreate = true;
              ImageFileLevel = ImageLevel.Document;
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = false;
              FullTextFileLevel = FullTextLevel.Document;
              FullTextFileType = new Guid("{8910D305-8B5F-49b4-9817-B93A6F1305DE}");
              FullTextFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 3 adds ImageFileCreate and ImageFileLevel before the image type, and
          // FullTextCreate, FullTextFileType and FullTextFileName before the dictionary. The
          // full-text level itself is still not stored.
          case 3:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              HighSpeed = true;
              Log = false;
              ExportFolder = reader.ReadPath();
              DownloadFile = false;
              OverwriteMode = 0;
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              // For formats 3 to 9 the level is fixed at Page, whereas formats 0 to 2 use
              // Document.
              FullTextFileLevel = FullTextLevel.Page;
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 4 inserts DownloadFile and OverwriteMode right after ExportFolder. These are
          // the first formats that read them instead of fixing them at false and 0.
          case 4:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              HighSpeed = true;
              Log = false;
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = FullTextLevel.Page;
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 5 stores the Log flag, read just before ExportFolder.
          case 5:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              HighSpeed = true;
              // In formats 0 to 4 this position holds no value and Log is forced to false.
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = FullTextLevel.Page;
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 6 inserts a five-field proxy block after Password: type, host, port, user name
          // and password. The proxy password also goes through ReadPassword.
          case 6:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              ProxyType = reader.ReadInt32();
              ProxyHost = reader.ReadString();
              ProxyPort = reader.ReadInt32();
              ProxyUserName = reader.ReadString();
              ProxyPassword = reader.ReadPassword();
              HighSpeed = true;
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = FullTextLevel.Page;
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 7 stores HighSpeed between the proxy block and Log. Earlier formats force it to
          // true.
          case 7:
            {
              Host = reader.ReadString();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              ProxyType = reader.ReadInt32();
              ProxyHost = reader.ReadString();
              ProxyPort = reader.ReadInt32();
              ProxyUserName = reader.ReadString();
              ProxyPassword = reader.ReadPassword();
              HighSpeed = reader.ReadBoolean();
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = FullTextLevel.Page;
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 8 stores Timeout directly after Host, so Port moves one int further into the
          // stream.
          case 8:
            {
              Host = reader.ReadString();
              Timeout = reader.ReadInt32();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              ProxyType = reader.ReadInt32();
              ProxyHost = reader.ReadString();
              ProxyPort = reader.ReadInt32();
              ProxyUserName = reader.ReadString();
              ProxyPassword = reader.ReadPassword();
              HighSpeed = reader.ReadBoolean();
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = FullTextLevel.Page;
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 9 stores NoList between HighSpeed and Log.
          case 9:
            {
              Host = reader.ReadString();
              Timeout = reader.ReadInt32();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              ProxyType = reader.ReadInt32();
              ProxyHost = reader.ReadString();
              ProxyPort = reader.ReadInt32();
              ProxyUserName = reader.ReadString();
              ProxyPassword = reader.ReadPassword();
              HighSpeed = reader.ReadBoolean();
              NoList = reader.ReadBoolean();
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = FullTextLevel.Page;
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 10 is the first to read FullTextFileLevel, placed right after FullTextCreate.
          case 10:
            {
              Host = reader.ReadString();
              Timeout = reader.ReadInt32();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              ProxyType = reader.ReadInt32();
              ProxyHost = reader.ReadString();
              ProxyPort = reader.ReadInt32();
              ProxyUserName = reader.ReadString();
              ProxyPassword = reader.ReadPassword();
              HighSpeed = reader.ReadBoolean();
              NoList = reader.ReadBoolean();
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              // The int is cast to the enum without checking it, so a value of 1 means Page and 0
              // means Document.
              FullTextFileLevel = (FullTextLevel)reader.ReadInt32();
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 11 stores SslAllowedVersions as an int right after Protocol.
          case 11:
            {
              Host = reader.ReadString();
              Timeout = reader.ReadInt32();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              SslAllowedVersions = (Rebex.Net.TlsVersion)reader.ReadInt32();
              UserName = reader.ReadString();
              Password = reader.ReadPassword();
              ProxyType = reader.ReadInt32();
              ProxyHost = reader.ReadString();
              ProxyPort = reader.ReadInt32();
              ProxyUserName = reader.ReadString();
              ProxyPassword = reader.ReadPassword();
              HighSpeed = reader.ReadBoolean();
              NoList = reader.ReadBoolean();
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = (FullTextLevel)reader.ReadInt32();
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Format 12 adds UsePassword before Password and KeyFileName after it. This case must
          // mirror Serialize exactly, since Serialize writes version 12.
          case 12:
            {
              Host = reader.ReadString();
              Timeout = reader.ReadInt32();
              Port = reader.ReadInt32();
              Protocol = (Destination.Protocol)reader.ReadInt32();
              SslAllowedVersions = (Rebex.Net.TlsVersion)reader.ReadInt32();
              UserName = reader.ReadString();
              UsePassword = reader.ReadBoolean();
              Password = reader.ReadPassword();
              KeyFileName = reader.ReadString();
              ProxyType = reader.ReadInt32();
              ProxyHost = reader.ReadString();
              ProxyPort = reader.ReadInt32();
              ProxyUserName = reader.ReadString();
              ProxyPassword = reader.ReadPassword();
              HighSpeed = reader.ReadBoolean();
              NoList = reader.ReadBoolean();
              Log = reader.ReadBoolean();
              ExportFolder = reader.ReadPath();
              DownloadFile = reader.ReadBoolean();
              OverwriteMode = reader.ReadInt32();
              ImageFileCreate = reader.ReadBoolean();
              ImageFileLevel = (ImageLevel)reader.ReadInt32();
              ImageFileType = reader.ReadGuid();
              ImageFileName = reader.ReadString();
              BatchHeaderCreate = reader.ReadBoolean();
              BatchHeaderFileType = reader.ReadGuid();
              BatchHeaderFileName = reader.ReadString();
              BatchIndexCreate = reader.ReadBoolean();
              BatchIndexFileType = reader.ReadGuid();
              BatchIndexFileName = reader.ReadString();
              DocumentIndexCreate = reader.ReadBoolean();
              DocumentIndexFileType = reader.ReadGuid();
              DocumentIndexFileName = reader.ReadString();
              FullTextCreate = reader.ReadBoolean();
              FullTextFileLevel = (FullTextLevel)reader.ReadInt32();
              FullTextFileType = reader.ReadGuid();
              FullTextFileName = reader.ReadString();
              ExporterSettings = reader.ReadDicoGuidByteArray();
            }
            break;
          // Any version outside 0 to 12, including a newer one, ends up in the catch below. Such
          // data therefore loads as defaults instead of surfacing an error.
          default:
            throw new Exception("Deserialization: Unexpected version.");
        }
      }
      catch (Exception)
      {
        // Also reached when a read fails partway through a valid case. Every field is reassigned
        // here, so no partly read value survives.
        Host = string.Empty;
        Timeout = 60;
        Port = 21;
        Protocol = Destination.Protocol.Ftp;
        // Unlike the pre-switch block, this sets SslAllowedVersions, UsePassword and KeyFileName
        // too.
        SslAllowedVersions = Rebex.Net.TlsVersion.TLS10 | Rebex.Net.TlsVersion.TLS11 | Rebex.Net.TlsVersion.TLS12;
        UserName = string.Empty;
        UsePassword = true;
        Password = string.Empty;
        KeyFileName = string.Empty;
        ProxyType = 0;
        ProxyHost = string.Empty;
        // The catch block uses 0, not the 8090 set before the switch.
        ProxyPort = 0;
        ProxyUserName = string.Empty;
        ProxyPassword = string.Empty;
        HighSpeed = true;
        NoList = false;
        Log = false;
        ExportFolder = "/";
        DownloadFile = false;
        OverwriteMode = 1;
        ImageFileCreate = true;
        ImageFileLevel = ImageLevel.Document;
        ImageFileType = new Guid("{C54A0141-B5B4-4b8f-A31B-3885473ABD94}");
        ImageFileName = @"<BatchName>""\""<DocNumberWithZero[8]><SequenceCounter><FileTypeExtension>";
        BatchHeaderCreate = false;
        BatchHeaderFileType = new Guid("{627137CD-E21B-497b-8A12-5A86FFC2AAAA}");
        BatchHeaderFileName = "<BatchName><FileTypeExtension>";
        BatchIndexCreate = false;
        BatchIndexFileType = new Guid("{9F61814D-478A-4594-847B-791632769F9E}");
        BatchIndexFileName = @"<BatchName>""\""<BatchName><FileTypeExtension>";
        DocumentIndexCreate = false;
        DocumentIndexFileType = new Guid("{755D19D0-6A10-4205-9EB8-87AB0006B0DB}");
        DocumentIndexFileName = @"<BatchName>""\""<DocNumberWithZero[8]><FileTypeExtension>";
        FullTextCreate = false;
        FullTextFileLevel = FullTextLevel.Page;
        FullTextFileType = new Guid("{8910D305-8B5F-49b4-9817-B93A6F1305DE}");
        // This pattern adds "\"<DocImageNumber> compared with the field initializer.
        FullTextFileName = @"<BatchName>""\""<DocNumberWithZero[8]>""\""<DocImageNumber><FileTypeExtension>";
        // A new empty dictionary replaces any partly read one.
        ExporterSettings = new Dictionary<Guid, byte[]>();
      }
      // Reached on both success and failure. The caller cannot tell from the result whether
      // defaults were applied.
      return this;
    }

    /// <summary>
    /// Wraps the stream in a new Serializer and delegates to the writer overload below.
    /// </summary>
    internal void Serialize(string stringId, System.IO.Stream output)
    {
      Serialize(new Serializer(output));
    }
    /// <summary>
    /// Writes the newest layout, format 12. To add a field, bump this number, write the field here,
    /// and add a matching case to Deserialize while keeping the older cases unchanged.
    /// </summary>
    public void Serialize(Serializer writer)
    {
      // This must equal the case number in Deserialize whose read order matches the writes below.
      writer.Write(12);
      writer.Write(Host);
      writer.Write(Timeout);
      writer.Write(Port);
      // Enums are written as ints, matching the int casts on read.
      writer.Write((int)Protocol);
      writer.Write((int)SslAllowedVersions);
      writer.Write(UserName);
      writer.Write(UsePassword);
      // Passwords use WritePassword, which pairs with ReadPassword on read. Format 0 data, read
      // with ReadString, is never written again because saving always produces format 12.
      writer.WritePassword(Password);
      writer.Write(KeyFileName);
      writer.Write(ProxyType);
      writer.Write(ProxyHost);
      writer.Write(ProxyPort);
      writer.Write(ProxyUserName);
      writer.WritePassword(ProxyPassword);
      writer.Write(HighSpeed);
      writer.Write(NoList);
      writer.Write(Log);
      // WritePath pairs with ReadPath.
      writer.WritePath(ExportFolder);
      writer.Write(DownloadFile);
      writer.Write(OverwriteMode);
      writer.Write(ImageFileCreate);
      writer.Write((int)ImageFileLevel);
      writer.Write(ImageFileType);
      writer.Write(ImageFileName);
      writer.Write(BatchHeaderCreate);
      writer.Write(BatchHeaderFileType);
      writer.Write(BatchHeaderFileName);
      writer.Write(BatchIndexCreate);
      writer.Write(BatchIndexFileType);
      writer.Write(BatchIndexFileName);
      writer.Write(DocumentIndexCreate);
      writer.Write(DocumentIndexFileType);
      writer.Write(DocumentIndexFileName);
      writer.Write(FullTextCreate);
      // Stored as an int, so FullTextLevel members must keep their current order.
      writer.Write((int)FullTextFileLevel);
      writer.Write(FullTextFileType);
      writer.Write(FullTextFileName);
      // The cast selects the collection overload of Write. Its output is what
      // ReadDicoGuidByteArray reads back as the last field.
      writer.Write((ICollection<KeyValuePair<Guid, byte[]>>)ExporterSettings);
    }

    /// <summary>
    /// Runs two steps in order: it registers and saves connector settings, then shows the
    /// configuration dialog for this object.
    /// </summary>
    internal void Setup(string stringId, IList<IExporter> exporters, IJob job, IDictionary<string, string> releaseData, IApplication licenseData)
    {
      // Creates the shared connector settings from the id and the license serial number and level,
      // then saves them before the dialog opens.
      ExportConnectorSettings.CreateInstance(stringId, licenseData.SerialNumber, licenseData.LicenseLevel);
      ExportConnectorSettings.Instance.Save();

      // ShowDialog blocks until the dialog closes, and the using block disposes it afterward. The
      // dialog gets this object, the current Log flag and the ExporterSettings dictionary.
      using (var dialog = new Dialog.SetupDialog(this, Log, exporters, job, releaseData, licenseData, ExporterSettings))
        dialog.ShowDialog();
    }
  }
}
