/*
 * Collects text in memory and writes it to a new file when disposed or closed. Save creates the
 * folder and writes every appended string, in order, in the chosen encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  internal class TxtCustomDoc : IDisposable
  {
    internal enum Encoding
    {
      ASCII,
      UTF8,
      UTF16,
    }

    private readonly string m_FileName;
    private readonly Encoding m_Encoding;
    private readonly List<string> m_Lines;

    internal TxtCustomDoc(string fileName, Encoding encoding)
    {
      m_FileName = fileName;
      m_Encoding = encoding;
      m_Lines = new List<string>();
    }

    internal void Save()
    {
      Directory.CreateDirectory(Path.GetDirectoryName(m_FileName));
      // FileMode.CreateNew throws IOException if the file already exists, so a document is saved
      // to a given name only once.
      using (Stream stream = new FileStream(m_FileName, FileMode.CreateNew))
      {
        // UTF16 maps to System.Text.Encoding.Unicode, which is UTF-16 little-endian.
        using (StreamWriter sw = new StreamWriter(stream, 
          Encoding.ASCII == m_Encoding ? System.Text.Encoding.ASCII :
          (Encoding.UTF8 == m_Encoding ? System.Text.Encoding.UTF8 :
          System.Text.Encoding.Unicode)))
        {
          foreach (string line in m_Lines)
          {
            // Strings are written with no separator, so the caller must append its own line
            // breaks.
            sw.Write(line);
          }
        }
      }
    }

    internal void Append(string value)
    {
      m_Lines.Add(value);
    }

    #region IDisposable Members

    bool disposed;

    ~TxtCustomDoc()
    {
      // The finalizer passes false, so an undisposed document is never written.
      Dispose(false);
    }

    public void Close()
    {
      Dispose();
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only an explicit Dispose or Close saves, and the disposed flag makes later calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          Save();
        }
        disposed = true;
      }
    }

    #endregion

  }
}
