using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace GALRANIA.Common
{
  /// <summary>
  /// Delimited text file, one record per line. Records are collected in memory and the file is
  /// written only on Dispose or Close.
  /// </summary>
  internal class TxtDoc : IDisposable
  {
    internal enum Encoding
    {
      [Description("ASCII")]
      ASCII,
      [Description("UTF-8")]
      UTF8,
      [Description("UTF-16 / Unicode")]
      UTF16,
    }

    private readonly string m_FileName;
    private readonly Encoding m_Encoding;
    private readonly string m_Delimiter;
    private readonly bool m_Quote;
    private readonly StringBuilder m_Text;

    internal TxtDoc(string fileName, Encoding encoding, string delimiter, bool quote)
    {
      m_FileName = fileName;
      m_Encoding = encoding;
      m_Delimiter = delimiter;
      m_Quote = quote;
      m_Text = new StringBuilder();
    }

    /// <summary>
    /// One record: the fields joined by the delimiter and ended by CR LF. With quote, each field
    /// is put in double quotes and a quote inside it is doubled.
    /// </summary>
    internal void Append(List<string> fields)
    {
      for (int i = 0; i < fields.Count; i++)
      {
        if (0 < i)
        {
          m_Text.Append(m_Delimiter);
        }
        string field = fields[i] ?? string.Empty;
        m_Text.Append(m_Quote ? "\"" + field.Replace("\"", "\"\"") + "\"" : field);
      }
      m_Text.Append("\r\n");
    }

    private void Save()
    {
      Directory.CreateDirectory(Path.GetDirectoryName(m_FileName));
      // UTF8 writes a byte-order mark; UTF16 is little-endian Unicode.
      File.WriteAllText(m_FileName, m_Text.ToString(),
        Encoding.ASCII == m_Encoding ? System.Text.Encoding.ASCII :
        (Encoding.UTF8 == m_Encoding ? System.Text.Encoding.UTF8 :
        System.Text.Encoding.Unicode));
    }

    #region IDisposable Members

    bool disposed;

    public void Close()
    {
      Dispose();
    }

    public void Dispose()
    {
      // Written once, however often it is closed.
      if (!disposed)
      {
        disposed = true;
        Save();
      }
    }

    #endregion

  }
}
