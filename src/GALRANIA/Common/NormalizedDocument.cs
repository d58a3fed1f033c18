using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  /// <summary>
  /// IDocument decorator that passes every page image through the host's file-type converter, so
  /// the exporters get each page as a TIFF (JPEG for colour and grey, CCITT G4 for black and
  /// white). Pages keep their numbers, dates and Properties; each converted page is a new file in
  /// the temp directory.
  /// </summary>
  internal class NormalizedDocument : IDocument
  {
    private readonly IDocument m_Document;
    private readonly IPage[] m_Page;

    internal NormalizedDocument(IPageOutputConverter fileTypeConverter, IDocument document)
    {
      m_Document = document;

      // Pages are converted once, 1-based from the source, and held for the wrapper's lifetime.
      m_Page = new IPage[document.PageCount];
      for (int i = 0; i < m_Page.Length; i++)
      {
        IPage page = document.GetPage(i + 1);
        string normalizedFileName = TempDirectory.NewShortFileName(".TIF");
        fileTypeConverter.Convert(page, normalizedFileName);
        m_Page[i] = new ImageFilePage(page, normalizedFileName);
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
