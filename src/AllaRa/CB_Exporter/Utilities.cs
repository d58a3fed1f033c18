/*
 * Moves an exporter's settings between its stream-based methods and a dictionary of byte arrays
 * keyed by the exporter's Id, swallowing every exception so a faulty exporter cannot stop the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AllaRa.CB_Exporter
{
	class Utilities // Some deserialization protections
	{
	    internal static void Deserialize(ICBExporter exporter, IDictionary<Guid, byte[]> exporterSettings)
		{
            try
			{
                // A missing key yields an empty stream, leaving the exporter to choose its own
                // defaults.
                using (var memStream = new MemoryStream(exporterSettings.ContainsKey(exporter.Id) ? exporterSettings[exporter.Id] : new byte[0]))
				{
                    exporter.DeserializeSettings(memStream);
				}
            }
            catch (Exception) { }
		}
        /// <summary>
        /// The array is produced before the dictionary is touched, so if SerializeSettings throws,
        /// any existing entry stays as it was.
        /// </summary>
        internal static void Serialize(ICBExporter exporter, ref IDictionary<Guid, byte[]> exporterSettings)
		{
			try
			{
				using (var memStream = new MemoryStream())
				{
					exporter.SerializeSettings(memStream);
                    var data = memStream.ToArray();
                    if (exporterSettings.ContainsKey(exporter.Id))
                        exporterSettings[exporter.Id] = data;
                    else
                        exporterSettings.Add(exporter.Id, data);
				}
			}
			catch (Exception) { }
		}
	}
}
