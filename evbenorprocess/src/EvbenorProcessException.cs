/*
 * Defines an exception type for this process code, built on ApplicationException.
 */
using System;

namespace evbenor.process
{
	// Exception-Typ definieren.
	public class EvbenorProcessException : ApplicationException
	{
		public EvbenorProcessException(){
		}
		
		public EvbenorProcessException(string message)
			: base(message){
		}
		
		/// <summary>
		/// Wraps a caught exception as InnerException so its original cause stays available.
		/// </summary>
		public EvbenorProcessException(string message, Exception inner)
			: base (message, inner){
		}
	}
}
