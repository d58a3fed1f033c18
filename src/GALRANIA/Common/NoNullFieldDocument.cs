/*
 * Wraps a host document, passing numbers, dates, labels and ids through unchanged. Its pages are
 * fetched once when the wrapper is built, so PageCount and GetPage read that array rather than the
 * wrapped document.
 */
using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  /// <summary>
  /// IDocument decorator that converts null property values to string.Empty.
  /// </summary>
  internal class NoNullFieldDocument : IDocument
  {
    private readonly IDocument m_Document;
    private readonly IPage[] m_Page;

    internal NoNullFieldDocument(IDocument document)
    {
      m_Document = document;

      // Host pages are numbered from 1, so slot i holds page i + 1; a change in the wrapped page
      // count after this is not seen.
      m_Page = new IPage[document.PageCount];
      for (int i = 0; i < m_Page.Length; i++)
      {
        m_Page[i] = document.GetPage(i + 1);
      }
    }

    #region IDocument Members

    public int Number
    {
      get
      {
        return m_Document.Number;
      }
    }

    public System.DateTime CreationDateTime
    {
      get
      {
        return m_Document.CreationDateTime;
      }
    }

    public int IndexDataCount
    {
      get
      {
        return m_Document.IndexDataCount;
      }
    }

    public System.Guid GetIndexDataId(int position)
    {
      return m_Document.GetIndexDataId(position);
    }

    public string GetIndexDataLabel(int position)
    {
      return m_Document.GetIndexDataLabel(position);
    }

    public string GetIndexDataValue(int position)
    {
      return m_Document.GetIndexDataValue(position) ?? string.Empty;
    }

    public string GetIndexDataValue(string label)
    {
      return m_Document.GetIndexDataValue(label) ?? string.Empty;
    }

    public int PageCount
    {
      get
      {
        return m_Page.Length;
      }
    }

    public IPage GetPage(int pageNumber)
    {
      // pageNumber is 1-based like the host's; 0 or a number beyond the count throws
      // IndexOutOfRangeException.
      return m_Page[pageNumber - 1];
    }

    #endregion

  }
}
