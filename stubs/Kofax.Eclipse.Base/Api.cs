// Stand-in for the capture host's API (Kofax.Eclipse.Base, host version 3.2): the interfaces,
// enums and members that the export connector calls, nothing more. The host itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;

namespace Kofax.Eclipse.Base
{
    public enum ReleaseMode { Single, Multi }

    public enum ReleaseResult { Success, Failed, Cancelled }

    public interface IApplication
    {
        string SerialNumber { get; }
        int LicenseLevel { get; }
    }

    public interface IIndexField
    {
        string Label { get; }
        string Default { get; }
        string Format { get; }
        bool Sticky { get; }
        bool ReadOnly { get; }
        bool Required { get; }
        int MinimumLength { get; }
    }

    public interface IPage
    {
        int Number { get; }
        int SheetNumber { get; }
        DateTime CreationDateTime { get; }
        string OutputFileName { get; }
    }

    public interface IPageEx : IPage
    {
        IDictionary<string, string> Properties { get; }
    }

    public interface IDocument
    {
        int Number { get; }
        DateTime CreationDateTime { get; }
        int IndexDataCount { get; }
        Guid GetIndexDataId(int position);
        string GetIndexDataLabel(int position);
        string GetIndexDataValue(int position);
        string GetIndexDataValue(string label);
        int PageCount { get; }
        IPage GetPage(int pageNumber);
    }

    public interface IBatch
    {
        string Name { get; }
        DateTime CreationDateTime { get; }
        int DocumentCount { get; }
        int FirstDocumentNumber { get; }
        int LastDocumentNumber { get; }
        int IndexFieldCount { get; }
        IIndexField GetIndexField(int position);
        IDocument GetDocument(int documentNumber);
    }

    public interface IJob
    {
        IIndexField[] IndexFields { get; }
        IBatch GetBatch(string name);
    }

    public interface IExporter
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        string DefaultExtension { get; }
        bool IsCustomizable { get; }
        void DeserializeSettings(Stream input);
        void SerializeSettings(Stream output);
        void Setup(IDictionary<string, string> releaseData);
    }

    public interface IExporterEx : IExporter
    {
        void Setup(IDictionary<string, string> releaseData, List<IDocument> documents);
    }

    public interface IDocumentOutputConverter : IExporter
    {
        void Convert(IDocument document, string outputFile);
    }

    public interface IPageOutputConverter : IExporter
    {
        /// <summary>Converts the page's image to the exporter's file type in outputFile.</summary>
        void Convert(IPage page, string outputFile);
    }

    public interface IReleaseScript2
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        ReleaseMode WorkingMode { get; }
        bool IsSupported(ReleaseMode mode);
        void DeserializeSettings(Stream input);
        void SerializeSettings(Stream output);
        void Setup(IList<IExporter> exporters, IJob job, IDictionary<string, string> releaseData, IApplication licenseData);
        void CustomizeSettings(IList<IExporter> exporters, IJob job, IApplication licenseData);
        object StartRelease(IList<IExporter> exporters, IIndexField[] indexFields, IDictionary<string, string> releaseData, IApplication licenseData);
        object StartBatch(IBatch batch);
        void Release(IDocument doc);
        object StartDocument(IDocument doc);
        void Release(IPage page);
        void EndDocument(IDocument doc, object handle, ReleaseResult result);
        void EndBatch(IBatch batch, object handle, ReleaseResult result);
        void EndRelease(object handle, ReleaseResult result);
        void Setup(IList<IExporter> exporters, IIndexField[] indexFields, IDictionary<string, string> releaseData);
        object StartRelease(IList<IExporter> exporters, IIndexField[] indexFields, IDictionary<string, string> releaseData);
    }
}
