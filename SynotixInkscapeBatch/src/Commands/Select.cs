using System;
using Synotix.Forms.SyntaxRichTextBox;
namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Selects an object for the following verbs.
	/// </summary>
	public class Select : Command
	{
		public override bool process(string[] command)
		{
			// Clear selection because command was sent 
			// without arguments
			if(command.Length == 1)
			{
				// Select with no arguments discards all verbs collected so far.
				_converter.clearVerbs();
				return true;
			}
			
			Verb verb = new Verb();
			verb.type = Verb.Type.Select;
			verb.id = command[1];

			//There is a parameter for the select verb
			if(command.Length == 3)
			{
				// The optional third part becomes the verb parameter.
				verb.param = command[2];
			}
			
			_converter.addVerb(verb);
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
            // Allow Select command to run with no arguments, which
            // will clear the selection
			if(command.Length == 1) { return true; }

			// The id and its optional parameter pass this check.
			if(command.Length > 3)
			{
				setMsg(Resources.Language.tooManyArguments, MsgEnum.Error);
				return false;
			}

			return true;
		}
		#region Syntax Related Methods
		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			string syntax = Resources.Language.selectCmd;
			string description = Resources.Language.selectDescription;
			string example = Resources.Language.selectExample;

			SyntaxDescriptor syntaxDescriptor = new SyntaxDescriptor("Select", commandColor);
			syntaxDescriptor.SetSyntax(syntax, description, example);
			syntaxDescriptor.SetGroup(Resources.Language.macroCommands);

			SyntaxDescriptor[] syntaxDescriptorArray = new SyntaxDescriptor[1];
			syntaxDescriptorArray[0] = syntaxDescriptor;

			return syntaxDescriptorArray;
		}
		#endregion
	}
}
