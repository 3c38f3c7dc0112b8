using System;
using System.Diagnostics;

namespace OneClickRestore
{
	/// <summary>
	/// The program's trace log: AddListener sends it to a file, and Level says what gets through.
	/// </summary>
	public class DBG
	{
		private static TraceLevel mLevel = TraceLevel.Info;

		public static TraceLevel Level {
			get { return mLevel; }
			set { mLevel = value; }
		}

		public static void AddListener(string fileName) {
			Trace.Listeners.Add(new TextWriterTraceListener(fileName));
			Trace.AutoFlush = true;
		}

		public static void ERROR(string text) {
			if( mLevel >= TraceLevel.Error ) {
				Trace.WriteLine(text, "ERROR");
			}
		}
	}
}
