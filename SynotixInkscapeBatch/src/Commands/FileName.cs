using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that sets the name of the next output files; the name ExportId takes the
	/// export id.
	/// </summary>
	public class FileName : Command
	{
		public override bool process(string[] command)
		{
			_converter.setFileName(command[1]);
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
			return checkOneArgument(command);
		}

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			SyntaxDescriptor fileName = new SyntaxDescriptor("FileName", Command.commandColor);
			fileName.SetSyntax(Lang.fileNameCmd, Lang.fileNameDescription, Lang.fileNameExample);
			fileName.SetGroup(Lang.fileCommands);
			return new SyntaxDescriptor[] { fileName };
		}
	}
}
