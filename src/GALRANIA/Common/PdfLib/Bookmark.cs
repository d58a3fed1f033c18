/*
 * Holds a page number and a name, both set once by the constructor and read through read-only
 * properties.
 */
namespace GALRANIA.Common.PdfLib {
    internal class Bookmark {
        private readonly int m_PageNumber;
        private readonly string m_Name;
        internal int PageNumber { get { return m_PageNumber; } }
        internal string Name { get { return m_Name; } }

        internal Bookmark(int pageNumber, string name) {
            m_PageNumber = pageNumber;
            m_Name = name;
        } // Bookmark
    } // class Bookmark
} // namespace GALRANIA.Common.PdfLib
