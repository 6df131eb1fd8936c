/*
 * Starts the GUI. It logs terminating unhandled exceptions and applies a UI culture read from a
 * file next to the executable. When the first argument names an ibp file, it offers that path over
 * IPC to each other running instance and exits as soon as one accepts. Otherwise the splash screen
 * receives the file. A "WriteVersionInfo" argument writes version info and returns without any UI.
 * The splash runs its own message loop first, and the main form is run only when the splash closes
 * with DIALOGFORM.
 */
using System;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using Forms = Synotix.InkscapeBatch.GUI.Forms;
using RM = Synotix.InkscapeBatch.GUI.Resources.Language;
using U = Synotix.InkscapeBatch.GUI.Helper.Update;
using Log = Synotix.Log;
using Synotix;
using Synotix.IPC;
using Message = Synotix.IPC.Message;

namespace Synotix.InkscapeBatch.GUI
{
    static class InkscapeBatchGUI
    {
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		private static void Main()
		{
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender,
                        UnhandledExceptionEventArgs e)
                        {
                            // Only exceptions that end the process are logged, with event id 1000.
                            if (e.IsTerminating == true)
                            {
                                object o = e.ExceptionObject;
                                Log.SimpleEventLog.WriteError(o.ToString(), 1000);
                            }
                        };
            try
            {
                // The whole file content is used as the culture name. A missing or unreadable
                // file, or a name CultureInfo rejects, falls into the empty catch and leaves the
                // default UI culture.
                string dir = ReflectionUtils.GetEntryAssemblyBaseDir();
                dir += "\\culture.property";
                StreamReader sr = new StreamReader(dir);
                string culture = sr.ReadToEnd();
                sr.Close();
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            }
            catch{}

            // Index 0 is the program path, so param[1] is the first user argument.
            string[] param = Environment.GetCommandLineArgs();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            Forms.Splash sp = new Forms.Splash();
            // Contains is a substring test, not an extension check: "a.ibp.bak" also matches.
            if (param.Length > 1 && param[1].Contains(".ibp"))
            {
                Hashtable hash = ProcessUtils.GetProcesses("InkscapeBatchGUI");
                foreach (int id in hash.Keys)
                {
                    if (id != Process.GetCurrentProcess().Id)
                    {
                        IPCClient cl = null;
                        try{
                        // The channel name is built from the target process id, so process 4321 is
                        // reached as "InkscapeBatch4321".
                        cl = new IPCClient("InkscapeBatch" + id);
                        Message msg = new Message();
                        msg.code = 9990;
                        msg.type = MsgEnum.Information;
                        msg.msg = param[1]; 
                        // A successful write ends this instance with exit code 1. A failed write
                        // or an exception closes the client, and the loop moves on to the next
                        // process.
                        if (cl.Write(msg) == true)
                        {
                            cl.Close();
                            Environment.Exit(1);
                        }
                        else
                            cl.Close();
                        }catch{ if (cl != null) cl.Close(); }
                    }
                }
                // Reached only when no other instance accepted the file.
                sp.IbpFileName = param[1];
            }
            else if(param.Length > 1 && param[1].Contains("WriteVersionInfo"))
            {
                U.WriteVersionInfo();
                return;
            }
            Application.Run(sp);
            if (sp.CloseType == Forms.SplashScreen.SplashScreen.CloseTypeEnum.DIALOGFORM)
            {
                Forms.MainForm mf = sp.MainForm;
                Application.Run(mf);
            }
        }

    }
}
