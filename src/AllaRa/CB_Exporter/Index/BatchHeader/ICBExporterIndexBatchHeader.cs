/*
 * Index exporter with only batch start and end calls. StartBatch receives the index file name, and
 * there is no per-document call.
 */
using System;
using System.Collections.Generic;
using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Index.BatchHeader
{
  internal interface ICBExporterIndexBatchHeader : ICBExporter
  {
    void StartBatch(IBatch batch, IDictionary<string, string> releaseData, IApplication licenseData, DateTime exportStart, string exportPath, string indexFileName);

    void EndBatch(ReleaseResult result);
  }
}
