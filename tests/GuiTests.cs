/*
 * Drives the GUI in two ways. Start-up, hand-over and the version file run as separate mono
 * processes. Everything else builds MainForm in this process and clicks its tabs' menus, with
 * Gui.Until pumping events until a text shows. Some tests swap process-wide state (the PATH,
 * InfoPot's singleton, WebRequest.DefaultWebProxy) and restore it in finally blocks; this depends
 * on the assembly's disabled test parallelization.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading;
using System.Windows.Forms;
using Synotix;
using Synotix.Forms;
using Synotix.InkscapeBatch;
using Synotix.InkscapeBatch.GUI.Forms;
using Synotix.InkscapeBatch.GUI.Helper;
using Synotix.IPC;
using Xunit;
using Message = Synotix.IPC.Message;

namespace Tests
{
	/// <summary>
	/// The GUI program: its start, project tabs with their menu, runs, hand-over and update check.
	/// </summary>
	public class GuiTests
	{
		private static Process StartGui(string args, string dir)
		{
			// The exe comes from the test's base folder and is quoted for paths with spaces; the
			// child inherits the PATH and HOME that Env set.
			ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InkscapeBatchGUI.exe") + "\" " + args);
			startInfo.UseShellExecute = false;
			startInfo.WorkingDirectory = dir;
			return Process.Start(startInfo);
		}

		private static void ResetInfoPot()
		{
			// Nulls InfoPot's private static instance field by reflection, so the next use builds
			// a new instance instead of keeping an earlier splash's state.
			typeof(InfoPot).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		/// <summary>
		/// Runs the splash as Main does; returns its close type, whether it made the main form, and
		/// its status.
		/// </summary>
		private static object[] RunSplash()
		{
			object[] result = null;
			Gui.InOwnThread(delegate()
			{
				Splash splash = new Splash();
				Application.Run(splash);
				// Read after Run returns. The main form is only disposed, never shown; the test
				// needs only whether it was made.
				result = new object[] { splash.CloseType, splash.MainForm != null, splash.Status };
				if(splash.MainForm != null) { splash.MainForm.Dispose(); }
			});
			return result;
		}

		[Fact]
		public void SplashOpensTheMainWindowOnlyWithAUsableInkscape()
		{
			object[] result = RunSplash();
			Assert.Equal(Synotix.InkscapeBatch.GUI.Forms.SplashScreen.SplashScreen.CloseTypeEnum.DIALOGFORM, result[0]);
			Assert.Equal(true, result[1]);

			ResetInfoPot();
			// With no inkscape on the PATH, the splash must close another way and give its reason
			// in Status.
			Env.UsePath("/nonexistent");
			try
			{
				result = RunSplash();
				Assert.NotEqual(Synotix.InkscapeBatch.GUI.Forms.SplashScreen.SplashScreen.CloseTypeEnum.DIALOGFORM, result[0]);
				Assert.Equal(false, result[1]);
				Assert.Contains("Inkscape not properly installed", (string)result[2]);
			}
			finally
			{
				Env.UseStubs();
				ResetInfoPot();
			}
		}

		[Fact]
		public void WriteVersionInfoWritesTheXmlWithoutAWindow()
		{
			string dir = Env.NewDir();
			// With WriteVersionInfo, the program writes InkscapeBatchGUI.xml into its working
			// directory and exits with 0; names and values are looked for anywhere in the text.
			Process gui = StartGui("WriteVersionInfo", dir);
			Assert.True(gui.WaitForExit(60000));
			Assert.Equal(0, gui.ExitCode);
			string xml = File.ReadAllText(dir + "/InkscapeBatchGUI.xml");
			foreach(string value in new[] { "Title", "InkscapeBatchGUI", "Product", "Company", "Synotix", "Version", "1.4.0.0", "Copyright" })
			{
				Assert.Contains(value, xml);
			}
		}

		[Fact]
		public void SecondStartHandsItsProjectToTheRunningInstance()
		{
			string first = Env.Project("");
			Process running = StartGui("\"" + first + "\"", Env.Home);
			string portFile = Path.Combine(Path.GetTempPath(), "InkscapeBatch" + running.Id + ".ipc");
			try
			{
				// The port file, named with the first instance's process id, marks that instance
				// as ready for hand-overs.
				Gui.Until(() => File.Exists(portFile));
				Process second = StartGui("\"" + Env.Project("") + "\"", Env.Home);
				Assert.True(second.WaitForExit(30000));
				// Exit code 1 after handing over its project; the first instance keeps running.
				Assert.Equal(1, second.ExitCode);
				Assert.False(running.HasExited);
			}
			finally
			{
				running.Kill();
				// A killed process leaves its port file behind, so it is deleted here.
				File.Delete(portFile);
			}
		}

		[Fact]
		public void MainWindowOpensTheProjectsSentOverIpc()
		{
			string first = Env.Project("");
			string second = Env.Project("");
			MainForm form = Gui.Open(first);
			Assert.False(Gui.Item(Gui.Page(form, 0), "closeAllOther").Enabled);

			// Code 9990, type Information, with the project path as text, makes the form open a
			// new tab. The channel name uses this process's id because the form lives in the test
			// process.
			Message msg = new Message();
			msg.code = 9990;
			msg.type = MsgEnum.Information;
			msg.msg = second;
			IPCClient client = new IPCClient("InkscapeBatch" + Process.GetCurrentProcess().Id);
			Assert.True(client.Write(msg));
			client.Close();
			Gui.Until(() => Gui.Tabs(form).TabCount == 2);
			Assert.Equal(second, Gui.Page(form, 1).Name);
			Assert.True(Gui.Item(Gui.Page(form, 0), "closeAllOther").Enabled);
			form.Close();
		}

		[Fact]
		public void ProjectTabColoursEveryCommandKeywordIndexAndComments()
		{
			// Each command's keyword is the first token of its syntax descriptor; 20 distinct
			// keywords are expected.
			string[] keywords = CommandController.Instance.Commands.Select(c => c.getSyntaxDescriptor()[0].Token).ToArray();
			Assert.Equal(20, keywords.Distinct().Count());
			Form form = new Form();
			IbpTabPage page = new IbpTabPage("x.ibp");
			TabControl tabs = new TabControl();
			tabs.TabPages.Add(page);
			form.Controls.Add(tabs);
			form.Show();
			string text = String.Join("\n", keywords) + "\nFileName Index\n// a comment\nplain";
			page.syntaxRichTextBox.Text = text;
			// The colour of the token that stands at the start of a line
			Func<string, int> colour = delegate(string token)
			{
				// Prefixing both text and token with a newline matches the token only at a line
				// start. The two extra characters cancel out, so the index is the token's place in
				// text: the first keyword is found at 0 either way.
				page.syntaxRichTextBox.Select(("\n" + text).IndexOf("\n" + token), token.Length);
				return page.syntaxRichTextBox.SelectionColor.ToArgb();
			};
			foreach(string keyword in keywords)
			{
				Assert.Equal(Color.DarkBlue.ToArgb(), colour(keyword));
			}
			page.syntaxRichTextBox.Select(text.IndexOf("Index"), 5);
			Assert.Equal(Color.LightSteelBlue.ToArgb(), page.syntaxRichTextBox.SelectionColor.ToArgb());
			Assert.Equal(Color.Gray.ToArgb(), colour("// a comment"));
			Assert.Equal(Color.Black.ToArgb(), colour("plain"));
			form.Close();
		}

		[Fact]
		public void MenuItemsFollowThePageStateAndSaveAndReload()
		{
			string project = Env.Project("FileSvg DIR/a.svg\n");
			MainForm form = Gui.Open(project);
			IbpTabPage page = Gui.Page(form, 0);
			// Unchanged and idle: save is off, closeAllOther is off with a single tab, and stop is
			// off with no run.
			Assert.Equal(new[] { false, true, true, false, true, true, true, false },
				new[] { "save", "saveAs", "close", "closeAllOther", "reload", "checkSyntax", "convert", "stop" }.Select(i => Gui.Item(page, i).Enabled));

			page.syntaxRichTextBox.AppendText("FileName a\n");
			Assert.True(Gui.Item(page, "save").Enabled);
			Gui.Item(page, "save").PerformClick();
			Assert.EndsWith("FileName a\n", File.ReadAllText(project));
			Assert.False(Gui.Item(page, "save").Enabled);

			page.syntaxRichTextBox.Text = "changed";
			Gui.Item(page, "reload").PerformClick();
			// reload replaces the edited text with the file's, leaving nothing to save.
			Assert.Equal(File.ReadAllText(project), page.syntaxRichTextBox.Text);
			Assert.False(Gui.Item(page, "save").Enabled);
			form.Close();
		}

		[Fact]
		public void CheckSyntaxAndConvertEndWithTheirTextInThePane()
		{
			string project = Env.Project(Env.Head + "FileFormat gif\nFileName a\nConvert\n");
			MainForm form = Gui.Open(project);
			IbpTabPage page = Gui.Page(form, 0);
			Gui.Item(page, "checkSyntax").PerformClick();
			Gui.Until(() => page.richTextBoxMessages.Text.Contains("Syntax error(s) found."));
			Assert.Contains("Error in line 3. Unknown argument", page.richTextBoxMessages.Text);
			Assert.False(File.Exists(Env.Out(project, "Image-a.png")));

			Gui.Item(page, "convert").PerformClick();
			Gui.Until(() => page.richTextBoxMessages.Text.Contains("Conversion stopped, errors on conversion."));
			Assert.True(File.Exists(Env.Out(project, "Image-a.png")));
			form.Close();
		}

		[Fact]
		public void StopEndsARunningConversion()
		{
			// 100 passes leave time to stop midway. The wait for the first file makes sure the run
			// is under way before stop is clicked.
			string project = Env.Project(Env.Head + "Loop 100 2\n  FileName n-Index\n  Convert\n");
			MainForm form = Gui.Open(project);
			IbpTabPage page = Gui.Page(form, 0);
			Gui.Item(page, "convert").PerformClick();
			Assert.True(Gui.Item(page, "stop").Enabled);
			Assert.False(Gui.Item(page, "close").Enabled);
			Assert.False(Gui.Item(page, "convert").Enabled);
			Gui.Until(() => Directory.Exists(Env.Out(project, "")) && Directory.GetFiles(Env.Out(project, "")).Length > 0);
			Gui.Item(page, "stop").PerformClick();
			Gui.Until(() => page.richTextBoxMessages.Text.Contains("Conversion aborted."));
			Assert.True(Directory.GetFiles(Env.Out(project, "")).Length < 100);
			Assert.True(Gui.Item(page, "convert").Enabled);
			form.Close();
		}

		[Fact]
		public void FileIbpRunsTheNestedProjectInItsOwnTab()
		{
			string inner = Env.Project(Env.Head + "FileName inner\nConvert\n");
			// async runs the inner project in a second tab of the same window; both tabs must
			// report success.
			string outer = Env.Project("FileIbp async " + inner + "\n" + Env.Head + "FileName outer\nConvert\n");
			MainForm form = Gui.Open(outer);
			IbpTabPage page = Gui.Page(form, 0);
			Gui.Item(page, "convert").PerformClick();
			Gui.Until(() => Gui.Tabs(form).TabCount == 2 && Gui.Page(form, 1).richTextBoxMessages.Text.Contains("Conversion ended successfully."));
			Gui.Until(() => page.richTextBoxMessages.Text.Contains("Conversion ended successfully."));
			Assert.Equal(inner, Gui.Page(form, 1).Name);
			Assert.True(File.Exists(Env.Out(inner, "Image-inner.png")));
			Assert.True(File.Exists(Env.Out(outer, "Image-outer.png")));
			form.Close();
		}

		[Fact]
		public void StartupAssistantMakesAProjectThatConverts()
		{
			string dir = Path.GetDirectoryName(Env.Project(""));
			File.Copy(dir + "/a.svg", dir + "/b.svg");
			// The timer polls every 200 ms for a visible StartupAssistant and fills its pages. The
			// assistant is a dialog, and its loop still delivers the ticks.
			System.Windows.Forms.Timer timer = null;
			EventHandler drive = delegate
			{
				StartupAssistant assistant = Application.OpenForms.OfType<StartupAssistant>().FirstOrDefault();
				if(assistant == null || !assistant.Visible) { return; }
				// Stopped first, so no later tick drives the pages again while the clicks run.
				timer.Stop();
				Func<string, Control> find = name => assistant.Controls.Find(name, true)[0];
				Button next = Gui.All(assistant).OfType<Button>().First(b => b.Text == "Next >");
				ListBox files = (ListBox)find("listBoxFileSvg");
				files.Items.AddRange(new object[] { dir + "/a.svg", dir + "/b.svg", dir + "/c.svg" });
				// The Delete key removes the selected file
				files.SelectedItem = dir + "/c.svg";
				// OnKeyUp is protected, so it is invoked by reflection, with Delete removing
				// c.svg.
				typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(files, new object[] { new KeyEventArgs(Keys.Delete) });
				next.PerformClick();
				// The project is named without extension; the tab later shows wizard.ibp.
				find("textBoxIbpFile").Text = dir + "/wizard";
				find("textBoxPathExport").Text = dir + "/out";
				next.PerformClick();
				// Width 200 on the 100x50 drawings gives the 200x100 pngs checked below.
				find("textBoxExportWidth").Text = "200";
				((ColorButton)find("colorButtonExportBackground")).Color = Color.White;
				next.PerformClick();
			};
			string pane = "", tabName = "";
			// The main form runs as Main runs it; the assistant's dialog opens from its start
			Gui.InOwnThread(delegate()
			{
				MainForm form = new MainForm("");
				form.Shown += delegate
				{
					// By Shown the assistant's project fills the first tab; Until pumps this
					// thread's events during the run.
					IbpTabPage page = Gui.Page(form, 0);
					tabName = page.Name;
					Gui.Item(page, "convert").PerformClick();
					Gui.Until(() => page.richTextBoxMessages.Text.Contains("Conversion ended"));
					pane = page.richTextBoxMessages.Text;
					form.Close();
				};
				timer = new System.Windows.Forms.Timer();
				timer.Interval = 200;
				timer.Tick += drive;
				timer.Start();
				Application.Run(form);
			});
			Assert.Equal(dir + "/wizard.ibp", tabName);
			Assert.Contains("created", pane);
			Assert.Equal(new[] { 200, 100 }, Env.PngSize(dir + "/out/Image-a.png"));
			Assert.Equal(new[] { 200, 100 }, Env.PngSize(dir + "/out/Image-b.png"));
			Assert.False(File.Exists(dir + "/out/Image-c.png"));
		}

		[Fact]
		public void UpdateCheckShowsTheResultInThePane()
		{
			// Binding port 0 and stopping again yields a port that is free right now.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// The update host is reached through a proxy on this machine, which offers a newer version
			HttpListener proxy = new HttpListener();
			proxy.Prefixes.Add("http://+:" + port + "/");
			proxy.Start();
			ThreadPool.QueueUserWorkItem(delegate
			{
				// Serves one request: a SOAP Hashtable with this process's product and company,
				// and version 9999.0.0.0.
				HttpListenerContext context = proxy.GetContext();
				Hashtable info = new Hashtable();
				info["Product"] = AssemblyUtils.Product;
				info["Company"] = AssemblyUtils.Company;
				info["Version"] = "9999.0.0.0";
				new SoapFormatter().Serialize(context.Response.OutputStream, info);
				context.Response.Close();
			});
			IWebProxy original = WebRequest.DefaultWebProxy;
			try
			{
				// The update check goes out through the process-wide default proxy, so it reaches
				// this listener.
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
				MainForm form = Gui.Open(Env.Project(""));
				Gui.Until(() => Gui.Page(form, 0).richTextBoxMessages.Text.Contains("available: 9999.0.0.0!"));
				form.Close();
				// Once the proxy stops, the second form's check cannot connect, and the failure
				// text shows.
				proxy.Stop();

				form = Gui.Open(Env.Project(""));
				Gui.Until(() => Gui.Page(form, 0).richTextBoxMessages.Text.Contains("Failed to connect to the update web address."));
				form.Close();
			}
			finally
			{
				WebRequest.DefaultWebProxy = original;
			}
		}
	}
}
