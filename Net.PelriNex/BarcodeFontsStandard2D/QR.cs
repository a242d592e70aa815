/*
 * Groups a symbol's width, height and RS block and codeword counts as public fields of a private
 * class nested in QR.
 */
namespace Net.PelriNex.BarcodeFontsStandard2D
{
    public partial class QR
    {
        private class QRSymbolAttributes
        {
            public int Height;
            public char MultiPartBlock;
            /// <summary>
            /// The three array fields have no initializer, so they stay null until assigned.
            /// </summary>
            public int[] NumRSBlocks;
            public int RSCodewords;
            public int[] RSDataCodewordsPerBlock;
            public int[] RSTotalCodewordsPerBlock;
            public int TotalCodewords;
            public int Width;
        }
    }
}
