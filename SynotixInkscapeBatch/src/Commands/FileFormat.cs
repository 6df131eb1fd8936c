/*
 * Handles the FileFormat command, which selects the output format on the converter. checkSyntax
 * requires exactly one argument from the fixed list png, eps, ps, pdf and svg. process forwards it
 * and reports the converter's own error text if the converter refuses it, and getSyntaxDescriptor
 * returns the command entry followed by one child entry per format. Unlike the export commands
 * there is no bare default form.
 */
using System;
using System.Collections;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	public class FileFormat : Command
	{
		public override bool process(string[] command)
		{
        	// command[1] is read without a length check; a bare FileFormat would fail with an
        	// index error here, and checkSyntax rejects that form.
        	if (!_converter.setFileFormat(command[1])) 
			{
				// Inkscape error
                setMsg(_converter.getErrorText(), MsgEnum.syntaxError);
        		return false;
			}							    
			return true;
		}
		public override bool checkSyntax(string[] command)
		{
		    if(command.Length == 1)
            {        	
                setMsg(Lang.tooFewArguments, MsgEnum.syntaxError);
                return false;
            }

            // Test if the filetypes are correct
            ArrayList filetypes = new ArrayList();
            filetypes.Add("png");
            filetypes.Add("eps");
            filetypes.Add("ps");
            filetypes.Add("pdf");
            filetypes.Add("svg");
            // ArrayList.Contains compares with string equality, so the check is case-sensitive:
            // "png" passes, while "PNG" or "jpg" is reported as an unknown first argument.
            if(command.Length == 2 && !filetypes.Contains(command[1]))
            {
            	string msg = string.Format(Lang.unknownArgument,1,command[1]);
                setMsg(msg, MsgEnum.syntaxError);
                return false;
            }
            
		    // Two or more formats are not combined; they fail as too many arguments.
		    if(command.Length > 2)
            {        	
                setMsg(Lang.tooManyArguments, MsgEnum.syntaxError);
                return false;
            }
		    return true;
		}
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			// Create filetype entries
    		string syntax = Lang.fileFormatCmd;
			string description = Lang.fileFormatDescription;
			string example = Lang.fileFormatExample;
			string group = Lang.fileCommands;
			SyntaxDescriptor commandItem = new SyntaxDescriptor("FileFormat", Command.commandColor);
			commandItem.SetSyntax(syntax,description,example);
			commandItem.SetGroup(group);
			
			// Filetype: png
			description = Lang.fileFormatPngDescription;
			example = Lang.fileFormatPngExample;
			SyntaxDescriptor filePng = new SyntaxDescriptor("png", Command.literalColor);
			filePng.SetSyntax(syntax,description,example);
			filePng.SetGroup(group);
			// The format entries use SyntaxType.parametersOptional and are attached to the command
			// entry as their parent.
			filePng.SetSyntaxType(SyntaxType.parametersOptional);
    		filePng.SetParent(commandItem);
			
			// Filetype: eps
			description = Lang.fileFormatEpsDescription;
			example = Lang.fileFormatEpsExample;
			SyntaxDescriptor fileEps = new SyntaxDescriptor("eps", Command.literalColor);
			fileEps.SetSyntax(syntax,description,example);
			fileEps.SetGroup(group);
			fileEps.SetSyntaxType(SyntaxType.parametersOptional);
    		fileEps.SetParent(commandItem);
			
			// Filetype: ps
			description = Lang.fileFormatPsDescription;
			example = Lang.fileFormatPsExample;
			SyntaxDescriptor filePs = new SyntaxDescriptor("ps", Command.literalColor);
			filePs.SetSyntax(syntax,description,example);
			filePs.SetGroup(group);
			filePs.SetSyntaxType(SyntaxType.parametersOptional);
    		filePs.SetParent(commandItem);
			
			// Filetype: pdf
			description = Lang.fileFormatPdfDescription;
			example = Lang.fileFormatPdfExample;
			SyntaxDescriptor filePdf = new SyntaxDescriptor("pdf", Command.literalColor);
			filePdf.SetSyntax(syntax,description,example);
			filePdf.SetGroup(group);
			filePdf.SetSyntaxType(SyntaxType.parametersOptional);
    		filePdf.SetParent(commandItem);
			
			// Filetype: svg
			description = Lang.fileFormatSvgDescription;
			example = Lang.fileFormatSvgExample;
			SyntaxDescriptor fileSvg = new SyntaxDescriptor("svg", Command.literalColor);
			fileSvg.SetSyntax(syntax,description,example);
			fileSvg.SetGroup(group);
			fileSvg.SetSyntaxType(SyntaxType.parametersOptional);
    		fileSvg.SetParent(commandItem);

			// Return all Syntax Desciptors in a collection
			SyntaxDescriptor[] desc = new SyntaxDescriptor[6];
			desc[0] = commandItem;
			desc[1] = filePng;
			desc[2] = fileEps;
			desc[3] = filePs;
			desc[4] = filePdf;
			desc[5] = fileSvg;
			return desc;
		}
	}
}
