/*
 * Exception that keeps its own message and integer code, read back through GetMessage and
 * GetErrorCode; the message is not passed to the base Exception, so the inherited Message keeps
 * its default text.
 */
using System;
namespace PelriNex.BarcodeFonts2D
{
	public class BarcodeException : Exception, IDisposable
	{
		private string message;
		private int errorCode;
		public BarcodeException(string message, int errorCode)
		{
			this.message = message;
			this.errorCode = errorCode;
		}
		public BarcodeException(int errorCode)
		{
			this.errorCode = errorCode;
		}
		/// <summary>
		/// Leaves errorCode at 0, unlike the parameterless constructor's 999.
		/// </summary>
		public BarcodeException(string message)
		{
			this.message = message;
		}
		public BarcodeException()
		{
			errorCode = 999;
		}
		public int GetErrorCode()
		{
			return errorCode;
		}
		public string GetMessage()
		{
			return message;
		}
		protected virtual void Dispose(bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
