using System.Collections;
using System.IO;
using Synotix.InkscapeBatch;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rules that the commands rest on: splitting a line, array items and paths.
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void ParserKeepsQuotedSpacesAndArraysKeepDriveColons()
		{
			CommandParser parser = new CommandParser();
			Assert.Equal(new[] { "FileSvg", "my drawing.svg", "x" }, parser.parse("FileSvg  \"my drawing.svg\" x").ToArray());

			ArrayList items = new ArrayList();
			items.Add("description");
			items.Add("first.svg");
			parser.array.Add("L", items);
			Assert.Equal(new[] { "FileSvg", "first.svg", @"C:\L\b.svg" }, parser.replaceArrayValues(new[] { "FileSvg", "L:1", @"C:\L\b.svg" }));

			// A list is defined again under its name, and its items keep their hash signs
			Synotix.InkscapeBatch.Commands.Array arrayCommand = new Synotix.InkscapeBatch.Commands.Array();
			arrayCommand.parser = parser;
			Assert.True(arrayCommand.process(new[] { "Array", "C", "x" }));
			Assert.True(arrayCommand.process(new[] { "Array", "C", "#00ff00:#ff0000" }));
			Assert.Equal("#ff0000", ((ArrayList)parser.array["C"])[2]);
			// An index past the end leaves the name, and a name after the colon leaves the argument whole
			Assert.Equal(new[] { "ExportBackground", "C", "x:C" }, parser.replaceArrayValues(new[] { "ExportBackground", "C:3", "x:C" }));
		}

		[Fact]
		public void RelativePathsAreTakenFromTheDocRoot()
		{
			Converter converter = new Converter();
			converter.docRoot = "/root";
			Assert.Equal(@"/root\x.svg", converter.appendDocRoot("x.svg"));
			Assert.Equal("/abs/x.svg", converter.appendDocRoot("/abs/x.svg"));
			Assert.Equal(@"C:\x.svg", converter.appendDocRoot(@"C:\x.svg"));
			Assert.Equal(@"\\server\x.svg", converter.appendDocRoot(@"\\server\x.svg"));
		}

		[Fact]
		public void PathClearNeverEmptiesTheDocRoot()
		{
			string docRoot = Env.NewDir();
			File.WriteAllText(docRoot + "/keep.txt", "x");
			Converter converter = new Converter();
			converter.docRoot = docRoot;
			converter.setPathClear(true);
			Assert.False(converter.setPathExport(docRoot));
			Assert.Equal(1110, converter.getErrorCode());
			Assert.False(converter.setPathExport(""));
			Assert.True(File.Exists(docRoot + "/keep.txt"));

			// The same relative export path again keeps what was exported there
			Assert.True(converter.setPathExport("out"));
			File.WriteAllText(docRoot + "/out/a.png", "x");
			Assert.True(converter.setPathExport("out"));
			Assert.True(File.Exists(docRoot + "/out/a.png"));
		}

		[Fact]
		public void ObjectIdsAreReadFromTheWrittenDrawing()
		{
			// So many objects that Inkscape's list of them fills more than a pipe holds
			ArrayList svg = new ArrayList();
			svg.Add("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"100\" height=\"50\">");
			for(int i = 0; i < 6000; i++) { svg.Add("<rect id=\"r" + i + "\" width=\"2\" height=\"2\"/>"); }
			svg.Add("</svg>");
			Converter converter = new Converter();
			converter.docRoot = Env.NewDir();
			Assert.True(converter.getObjectIds(svg).Contains("r5999"));

			converter.setFileName("x");
			Assert.True(converter.writeSvg(svg));
			Assert.True(converter.getObjectIds().Contains("r5999"));
		}
	}
}
