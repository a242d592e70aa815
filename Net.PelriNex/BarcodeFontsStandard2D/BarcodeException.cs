/*
 * Defines an exception that keeps its own integer error code and message, which callers read back
 * through GetErrorCode and GetMessage.
 */
using System;

namespace Net.PelriNex.BarcodeFontsStandard2D {
	public class BarcodeException : Exception {
		private int m_errorCode;
		private String m_message;

		public BarcodeException () {
			m_errorCode = 999;
		}
		
		public BarcodeException (int errorCode) {		
			m_errorCode = errorCode;
		}
		
		/// <summary>
		/// The error code keeps its default of 0 here; only the parameterless constructor sets 999.
		/// </summary>
		public BarcodeException (String message) {		
			m_message = message;
		}

		public BarcodeException (String message, int errorCode) {
			m_errorCode = errorCode;
			m_message = message;
		}
		
		public int GetErrorCode () {
			return m_errorCode;
		}
		
		public String GetMessage(){
			return m_message;
		}
	}
}
