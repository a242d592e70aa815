using System;

namespace PelriNex {
    namespace BarcodeFonts2D {
        public partial class QR : IDisposable {
            /// <summary>
            /// Mutable working record; its array fields stay null until assigned, and Level, being
            /// sbyte, holds only -128 to 127.
            /// </summary>
            private class b {
                public int im;
                public int io;
                public int ip, iq;
                public sbyte ir;
                public int[] it;
                public int[] iu;
                public int[] iv;

                public b() {
                }
            }
        }
    }
}
