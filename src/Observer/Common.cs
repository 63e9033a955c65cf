/*
 * Static logging and assertion helpers that wrap Unity's Debug class. Because of the Conditional
 * attribute, calls to the log and warning methods, and the evaluation of their arguments, are
 * dropped when DEBUG is not defined. Calls to Assert are dropped the same way when ASSERT is not
 * defined.
 */
using System;
using System.Diagnostics;
using UnityEngine;

namespace Observer {
	public class Common {
		[Conditional("DEBUG")]
		public static void Log(object message) {
			UnityEngine.Debug.Log(message);            
		}

		[Conditional("DEBUG")]
		public static void Log(String format, params object[] args) {
			UnityEngine.Debug.Log(String.Format(format, args));            
		}
		
		[Conditional("DEBUG")]
		public static void LogWarning (object message, UnityEngine.Object context) {
			UnityEngine.Debug.LogWarning(message, context);
		}

		[Conditional("DEBUG")]
		public static void LogWarning (UnityEngine.Object context, String format, params object[] args) {
			UnityEngine.Debug.LogWarning(String.Format(format, args), context);
		}

		/// <summary>
		/// Logs only when the condition is false, so callers pass the state they expect to hold.
		/// </summary>
		[Conditional("DEBUG")]
		public static void Warning(bool condition, object message) {
			if (!condition)
				UnityEngine.Debug.LogWarning (message);
		}

		[Conditional("DEBUG")]
		public static void Warning(bool condition, object message, UnityEngine.Object context) {
			if (!condition)
				UnityEngine.Debug.LogWarning (message, context);
		}

		[Conditional("DEBUG")]
		public static void Warning(bool condition, UnityEngine.Object context, String format, params object[] args) {
			if (!condition)
				UnityEngine.Debug.LogWarning(String.Format(format, args), context);
		}

		/// <summary>
		/// Throws UnityException on failure instead of logging, so a failed check stops the calling
		/// code.
		/// </summary>
		[Conditional("ASSERT")]
		public static void Assert(bool condition) {
			if (condition != true)
				throw new UnityException();
		}

		[Conditional("ASSERT")]
		public static void Assert(bool condition, string message) {
			if (condition != true)
				throw new UnityException(message);
		}

		[Conditional("ASSERT")]
		public static void Assert(bool condition, String format, params object[] args) {
			if (condition != true)
				throw new UnityException(String.Format(format, args));
		}
	}
}
