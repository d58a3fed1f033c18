/*
 * Merges the pages of several documents into one document: Append wraps every page of each source
 * in a BatchPage, and Certify then renumbers all pages in order. Index data is empty, so every
 * index accessor throws.
 */
using System;
using System.Collections.Generic;

using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image
{
    internal class BatchDocument : IDocument
    {
        /// <summary>
        /// Pages in the order they were appended. GetPage reads this list 1-based.
        /// </summary>
        private readonly List<BatchPage> m_Page = new List<BatchPage>();

        internal void Append(IDocument document)
        {
            for (int index = 1; index <= document.PageCount; index++)
            {
                m_Page.Add(new BatchPage(document.GetPage(index)));
            }
        }

        /// <summary>
        /// Call this after the last Append, because until then pages keep their source numbers. For
        /// example, appending documents of 2 and 3 pages gives 1,2,1,2,3, and Certify turns this
        /// into 1 to 5.
        /// </summary>
        internal void Certify()
        {
            for (int index = 1; index <= m_Page.Count; index++)
            {
                m_Page[index - 1].Number = index;
            }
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
            get { return m_Page.Count; }
        }

        public IPage GetPage(int pageNumber)
        {
            return m_Page[pageNumber - 1];
        }

        #endregion
    }
}
