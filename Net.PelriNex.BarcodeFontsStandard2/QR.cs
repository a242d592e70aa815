/*
 * Declares a plain record of a QR symbol's size and codeword counts, held in public fields without
 * logic.
 */
namespace Net.PelriNex.BarcodeFontsStandard2D
{
    public partial class QR
    {
        /// <summary>
        /// Private and nested, so only code inside QR can use it.
        /// </summary>
        private class QRSymbolAttributes
        {
            public int Height;
            public char MultiPartBlock;
            public int[] NumRSBlocks;
            public int RSCodewords;
            public int[] RSDataCodewordsPerBlock;
            public int[] RSTotalCodewordsPerBlock;
            public int TotalCodewords;
            public int Width;
        }
    }
}
