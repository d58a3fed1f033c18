/*
 * Converts a document to a named output file at an integer scale using index field values;
 * settings load from a stream.
 */
using Kofax.Eclipse.Base;
using System;
using System.Collections.Generic;
using System.IO;

namespace AllaRa.CB_Exporter.Image.TIF
{
  internal interface ITiffDocumentOutputConverter
  {
    void Convert(IDocument doc, string outputFileName, int scale, IDictionary<string, string> indexFields);

    void DeserializeSettings(Stream input);

    Guid Id { get; }
  }
}
