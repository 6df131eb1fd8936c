using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that runs another project file: FileIbp file, or FileIbp file async to go
	/// on without waiting for it. It asks its subscribers to run the file with an Exit message of
	/// code 9990.
	/// </summary>
	public class FileIbp : Command
	{
		public override bool process(string[] command)
		{
			string file = command[1] == "async" ? command[2] : command[1];
			_asyncExecute = command.Length == 3;
			setMsg(_converter.appendDocRoot(file), 9990, MsgEnum.Exit);
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
			if(command.Length == 1 || (command.Length == 2 && command[1] == "async"))
			{
				setMsg(Lang.tooFewArguments, MsgEnum.syntaxError);
				return false;
			}
			if(command.Length > 3)
			{
				setMsg(Lang.tooManyArguments, MsgEnum.syntaxError);
				return false;
			}
			if(command.Length == 3 && command[1] != "async" && command[2] != "async")
			{
				setMsg(String.Format(Lang.unknownArgument, 2, command[2]), MsgEnum.syntaxError);
				return false;
			}
			return true;
		}

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			SyntaxDescriptor fileIbp = new SyntaxDescriptor("FileIbp", Command.commandColor);
			fileIbp.SetSyntax(Lang.fileIbpCmd, Lang.fileIbpDescription, Lang.fileIbpExample);
			fileIbp.SetGroup(Lang.fileCommands);

			SyntaxDescriptor async = new SyntaxDescriptor("async", Command.literalColor);
			async.SetSyntax(Lang.fileIbpCmd, Lang.fileIbpCmdAsyncDescription, Lang.fileIbpCmdAsyncExample);
			async.SetGroup(Lang.fileCommands);
			async.SetSyntaxType(SyntaxType.Literal);
			async.SetParent(fileIbp);
			return new SyntaxDescriptor[] { fileIbp, async };
		}
	}
}
