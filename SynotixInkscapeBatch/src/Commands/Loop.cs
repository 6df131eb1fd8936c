using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that repeats the next rows commands: Loop count rows, or Loop array rows
	/// for one pass per array item. Index in the body stands for the number of the pass.
	/// </summary>
	public class Loop : Command
	{
		public Loop()
		{
			// Always execute this command, so that checking the syntax runs the loop body with
			// its Index values
			_forceCommandExecution = true;
		}

		public override bool process(string[] command)
		{
			int cnt;
			if(_parser.array.ContainsKey(command[1]))
			{
				// Slot 0 of an array holds its description
				cnt = ((System.Collections.ArrayList)_parser.array[command[1]]).Count - 1;
			}
			else if(!int.TryParse(command[1], out cnt))
			{
				setMsg(String.Format(Lang.integerValueExpected, command[1]), MsgEnum.Error);
				return false;
			}
			_loopStack.newLoop(cnt, System.Convert.ToInt32(command[2]));
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
			if(command.Length < 3)
			{
				setMsg(Lang.tooFewArguments, MsgEnum.syntaxError);
				return false;
			}
			if(command.Length > 3)
			{
				setMsg(Lang.tooManyArguments, MsgEnum.syntaxError);
				return false;
			}
			int rows;
			if(!int.TryParse(command[2], out rows) || rows < 1)
			{
				setMsg(String.Format(Lang.integerValueGtValueExpected, 0), MsgEnum.syntaxError);
				return false;
			}
			return true;
		}

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			SyntaxDescriptor loop = new SyntaxDescriptor("Loop", Command.commandColor);
			loop.SetSyntax(Lang.loopCmd, Lang.loopDescription, Lang.loopExample);
			loop.SetGroup(Lang.macroCommands);
			return new SyntaxDescriptor[] { loop };
		}
	}
}
