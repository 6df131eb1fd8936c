// Stand-in for the maker's framework library (Synotix.Forms): the small control variants that the
// GUI's project tab and startup assistant use.
using System.Windows.Forms;

namespace Synotix.Forms
{
	/// <summary>
	/// A tab page that paints double buffered, so the project tab does not flicker.
	/// </summary>
	public class DoubleBufferTabPage : TabPage
	{
		public DoubleBufferTabPage()
		{
			DoubleBuffered = true;
		}
	}

	/// <summary>
	/// The split container between a project's editor and its messages pane.
	/// </summary>
	public class EnhancedSplitContainer : SplitContainer
	{
	}

	/// <summary>
	/// A tool tip that is set per control.
	/// </summary>
	public class EnhancedToolTip : ToolTip
	{
		/// <summary>
		/// Shows the given text when the mouse rests on the control.
		/// </summary>
		public void SetEnhancedToolTip(Control control, string text)
		{
			SetToolTip(control, text);
		}
	}
}
