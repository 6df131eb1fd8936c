// Stand-in for the maker's framework library (Synotix.Forms.Assistant): one page of an assistant.
using System;
using System.Windows.Forms;

namespace Synotix.Forms.Assistant
{
	/// <summary>
	/// The event arguments of a page that is left with Next.
	/// </summary>
	public class PageEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Handles a page that is left with Next.
	/// </summary>
	public delegate void PageEventHandler(object sender, PageEventArgs e);

	/// <summary>
	/// A page of an Assistant; it fills the assistant above the button bar while it is shown.
	/// </summary>
	public class AssistantPage : Panel
	{
		/// <summary>
		/// Raised when the page is shown after Next on the page before.
		/// </summary>
		public event EventHandler ShowFromNext;

		/// <summary>
		/// Raised when the page is shown again after Back on the page after.
		/// </summary>
		public event EventHandler ShowFromBack;

		/// <summary>
		/// Raised when the page is left with Next or Finish.
		/// </summary>
		public event PageEventHandler CloseFromNext;

		/// <summary>
		/// Whether Next reads Finish on this page and ends the assistant; the last page always does.
		/// </summary>
		public bool IsFinishPage { get; set; }

		public AssistantPage()
		{
			Dock = DockStyle.Fill;
		}

		internal void RaiseShow(bool fromNext)
		{
			EventHandler handler = fromNext ? ShowFromNext : ShowFromBack;
			handler?.Invoke(this, EventArgs.Empty);
		}

		internal void RaiseCloseFromNext()
		{
			CloseFromNext?.Invoke(this, new PageEventArgs());
		}
	}
}
