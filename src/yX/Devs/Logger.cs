/*
 * Writes debug messages through Unity's Debug.Log, with variants for deferred messages, caller
 * location and errors.
 */
using System.Diagnostics;
using System;
namespace yX.Devs
{
	public class Logger
	{
		const bool DEBUG=true;
		const bool ERROR=true;
		/// <summary>
		/// init logAction。
		/// </summary>
		private static Action<object> logAction=UnityEngine.Debug.Log;

		/// <summary>
		/// The message is built only here, and any exception thrown while building it is logged in
		/// its place.
		/// </summary>
		public static void D(Func<string> func){
			try {
				var message=func();
				logAction(message);

			} catch (Exception e) {
				logAction(e);
			}
		}

		public static void D(object message)
		{
			try
			{
				// Frame 1 is the direct caller, and its source location can be empty when no debug
				// symbols are available. Any failure here falls back to logging the raw message
				// and then the exception.
				var frame=new StackTrace(true).GetFrame(1);
				var fileName=frame.GetFileName();
				var lineNumber=frame.GetFileLineNumber().ToString();
				var methodName=frame.GetMethod().Name;
				
				var log = String.Format("{0},\n File:{1}, Line:{2}, Method:{3}"
				                        , message,fileName,lineNumber,methodName);
				logAction(log);
			}
			catch (Exception e) {
				logAction(message);
				logAction(e);
			}

		}

		public static void E(object message){
			logAction(message);
		}
	}
}
