using System;
using System.Drawing;
using System.Windows.Forms;

namespace Synotix.InkscapeBatch.GUI.Forms.SplashScreen
{
	/// <summary>
	/// A borderless start window in the middle of the screen: a picture with a status line below.
	/// CloseType tells the caller how the window was closed.
	/// </summary>
	public class SplashScreen : Form
	{
		/// <summary>
		/// NONE: closed otherwise; DIALOGFORM: closed so that the main form runs next; TIMEOUT:
		/// closed by CloseAfter.
		/// </summary>
		public enum CloseTypeEnum
		{
			NONE,
			DIALOGFORM,
			TIMEOUT
		}

		private Label labelStatus = new Label();
		private CloseTypeEnum closeType = CloseTypeEnum.NONE;

		public SplashScreen(Image image)
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 260);
			BackColor = Color.White;
			BackgroundImage = image;
			BackgroundImageLayout = ImageLayout.Stretch;

			labelStatus.Dock = DockStyle.Bottom;
			labelStatus.Height = 60;
			labelStatus.Padding = new Padding(8);
			labelStatus.BackColor = Color.White;
			Controls.Add(labelStatus);
		}

		public CloseTypeEnum CloseType
		{
			get { return closeType; }
			set { closeType = value; }
		}

		/// <summary>
		/// The status line; it is painted at once.
		/// </summary>
		public string Status
		{
			get { return labelStatus.Text; }
			set
			{
				labelStatus.Text = value;
				labelStatus.Refresh();
			}
		}

		/// <summary>
		/// Closes the window after the given time with the given close type.
		/// </summary>
		public void CloseAfter(int milliseconds, CloseTypeEnum type)
		{
			Timer timer = new Timer();
			timer.Interval = milliseconds;
			timer.Tick += delegate
			{
				timer.Stop();
				CloseType = type;
				Close();
			};
			timer.Start();
		}
	}
}
