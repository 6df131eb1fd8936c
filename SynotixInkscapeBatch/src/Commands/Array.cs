using System;
using System.Collections;
using System.Text.RegularExpressions;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that defines or deletes a named list of values that scripts can use.
	/// </summary>
	public class Array : Command
	{
	    // Constructor
	    public Array(){
	    	// Always execute this command
	        _forceCommandExecution = true;
	    }
		
		    #region Command Members

				public override bool process(string[] command)
				{
                    // delete array if there is a parameter with the name of an existing array
                    if(command.Length == 2 && _parser.array.ContainsKey(command[1]))
                    {
                        // Delete the array
                        _parser.array.Remove(command[1]);
                        return true;
                    }
                    
                    if(command.Length == 3)
                    {
                        // seperate items
                    	// Replace all ":\" with "§§" in order not to mixed them
                        // up when spliting into an array
                    	string input = Regex.Replace(command[2],":\\\\(?!\\\\)","§§");
                        string[] items = input.Split(':');

						// Slot 0 holds a description text, so script indexes start at 1.
						ArrayList ar = new ArrayList();
						// Create an array that has an empty position with the description of the array
						ar.Add(Lang.startWithIndexOne);

						// Build array
			            foreach(string item in items)
			            {
			            	// Replace back all "§§" with ":\"
			            	ar.Add( Regex.Replace(item,"§§",":\\")  );
			            }

						// add the variable and its content
						_parser.array[command[1]] = ar;
						return true;
                    }

					// if nothing is processed
                    setMsg(Lang.errorProcessingArrayCommand,MsgEnum.error);
					return false;
				}
                
				/// <summary>
				/// Allows one or two arguments here, although only the delete and define forms are
				/// handled in process.
				/// </summary>
				public override bool checkSyntax(string[] command)
                {
					// Too few arguments
					if(command.Length == 1)
					{					
					    setMsg(Lang.tooFewArguments, MsgEnum.syntaxError);
						return false;						
					}
					else if(command.Length > 3)
                    {        	
                        setMsg(Lang.tooManyArguments, MsgEnum.syntaxError);
                        return false;
                    }
				    return true;
                }
            #endregion

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{	// Create syntax descriptor
    		string syntax = Lang.arrayCmd;
			string description = Lang.arrayDesctiption;
			string example = Lang.arrayExample;
			SyntaxDescriptor array = new SyntaxDescriptor("Array", Command.commandColor);
			array.SetSyntax(syntax,description,example);
			array.SetGroup(Lang.macroCommands);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[1];
			desc[0] = array;
			return desc;
		}
	}
}
