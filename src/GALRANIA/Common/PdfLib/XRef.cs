/*
 * Stores three read-only integers, an offset, a first number and a count, set once by the
 * constructor.
 */
namespace GALRANIA.Common.PdfLib {
    internal class XRef {
        internal readonly int Offset;
        internal readonly int First;
        internal readonly int Count;

        internal XRef(int offset, int first, int count) {
            Offset = offset;
            First = first;
            Count = count;
        }
    }
}
