/*
 * Console front end that reads the UI culture, checks that Inkscape 0.47 or newer is installed,
 * applies the options and then runs the project file through a PreProcessor. Notify receives the
 * preprocessors' messages. An Exit message with code 9990 names a file to include, and that file
 * is processed at once by a nested call to addPreProcessor. The shared preProcessorStack limits
 * the nesting depth and stops a file from being entered twice. Every console line passes through
 * WriteMessage, which filters it against the verbose flag mask.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Threading;
using System.Globalization;
using System.IO;
using Synotix.CLI;
using Synotix.InkscapeBatch.lib;

namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Console front end that processes an Inkscape Batch project file.
	/// </summary>
	public class ConsoleInterface: IObserverSubscriber
	{
		private bool displayComments = false;
		private bool testMode = false;
		private bool autoQuit = false;
		/// <summary>
		/// Holds the code of the last error or warning whose line was printed. Consecutive messages
		/// with the same code print the line only once.
		/// </summary>
		private int lastErrorLine = 0;

		/// <summary>
		/// Verbosity of the messages written to the console
		/// </summary>
		private MsgEnum verbose = MsgEnum.Exit +
			(int)MsgEnum.Warning +
			(int)MsgEnum.Error +
			(int)MsgEnum.Display +
			(int)MsgEnum.Info;

		/// <summary>
		/// Preprocessor stack for reading included files
		/// </summary>
		private ArrayList preProcessorStack = new ArrayList();

		/// <summary>
		/// Inkscape Batch command file
		/// </summary>
		private string inkscapeBatchFile = "";

		/// <summary>
		/// Start the program
		/// </summary>
		public ConsoleInterface(string[] args)
		{
            //Reads the culture from the place the executable is located
            try
            {
                // culture.property sits beside the entry assembly, and its whole content is used
                // as the culture name. Any failure, such as a missing file or an unknown name,
                // leaves the default UI culture.
                string pathExeFile = ReflectionUtils.GetEntryAssemblyBaseDir();
                pathExeFile = pathExeFile + @"\culture.property";
                StreamReader sr = new StreamReader(pathExeFile);
                string culture = sr.ReadToEnd();
                sr.Close();
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            }
            //No culture => use default
            catch { }

            // Without Inkscape, or with a version older than 0.47, the message is printed and the
            // constructor returns without processing anything.
            if(!Inkscape.IsInstalled())
			{
                string installMsg = String.Format(Resources.Language.pleaseInstallInkscape, "0.47");
				WriteMessage(Resources.Language.inkscapeNotFound + " " + installMsg, MsgEnum.Exit);
				return;
			}
			
			if(Inkscape.isOlder(0, 47))
			{
				string installMsg = String.Format(Resources.Language.pleaseInstallInkscape, "0.47");
				WriteMessage(Resources.Language.wrongInkscapeVersion + " " + installMsg, MsgEnum.Exit);
				return;
			}

			// False comes only from -h or -?, after the help has been printed.
			if(!ProcessArgs(args))
			{
				return;
			}
            
			addPreProcessor(inkscapeBatchFile);

			WriteExitMessage(MsgEnum.Exit);
		}

		/// <summary>
		/// Hier erfolgt die eigentliche Verarbeitung
		/// </summary>
		private void addPreProcessor(string inkscapeBatchFile)
		{
			string sRecursionMsg = Resources.Language.processLoopDetected + " " + Resources.Language.checkFileIbpCommands;

			//prevent infinite processLoop
			if (preProcessorStack.Count > 20)
			{ 
				// More than 20 nested preprocessors ends the whole program with exit code 1.
				WriteExitMessage(sRecursionMsg, MsgEnum.Error); 
				Environment.Exit(1);
			}

			//prevent double processes files
			foreach (PreProcessor preProcessor in preProcessorStack)
			{
				// A file that is already open further up the stack would include itself again, so
				// this case also exits.
				if (preProcessor.inkscapeBatchFile == inkscapeBatchFile)
				{
					WriteExitMessage(sRecursionMsg, MsgEnum.Error);
					Environment.Exit(1);
				}
			}

			PreProcessor proc = new PreProcessor();
			// The preprocessor is put on the stack before it runs, so files it includes see it in
			// the duplicate check.
			preProcessorStack.Add(proc);

			WriteMessage(Resources.Language.startPreProcessor + inkscapeBatchFile, MsgEnum.Process);
			// Attaching sends its messages, including include requests, to Notify.
			proc.Attach(this);
			proc.inkscapeBatchFile = inkscapeBatchFile;
			proc.commentsMsg = this.displayComments;
			if(testMode) { proc.runMode = 2; }

			// A failed prepare is only reported, and its commands are still fetched afterwards.
			if (!proc.prepare())
			{
				WriteMessage(Resources.Language.errorOccurred + " " + Resources.Language.checkParameter, MsgEnum.Error);
			}

			while (proc.fetchCommand());

			WriteMessage(Resources.Language.endPreProcessor + inkscapeBatchFile, MsgEnum.Process);
			
			//processing ends here
			//need to remove preprocessor
			preProcessorStack.Remove(proc);

		}

		/// <summary>
		/// Process the command arguments
		/// </summary>
		private bool ProcessArgs(string[] args)
		{
			Arguments CommandLine=new Arguments(args);

			// Allow Inkscape Batch to accept user information from the command line
			if(CommandLine["h"] != null  ||  CommandLine["?"] != null)
			{
				displayHelp();
				return false;
			}

			if(CommandLine["f"] != null)
			{
				inkscapeBatchFile = CommandLine["f"];
				CommandLine.Remove("f");
			}

			if(CommandLine["a"] != null)
			{
				this.autoQuit = true;
				CommandLine.Remove("a");
			}

			if(CommandLine["c"] != null) 
			{
				this.displayComments = true;
				CommandLine.Remove("c");
			}

			if(CommandLine["t"] != null) 
			{
				this.testMode = true;
				CommandLine.Remove("t");
			}

			// -V prints the version, and processing then continues.
			if(CommandLine["V"] != null) 
			{
				displayVersionInfo();
				CommandLine.Remove("V");
			}

			if(CommandLine["v"] != null) 
			{
				int iVerbose;
				
				try 
				{
					iVerbose = Convert.ToInt32(CommandLine["v"]);
				} 
				catch
				{
					iVerbose = 63;
				}

				// Only an integer equal to a named MsgEnum value is accepted. Anything else keeps
				// the current level, including a combination of flags that has no name. A
				// non-numeric level becomes 63 and goes through the same check.
				if(Enum.IsDefined(typeof(MsgEnum), iVerbose))
				{
					verbose = (MsgEnum)iVerbose;
				}

				CommandLine.Remove("v");
			}

			//Allow argument without option to be the preprocessor file 
			if(CommandLine.Length == 1)
			{
				// When a single entry remains after the known options are removed, args[0] is
				// taken as the project file.
				inkscapeBatchFile = args[0];
			}
			return true;
		}

		public void Notify(ObservedMessage msg)
		{
			// Code 9990 marks an include request whose text is the file name. It is processed
			// nested inside the current run, before Notify returns.
			if(msg.type == MsgEnum.Exit && msg.code == 9990)
			{
				addPreProcessor(msg.msg);
				return;
			}

			//Add error line number to message
			if (msg.type == MsgEnum.Error || msg.type == MsgEnum.Warning)
			{
				//No need to show line number multiple times
				if (lastErrorLine != msg.code)
				{
					// For errors and warnings, the message code is printed as the line number.
					lastErrorLine = msg.code;
					WriteMessage(String.Format(Resources.Language.errorLine, msg.code), msg.type);
				}
			}

			WriteMessage(msg.msg, msg.type);
		}

		private void displayHelp()
		{
            WriteMessage("InkscapeBatch.exe [-f <filename>] [-a] [-c] [-t] [-V] [-v <level>]", MsgEnum.Exit);
			WriteMessage("", MsgEnum.Exit);
			WriteMessage("-f Inkscape Batch Project file", MsgEnum.Exit);
			WriteMessage("-a auto quit (without confirmation)", MsgEnum.Exit);
			WriteMessage("-c Display comments included in .ibp files", MsgEnum.Exit);
			WriteMessage("-t Test mode (generate test data)", MsgEnum.Exit);
			WriteMessage("-V Display version info", MsgEnum.Exit);
			WriteMessage("-v set verbose level", MsgEnum.Exit);
		}

		private void displayVersionInfo()
		{
			string sVersion = AssemblyUtils.Version; 
            string sVersionInfo = String.Format("InkscapeBatch V{0} - Inkscape SVG batch image converter - by Synotix", sVersion);
			WriteMessage(sVersionInfo, MsgEnum.Exit);
		}

		private void WriteMessage(string msg, MsgEnum mEnum)
		{
			// verbose is a flag mask, and a message is written only if every bit of its type is
			// set in it.
			if((this.verbose & mEnum) != mEnum)
			{
				return;
			}

			Console.WriteLine(msg);
		}

		private void WriteExitMessage(string msg, MsgEnum mEnum)
		{
			WriteMessage(msg, mEnum);
			WriteExitMessage(mEnum);
		}

		private void WriteExitMessage(MsgEnum mEnum)
		{
			// With -a the prompt and the key wait are both skipped.
			if(!autoQuit)
			{
				WriteMessage(Resources.Language.pressAnyKey, mEnum);
				Console.Read();
			}
		}
	}
}
