using System;
using System.ComponentModel;

namespace GALRANIA.Common
{
  internal static class EnumExtension
  {
    /// <summary>
    /// The text of the value's Description attribute, else the value's name.
    /// </summary>
    internal static string GetDescription(this Enum value)
    {
      DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType()
        .GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
      return 0 < attributes.Length ? attributes[0].Description : value.ToString();
    }
  }
}
