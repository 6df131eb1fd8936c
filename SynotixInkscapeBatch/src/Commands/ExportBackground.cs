using System;
using System.Text.RegularExpressions;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that sets the export background color; without an argument it restores the
	/// default.
	/// </summary>
	public class ExportBackground : Command
	{
		#region Command Members

		public override bool process(string[] command)
		{
		    if(command.Length == 1 ) 
			{
				// Use the default background
				_converter.setExportBackground("");				                                    
    			return true;
			}
			
			return _converter.setExportBackground(command[1]);					    
		}

		public override bool checkSyntax(string[] command)
		{
		    // Default value
		    if (command.Length == 1)
		    {
		        return true;
		    }
		    
			if (command.Length == 2)
			{
				// Check if the argument is an HTML color code
				Regex r = new Regex(@"#([0-9a-f]){6}");

				// Check if the argument is an rgb color code
				Regex r2 = new Regex(@"rgb\(([0-9]){1,3},([0-9]){1,3},([0-9]){1,3}\)");

				// Chech both regex expressions
				if(!r.IsMatch(command[1]) && !r2.IsMatch(command[1]))
				{					

					string msg = String.Format( Lang.incorrectlyFormattedColorSpecification, command[1] );
                    setMsg( msg, MsgEnum.syntaxError );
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
    		string syntax = Lang.exportBackgroundCmd;
			string description = Lang.exportBackgroundDescription;
			string example = Lang.exportBackgroundExample;
			SyntaxDescriptor exportBackground = new SyntaxDescriptor("ExportBackground", Command.commandColor);
			exportBackground.SetSyntax(syntax,description,example);
			exportBackground.SetGroup(Lang.exportCommands);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[1];
			desc[0] = exportBackground;
			return desc;
		}

		#endregion 
	}
}
