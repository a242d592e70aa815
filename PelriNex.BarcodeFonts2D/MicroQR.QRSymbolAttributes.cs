/*
 * Private nested record of one symbol's layout: width and height, codeword totals, and per-block
 * counts held as integer arrays.
 */
using System;
namespace PelriNex.BarcodeFonts2D
{
	public partial class MicroQR : IDisposable
	{
		private class QRSymbolAttributes
		{
			public int Width;
			public int Height;
			public int TotalCodewords;
			public int RSCodewords;
			public sbyte MultiPartBlock;
			public int[] NumRSBlocks;
			public int[] RSTotalCodewordsPerBlock;
			public int[] RSDataCodewordsPerBlock;
		}
	}
}
