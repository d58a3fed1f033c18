using System.Collections.Generic;

namespace CB_ProductInfo
{
  /// <summary>
  /// Product information of a connector: each key names one piece of information, its value the
  /// strings that describe it.
  /// </summary>
  public interface ICbProductInfo
  {
    IDictionary<string, string[]> ProductInfos(IDictionary<string, string[]> parameters);
  }
}
