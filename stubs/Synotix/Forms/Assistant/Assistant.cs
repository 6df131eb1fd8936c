// Stand-in for the maker's framework library (Synotix.Forms.Assistant): a wizard that leads through
// its pages with Back, Next/Finish and Cancel.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Synotix.Forms.Assistant
{
	/// <summary>
	/// Shows one of its Pages at a time above a bar with the buttons Back, Next (Finish on the last
	/// page) and Cancel. Finish closes the form with OK, Cancel with Cancel.
	/// </summary>
	public class Assistant : UserControl
	{
		private FlowLayoutPanel bar = new FlowLayoutPanel();
		private Button back = new Button();
		private Button next = new Button();
		private Button cancel = new Button();
		private int index = -1;

		/// <summary>
		/// The pages in their order; each must also be one of the assistant's Controls.
		/// </summary>
		public List<AssistantPage> Pages = new List<AssistantPage>();

		public Assistant()
		{
			bar.Dock = DockStyle.Bottom;
			bar.FlowDirection = FlowDirection.RightToLeft;
			bar.Height = 36;
			bar.Padding = new Padding(4);
			cancel.Text = "Cancel";
			next.Text = "Next >";
			back.Text = "< Back";
			cancel.Click += delegate { Close(DialogResult.Cancel); };
			next.Click += delegate { Next(); };
			back.Click += delegate { ShowPage(index - 1, false); };
			bar.Controls.AddRange(new Control[] { cancel, next, back });
			Controls.Add(bar);
		}

		/// <summary>
		/// Whether the Next (or Finish) button can be pressed.
		/// </summary>
		public bool NextEnabled
		{
			get { return next.Enabled; }
			set { next.Enabled = value; }
		}

		/// <summary>
		/// Whether the Back button can be pressed.
		/// </summary>
		public bool BackEnabled
		{
			get { return back.Enabled; }
			set { back.Enabled = value; }
		}

		/// <summary>
		/// Whether the Cancel button can be pressed.
		/// </summary>
		public bool CancelEnabled
		{
			get { return cancel.Enabled; }
			set { cancel.Enabled = value; }
		}

		/// <summary>
		/// Keeps the button bar first in docking order, so the pages fill the room above it.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			bar.SendToBack();
		}

		/// <summary>
		/// Shows the first page, then raises Load.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (Pages.Count > 0)
			{
				ShowPage(0, true);
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// Shows the page at position i and raises its ShowFromNext or ShowFromBack. Back is enabled
		/// on every page but the first, Next on every page; the page's handlers may change that.
		/// </summary>
		private void ShowPage(int i, bool fromNext)
		{
			index = i;
			foreach (AssistantPage page in Pages)
			{
				page.Visible = page == Pages[i];
			}
			back.Enabled = i > 0;
			next.Enabled = true;
			next.Text = IsFinish() ? "Finish" : "Next >";
			Pages[i].RaiseShow(fromNext);
		}

		private bool IsFinish()
		{
			return index == Pages.Count - 1 || Pages[index].IsFinishPage;
		}

		/// <summary>
		/// Raises CloseFromNext of the current page, then shows the next page or, on the finish
		/// page, closes the form with OK.
		/// </summary>
		private void Next()
		{
			Pages[index].RaiseCloseFromNext();
			if (IsFinish())
			{
				Close(DialogResult.OK);
				return;
			}
			ShowPage(index + 1, true);
		}

		private void Close(DialogResult result)
		{
			Form form = FindForm();
			if (form == null)
			{
				return;
			}
			// A modal form closes by its DialogResult alone.
			form.DialogResult = result;
			if (!form.Modal)
			{
				form.Close();
			}
		}
	}
}
