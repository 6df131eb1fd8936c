/*
 * Handles the ExportArea command, which sets the export area and a snap flag on the shared
 * converter. checkSyntax checks the words after the command name against the literals canvas,
 * drawing and snap or a four-number area pattern. process turns them into one area string and one
 * snap flag, and getSyntaxDescriptor builds the command entry plus one child entry per literal for
 * the editor. A bare command restores the defaults.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	public class ExportArea : Command
	{
		#region Command Members

		public override bool process(string[] command)
		{
		    // Default parameters
		    if(command.Length == 1 ) 
			{
				// Default
				// Set snap flag to false
				_converter.setExportAreaSnap(false);
				// Use the default area
				return _converter.setExportArea("");
			}

			// Each argument is either the literal snap or the area, in either order; e.g. "drawing
			// snap" and "snap drawing" both give area "drawing" with snap on, while "snap" alone
			// gives snap with an empty area.
			string area = "";
			bool isSnap = false;
			// Check if there is a 2. argument
			if(command[1]=="snap"){
				// Snap export area
				isSnap = true;
			}
			else {
				area = command[1];
			}
									
			// Check for 3. argument
			if(command.Length == 3)
			{
				if(command[2]=="snap"){
					// Snap export area
					isSnap = true;
				} else {
					// If both arguments are areas, the second overwrites the first.
					area = command[2];
				}
			}
			
			_converter.setExportAreaSnap(isSnap);
			return _converter.setExportArea(area);					    
		}

		public override bool checkSyntax(string[] command)
		{
		    // Default 
            if (command.Length == 1)
            {
                return true;
            }	
            
			ArrayList exportOptions = new ArrayList();
			exportOptions.Add("snap");
			exportOptions.Add("canvas");
			exportOptions.Add("drawing");
						
			// Matches four runs of one to five digits, each pair split by any single character,
			// for instance "0:0:200:150"; the match may sit anywhere in the argument.
			Regex r = new Regex(@"([0-9]){1,5}.([0-9]){1,5}.([0-9]){1,5}.([0-9]){1,5}");
			
			// There is no export options for this parameter
            if (command.Length > 1 && !exportOptions.Contains( command[1] ) && !r.IsMatch(command[1]))
            {
            	
                string msg = String.Format(Lang.unknownArgument, 1, command[1]);
                setMsg(msg, MsgEnum.syntaxError);
                return false;
            }
            // There is no options for this parameter
            if (command.Length == 3  && !exportOptions.Contains( command[2] ))
            {
            	
                string msg = String.Format(Lang.unknownArgument, 2, command[2]);
                setMsg(msg, MsgEnum.syntaxError);
                return false;
            }
            
		    // More than two arguments
		    if (command.Length > 3)
		    {
		    	setMsg( Lang.tooManyArguments, MsgEnum.syntaxError );
		        return false;
		    }

		    return true;
		}
		
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			// Create syntax descriptor
    		string syntax = Lang.exportAreaCmd;
			string description = Lang.exportAreaDescription;
			string example = Lang.exportAreaExample;
			string group = Lang.exportCommands;
			SyntaxDescriptor commandItem = new SyntaxDescriptor("ExportArea", Command.commandColor);
			commandItem.SetSyntax(syntax,description,example);
			commandItem.SetGroup(group);
			
			// Canvans argument
			description = Lang.exportAreaCanvasDescription;
			example = Lang.exportAreaCanvasExample;
			SyntaxDescriptor canvas = new SyntaxDescriptor("canvas", Command.literalColor);
			canvas.SetSyntax(syntax,description,example);
			canvas.SetGroup(group);
			canvas.SetSyntaxType(SyntaxType.microsyntax);
    		canvas.SetParent(commandItem);
			
			// Drawing argument
			description = Lang.exportAreaDrawingDescription;
			example = Lang.exportAreaDrawingExample;
			SyntaxDescriptor drawing = new SyntaxDescriptor("drawing", Command.literalColor);
			drawing.SetSyntax(syntax,description,example);
			drawing.SetGroup(group);
			drawing.SetSyntaxType(SyntaxType.microsyntax);
    		drawing.SetParent(commandItem);

			// Snap
			description = Lang.exportAreaSnapDescription;
			example = Lang.exportAreaSnapExample;
			SyntaxDescriptor snap = new SyntaxDescriptor("snap", Command.literalColor);
			snap.SetSyntax(syntax,description,example);
			snap.SetGroup(group);
			snap.SetSyntaxType(SyntaxType.microsyntax);
    		snap.SetParent(commandItem);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[4];
			desc[0] = commandItem;
			desc[1] = canvas;
			desc[2] = drawing;
			desc[3] = snap;
			return desc;
		}

		#endregion 
	}
}
