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
			Assert.True(File.Exists(docRoot + "/keep.txt"));
		}
	}
}
