/*
 * Implements the RC4 stream cipher in place: a key schedule permutes a 256-byte table from the
 * key, then each data byte is XORed with the next keystream byte.
 */
namespace GALRANIA.Common.PdfLib
{
    class RC4
    {
        /// <summary>
        /// A fresh state is built on each call, so running the call again with the same key
        /// restores the data. The key must not be empty, because its index is taken modulo its
        /// length.
        /// </summary>
        internal static void Hash(ref byte[] bytes, byte[] key)
        {
            var identity = new byte[256];
            var keys = new byte[256];
            int n = key.GetLength(0);
            for (int x = 0; x < 256; x++)
            {
                identity[x] = (byte) x;
                keys[x] = key[x % n];
            }
            int y = 0;
            for (int x = 0; x < 256; x++)
            {
                y = (y + identity[x] + keys[x]) % 256;
                var temp = identity[x];
                identity[x] = identity[y];
                identity[y] = temp;
            }
            int m = bytes.GetLength(0);
            int i = 0, v = 0, t;
            for (int x = 0; x < m; x++)
            {
                i = (i + 1) % 256;
                v = (v + identity[i]) % 256;
                var temp = identity[i];
                identity[i] = identity[v];
                identity[v] = temp;
                t = (identity[i] + identity[v]) % 256;
                bytes[x] ^= identity[t];
            }
        }
    }
}
