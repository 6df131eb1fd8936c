using System;
using System.IO;
using System.Text;
using Synotix.InkscapeBatch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Test environment: the Inkscape stand-in first on the PATH, HOME in a temporary folder for
	/// the programs that the tests start (under Mono the doc root of this process stays in the HOME
	/// that it started with), an HTTP proxy on this machine, and helpers to run the console
	/// program on a project.
	/// </summary>
	public static class Env
	{
		public static readonly string Stubs;
		public static readonly string OriginalPath;
		public static readonly string Home;

		static Env()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while(!Directory.Exists(Path.Combine(dir, "stubs", "inkscape"))) { dir = Path.GetDirectoryName(dir.TrimEnd('/')); }
			Stubs = Path.Combine(dir, "stubs");
			OriginalPath = Environment.GetEnvironmentVariable("PATH");
			Home = NewDir();
			Environment.SetEnvironmentVariable("HOME", Home);
			// The GUI's update check reaches its host only through this proxy, a closed port here
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
			UseStubs();
		}

		/// <summary>
		/// The Inkscape stand-in first on the PATH.
		/// </summary>
		public static void UseStubs()
		{
			UsePath(Path.Combine(Stubs, "inkscape") + ":" + OriginalPath);
		}

		/// <summary>
		/// The head of a project: exports go to DIR/out, and DIR/a.svg is loaded.
		/// </summary>
		public const string Head = "PathExport DIR/out\nFileSvg DIR/a.svg\n";

		/// <summary>
		/// A file in the export folder of a project made by Project.
		/// </summary>
		public static string Out(string project, string file)
		{
			return Path.GetDirectoryName(project) + "/out/" + file;
		}

		public static void UsePath(string path)
		{
			Environment.SetEnvironmentVariable("PATH", path);
		}

		public static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ibptest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Writes a project into a new folder, where "DIR" in the text stands for that folder,
		/// together with a drawing DIR/a.svg of 100x50 with the rects r1 (40x20) and r2 (20x20).
		/// </summary>
		public static string Project(string text)
		{
			string dir = NewDir();
			File.WriteAllText(Path.Combine(dir, "a.svg"),
				"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"100\" height=\"50\">" +
				"<rect id=\"r1\" x=\"0\" y=\"0\" width=\"40\" height=\"20\" fill=\"#ff0000\"/>" +
				"<rect id=\"r2\" x=\"60\" y=\"20\" width=\"20\" height=\"20\" fill=\"#0000ff\"/></svg>");
			string file = Path.Combine(dir, "p.ibp");
			File.WriteAllText(file, text.Replace("DIR", dir));
			return file;
		}

		/// <summary>
		/// Runs the console program and returns what it printed.
		/// </summary>
		public static string Run(params string[] args)
		{
			TextWriter output = Console.Out;
			StringWriter writer = new StringWriter();
			Console.SetOut(writer);
			try
			{
				new ConsoleInterface(args);
			}
			finally
			{
				Console.SetOut(output);
			}
			return writer.ToString();
		}

		/// <summary>
		/// Width and height of a PNG file, from its header.
		/// </summary>
		public static int[] PngSize(string file)
		{
			byte[] b = File.ReadAllBytes(file);
			Assert.Equal("PNG", Encoding.ASCII.GetString(b, 1, 3));
			return new int[] { (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23] };
		}
	}
}
