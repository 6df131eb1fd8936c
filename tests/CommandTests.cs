using System;
using System.Collections;
using System.Drawing;
using System.IO;
using Synotix;
using Synotix.InkscapeBatch;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The script commands, each run in a project through the console program.
	/// </summary>
	public class CommandTests
	{
		[Fact]
		public void PathClearEmptiesTheExportPathAndNeedsOne()
		{
			string project = Env.Project("PathClear true\n" + Env.Head + "FileName a\nConvert\n");
			Directory.CreateDirectory(Env.Out(project, ""));
			File.WriteAllText(Env.Out(project, "old.txt"), "x");
			Env.Run(project, "-a");
			Assert.False(File.Exists(Env.Out(project, "old.txt")));
			Assert.True(File.Exists(Env.Out(project, "Image-a.png")));

			string output = Env.Run(Env.Project("PathClear true\nFileSvg DIR/a.svg\nFileName a\nConvert\n"), "-a");
			Assert.Contains("Error in line 4.", output);
			Assert.Contains("path_clear not allowed", output);
		}

		[Fact]
		public void ArrayAndLoopConvertToEveryFileFormat()
		{
			// Loop F 2 repeats the two indented lines once for each of F's five formats; F:Index
			// picks the element of the pass.
			string project = Env.Project("Array F png:pdf:eps:ps:svg\n" + Env.Head + "FileName a\nLoop F 2\n  FileFormat F:Index\n  Convert\n");
			Env.Run(project, "-a");
			// PngSize asserts the PNG signature, which is the only check made on this file.
			Env.PngSize(Env.Out(project, "Image-a.png"));
			Assert.StartsWith("%PDF", File.ReadAllText(Env.Out(project, "Image-a.pdf")));
			Assert.Contains("EPSF", File.ReadAllLines(Env.Out(project, "Image-a.eps"))[0]);
			Assert.StartsWith("%!PS", File.ReadAllText(Env.Out(project, "Image-a.ps")));
			Assert.Contains("<svg", File.ReadAllText(Env.Out(project, "Image-a.svg")));
		}

		[Fact]
		public void LoopIndexCountsThePasses()
		{
			// Loop 3 2 makes three passes over the next two lines; Index runs 1, 2, 3.
			string project = Env.Project(Env.Head + "Loop 3 2\n  FileName n-Index\n  Convert\n");
			Env.Run(project, "-a");
			// Directory.GetFiles gives no set order, so the names are sorted before the compare.
			Assert.Equal(new[] { "Image-n-1.png", "Image-n-2.png", "Image-n-3.png" },
				Array.ConvertAll(Directory.GetFiles(Env.Out(project, ""), "*.png"), f => Path.GetFileName(f)).OrderBy());
		}

		[Fact]
		public void FilePrefixAndFileNameNameTheOutput()
		{
			// A bare FilePrefix leaves no prefix at all, so the second file is y.png, not
			// Image-y.png.
			string project = Env.Project(Env.Head + "FilePrefix pre-\nFileName x\nConvert\nFilePrefix\nFileName y\nConvert\n");
			Env.Run(project, "-a");
			Assert.True(File.Exists(Env.Out(project, "pre-x.png")));
			Assert.True(File.Exists(Env.Out(project, "y.png")));
		}

		[Fact]
		public void ExportWidthHeightAndDpiSizeThePng()
		{
			// On the 100x50 drawing: ExportWidth 200 keeps the aspect, giving 200x100;
			// ExportHeight 25 gives 50x25; ExportDpi 192 doubles the size to 200x100. Each bare
			// command clears its setting before the next.
			string project = Env.Project(Env.Head +
				"ExportWidth 200\nFileName w\nConvert\nExportWidth\n" +
				"ExportHeight 25\nFileName h\nConvert\nExportHeight\n" +
				"ExportDpi 192\nFileName d\nConvert\n");
			Env.Run(project, "-a");
			Assert.Equal(new[] { 200, 100 }, Env.PngSize(Env.Out(project, "Image-w.png")));
			Assert.Equal(new[] { 50, 25 }, Env.PngSize(Env.Out(project, "Image-h.png")));
			Assert.Equal(new[] { 200, 100 }, Env.PngSize(Env.Out(project, "Image-d.png")));
		}

		[Fact]
		public void ExportAreaTakesCoordinatesOrTheDrawing()
		{
			// The drawing area spans only the objects, 0..80 across and 0..40 down, hence 80x40
			// rather than 100x50.
			string project = Env.Project(Env.Head + "ExportArea 0:0:50:25\nFileName u\nConvert\nExportArea drawing\nFileName d\nConvert\n");
			Env.Run(project, "-a");
			Assert.Equal(new[] { 50, 25 }, Env.PngSize(Env.Out(project, "Image-u.png")));
			Assert.Equal(new[] { 80, 40 }, Env.PngSize(Env.Out(project, "Image-d.png")));
		}

		[Fact]
		public void ExportBackgroundAndOpacityFillTheEmptyArea()
		{
			string project = Env.Project(Env.Head + "FileName none\nConvert\nExportBackground #00ff00\nExportBackgroundOpacity 255\nFileName bg\nConvert\nExportBackgroundOpacity 300\n");
			string output = Env.Run(project, "-a");
			using(Bitmap none = new Bitmap(Env.Out(project, "Image-none.png")))
			{
				Assert.Equal(0, none.GetPixel(50, 5).A);
			}
			using(Bitmap bg = new Bitmap(Env.Out(project, "Image-bg.png")))
			{
				Assert.Equal(Color.FromArgb(255, 0, 255, 0).ToArgb(), bg.GetPixel(50, 5).ToArgb());
			}
			Assert.Contains("Error in line 9.", output);
			Assert.Contains("Integer value LE 255", output);
		}

		[Fact]
		public void ExportIdOnlyExportsOneObjectUnderItsId()
		{
			// With FileName ExportId the file takes the exported id's name, and only r2, 20x20, is
			// drawn.
			string project = Env.Project(Env.Head + "ExportId r2 only\nFileName ExportId\nConvert\n");
			Env.Run(project, "-a");
			Assert.Equal(new[] { 20, 20 }, Env.PngSize(Env.Out(project, "Image-r2.png")));
		}

		[Fact]
		public void SelectAndVerbChangeTheDrawing()
		{
			string project = Env.Project(Env.Head + "Select r1\nVerb ObjectToPath\nFileFormat svg\nFileName v\nConvert\n" +
				"Select r2 param\nVerb ObjectToPath\nFileName w\nConvert\n");
			string output = Env.Run(project, "-a");
			string svg = File.ReadAllText(Env.Out(project, "Image-v.svg"));
			Assert.Matches("<path[^>]*id=\"r1\"", svg);
			Assert.Matches("<rect[^>]*id=\"r2\"", svg);
			// Verbs after a conversion apply to the next one
			Assert.Matches("<path[^>]*id=\"r2\"", File.ReadAllText(Env.Out(project, "Image-w.svg")));
			Assert.DoesNotContain("Error", output);
		}

		[Fact]
		public void GroupStoresTheNewGroupIdInItsVariable()
		{
			string project = Env.Project(Env.Head + "Group grp r1:r2\nExportId grp only\nFileName g\nConvert\n");
			Env.Run(project, "-a");
			Assert.Equal(new[] { 80, 40 }, Env.PngSize(Env.Out(project, "Image-g.png")));
		}

		[Fact]
		public void FileIbpRunsTheNestedProject()
		{
			string inner = Env.Project(Env.Head + "FileName inner\nConvert\n");
			string outer = Env.Project("FileIbp " + inner + "\nFileIbp async " + inner + "\n");
			string output = Env.Run(outer, "-a");
			Assert.True(File.Exists(Env.Out(inner, "Image-inner.png")));
			Assert.DoesNotContain("Error", output);
		}

		[Fact]
		public void CheckSyntaxModeConvertsNothingAndReportsLines()
		{
			string project = Env.Project(Env.Head + "Array L a:b\nFileName L:2\nExportDpi abc\nConvert\nNoSuchCommand\n");
			PreProcessor pp = new PreProcessor();
			Collector collector = new Collector();
			pp.Attach(collector);
			pp.inkscapeBatchFile = project;
			// runMode 0 only checks; fetchCommand is called until it returns false.
			pp.runMode = 0;
			Assert.True(pp.prepare());
			while(pp.fetchCommand());
			Assert.True(pp.error);
			Assert.Contains("5: Integer value expected.", collector.Errors);
			Assert.Contains("7: Command not found: NoSuchCommand", collector.Errors);
			Assert.False(File.Exists(Env.Out(project, "Image-b.png")));
		}

		/// <summary>
		/// The message code carries the script line number. MsgEnum.error and syntaxError share
		/// Error's value, so those messages are kept too.
		/// </summary>
		private class Collector : IObserverSubscriber
		{
			public System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();

			public void Notify(ObservedMessage msg)
			{
				if(msg.type == MsgEnum.Error) { Errors.Add(msg.code + ": " + msg.msg); }
			}
		}
	}

	internal static class Sorting
	{
		/// <summary>
		/// Sorts in place and returns the same array.
		/// </summary>
		public static string[] OrderBy(this string[] items)
		{
			Array.Sort(items);
			return items;
		}
	}
}
