/*
 * Lists the two kinds of output an exporter produces: index or image.
 */
namespace AllaRa.CB_Exporter
{
  internal enum DataType
  {
    Index,
    Image,
  }
}
