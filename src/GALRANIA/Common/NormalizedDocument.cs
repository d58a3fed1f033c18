using Kofax.Eclipse.Base;

namespace GALRANIA.Common
{
  /// <summary>
  /// IDocument decorator that passes every page image through the host's file-type converter, so
  /// the exporters get each page as a TIFF (JPEG for colour and grey, CCITT G4 for black and
  /// white).
  /// </summary>
  internal class NormalizedDocument : ImageFileDocument
  {
    internal NormalizedDocument(IPageOutputConverter fileTypeConverter, IDocument document)
      : base(document, fileTypeConverter.Convert)
    {
    }
  }
}
