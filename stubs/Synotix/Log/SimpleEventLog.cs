// Stand-in for the maker's framework library (Synotix.Log): an event log that appends to a file in
// the temp folder instead of the Windows event log.
using System;
using System.IO;

namespace Synotix.Log
{
	public static class SimpleEventLog
	{
		/// <summary>
		/// Appends an error entry with its event id to SynotixEventLog.txt in the temp folder.
		/// </summary>
		public static void WriteError(string message, int eventId)
		{
			File.AppendAllText(Path.Combine(Path.GetTempPath(), "SynotixEventLog.txt"), DateTime.Now.ToString("s") + " Error " + eventId + ": " + message + Environment.NewLine);
		}
	}
}
