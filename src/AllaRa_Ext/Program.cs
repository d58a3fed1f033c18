using System;
using System.IO;
using GALRANIA.Common.PdfLib;

namespace AllaRa_Ext
{
  /// <summary>
  /// Writes the text of each page of the PDF named by the argument to &lt;name&gt;._0000.TXT,
  /// &lt;name&gt;._0001.TXT, ... beside it, the way the full-text exporter reads a PDF in-process,
  /// and exits 0. Any failure exits 1.
  /// </summary>
  internal static class Program
  {
    private static int Main(string[] args)
    {
      // The full-text exporter passes the file name unquoted: where it holds spaces, it is all the arguments.
      string fileName = string.Join(" ", args);
      try
      {
        using (Pdf pdfFile = new Pdf(fileName))
        {
          for (int p = 0; p < pdfFile.PageCount; p++)
          {
            using (StreamWriter sw = new StreamWriter(Path.ChangeExtension(fileName, string.Format("_{0:D4}.TXT", p))))
            {
              foreach (Paragraph paragraph in pdfFile.ReadPageText(p, true))
              {
                foreach (string line in paragraph.Text)
                {
                  sw.WriteLine(line);
                }
              }
            }
          }
        }
        return 0;
      }
      catch (Exception ex)
      {
        Console.Error.WriteLine(ex.Message);
        return 1;
      }
    }
  }
}
