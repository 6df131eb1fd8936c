// Stand-in for the maker's framework library (Synotix.Forms.SyntaxRichTextBox): the syntax
// descriptors that the commands build for the editor.
using System;
using System.Drawing;

namespace Synotix.Forms.SyntaxRichTextBox
{
	/// <summary>
	/// What a descriptor stands for in a command line.
	/// </summary>
	public enum SyntaxType
	{
		Command,
		Literal,
		microsyntax,
		parametersOptional
	}

	/// <summary>
	/// How a descriptor's token is matched: as a whole word, or as the start of a word.
	/// </summary>
	public enum DescriptorType
	{
		Word,
		BeginsWith
	}

	/// <summary>
	/// A keyword of the editor with its colour and help texts.
	/// </summary>
	public class SyntaxDescriptor : IComparable
	{
		public string Token;
		public Color Color;
		public string Syntax = "";
		public string Description = "";
		public string Example = "";
		public string Group = "";
		public SyntaxType Type = SyntaxType.Command;
		public DescriptorType DescriptorType = DescriptorType.Word;
		public SyntaxDescriptor Parent;
		public bool AutoComplete = true;

		public SyntaxDescriptor(string token, Color color)
		{
			Token = token;
			Color = color;
		}

		public void SetSyntax(string syntax, string description, string example)
		{
			Syntax = syntax;
			Description = description;
			Example = example;
		}

		public void SetGroup(string group) { Group = group; }

		public void SetSyntaxType(SyntaxType type) { Type = type; }

		public void SetParent(SyntaxDescriptor parent) { Parent = parent; }

		public void SetDescriptor(DescriptorType descriptorType) { DescriptorType = descriptorType; }

		public void SetAutoComplete(bool autoComplete) { AutoComplete = autoComplete; }

		/// <summary>
		/// Descriptors sort by their token.
		/// </summary>
		public int CompareTo(object obj)
		{
			return String.CompareOrdinal(Token, ((SyntaxDescriptor)obj).Token);
		}
	}
}
