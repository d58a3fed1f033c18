/*
 * Shared exporter contract: string and Guid identity, the DataType it produces, a default
 * extension, whether it is customizable, settings read from and written to streams, and a Setup
 * call that takes the exporter list, job, index field names, release data and image level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter
{
  internal interface ICBExporter
  {
    string StringId { get; }

    Guid Id { get; }

    string ToString();

    DataType DataType { get; }

    string DefaultExtension { get; }

    bool IsCustomizable { get; }

    void DeserializeSettings(Stream input);

    void SerializeSettings(Stream output);

    void Setup(IList<IExporter> exporters, IJob job, ICollection indexFieldNames, IDictionary<string, string> releaseData, IApplication licenseData, FolderSettings.ImageLevel imageLevel);
  }
}
