using System;
using System.IO;
using Synotix.Forms.SyntaxRichTextBox;
using Lang = Synotix.InkscapeBatch.Resources.Language;

namespace Synotix.InkscapeBatch.Commands
{
	/// <summary>
	/// Script command that loads an SVG file as the document that the next commands work on.
	/// </summary>
	public class FileSvg : Command
	{
		public override bool process(string[] command)
		{
			// Relative names are taken from the doc root
			_fileSvg = _converter.appendDocRoot(command[1]);
			if(!File.Exists(_fileSvg))
			{
				setMsg(String.Format(Lang.svgFileNotFound, _fileSvg), MsgEnum.Error);
				return false;
			}
			_svgDoc.Clear();
			_svgDoc.AddRange(FileArrayList.Read(_fileSvg));
			setMsg(String.Format(Lang.svgFileLoaded, _fileSvg), MsgEnum.Info);
			return true;
		}

		public override bool checkSyntax(string[] command)
		{
			return checkOneArgument(command);
		}

		public override SyntaxDescriptor[] getSyntaxDescriptor()
		{
			SyntaxDescriptor fileSvg = new SyntaxDescriptor("FileSvg", Command.commandColor);
			fileSvg.SetSyntax(Lang.fileSvgCmd, Lang.fileSvgDescription, Lang.fileSvgExample);
			fileSvg.SetGroup(Lang.fileCommands);
			return new SyntaxDescriptor[] { fileSvg };
		}
	}
}
