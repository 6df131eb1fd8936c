using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace Synotix.InkscapeBatch.lib
{
	/// <summary>
	/// Finds the Inkscape executable on the PATH and tells its version.
	/// </summary>
	public static class Inkscape
	{
		public static bool IsInstalled()
		{
			return GetExecutable() != "";
		}

		/// <summary>
		/// Full name of the inkscape executable found on the PATH, or "" if there is none.
		/// </summary>
		public static string GetExecutable()
		{
			string path = Environment.GetEnvironmentVariable("PATH") ?? "";
			foreach(string dir in path.Split(Path.PathSeparator))
			{
				foreach(string name in new string[] { "inkscape", "inkscape.exe", "inkscape.com" })
				{
					if(dir != "" && File.Exists(Path.Combine(dir, name)))
					{
						return Path.Combine(dir, name);
					}
				}
			}
			return "";
		}

		/// <summary>
		/// The version line printed by inkscape -V, e.g. "Inkscape 0.48.4 r9939", or "" on failure.
		/// </summary>
		public static string GetVersionString()
		{
			string executable = GetExecutable();
			if(executable == "") { return ""; }
			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo(executable, "-V");
				startInfo.UseShellExecute = false;
				startInfo.CreateNoWindow = true;
				startInfo.RedirectStandardOutput = true;
				Process process = Process.Start(startInfo);
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit(30000);
				foreach(string line in output.Split('\n'))
				{
					if(line.StartsWith("Inkscape")) { return line.Trim(); }
				}
			}
			catch { }
			return "";
		}

		/// <summary>
		/// True when the installed version is older than major.minor, or cannot be read.
		/// </summary>
		public static bool isOlder(int major, int minor)
		{
			Match match = Regex.Match(GetVersionString(), @"Inkscape (\d+)\.(\d+)");
			if(!match.Success) { return true; }
			int foundMajor = Convert.ToInt32(match.Groups[1].Value);
			int foundMinor = Convert.ToInt32(match.Groups[2].Value);
			return foundMajor < major || (foundMajor == major && foundMinor < minor);
		}
	}
}
