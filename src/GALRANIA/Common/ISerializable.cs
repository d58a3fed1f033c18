/*
 * Guid-identified, labelled object that writes itself to a Serializer and returns an instance from
 * a Deserializer.
 */
namespace GALRANIA.Common
{
  public interface ISerializable
  {
    System.Guid TypeId { get; }

    string Label { get; }

    GALRANIA.Common.ISerializable Deserialize(GALRANIA.Common.Deserializer reader);

    void Serialize(GALRANIA.Common.Serializer writer);
  }
}
