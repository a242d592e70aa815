using System;

namespace PelriNex {
    namespace BarcodeFonts2D {
        public partial class QR : IDisposable {
            /// <summary>
            /// Mutable working record; its array fields stay null until assigned, and
            /// MultiPartBlock, being sbyte, holds only -128 to 127.
            /// </summary>
            private class QRSymbolAttributes {
                public int Height;
                public int Width;
                public int TotalCodewords, RSCodewords;
                public sbyte MultiPartBlock;
                public int[] NumRSBlocks;
                public int[] RSTotalCodewordsPerBlock;
                public int[] RSDataCodewordsPerBlock;

                public QRSymbolAttributes() {
                }
            }
        }
    }
}
