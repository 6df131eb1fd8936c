using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command Verb: applies an Inkscape verb, e.g. ObjectToPath, to the selection before
	/// the next conversion.
	/// </summary>
	public class VerbCommand : Command
	{
		public override bool process(string[] command)
		{
			Verb verb = new Verb();
			verb.type = Verb.Type.Verb;
			verb.id = command[1];
			_converter.addVerb(verb);
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
			return checkOneArgument(command);
		}

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			SyntaxDescriptor verb = new SyntaxDescriptor("Verb", Command.commandColor);
			verb.SetSyntax(Lang.verbCmd, Lang.verbDescription, Lang.verbExample);
			verb.SetGroup(Lang.macroCommands);
			return new SyntaxDescriptor[] { verb };
		}
	}
}
