// Stand-in for the capture host's batches (Kofax.Eclipse.JobsManagement): a batch read from a
// folder on disk, and the job that holds it. Only what the connector and the example host use.
//
// Batch folder (the folder's name is the batch name):
//   fields.txt       the index fields, one a line: Label|Default|Format|Sticky|ReadOnly|Required|MinimumLength
//                    (only Label is needed; flags are true or false; e.g. "Invoice|||false|false|true|5")
//   <document>/      each sub-folder is a document, in name order (documents 1, 2, ...)
//   <document>/*     the pages: the image files (.tif .tiff .png .jpg .jpeg .bmp .gif), in name order
//   <document>/values.txt  the document's index values, one a line in the order of fields.txt
//                    (a missing line gives the field's default)
// Files are read as UTF-8. The counts are computed from the images (see PageImage).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Kofax.Eclipse.Base;

namespace Kofax.Eclipse.JobsManagement
{
    public class DiskBatch : IBatch
    {
        private static readonly string[] ImageExtensions = { ".tif", ".tiff", ".png", ".jpg", ".jpeg", ".bmp", ".gif" };
        private readonly IIndexField[] m_Fields;
        private readonly List<IDocument> m_Documents = new List<IDocument>();

        public DiskBatch(string folder)
        {
            folder = Path.GetFullPath(folder);
            Name = Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar));
            CreationDateTime = Directory.GetCreationTime(folder);
            string fields = Path.Combine(folder, "fields.txt");
            m_Fields = (File.Exists(fields) ? File.ReadAllLines(fields) : new string[0])
                .Where(line => line.Trim().Length > 0).Select(line => (IIndexField)new DiskIndexField(line.Split('|'))).ToArray();
            foreach (string documentFolder in Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal))
            {
                List<IPage> pages = new List<IPage>();
                foreach (string file in Directory.GetFiles(documentFolder).OrderBy(f => f, StringComparer.Ordinal))
                {
                    if (!ImageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant())) continue;
                    switch (new PageImage(file).Color)
                    {
                        case ImageColor.Color: ColorImagesCount++; break;
                        case ImageColor.Grayscale: GrayscaleImagesCount++; break;
                        default: BitonalImagesCount++; break;
                    }
                    pages.Add(new DiskPage(pages.Count + 1, file));
                }
                string values = Path.Combine(documentFolder, "values.txt");
                m_Documents.Add(new DiskDocument(m_Documents.Count + 1, Directory.GetCreationTime(documentFolder), m_Fields,
                    File.Exists(values) ? File.ReadAllLines(values) : new string[0], pages));
                TotalPagesCount += pages.Count;
            }
            TotalImagesCount = TotalPagesCount;
        }

        public string Name { get; }
        public DateTime CreationDateTime { get; }
        public int DocumentCount { get { return m_Documents.Count; } }
        public int FirstDocumentNumber { get { return 1; } }
        public int LastDocumentNumber { get { return m_Documents.Count; } }
        public int IndexFieldCount { get { return m_Fields.Length; } }
        public IIndexField GetIndexField(int position) { return m_Fields[position]; }
        public IDocument GetDocument(int documentNumber) { return m_Documents[documentNumber - 1]; }
        internal IIndexField[] IndexFields { get { return m_Fields; } }

        // Pages are never deleted in a folder batch.
        public int VRSDeletedPagesCount { get { return 0; } }
        public int ManuallyDeletedPagesCount { get { return 0; } }
        public int ColorImagesCount { get; }
        public int BitonalImagesCount { get; }
        public int GrayscaleImagesCount { get; }
        public int TotalPagesCount { get; }
        public int TotalImagesCount { get; }
    }

    /// <summary>The job being set up or released: the index fields and batch of a DiskBatch (or none).</summary>
    public class DiskJob : IJob
    {
        private readonly DiskBatch m_Batch;

        public DiskJob(DiskBatch batch) { m_Batch = batch; }

        public IIndexField[] IndexFields { get { return m_Batch?.IndexFields; } }
        public IBatch GetBatch(string name) { return m_Batch != null && m_Batch.Name == name ? m_Batch : null; }
    }

    internal class DiskIndexField : IIndexField
    {
        internal DiskIndexField(string[] parts)
        {
            Func<int, string> part = i => i < parts.Length ? parts[i].Trim() : string.Empty;
            Label = part(0);
            Default = part(1);
            Format = part(2);
            Sticky = part(3) == "true";
            ReadOnly = part(4) == "true";
            Required = part(5) == "true";
            MinimumLength = part(6).Length > 0 ? int.Parse(part(6)) : 0;
        }

        public string Label { get; }
        public string Default { get; }
        public string Format { get; }
        public bool Sticky { get; }
        public bool ReadOnly { get; }
        public bool Required { get; }
        public int MinimumLength { get; }
    }

    internal class DiskDocument : IDocument
    {
        private readonly IIndexField[] m_Fields;
        private readonly string[] m_Values;
        private readonly Guid[] m_Ids;
        private readonly List<IPage> m_Pages;

        internal DiskDocument(int number, DateTime creation, IIndexField[] fields, string[] values, List<IPage> pages)
        {
            Number = number;
            CreationDateTime = creation;
            m_Fields = fields;
            m_Values = fields.Select((field, i) => i < values.Length ? values[i] : field.Default).ToArray();
            m_Ids = fields.Select(field => Guid.NewGuid()).ToArray();
            m_Pages = pages;
        }

        public int Number { get; }
        public DateTime CreationDateTime { get; }
        public int IndexDataCount { get { return m_Fields.Length; } }
        public Guid GetIndexDataId(int position) { return m_Ids[position]; }
        public string GetIndexDataLabel(int position) { return m_Fields[position].Label; }
        public string GetIndexDataValue(int position) { return m_Values[position]; }
        public string GetIndexDataValue(string label)
        {
            int position = Array.FindIndex(m_Fields, field => field.Label == label);
            return position < 0 ? null : m_Values[position];
        }
        public int PageCount { get { return m_Pages.Count; } }
        public IPage GetPage(int pageNumber) { return m_Pages[pageNumber - 1]; }
    }

    internal class DiskPage : IPageEx
    {
        internal DiskPage(int number, string file)
        {
            Number = SheetNumber = number;
            CreationDateTime = File.GetCreationTime(file);
            OutputFileName = file;
            // The name of the imported file, without its folder and extension.
            Properties = new Dictionary<string, string> { { "InputFileName", Path.GetFileNameWithoutExtension(file) } };
        }

        public int Number { get; }
        public int SheetNumber { get; }
        public DateTime CreationDateTime { get; }
        public string OutputFileName { get; }
        public IDictionary<string, string> Properties { get; }
    }
}
