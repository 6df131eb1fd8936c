// Stand-in for the maker's framework library (Synotix): assembly, file and process helpers that the
// program calls.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Synotix
{
	public static class ReflectionUtils
	{
		/// <summary>
		/// Folder of the entry assembly, without a trailing separator.
		/// </summary>
		public static string GetEntryAssemblyBaseDir()
		{
			Assembly assembly = Assembly.GetEntryAssembly();
			if(assembly == null) { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
			return Path.GetDirectoryName(assembly.Location);
		}
	}

	/// <summary>
	/// Attributes of the entry assembly.
	/// </summary>
	public static class AssemblyUtils
	{
		private static Assembly Entry
		{
			get { return Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly(); }
		}

		private static string Attribute<T>(Func<T, string> value) where T : Attribute
		{
			object[] attributes = Entry.GetCustomAttributes(typeof(T), false);
			return attributes.Length == 0 ? "" : value((T)attributes[0]);
		}

		public static string Title { get { return Attribute<AssemblyTitleAttribute>(a => a.Title); } }
		public static string Product { get { return Attribute<AssemblyProductAttribute>(a => a.Product); } }
		public static string Company { get { return Attribute<AssemblyCompanyAttribute>(a => a.Company); } }
		public static string Copyright { get { return Attribute<AssemblyCopyrightAttribute>(a => a.Copyright); } }
		public static string Version { get { return Entry.GetName().Version.ToString(); } }
	}

	public static class MD5
	{
		/// <summary>
		/// A new, unique hash text, e.g. for temporary file names.
		/// </summary>
		public static string getHash()
		{
			using(System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Guid.NewGuid().ToByteArray());
				return BitConverter.ToString(hash).Replace("-", "").ToLower();
			}
		}
	}

	/// <summary>
	/// Reads and writes text files as lists of lines.
	/// </summary>
	public static class FileArrayList
	{
		public static ArrayList Read(string fileName)
		{
			ArrayList lines = new ArrayList();
			try
			{
				lines.AddRange(File.ReadAllLines(fileName));
			}
			catch { }
			return lines;
		}

		public static bool Write(string fileName, ArrayList lines)
		{
			try
			{
				File.WriteAllLines(fileName, (string[])lines.ToArray(typeof(string)));
				return true;
			}
			catch
			{
				return false;
			}
		}
	}

	public static class ProcessUtils
	{
		/// <summary>
		/// The running processes of a program, keyed by process id. Under Mono a program runs as
		/// mono, so its command line is matched too.
		/// </summary>
		public static Hashtable GetProcesses(string name)
		{
			Hashtable processes = new Hashtable();
			foreach(Process process in Process.GetProcesses())
			{
				try
				{
					string cmdline = "";
					string procFile = "/proc/" + process.Id + "/cmdline";
					if(File.Exists(procFile)) { cmdline = File.ReadAllText(procFile); }
					if(process.ProcessName == name || cmdline.Contains(name + ".exe"))
					{
						processes[process.Id] = process;
					}
				}
				catch { }
			}
			return processes;
		}
	}
}
