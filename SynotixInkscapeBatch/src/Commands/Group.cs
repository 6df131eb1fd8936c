using System;
using System.Collections;
using System.Windows.Forms;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that groups the listed object ids in the drawing and stores the id of the new
	/// group in a variable.
	/// </summary>
	public class Group : Command
	{
	    // Constructor
	    public Group(){}
					
		#region Command Members

        /// <summary>
        /// command[1] is the variable name and command[2] the colon-separated ids; checkSyntax
        /// demands exactly these two arguments.
        /// </summary>
        public override bool process(string[] command)
        {
            // Get a temorary file name   
            string tempFile = MD5.getHash();
            
			// Create a converter in order to convert all ids.
			Converter tempConverter = new Converter();
			// Without an export path the temp file goes to the same doc root
			tempConverter.docRoot = converter.docRoot;
			// No clearing of the _pathInput, since the temp file is stored here
            tempConverter.setPathClear(false);
            // Set the export path
            tempConverter.setPathExport(converter.getPathExport());
            
            // Sets the filename to <temp>.
            tempConverter.setFileName(tempFile);
            // An empty format and prefix let the converter save the temp file as plain SVG under
            // the hash name.
            tempConverter.setFileFormat("");
            tempConverter.setFilePrefix("");

            // Create the verb to select all ids
            string[] ids = command[2].Split(':');
            
            // Add select verbs
    		Verb verb=null;
            // One Select verb is added per id so that all objects are selected before
            // SelectionGroup runs.
            foreach ( string id in ids )
            {
        		verb=new Verb();
                verb.type = Verb.Type.Select;
                verb.id = id;
                tempConverter.addVerb(verb);
            }
    		verb=new Verb();
            verb.type = Verb.Type.Verb;
            verb.id = "SelectionGroup";
            tempConverter.addVerb(verb);
            
    		// Save the temporary file
    		verb=new Verb();
            verb.type = Verb.Type.Verb;
            // FileSave writes the grouped result back to the temp file, so that it can be read
            // back afterwards.
            verb.id = "FileSave";
            tempConverter.addVerb(verb);
            
            // generate the svg file
            tempConverter.writeSvg(svgDoc);
		    
			// convert
			tempConverter.convert();
            
			// Read all ids on the original Svg
            ArrayList svgIdsOriginal = tempConverter.getObjectIds(_svgDoc);
            // The group's new id is the one that appears in the saved file but not in the original
            // document.
            ArrayList svgIdsTemp = tempConverter.getObjectIds();
            
            // Get the id of the new object
			ArrayList diffIds = tempConverter.getObjectIdDiff(svgIdsOriginal, svgIdsTemp);

			if (diffIds.Count > 0)
			{
				// vars.Add throws if the variable name is already in use.
				parser.vars.Add(command[1],diffIds[0]);
				string msg = String.Format(Lang.AssignToVariable, diffIds[0],command[1]);
				setMsg(msg, MsgEnum.info);
			}
            

            // Get the resulting Svg
            ArrayList tempFileSvg = tempConverter.getSvgContent();
            
            // Delete all temporary files from the disk
            tempConverter.deleteTempFiles();
            
            // If the saved file is empty, the document is left unchanged.
            if ( tempFileSvg.Count == 0 ) 
            {
                setMsg(Lang.ConverterErrorTempFileNotFound, MsgEnum.error);
                return false;
            }
                        
            // Clear the original SvgDoc and put new svg into it
            _svgDoc.Clear();
			_svgDoc.AddRange(tempFileSvg);
				
            return true;
        }
        
		public override bool checkSyntax(string[] command)
		{
				    if(command.Length < 3)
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
    		string syntax = Lang.groupCmd;
			string description = Lang.groupDescription;
			string example = Lang.groupExample;
			SyntaxDescriptor group = new SyntaxDescriptor("Group", Command.commandColor);
			group.SetSyntax(syntax,description,example);
			group.SetGroup(Lang.macroCommands);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[1];
			desc[0] = group;
			return desc;
		}
	}
}
