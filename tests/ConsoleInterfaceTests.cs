/*
 * Starts the console program with a user's switches through Env.Run, then checks the printed text
 * and the written files. With a changed PATH it also checks that the run stops when Inkscape is
 * missing or too old.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The console program's switches, run the way a user starts it.
	/// </summary>
	public class ConsoleInterfaceTests
	{
		[Fact]
		public void HelpListsTheSwitches()
		{
			string output = Env.Run("-h");
			Assert.Contains("-f Inkscape Batch Project file", output);
			Assert.Contains("-v set verbose level", output);
		}

		[Fact]
		public void VersionLineNamesTheVersion()
		{
			string output = Env.Run(Env.Project(""), "-V", "-a");
			Assert.Matches(@"InkscapeBatch V\d+\.\d+\.\d+\.\d+ - Inkscape SVG batch image converter", output);
		}

		[Fact]
		public void ProjectRunsAndReportsTheLineOfEachMistake()
		{
			string project = Env.Project("PathExport DIR/out\nFileSvg DIR/a.svg\nFileFormat gif\nExportDpi abc\nFileFormat png\nFileName a\nConvert\n");
			string output = Env.Run("-f", project, "-a");
			Assert.Contains("Error in line 3.", output);
			Assert.Contains("Unknown argument: \"gif\" at position 1", output);
			Assert.Contains("Error in line 4.", output);
			// the run goes on after the mistakes
			Assert.Equal(new[] { 100, 50 }, Env.PngSize(Path.GetDirectoryName(project) + "/out/Image-a.png"));
		}

		[Fact]
		public void CommentsAreShownOnlyWithC()
		{
			string project = Env.Project("// my comment\nFilePrefix x\n");
			Assert.DoesNotContain("// my comment", Env.Run(project, "-a"));
			Assert.Contains("// my comment", Env.Run(project, "-a", "-c"));
		}

		[Fact]
		public void VerbosityMaskFiltersMessages()
		{
			string project = Env.Project("FileSvg DIR/a.svg\nFileFormat gif\n");
			string all = Env.Run(project, "-a");
			Assert.Contains("SVG file", all);
			// A mask of 4 holds only MsgEnum's Error bit, so the SVG file message drops out and
			// the Unknown argument error stays.
			string errorsOnly = Env.Run(project, "-a", "-v", "4");
			Assert.DoesNotContain("SVG file", errorsOnly);
			Assert.Contains("Unknown argument", errorsOnly);
		}

		[Fact]
		public void TestModeWritesTheExamplesIntoTheDocRootAndRunsThem()
		{
			string docRoot = Synotix.InkscapeBatch.EnvironmentUtil.GetDocRoot();
			Env.Run("-t", "-a");
			Assert.True(File.Exists(docRoot + "/test.svg"));
			Assert.True(File.Exists(docRoot + "/test.ibp"));
			Assert.Equal(new[] { 200, 100 }, Env.PngSize(docRoot + "/test/Image-test.png"));
			Assert.Equal(new[] { 60, 60 }, Env.PngSize(docRoot + "/test/Image-square.png"));
		}

		[Fact]
		public void MissingOrOldInkscapeStopsTheRun()
		{
			string project = Env.Project("PathExport DIR/out\nFileSvg DIR/a.svg\nFileName a\nConvert\n");
			string fake = Env.NewDir();
			try
			{
				// With no inkscape on the PATH the run stops. Next, a script that only prints
				// version 0.46 is found first and rejected as too old.
				Env.UsePath("/nonexistent");
				Assert.Contains("Inkscape.exe file not found", Env.Run(project, "-a"));

				File.WriteAllText(fake + "/inkscape", "#!/bin/sh\necho 'Inkscape 0.46 r1'\n");
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/bin/chmod", "+x " + fake + "/inkscape") { UseShellExecute = false }).WaitForExit();
				Env.UsePath(fake + ":/usr/bin:/bin");
				Assert.Contains("too old", Env.Run(project, "-a"));
			}
			finally
			{
				// Puts Env's Inkscape PATH back even when an assertion fails, so later tests still
				// find it.
				Env.UseStubs();
			}
			// Neither run created the out folder, so both stopped before any conversion.
			Assert.False(Directory.Exists(Path.GetDirectoryName(project) + "/out"));
		}
	}
}
