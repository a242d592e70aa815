using System;
namespace PelriNex.BarcodeFonts2D
{
	public partial class MicroQR : IDisposable
	{
		/// <summary>
		/// Plain holder of per-symbol settings and tables; fields start at zero or null until
		/// assigned.
		/// </summary>
		private class SymbolInfo
		{
			public int First;
			public int Second;
			public int Third;
			public int Fourth;
			public sbyte Flag;
			public int[] FirstTable;
			public int[] SecondTable;
			public int[] ThirdTable;
		}
	}
}
