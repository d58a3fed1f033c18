/*
 * Collects text fragments placed at page points and orders them into reading lines. AddText builds
 * a pending line, which is stored when Location is set or Text is read. SortedText snaps nearby
 * vertical positions onto shared lines, sorts with CompareTo, and joins the text of paragraphs
 * that share a line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GALRANIA.Common.PdfLib {
    internal class Paragraph : IComparable {
        private readonly List<string> m_Lines = new List<string>();
        private string m_Line = string.Empty;
        /// <summary>
        /// Location starts at a far-off point until it is set.
        /// </summary>
        private PointF m_Location = EmptyLocation;
        private static PointF EmptyLocation { get { return new PointF(-12345678, -12345678); } }

        internal Paragraph() { }
        internal Paragraph(PointF location, string text) { Location = location; AddText(text); }

        /// <summary>
        /// Setting Location stores the pending line first, so text added before a move stays a
        /// separate line.
        /// </summary>
        internal PointF Location { get { return m_Location; } set { AddLine(); m_Location = value; } }
        internal float VerticalCenter { get { return m_Location.Y; } }

        internal string[] Text { get { AddLine(); return m_Lines.ToArray(); } }

        internal void AddText(string value) { m_Line += value; }
        private void AddLine() {
            // Character code 149 becomes a bullet. A line left empty after trimming is not stored.
            m_Line = m_Line.Replace((char)149, '•'); // replace undesireable symbol for dots in lists
            m_Line = m_Line.Trim();
            if (!string.IsNullOrEmpty(m_Line)) {
                m_Lines.Add(m_Line);
                m_Line = string.Empty;
            }
        }

        ///<summary>
        /// sorting by geo-location text elemetns
        /// in the way of how human reads the text, line by line.
        ///</summary>
        internal static string[] SortedText(Paragraph[] paragraphs, float lineMargin) {
            List<string> text = new List<string>();
            List<float> lines = new List<float>();
            float verticalCenter;
            // Each paragraph takes the first earlier line within lineMargin of its Y. Example:
            // with margin 2 and Ys of 100, 101.5 and 103, the lines are 100 and 103, and the
            // second paragraph moves to 100.
            foreach (Paragraph p in paragraphs) {
                verticalCenter = p.Location.Y;
                foreach (float line in lines) {
                    if (lineMargin > Math.Abs(line - verticalCenter)) { p.Location = new PointF(p.Location.X, line); break; }
                }
                if (verticalCenter == p.Location.Y) { lines.Add(verticalCenter); }
            }
            // Sorting reorders the caller's array, so paragraphs on one line end up next to each
            // other, left to right.
            System.Array.Sort(paragraphs);
            float currentLine = -1;
            string[] currentText = new string[] { };
            foreach (Paragraph p in paragraphs) {
                // Paragraphs with the same Y add their lines to one group, and MergeLines joins
                // that group with single spaces.
                if (currentLine == p.Location.Y) {
                    int index = currentText.Length;
                    Array.Resize(ref currentText, currentText.Length + p.Text.Length);
                    Array.Copy(p.Text, 0, currentText, index, p.Text.Length);
                } else {
                    if (currentText.Length > 0) { text.Add(MergeLines(currentText)); }
                    currentLine = p.Location.Y;
                    currentText = p.Text;
                }
            }
            if (currentText.Length > 0) { text.Add(MergeLines(currentText)); }
            return text.ToArray();
        }

        private static string MergeLines(IEnumerable<string> text) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (string t in text) { sb.Append((sb.Length == 0) ? t : " " + t); }
            return sb.ToString();
        }

        #region IComparable members ------------------------------------------
        // Sorting rules:
        // topmost elements descending top to bottom from the page,
        // left elements descending left to right if they belong to the same height
        public int CompareTo(object obj) {
            Paragraph other = obj as Paragraph;
            if (other == null) { throw new ArgumentException("Comparing Paragraph to an unexpected type."); }
            int height = Location.Y.CompareTo(other.Location.Y);
            // Negated so that a larger Y sorts first; for equal Y, X decides in ascending order.
            if (height != 0) { return -height; }
            return Location.X.CompareTo(other.Location.X);
        } // CompareTo
        #endregion
    } // class Paragraph
} // namespace GALRANIA.Common.PdfLib
