/*
 * Script command that takes no arguments: it hands the loaded SVG document to the shared
 * converter's writeSvg and then calls convert. Either failure is published as an Error with the
 * converter's error text, and the method returns false. Success is published as Info naming the
 * converted file.
 */
using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that writes the loaded SVG document and converts it with the current
	/// settings.
	/// </summary>
	public class Convert : Command
	{
		public override bool process(string[] command)
		{
			// The || short-circuits, so convert runs only after writeSvg succeeded.
			if(!_converter.writeSvg(_svgDoc) || !_converter.convert())
			{
				setMsg(_converter.getErrorText(), MsgEnum.Error);
				return false;
			}
			setMsg(String.Format(Lang.convertOfFileDone, _converter.getFileConvert()), MsgEnum.Info);
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
			// command[0] is the keyword itself, so "Convert x" has length 2 and is rejected.
			if(command.Length > 1)
			{
				setMsg(Lang.tooManyArguments, MsgEnum.syntaxError);
				return false;
			}
			return true;
		}

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			SyntaxDescriptor convert = new SyntaxDescriptor("Convert", Command.commandColor);
			convert.SetSyntax(Lang.convertCmd, Lang.convertDescription, Lang.convertExample);
			convert.SetGroup(Lang.macroCommands);
			return new SyntaxDescriptor[] { convert };
		}
	}
}
