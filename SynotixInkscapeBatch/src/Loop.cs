namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// State of one loop on the LoopStack.
	/// </summary>
	public class Loop
	{
		/// <summary>
		/// Passes still to run
		/// </summary>
		public int cnt;
		/// <summary>
		/// Number of commands in the loop body
		/// </summary>
		public int rows;
		/// <summary>
		/// Commands of the body run in the current pass
		/// </summary>
		public int pos;
		/// <summary>
		/// Number of the current pass; it starts at 1 like the array indexes.
		/// </summary>
		public int index = 1;
	}
}
