/*
 * Script command that sets the export background opacity on the shared converter. A bare keyword
 * passes -1, and an argument is passed on as its string. A failed set publishes the converter's
 * error text as an Error. The syntax check accepts at most one argument, which must parse as an
 * integer.
 */
using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that sets the opacity of the export background; without an argument it
	/// restores the default.
	/// </summary>
	public class ExportBackgroundOpacity : Command
	{
		public override bool process(string[] command)
		{
			// Length 1 means only the keyword was given, so the int overload gets -1; otherwise
			// the argument goes to the string overload.
			bool ok = command.Length == 1 ? _converter.setExportBackgroundOpacity(-1) : _converter.setExportBackgroundOpacity(command[1]);
			if(!ok)
			{
				setMsg(_converter.getErrorText(), MsgEnum.Error);
			}
			return ok;
		}

		public override bool checkSyntax(string[] command)
		{
			int opacity;
			// Only a two-part command is parsed: "ExportBackgroundOpacity 50" passes,
			// "ExportBackgroundOpacity half" fails; the parsed number itself is not kept.
			if(command.Length == 2 && !int.TryParse(command[1], out opacity))
			{
				setMsg(String.Format(Lang.integerValueExpected, command[1]), MsgEnum.syntaxError);
				return false;
			}
			if(command.Length > 2)
			{
				setMsg(Lang.tooManyArguments, MsgEnum.syntaxError);
				return false;
			}
			return true;
		}

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			// The first descriptor is the one CommandController.getCommand compares with the
			// keyword.
			SyntaxDescriptor opacity = new SyntaxDescriptor("ExportBackgroundOpacity", Command.commandColor);
			opacity.SetSyntax(Lang.exportBackgroundOpacityCmd, Lang.exportBackgroundOpacityDescription, Lang.exportBackgroundOpacityExample);
			opacity.SetGroup(Lang.exportCommands);
			return new SyntaxDescriptor[] { opacity };
		}
	}
}
