/*
 * Handles the ExportDpi command: checkSyntax accepts either no argument or one value that parses
 * as a 32-bit integer, and process passes the value on to the converter, using -1 when no argument
 * is given.
 */
using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	public class ExportDpi : Command
	{
		#region Command Members
		
		public override bool process(string[] command)
		{
			if(command.Length == 1 ) {
				// Use the default dpi
				return _converter.setExportDpi(-1);
			}			
			// The raw string is passed, not the parsed number, so the converter does its own
			// conversion and its result becomes the command's result.
			return _converter.setExportDpi(command[1]);

		}

		public override bool checkSyntax(string[] command)
		{
            // Default value
            if (command.Length == 1)
            {
                return true;
            }
            
            // Check if the dpi is an integer
            if (command.Length == 2)
            {
                // Convert.ToInt32 throws on text such as "72.5" or on values beyond Int32 range
                // like "3000000000"; "300" and also "-5" pass.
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
    		string syntax = Lang.exportDpiCmd;
			string description = Lang.exportDpiDescription;
			string example = Lang.exportDpiExample;
			SyntaxDescriptor exportDpi = new SyntaxDescriptor("ExportDpi", Command.commandColor);
			exportDpi.SetSyntax(syntax,description,example);
			exportDpi.SetGroup(Lang.exportCommands);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[1];
			desc[0] = exportDpi;
			return desc;
		}
		#endregion
	}
}
