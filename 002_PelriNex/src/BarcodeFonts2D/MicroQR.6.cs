using System;
namespace PelriNex.BarcodeFonts2D
{
	public partial class MicroQR : IDisposable
	{
		/// <summary>
		/// Plain holder of per-symbol settings and tables; fields start at zero or null until
		/// assigned.
		/// </summary>
		private class a
		{
			public int eb;
			public int ec;
			public int ed;
			public int ee;
			public sbyte ef;
			public int[] eg;
			public int[] eh;
			public int[] ei;
		}
	}
}
