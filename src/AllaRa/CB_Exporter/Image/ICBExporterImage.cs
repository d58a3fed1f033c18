/*
 * Image exporter contract. StartBatch receives the export start time, the path and both the final
 * and temporary image file names. Document receives index field values, Page handles one page with
 * its image file name, and EndBatch takes the release result.
 */
using System;
using System.Collections.Generic;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image
{
  internal interface ICBExporterImage : ICBExporter
  {
    void StartBatch(IBatch batch, IList<IExporter> exporters, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath, string imageFileName, string imageTempFileName);

    void Document(IDocument document, IDictionary<string, string> indexFields, string imageFileName, string imageTempFileName);

    void Page(IPageEx page, string imageFileName);

    void EndBatch(ReleaseResult result);
  }
}
