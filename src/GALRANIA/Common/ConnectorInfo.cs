/*
 * Connector name and id that sort and display by name; CompareTo compares against the other
 * object's ToString text, culture-sensitively.
 */
using System;

namespace GALRANIA.Common
{
  internal class ConnectorInfo : IComparable
  {
    internal readonly string Name;
    internal readonly Guid Guid;

    internal ConnectorInfo(string name, Guid guid)
    {
      Name = name;
      Guid = guid;
    }

    public override string ToString()
    {
      return Name;
    }

    #region IComparable Members

    public int CompareTo(object obj)
    {
      return this.ToString().CompareTo(obj.ToString());
    }

    #endregion
  }
}
