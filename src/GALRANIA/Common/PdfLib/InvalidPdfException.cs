/*
 * An exception whose Message is a fixed invalid-PDF text unless the second constructor supplies
 * another.
 */
using System;

namespace GALRANIA.Common.PdfLib {
    public class InvalidPdfException : Exception {
        private readonly string m_Message = "Invalid PDF file.";
        public override string Message { get { return m_Message; } }
        public InvalidPdfException() : base() { }
        public InvalidPdfException(string message) : base() { m_Message = message; }
    } // class InvalidPdfException
} // namespace GALRANIA.Common.PdfLib
