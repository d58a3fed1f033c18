/*
 * Index exporter that receives the exporter list at StartBatch. It then gets local and remote
 * index file names for each document and for each page, and the release result at EndBatch.
 */
using Kofax.Eclipse.Base;
using System;
using System.Collections.Generic;

namespace AllaRa.CB_Exporter.Index.Text
{
  internal interface ICBExporterText : ICBExporter
  {
    void StartBatch(IBatch batch, IList<IExporter> exporters, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath);

    void Document(IDocument document, string localIndexFileName, string remoteIndexFileName);

    void Page(IDocument document, IPage page, string localIndexFileName, string remoteIndexFileName);

    void EndBatch(ReleaseResult result);
  }
}
