/*
 * Presents a source page whose image lives in another file. The number, sheet number and creation
 * time are read from the source page on each call, OutputFileName is the new file, and Properties
 * is fixed when the wrapper is built.
 */
using System.Collections.Generic;
using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  /// <summary>
  /// A page whose image is another file; everything else, Properties included, is the source
  /// page's.
  /// </summary>
  internal class ImageFilePage : IPageEx
  {
    private readonly IPage m_Page;
    private readonly string m_OutputFileName;
    private readonly IDictionary<string, string> m_Properties;

    internal ImageFilePage(IPage page, string outputFileName)
    {
      m_Page = page;
      m_OutputFileName = outputFileName;
      IPageEx pageEx = page as IPageEx;
      // The source page's dictionary is fetched once, here. A source page that isn't IPageEx gets
      // a fresh empty dictionary that belongs to this wrapper alone, so entries added to it reach
      // no other page.
      m_Properties = pageEx != null ? pageEx.Properties : new Dictionary<string, string>();
    }

    #region IPage Members

    public int Number
    {
      get
      {
        return m_Page.Number;
      }
    }

    public int SheetNumber
    {
      get
      {
        return m_Page.SheetNumber;
      }
    }

    public System.DateTime CreationDateTime
    {
      get
      {
        return m_Page.CreationDateTime;
      }
    }

    public string OutputFileName
    {
      get
      {
        return m_OutputFileName;
      }
    }

    #endregion

    #region IPageEx Members

    public IDictionary<string, string> Properties
    {
      get
      {
        return m_Properties;
      }
    }

    #endregion

  }
}
