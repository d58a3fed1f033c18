/*
 * Index exporter that gets its index file name once, at StartBatch. Each Document call supplies
 * local and remote image file names, and EndBatch receives the release result.
 */
using Kofax.Eclipse.Base;
using System;
using System.Collections.Generic;

namespace AllaRa.CB_Exporter.Index.Batch
{
  internal interface ICBExporterIndexBatch : ICBExporter
  {
    void StartBatch(IBatch batch, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath, string indexFileName);

    void Document(IDocument document, string localImageFileName, string remoteImageFileName);

    void EndBatch(ReleaseResult result);
  }
}
