using System;
using System.IO;
using System.Xml;

namespace GALRANIA.Common {
    /// <summary>
    /// Builds an XML settings file in memory and writes it on Save, Close or Dispose. Elements are
    /// added depth by depth through a fixed stack of ten nodes.
    /// </summary>
    internal class XmlDoc : IDisposable {
        internal enum Encoding { UTF8, UTF16 }

        private readonly string m_FileName;
        private readonly XmlDocument m_Document;
        /// <summary>
        /// m_Node[level] holds the element last appended at that depth. Index 0 is the root, so
        /// usable levels run from 0 to 9.
        /// </summary>
        private readonly XmlNode[] m_Node;
        private bool disposed = false;

        #region New Instance ---------------------------------------------------
        ///<summary>
        /// Creates a new XML file
        ///</summary>
        internal XmlDoc(string fileName, Encoding encoding, string rootName) {
            m_FileName = fileName;
            m_Document = new System.Xml.XmlDocument();
            // For UTF8 the declaration has no encoding attribute, which XML reads as UTF-8. For
            // UTF16 it names utf-16, and XmlDocument.Save writes that encoding.
            m_Document.AppendChild(m_Document.CreateXmlDeclaration("1.0", (encoding == Encoding.UTF8) ? null : "utf-16", null));
            m_Node = new XmlNode[10];
            m_Node[0] = m_Document.CreateElement(rootName);
            m_Document.AppendChild(m_Node[0]);
        } // XmlDoc
        #endregion

        #region Save and Close -------------------------------------------------
        internal void Save() {
            // Creates any missing folders first, since XmlDocument.Save does not.
            Directory.CreateDirectory(Path.GetDirectoryName(m_FileName));
            m_Document.Save(m_FileName);
        } // Save
        #endregion

        #region Implemetation -------------------------------------------------
        #region ---------------------------------- Set attribute values
        ///<sumarry>
        /// Set the node attribute.
        ///</sumarry>
        ///<param name="level">
        /// Attribute node level
        ///</param>
        ///<param name="name">
        /// Name of attribute
        ///</param>
        ///<param name="value">
        /// Value of attribute
        ///</param>
        internal void SetAttribute(int level, string name, string value) {
            ((XmlElement)m_Node[level]).SetAttribute(name, value);
        } // SetAttribute
        #endregion
        #region ---------------------------------- Set element values
        /// <summary>
        /// Adds a child to the element last appended at level - 1, so the parent level must be
        /// appended first. Deeper stack entries keep their old nodes until they are appended again.
        /// </summary>
        internal void Append(int level, string name) {
            m_Node[level] = m_Node[level - 1].AppendChild(m_Document.CreateElement(name));
        } // Append
        internal void Append(int level, string name, string value) {
            m_Node[level] = m_Node[level - 1].AppendChild(m_Document.CreateElement(name));
            // A null or empty value leaves the element without content.
            if (!string.IsNullOrEmpty(value)) { m_Node[level].InnerText = value; }
        } // Append
        /// <summary>
        /// Writes lowercase true/false, as XML booleans expect.
        /// </summary>
        internal void Append(int level, string name, bool value) { Append(level, name, value ? "true" : "false"); } // Append
        internal void Append(int level, string name, int value) { Append(level, name, value.ToString()); } // Append
        #endregion
        #endregion

        #region IDisposable implementation --------------------------------
        /// <summary>
        /// Close is the same as Dispose, so it also writes the file.
        /// </summary>
        public void Close() {
            Dispose();
        }

        // This object will be cleaned up by the Dispose method.
        // Therefore, you should call GC.SupressFinalize to
        // take this object off the finalization queue
        // and prevent finalization code for this obejct
        // from executing a second time.
        ~XmlDoc() {
            // Passes false, so the finalizer never saves the document.
            Dispose(false);
        }

        /// <summary>
        /// The first call saves the file. The disposed flag makes later calls do nothing.
        /// </summary>
        public void Dispose() {
            // Dispose of the wrapper
            Dispose(true);
            // Suppress finalization, since the wrapper has been disposed
            GC.SuppressFinalize(this);
        }

        // If disposing equals true, dispose all of the managed
        // and unmanaged resources
        // If disposing equals false, dispose only the unmanaged resources
        // and do not touch other objects that have not yet been garbage collected
        protected virtual void Dispose(bool disposing) {
            // Check whether the wrapper has not already been disposed of
            if (!disposed) {
                // If disposing equals true, dispose all the managed resources
                if (disposing) { Save();}

                // Indicate that the wrapper has been disposed
                disposed = true;
            }
        }
        #endregion
    } // class XmlDoc
} // namespace GALRANIA.Common
