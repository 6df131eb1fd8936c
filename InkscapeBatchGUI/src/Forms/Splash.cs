using System;
using Synotix.InkscapeBatch.lib;
using Synotix.InkscapeBatch.GUI.Helper;
using RM = Synotix.InkscapeBatch.GUI.Resources.Language;

namespace Synotix.InkscapeBatch.GUI.Forms
{
	/// <summary>
	/// The start window: it checks Inkscape and then creates the main form. Without a usable
	/// Inkscape it shows why and closes after five seconds, so that the program ends.
	/// </summary>
	public class Splash : SplashScreen.SplashScreen
	{
		private string ibpFileName = "";
		private MainForm mainForm;

		public Splash() : base(Properties.Resources.splash)
		{
		}

		/// <summary>
		/// The project to open in the main form; "" for none.
		/// </summary>
		public string IbpFileName
		{
			get { return ibpFileName; }
			set { ibpFileName = value; }
		}

		/// <summary>
		/// The main form, set when the splash closed with CloseType DIALOGFORM.
		/// </summary>
		public MainForm MainForm
		{
			get { return mainForm; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Status = RM.startingInkscape;
			string version = InfoPot.getInstance().InkscapeVersion;
			// Inkscape is looked up on the PATH.
			if (version == "")
			{
				Status = String.Format(RM.inkscapeNotFound, "PATH") + " " + RM.visitInkscapeWebsite;
				CloseAfter(5000, CloseTypeEnum.TIMEOUT);
				return;
			}
			if (Inkscape.isOlder(0, 47))
			{
				Status = RM.wrongInkscapeVersion + " (" + version + ") " + RM.visitInkscapeWebsite;
				CloseAfter(5000, CloseTypeEnum.TIMEOUT);
				return;
			}
			Status = RM.PrepareGUI;
			mainForm = new MainForm(ibpFileName);
			CloseType = CloseTypeEnum.DIALOGFORM;
			Close();
		}
	}
}
