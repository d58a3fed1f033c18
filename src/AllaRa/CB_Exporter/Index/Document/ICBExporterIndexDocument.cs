/*
 * Index exporter whose index file name comes with each Document call, along with local and remote
 * image file names, rather than at StartBatch.
 */
using Kofax.Eclipse.Base;
using System;
using System.Collections.Generic;

namespace AllaRa.CB_Exporter.Index.Document
{
  internal interface ICBExporterIndexDocument : ICBExporter
  {
    void StartBatch(IBatch batch, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath);

    void Document(IDocument document, string indexFileName, string localImageFileName, string remoteImageFileName);

    void EndBatch(ReleaseResult result);
  }
}
