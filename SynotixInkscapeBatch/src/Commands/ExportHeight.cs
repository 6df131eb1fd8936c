/*
 * Handles the ExportHeight command, which sets the export height on the converter: a bare command
 * sends -1 to restore the default, and a single argument must first parse as a 32-bit integer in
 * checkSyntax, then is handed to the converter as text by process.
 */
using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	public class ExportHeight : Command
	{
		
		#region Command Members

		public override bool process(string[] command)
		{
			if(command.Length == 1 ) {
				// Use the default height
				return _converter.setExportHeight(-1);
			}			
			// The converter's return value decides whether the command succeeds.
			return _converter.setExportHeight(command[1]);
		}

		public override bool checkSyntax(string[] command)
		{
            // Default value
            if (command.Length == 1)
            {
                return true;
            }
            // Check if the height is an integer
            if (command.Length == 2)
            {
                // Only the parse is tested, so any integer passes, including zero or negative
                // numbers; "480px" fails with integerValueExpected.
                try
                {
                    // Check if it's an integer
                    System.Convert.ToInt32(command[1]);
                }
                catch
                {
                	string msg = string.Format( Lang.integerValueExpected, command[1] );
                	setMsg( msg , MsgEnum.syntaxError);
                    return false;
                }
            }
            // More than one argument
            if (command.Length > 2)
            {
            	// Two or more arguments end here; a single valid argument reaches the final
            	// return.
            	setMsg( Lang.tooManyArguments, MsgEnum.syntaxError );
                return false;
            }

            return true;
		}
		
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			// Create syntax descriptor
    		string syntax = Lang.exportHeightCmd;
			string description = Lang.exportHeightDescription;
			string example = Lang.exportHeightExample;
			SyntaxDescriptor exportHeight = new SyntaxDescriptor("ExportHeight", Command.commandColor);
			exportHeight.SetSyntax(syntax,description,example);
			exportHeight.SetGroup(Lang.exportCommands);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[1];
			desc[0] = exportHeight;
			return desc;
		}

		#endregion
	}
}
