/*
 * Stores the express-mode folder export settings as nested folder settings plus a map of
 * per-exporter byte blobs keyed by Guid. Serialize writes a version number, the folder settings,
 * then the map, and Deserialize must read them back in that same order.
 */
using System;
using System.Collections.Generic;
using GALRANIA.Common;

namespace AllaRa
{
    /// <summary>
    /// These are the settings for the folder exporter load in express mode.
    /// </summary>
    class SecureSettings : ISerializable
    {
        #region ISerializable members

        public Guid TypeId
        {
            get
            {
                return new Guid("{D8B32E5A-706C-449e-9C77-8372BCB1D4C0}");
            }
        }

        public string Label
        {
            get
            {
                return ("Secure Transfer");
            }
        }
        #endregion

        #region private/internal members
        internal FolderSettings BaseSettings = new FolderSettings();
        /// <summary>
        /// Each value is an opaque byte array held for the exporter whose Guid is the key.
        /// </summary>
        internal IDictionary<Guid, byte[]> ExpressExportersSettings = new Dictionary<Guid, byte[]>();
        #endregion

        /// <summary>
        /// Deserialize accepts only a stream whose leading integer equals this value.
        /// </summary>
        private const int _Version = 0;//update if you change serialization code

        public ISerializable Deserialize(Deserializer reader)
        {
            try
            {
                if (reader.ReadInt32() == _Version)
                {
                    BaseSettings = (FolderSettings)new FolderSettings().Deserialize(reader);
                    ExpressExportersSettings = reader.ReadDicoGuidByteArray();
                }
                else
                {
                    // Thrown into the catch below, so a version mismatch resets to defaults rather
                    // than reaching the caller.
                    throw new Exception("Deserialization: Unexpected version.");
                }
            }
            catch (Exception)
            {
                // Any failure inside the try leaves both members at fresh empty defaults, and the
                // method still returns this.
                BaseSettings = new FolderSettings();
                ExpressExportersSettings = new Dictionary<Guid, byte[]>();
            }

            return this;
        }

        public void Serialize(Serializer writer)
        {
            writer.Write(_Version);
            BaseSettings.Serialize(writer);
            // The cast selects the Write overload for key-value collections, which
            // ReadDicoGuidByteArray reads back in Deserialize.
            writer.Write((ICollection<KeyValuePair<Guid, byte[]>>)ExpressExportersSettings);
        }
    }
}
