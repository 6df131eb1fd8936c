/*
 * Handles the FilePrefix command by storing a prefix on the converter: one argument is stored as
 * given, a bare command stores an empty prefix, and more than one argument is a syntax error.
 */
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	public class FilePrefix : Command
	{
		public override bool process(string[] command)
		{
		   if (command.Length == 1)
           {        	
           		// This resets the prefix
           		_converter.setFilePrefix("");
           		return true;
           }
			
		   // The converter's result is not checked, so the command succeeds whatever value is
		   // given.
		   _converter.setFilePrefix(command[1]);						    
			return true;
		}
				
		public override bool checkSyntax(string[] command)
		{
				// Default
                if(command.Length == 1)
                {        	
                    return true;
                }

                // More than one argument
                if (command.Length > 2)
                {
                    // Any text passes as the single argument; only the argument count is checked.
                    setMsg( Lang.tooManyArguments, MsgEnum.syntaxError );
                    return false;
                }
			return true;
		}
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			// Create syntax descriptor
    		string syntax = Lang.filePrefixCmd;
    		string description = Lang.filePrefixDescription;
    		string example = Lang.filePrefixExample;
    		SyntaxDescriptor filePrefix = new SyntaxDescriptor("FilePrefix", Command.commandColor);
    		filePrefix.SetSyntax(syntax,description,example);
    		filePrefix.SetGroup(Lang.fileCommands);
    		
			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[1];
			desc[0] = filePrefix;
			return desc;
		}
    }
}
