/*
 * Snapshot of a page taken when it is constructed. The number, sheet number, creation time and
 * output file name are copied, and only the number can change later, so that containing documents
 * can renumber their pages.
 */
using System;
using System.Collections.Generic;

using Kofax.Eclipse.Base;

namespace AllaRa.CB_Exporter.Image
{
    internal class BatchPage : IPageEx
    {
        private int m_Number;
        private readonly int m_SheetNumber;
        private readonly DateTime m_CreationDateTime;
        private readonly string m_OutputFileName;
        private readonly IDictionary<string, string> m_Properties;

        internal BatchPage(IPage page)
        {
            m_Number = page.Number;

            m_SheetNumber = page.SheetNumber;

            m_CreationDateTime = page.CreationDateTime;
            m_OutputFileName = page.OutputFileName;

            IPageEx pageEx = page as IPageEx;

            // Keeps the dictionary the source returns rather than copying it. A page that is not
            // IPageEx gets a new empty dictionary instead.
            m_Properties = pageEx != null ? pageEx.Properties : new Dictionary<string, string>();
        }

        #region IPage Members

        public int Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }

        public int SheetNumber
        {
            get { return m_SheetNumber; }
        }

        public DateTime CreationDateTime
        {
            get { return m_CreationDateTime; }
        }

        public string OutputFileName
        {
            get { return m_OutputFileName; }
        }

        #endregion

        #region IPageEx Members

        public IDictionary<string, string> Properties
        {
            get { return m_Properties; }
        }

        #endregion
    }
}
