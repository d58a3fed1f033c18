/*
 * Presents one page of another document as a one-page document. PageCount is 1, GetPage returns
 * the wrapped page for any number passed, and index data is empty.
 */
using System;

using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image
{
    internal class SinglepageDocument : IDocument
    {
        private readonly BatchPage m_Page;

        internal SinglepageDocument(IDocument document, int pageNumber)
        {
            m_Page = new BatchPage(document.GetPage(pageNumber));
            // The page takes its requested position in the source as its number, so page 3 keeps
            // Number 3. This overwrites whatever Number the source page itself reported.
            m_Page.Number = pageNumber;
        }
        #region IDocument Members

        public int Number
        {
            get { return 1; }
        }

        public DateTime CreationDateTime
        {
            get { return DateTime.Now; }
        }

        public int IndexDataCount
        {
            get { return 0; }
        }

        public Guid GetIndexDataId(int position)
        {
            throw new ArgumentException();
        }

        public string GetIndexDataLabel(int position)
        {
            throw new ArgumentException();
        }

        public string GetIndexDataValue(int position)
        {
            throw new ArgumentException();
        }

        public string GetIndexDataValue(string label)
        {
            throw new ArgumentException();
        }

        public int PageCount
        {
            get { return 1; }
        }

        public IPage GetPage(int pageNumber)
        {
            return m_Page;
        }
        #endregion
    }
}
