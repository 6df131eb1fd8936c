/*
 * Handles the PathExport command. checkSyntax accepts exactly one argument, and process passes
 * that argument to the converter as the export directory, reporting a failure with the converter's
 * own error text. getSyntaxDescriptor returns a single descriptor that places the command in the
 * path commands group.
 */
using System;
using Synotix.Forms.SyntaxRichTextBox;
using Synotix.InkscapeBatch.Resources;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Define the directory for the output files
	/// </summary>
	public class PathExport : Command
	{
		public override bool process(string[] command)
		{
			// setPathExport puts docRoot in front of relative paths and may delete and recreate
			// the directory when path clearing is on; when it returns false, its error text is
			// already set.
			if(!_converter.setPathExport(command[1]))
			{
				string sError = String.Format(Language.errorCreatingExportPath, command[1]);
				setMsg(sError, MsgEnum.Error);
				// The requested path is shown as the error, and the converter's detail follows as
				// a warning.
				setMsg(_converter.getErrorText(), MsgEnum.Warning);
				return false;
			}
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
            // PathExport needs exactly one argument
			if(command.Length == 1) 
			{
				setMsg(Language.tooFewArguments, MsgEnum.Error);
				return false;
			}

			if(command.Length > 2)
			{
				setMsg(Language.tooManyArguments, MsgEnum.Error);
				return false;
			}

			return true;
		}
        #region Syntax Related Methods
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			string syntax = Language.pathExportCmd;
			string description = Language.pathExportDescription;
			string example = Language.pathExportExample;

			SyntaxDescriptor syntaxDescriptor = new SyntaxDescriptor("PathExport", commandColor);
			syntaxDescriptor.SetSyntax(syntax, description, example);
			syntaxDescriptor.SetGroup(Language.pathCommands);
			
			SyntaxDescriptor[] syntaxDescriptorArray = new SyntaxDescriptor[1];
			syntaxDescriptorArray[0] = syntaxDescriptor;

			return syntaxDescriptorArray;
		}
        #endregion
	}
}
