namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// An Inkscape select or verb call that the converter runs before exporting.
	/// </summary>
	public class Verb
	{
		public enum Type { Select, Verb }

		public Type type = Type.Verb;
		/// <summary>
		/// Object id for a select, verb id for a verb
		/// </summary>
		public string id = "";
		public string param = "";
	}
}
