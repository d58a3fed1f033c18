using System;
using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  /// <summary>
  /// IDocument decorator whose page images are new files in the temp directory, each written once
  /// from its source page by writePage; pages keep their numbers, dates and Properties, and the
  /// rest is the wrapped document's.
  /// </summary>
  internal abstract class ImageFileDocument : IDocument
  {
    private readonly IDocument m_Document;
    private readonly IPage[] m_Page;

    protected ImageFileDocument(IDocument document, Action<IPage, string> writePage)
    {
      m_Document = document;

      // Pages are written once, 1-based from the source, and held for the wrapper's lifetime.
      m_Page = new IPage[document.PageCount];
      for (int i = 0; i < m_Page.Length; i++)
      {
        IPage page = document.GetPage(i + 1);
        string fileName = TempDirectory.NewShortFileName(".TIF");
        writePage(page, fileName);
        m_Page[i] = new ImageFilePage(page, fileName);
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
      return m_Document.GetIndexDataValue(position);
    }

    public string GetIndexDataValue(string label)
    {
      return m_Document.GetIndexDataValue(label);
    }

    public int PageCount
    {
      get
      {
        return m_Page.Length;
      }
    }

    /// <summary>
    /// pageNumber is 1-based, as in the wrapped document.
    /// </summary>
    public IPage GetPage(int pageNumber)
    {
      return m_Page[pageNumber - 1];
    }

    #endregion

  }
}
