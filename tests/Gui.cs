using System;
using System.Threading;
using System.Windows.Forms;
using Synotix.InkscapeBatch.GUI.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Drives the GUI's windows in the test's thread (under Xvfb).
	/// </summary>
	public static class Gui
	{
		/// <summary>
		/// Handles the window's events until the condition holds.
		/// </summary>
		public static void Until(Func<bool> condition, int seconds = 60)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while(!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Runs a window's message loop in a thread of its own, since the end of the loop ends
		/// the thread's windows; an exception there fails the test.
		/// </summary>
		public static void InOwnThread(ThreadStart run)
		{
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try { run(); }
				catch(Exception e) { error = e; }
			});
			thread.Start();
			thread.Join();
			if(error != null) { throw new Exception("In the window's thread", error); }
		}

		public static MainForm Open(string ibpFile)
		{
			MainForm form = new MainForm(ibpFile);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// The control's children, theirs, and so on.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<Control> All(Control control)
		{
			foreach(Control child in control.Controls)
			{
				yield return child;
				foreach(Control grandchild in All(child)) { yield return grandchild; }
			}
		}

		public static TabControl Tabs(MainForm form)
		{
			return (TabControl)form.Controls[0];
		}

		public static IbpTabPage Page(MainForm form, int index)
		{
			return (IbpTabPage)Tabs(form).TabPages[index];
		}

		public static ToolStripItem Item(IbpTabPage page, string name)
		{
			return page.ContextMenuStrip.Items[name];
		}

		/// <summary>
		/// Clicks a menu item of the tab and waits until the tab's messages show the text.
		/// </summary>
		public static void Click(IbpTabPage page, string item, string expected)
		{
			Item(page, item).PerformClick();
			Until(() => page.richTextBoxMessages.Text.Contains(expected));
		}
	}
}
