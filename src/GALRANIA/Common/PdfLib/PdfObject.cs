namespace GALRANIA.Common.PdfLib
{
    /// <summary>
    /// An object read from a PDF file: a number (Value), or a dictionary (Bytes, the text between
    /// its angle brackets) with the offset of its stream data when it has one (StreamOffset,
    /// else 0). GenerationNumber is -1 when not known.
    /// </summary>
    internal class PdfObject
    {
        internal byte[] Bytes;
        internal long StreamOffset;
        internal int GenerationNumber;
        internal int Value;

        /// <summary>
        /// An empty dictionary.
        /// </summary>
        internal PdfObject() : this(-1, new byte[0], 0)
        {
        }

        internal PdfObject(int generationNumber, int value)
        {
            GenerationNumber = generationNumber;
            Value = value;
            Bytes = new byte[0];
        }

        internal PdfObject(int generationNumber, byte[] dictionaryBytes, long streamOffset)
        {
            GenerationNumber = generationNumber;
            Bytes = dictionaryBytes;
            StreamOffset = streamOffset;
        }
    }
}
