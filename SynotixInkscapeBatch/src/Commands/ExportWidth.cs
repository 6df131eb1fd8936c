/*
 * Handles the ExportWidth command with the same rules as the other size commands: no argument
 * sends -1 to the converter for its default width, one argument must parse as a 32-bit integer in
 * checkSyntax and is then forwarded as text by process, and more than one argument is a syntax
 * error.
 */
using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	public class ExportWidth : Command
	{
        #region Command Members
        
		public override bool process(string[] command)
		{
			if(command.Length == 1 ) {
				// Use the default width
				return _converter.setExportWidth(-1);
			}			
			// Success depends on the converter's setExportWidth, which receives the original
			// string.
			return _converter.setExportWidth(command[1]);
		}

		public override bool checkSyntax(string[] command)
		{
            // Default value
            if (command.Length == 1)
            {
                return true;
            }
            
            // Check if the width is an integer
            if (command.Length == 2)
            {
                // A value like "1024" passes, while "1024.0", an empty string or a number outside
                // Int32 range makes Convert.ToInt32 throw and reports integerValueExpected with
                // the given text.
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
            	setMsg( Lang.tooManyArguments, MsgEnum.syntaxError );
                return false;
            }

            return true;

		}
		
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			// Create syntax descriptor
    		string syntax = Lang.exportWidthCmd;
			string description = Lang.exportWidthDescription;
			string example = Lang.exportWidthExample;
			SyntaxDescriptor exportWidth = new SyntaxDescriptor("ExportWidth", Command.commandColor);
			exportWidth.SetSyntax(syntax,description,example);
			exportWidth.SetGroup(Lang.exportCommands);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[1];
			desc[0] = exportWidth;
			return desc;
		}
		
		#endregion

	}
}
