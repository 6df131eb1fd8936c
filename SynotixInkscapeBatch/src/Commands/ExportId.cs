/*
 * Handles the ExportId command, which names the object to export and whether other objects are
 * hidden. checkSyntax and process parse the arguments the same way: the literal only may appear
 * first or second, and the other argument is the object id. process then stores both on the
 * converter, and getSyntaxDescriptor registers the command with only as a child entry.
 */
using System;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	public class ExportId : Command
	{
		#region Command Members

		public override bool process(string[] command)
		{
			// A bare command clears the only flag and the id, always succeeding.
			if(command.Length == 1 ) {
				// Set default values
				_converter.setExportIdOnly(false);
				_converter.setExportId("");
				return true;
			}

			string id = "";
			bool isOnly = false;
			if(command[1]=="only"){
				// Hide other objects
				isOnly = true;
			}else {
				id = command[1];
			}
			
			// If there is a 3. argument
			if(command.Length == 3)
			{
				if(command[2]=="only"){
					// Hide other objects
					isOnly = true;
				}else {
					id = command[2];
				}
			}
							
			// An id is required even when only is given, e.g. "ExportId only" is rejected here.
			if(id == ""){
				setMsg( Lang.objectIdMissing, MsgEnum.syntaxError );
				return false;
			}
			
			//if id contains whitespaces, replace with underscore
			if (id.Contains(" "))
			{
				// Spaces become underscores, so "my shape" is exported as "my_shape"; the info
				// message shows the replaced id.
				id = id.Replace(" ", "_");
			}
			string message = String.Format(Lang.exportObjectIdIs, id );
			setMsg(message, MsgEnum.info);
						
			_converter.setExportIdOnly(isOnly);
			_converter.setExportId(id);
			return true;

		}
		
		public override bool checkSyntax(string[] command)
		{
            // Default value
            if (command.Length == 1)
            {
                return true;
            }
            
			string id = "";
			bool isOnly = false;
			// Same parsing as process, so both agree on which argument is the id.
			if(command[1]=="only"){
				// Hide other objects
				isOnly = true;
			} else {
				id = command[1];
			}
			
			if (command.Length == 3)
			{
				if(command[2]=="only"){
					// Hide other objects
					isOnly = true;
				} else {
					id = command[2];
				}
			}
			
			// Must have id
            if (id == "")
            {
                setMsg(Lang.argumentMissingIdVarName, MsgEnum.syntaxError);
                return false;
            }			
            
			// If the 2. argument is not "only"           
			if( command.Length == 3 && isOnly == false)
			{
            	setMsg( Lang.unknownSyntaxDescription, MsgEnum.syntaxError );
                return false;                
			}
            
            // More than two parameters
            if (command.Length > 3)
            {
            	// Four or more words fail here, after the id checks above have passed.
            	setMsg( Lang.tooManyArguments, MsgEnum.syntaxError );
                return false;
            }
            
            return true;

		}
		
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			// Create syntax descriptor
    		string syntax = Lang.exportIdCmd;
			string description = Lang.exportIdDescription;
			string example = Lang.exportIdExample;
			SyntaxDescriptor exportId = new SyntaxDescriptor("ExportId", Command.commandColor);
			exportId.SetSyntax(syntax,description,example);
			exportId.SetGroup(Lang.exportCommands);

			description = Lang.exportIdOnlyDescription;
			example = Lang.exportIdOnlyExample;
			SyntaxDescriptor idOnly = new SyntaxDescriptor("only", Command.literalColor);
			idOnly.SetSyntax(syntax,description,example);
			idOnly.SetGroup(Lang.exportCommands);
			idOnly.SetSyntaxType(SyntaxType.microsyntax);
    		idOnly.SetParent(exportId);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[2];
			desc[0] = exportId;
			desc[1] = idOnly;
			return desc;
		}

		#endregion
	}
}
