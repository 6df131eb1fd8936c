using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RM = Synotix.InkscapeBatch.GUI.Resources.Language;

namespace Synotix.InkscapeBatch.GUI.Forms
{
	/// <summary>
	/// The main window: one tab per project, each with an IbpPageState and an IbpMenu as its
	/// context menu. It runs the projects, hands the menu its items' states, opens the projects
	/// that other instances send over IPC and shows the result of the update check.
	/// </summary>
	public class MainForm : Form, IIbpMenu, IObserverSubscriber
	{
		private TabControl tabControl = new TabControl();
		private Dictionary<IbpTabPage, IbpPageState> states = new Dictionary<IbpTabPage, IbpPageState>();
		private string ibpFileName;
		private Synotix.IPC.IPCServer ipcServer;

		/// <summary>
		/// The state whose pre-processor is being prepared on the UI thread; messages of a run
		/// otherwise arrive on its worker thread.
		/// </summary>
		private IbpPageState preparing;

		/// <summary>
		/// Set while a file is read into an editor, whose text change then is no modification.
		/// </summary>
		private bool loading;

		/// <param name="ibpFileName">the project to open; "" for the startup assistant</param>
		public MainForm(string ibpFileName)
		{
			this.ibpFileName = ibpFileName;
			Text = AssemblyUtils.Title + " " + AssemblyUtils.Version;
			ClientSize = new Size(800, 600);
			tabControl.Dock = DockStyle.Fill;
			Controls.Add(tabControl);
			ipcServer = new Synotix.IPC.IPCServer("InkscapeBatch" + Process.GetCurrentProcess().Id, delegate(Synotix.IPC.Message msg)
			{
				if (msg.code == 9990)
				{
					BeginInvoke((MethodInvoker)delegate { OpenTab(msg.msg); });
				}
			});
			FormClosed += delegate { ipcServer.Close(); };
		}

		/// <summary>
		/// Opens the project named at start, or else runs the startup assistant; then, when no tab
		/// opened, a new unsaved "My project" tab. Starts the update check.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (ibpFileName != "")
			{
				OpenTab(ibpFileName);
			}
			else
			{
				StartupAssistant assistant = new StartupAssistant();
				if (assistant.ShowDialog() == DialogResult.OK)
				{
					string commands = String.Concat(assistant.Commands.ToArray());
					if (!assistant.AppendCommands)
					{
						File.WriteAllText(assistant.IbpFile, commands);
						WriteMessage(OpenTab(assistant.IbpFile), String.Format(RM.ibpCreated, assistant.IbpFile));
					}
					else
					{
						OpenTab("").ibpTabPage.syntaxRichTextBox.AppendText(commands);
					}
				}
			}
			if (tabControl.TabCount == 0)
			{
				OpenTab("");
			}
			UpdateWorker updateWorker = new UpdateWorker(0);
			updateWorker.Attach(this);
			Thread thread = new Thread(updateWorker.DoWork);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Selects the tab of the project, or opens it in a new tab; "" opens a new unsaved tab.
		/// </summary>
		private IbpPageState OpenTab(string file)
		{
			if (file != "")
			{
				file = Path.GetFullPath(file);
			}
			foreach (IbpPageState state in states.Values)
			{
				if (file != "" && state.ibpFile == file)
				{
					tabControl.SelectedTab = state.ibpTabPage;
					return state;
				}
			}
			IbpTabPage page = new IbpTabPage(file == "" ? RM.myProject : file);
			IbpPageState s = new IbpPageState();
			s.ibpTabPage = page;
			IbpMenu menu = new IbpMenu(this);
			page.ContextMenuStrip = menu;
			page.syntaxRichTextBox.ContextMenuStrip = menu;
			states[page] = s;
			tabControl.TabPages.Add(page);
			tabControl.SelectedTab = page;
			s.ibpFile = file;
			if (File.Exists(file))
			{
				LoadFile(s);
			}
			page.syntaxRichTextBox.TextChanged += delegate
			{
				if (!s.changed && !loading)
				{
					WriteMessage(s, String.Format(RM.ibpModified, page.Text));
				}
				s.textLength = page.syntaxRichTextBox.TextLength;
				s.changed = true;
			};
			s.Attach(this);
			UpdateMenus();
			return s;
		}

		private void LoadFile(IbpPageState s)
		{
			loading = true;
			s.ibpTabPage.syntaxRichTextBox.Text = File.ReadAllText(s.ibpFile);
			loading = false;
			s.textLength = s.ibpTabPage.syntaxRichTextBox.TextLength;
			s.changed = false;
			WriteMessage(s, String.Format(RM.ibpLoaded, s.ibpFile));
		}

		/// <summary>
		/// Saves the project, a new one through Save as; false when it was not saved.
		/// </summary>
		private bool Save(IbpPageState s, bool saveAs)
		{
			if (saveAs || s.ibpFile == "")
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "Inkscape Batch Project (*.ibp)|*.ibp";
				dialog.DefaultExt = "ibp";
				dialog.FileName = s.ibpFile;
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return false;
				}
				s.ibpTabPage.name = dialog.FileName;
				s.ibpFile = dialog.FileName;
			}
			File.WriteAllText(s.ibpFile, s.ibpTabPage.syntaxRichTextBox.Text);
			s.changed = false;
			WriteMessage(s, String.Format(RM.ibpSaved, s.ibpFile));
			return true;
		}

		/// <summary>
		/// Closes the tab, after asking to save a changed project; false when it stays open.
		/// </summary>
		private bool CloseTab(IbpPageState s)
		{
			if (s.changed)
			{
				DialogResult answer = MessageBox.Show(this, String.Format(RM.ibpSaveChanges, s.ibpTabPage.Text), Text, MessageBoxButtons.YesNoCancel);
				if (answer == DialogResult.Cancel || (answer == DialogResult.Yes && !Save(s, false)))
				{
					return false;
				}
			}
			// A new tab takes the place of the last one: Mono fails on removing the last tab that
			// holds the focus, and without a tab there would be no menu.
			if (tabControl.TabCount == 1)
			{
				OpenTab("");
			}
			states.Remove(s.ibpTabPage);
			tabControl.TabPages.Remove(s.ibpTabPage);
			if (tabControl.SelectedTab != null)
			{
				WriteMessage(states[(IbpTabPage)tabControl.SelectedTab], String.Format(RM.ibpClosed, s.ibpTabPage.Text));
			}
			UpdateMenus();
			return true;
		}

		/// <summary>
		/// Runs the project on a worker thread: mode 0 checks its syntax, 1 converts it. False
		/// when it did not start.
		/// </summary>
		private bool Run(IbpPageState s, int mode)
		{
			if (s.inProcess || ((s.changed || s.ibpFile == "") && !Save(s, false)))
			{
				return false;
			}
			PreProcessor pp = new PreProcessor();
			pp.Attach(this);
			pp.inkscapeBatchFile = s.ibpFile;
			pp.runMode = mode;
			s.preProcessor = pp;
			s.runMode = mode;
			preparing = s;
			bool prepared = pp.prepare();
			preparing = null;
			if (!prepared)
			{
				WriteMessage(s, mode == 0 ? RM.checkSyntaxStartError : RM.converterStartError);
				return false;
			}
			s.worker = new InkscapeBatchWorker(pp);
			s.workerThread = new Thread(delegate()
			{
				s.worker.DoWork();
				BeginInvoke((MethodInvoker)delegate { RunEnded(s); });
			});
			s.workerThread.IsBackground = true;
			s.isProcessed = false;
			s.isError = false;
			s.isStopped = false;
			s.inProcess = true;
			s.workerThread.Start();
			return true;
		}

		private void RunEnded(IbpPageState s)
		{
			s.isStopped = s.worker.stop;
			s.isError = !s.isStopped && s.worker.error;
			s.isProcessed = !s.isStopped && !s.isError;
			s.inProcess = false;
			if (s.runMode == 0)
			{
				WriteMessage(s, s.isStopped ? RM.checkSyntaxStopped : s.isError ? RM.checkSyntaxError : RM.checkSyntaxOK);
			}
			else
			{
				WriteMessage(s, s.isStopped ? RM.convertProjectStopped : s.isError ? RM.convertProjectError : RM.convertProjectDone);
			}
		}

		/// <summary>
		/// A FileIbp line of a running project: the nested project runs in its own tab in the same
		/// mode, unless it is already running up the parent chain.
		/// </summary>
		private void RunNested(IbpPageState parent, string file)
		{
			file = Path.GetFullPath(file);
			for (IbpPageState p = parent; p != null; p = p.ibpTabPageParent != null && states.ContainsKey(p.ibpTabPageParent) ? states[p.ibpTabPageParent] : null)
			{
				if (p.ibpFile == file)
				{
					WriteMessage(parent, RM.ibpFileLoopDetected);
					parent.worker.stop = true;
					return;
				}
			}
			IbpPageState s = OpenTab(file);
			s.ibpTabPageParent = parent.ibpTabPage;
			// Also when it did not start, so that an async parent does not wait for ever.
			Run(s, parent.runMode);
			parent.worker.asyncStart = true;
		}

		public void menuIbp_Click(object sender, EventArgs e)
		{
			ToolStripItem item = (ToolStripItem)sender;
			IbpPageState s = states[(IbpTabPage)tabControl.SelectedTab];
			// Mono hands a shortcut key to the first menu that has the item enabled, which may be
			// another tab's; the selected tab's own item decides.
			if (!s.ibpTabPage.ContextMenuStrip.Items[item.Name].Enabled)
			{
				return;
			}
			switch (item.Name)
			{
				case "close":
					CloseTab(s);
					break;
				case "closeAllOther":
					foreach (IbpPageState other in new List<IbpPageState>(states.Values))
					{
						if (other != s && !other.inProcess)
						{
							CloseTab(other);
						}
					}
					break;
				case "save":
					Save(s, false);
					break;
				case "saveAs":
					Save(s, true);
					break;
				case "reload":
					LoadFile(s);
					break;
				case "undo":
					s.ibpTabPage.syntaxRichTextBox.Undo();
					break;
				case "redo":
					s.ibpTabPage.syntaxRichTextBox.Redo();
					break;
				case "checkSyntax":
					Run(s, 0);
					break;
				case "convert":
					Run(s, 1);
					break;
				case "stop":
					s.worker.stop = true;
					break;
			}
		}

		/// <summary>
		/// Takes the state changes of the tabs, the messages of the runs (on their worker
		/// threads) and the update check's result (on its thread).
		/// </summary>
		public void Notify(ObservedMessage msg)
		{
			if (msg.Publisher is IbpPageState)
			{
				UpdateMenu((IbpPageState)msg.Publisher);
				return;
			}
			if (msg.Publisher is UpdateWorker)
			{
				string result = msg.msg == null ? RM.downloadServerConnectError : msg.msg == "" ? RM.noNewVersionAvailable : String.Format(RM.newVersionAvailable, msg.msg);
				BeginInvoke((MethodInvoker)delegate
				{
					if (tabControl.SelectedTab != null)
					{
						WriteMessage(states[(IbpTabPage)tabControl.SelectedTab], result);
					}
				});
				return;
			}
			IbpPageState s = preparing;
			foreach (IbpPageState state in states.Values)
			{
				if (state.workerThread == Thread.CurrentThread)
				{
					s = state;
				}
			}
			// The pre-processor reuses its message, so its text is taken now.
			string text = msg.msg;
			if (msg.type == MsgEnum.Exit && msg.code == 9990)
			{
				BeginInvoke((MethodInvoker)delegate { RunNested(s, text); });
				return;
			}
			// The messages the console shows by default; errors and warnings with their line, as
			// the console does from line 1 on.
			if ((msg.type & (MsgEnum.Exit | MsgEnum.Warning | MsgEnum.Error | MsgEnum.Display | MsgEnum.Info)) == 0)
			{
				return;
			}
			if ((msg.type == MsgEnum.Error || msg.type == MsgEnum.Warning) && msg.code > 0)
			{
				text = String.Format(Synotix.InkscapeBatch.Resources.Language.errorLine.Trim(), msg.code) + " " + text;
			}
			if (!InvokeRequired)
			{
				WriteMessage(s, text);
			}
			else
			{
				BeginInvoke((MethodInvoker)delegate { WriteMessage(s, text); });
			}
		}

		private void WriteMessage(IbpPageState s, string text)
		{
			s.ibpTabPage.richTextBoxMessages.AppendText(text + "\n");
			s.ibpTabPage.richTextBoxMessages.ScrollToCaret();
		}

		private void UpdateMenus()
		{
			foreach (IbpPageState s in states.Values)
			{
				UpdateMenu(s);
			}
		}

		/// <summary>
		/// Sends the menu of the tab its items' states; stop goes first, since close reads it.
		/// </summary>
		private void UpdateMenu(IbpPageState s)
		{
			IbpMenu menu = (IbpMenu)s.ibpTabPage.ContextMenuStrip;
			RichTextBox editor = s.ibpTabPage.syntaxRichTextBox;
			SendState(menu, "stop", s.inProcess);
			SendState(menu, "close", !s.inProcess);
			SendState(menu, "closeAllOther", tabControl.TabCount > 1);
			SendState(menu, "save", s.changed);
			SendState(menu, "reload", File.Exists(s.ibpFile));
			SendState(menu, "undo", editor.CanUndo);
			SendState(menu, "redo", editor.CanRedo);
			SendState(menu, "checkSyntax", !s.inProcess);
			SendState(menu, "convert", !s.inProcess);
		}

		private void SendState(IbpMenu menu, string item, bool enabled)
		{
			ObservedMessage msg = new ObservedMessage(null, enabled ? 1 : 0);
			msg.type = MsgEnum.IBPSTATEEVENT;
			msg.msg = item;
			menu.Notify(msg);
		}
	}
}
