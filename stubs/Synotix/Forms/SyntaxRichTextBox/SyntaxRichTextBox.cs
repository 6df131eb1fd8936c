// Stand-in for the maker's framework library (Synotix.Forms.SyntaxRichTextBox): the project
// editor that colours the keywords of the script language.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Synotix.Forms.SyntaxRichTextBox
{
	/// <summary>
	/// A rich text box that colours every token matching one of its HighlightDescriptors and shows
	/// all other text black. Tokens are split by the Seperators.
	/// </summary>
	public class SyntaxRichTextBox : RichTextBox
	{
		/// <summary>
		/// True while the box colours itself, so that the changes this makes are not coloured again.
		/// </summary>
		private bool highlighting;

		/// <summary>
		/// The text as it was coloured last.
		/// </summary>
		private string lastText = "";

		/// <summary>
		/// The characters that split the text into tokens.
		/// </summary>
		public List<char> Seperators = new List<char>();

		/// <summary>
		/// The tokens to colour, with their colours.
		/// </summary>
		public List<SyntaxDescriptor> HighlightDescriptors = new List<SyntaxDescriptor>();

		/// <summary>
		/// Whether auto-completion is filtered (a setting only; the box offers no auto-completion).
		/// </summary>
		public bool FilterAutoComplete { get; set; }

		/// <summary>
		/// A new text is coloured as a whole.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				lastText = "";
				base.Text = value;
			}
		}

		/// <summary>
		/// Colours the new text, then raises TextChanged. Changes made by the colouring itself are
		/// neither coloured again nor reported.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			if (highlighting)
			{
				return;
			}
			Highlight();
			base.OnTextChanged(e);
		}

		/// <summary>
		/// Colours the changed lines and restores the selection afterwards.
		/// A Word descriptor colours a token equal to its Token; a BeginsWith descriptor colours a
		/// token starting with its Token up to the end of the line.
		/// </summary>
		private void Highlight()
		{
			string text = Text;
			// Only the lines between the first and the last character that differ from the text
			// coloured before are coloured again, so typing stays quick in long projects.
			int pos = 0;
			while (pos < text.Length && pos < lastText.Length && text[pos] == lastText[pos])
			{
				pos++;
			}
			int tail = 0;
			while (tail < text.Length - pos && tail < lastText.Length - pos
				&& text[text.Length - 1 - tail] == lastText[lastText.Length - 1 - tail])
			{
				tail++;
			}
			lastText = text;
			pos = pos == 0 ? 0 : text.LastIndexOf('\n', pos - 1) + 1;
			int stop = text.IndexOf('\n', text.Length - tail);
			if (stop < 0)
			{
				stop = text.Length;
			}

			highlighting = true;
			int start = SelectionStart;
			int length = SelectionLength;
			try
			{
				Colour(pos, stop, Color.Black);
				while (pos < stop)
				{
					if (Seperators.Contains(text[pos]))
					{
						pos++;
						continue;
					}
					int end = pos;
					while (end < text.Length && !Seperators.Contains(text[end]))
					{
						end++;
					}
					string token = text.Substring(pos, end - pos);
					foreach (SyntaxDescriptor sd in HighlightDescriptors)
					{
						if (sd.DescriptorType == DescriptorType.Word && token == sd.Token)
						{
							Colour(pos, end, sd.Color);
							break;
						}
						if (sd.DescriptorType == DescriptorType.BeginsWith && token.StartsWith(sd.Token, StringComparison.Ordinal))
						{
							end = text.IndexOf('\n', pos);
							if (end < 0)
							{
								end = text.Length;
							}
							Colour(pos, end, sd.Color);
							break;
						}
					}
					pos = end;
				}
				Select(start, length);
			}
			finally
			{
				highlighting = false;
			}
		}

		private void Colour(int start, int end, Color color)
		{
			Select(start, end - start);
			SelectionColor = color;
		}
	}
}
