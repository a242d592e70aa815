using System;

namespace PelriNex {
    namespace BarcodeFonts2D {
        public partial class QR : IDisposable {
            /// <summary>
            /// Mutable working record; its array fields stay null until assigned, and Level, being
            /// sbyte, holds only -128 to 127.
            /// </summary>
            private class Entry {
                public int Index;
                public int Length;
                public int Start, End;
                public sbyte Level;
                public int[] Data;
                public int[] Indices;
                public int[] Values;

                public Entry() {
                }
            }
        }
    }
}
