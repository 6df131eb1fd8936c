using System;
using System.Collections;
using System.IO;
using Synotix.InkscapeBatch.Resources;

namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Reads an Inkscape Batch project file and runs its commands one by one. The messages of
	/// the commands, the parser and the loop stack are published again to the subscribers, with
	/// the line number as code for errors and warnings.
	/// </summary>
	public class PreProcessor : ObserverPublisher, IObserverSubscriber
	{
		/// <summary>
		/// Inkscape Batch project file
		/// </summary>
		public string inkscapeBatchFile = "";
		/// <summary>
		/// Publish the comments of the project file
		/// </summary>
		public bool commentsMsg = false;
		/// <summary>
		/// -1 none chosen, 0 check syntax, 1 convert, 2 test
		/// </summary>
		public int runMode = -1;

		private ObservedMessage msg;
		// Command lines of the file with their line numbers and the comments before them
		private ArrayList lines = new ArrayList();
		private ArrayList lineNumbers = new ArrayList();
		private ArrayList comments = new ArrayList();
		private int commandIndex = 0;
		private int lineNumber = 0;

		// Shared by all commands of this run
		private ArrayList svgDoc = new ArrayList();
		private Converter converter = new Converter();
		private CommandParser parser = new CommandParser();
		private LoopStack loopStack = new LoopStack();

		private Command _command;
		private bool _error = false;

		public PreProcessor()
		{
			msg = new ObservedMessage(this);
			converter.docRoot = EnvironmentUtil.GetDocRoot();
			parser.Attach(this);
			loopStack.Attach(this);
		}

		/// <summary>
		/// The command run last
		/// </summary>
		public Command command
		{
			get { return _command; }
		}

		/// <summary>
		/// True once any line failed
		/// </summary>
		public bool error
		{
			get { return _error; }
		}

		/// <summary>
		/// Creates the doc root and reads the project file; in test mode the bundled examples are
		/// written to the doc root first, and their project runs if no file is named.
		/// </summary>
		public bool prepare()
		{
			string docRoot = converter.docRoot;
			Directory.CreateDirectory(docRoot);
			if(runMode == 2)
			{
				TestEnvironment.writeSvgFile(docRoot + "/test.svg");
				TestEnvironment.writeBatchFile(docRoot + "/test.ibp");
				if(inkscapeBatchFile == "") { inkscapeBatchFile = docRoot + "/test.ibp"; }
			}

			string[] fileLines;
			try
			{
				fileLines = File.ReadAllLines(inkscapeBatchFile);
			}
			catch(Exception e)
			{
				setMsg(e.Message, MsgEnum.Error);
				_error = true;
				return false;
			}

			ArrayList lineComments = new ArrayList();
			for(int i = 0; i < fileLines.Length; i++)
			{
				string line = fileLines[i].Trim();
				if(line.Length == 0) { continue; }
				if(line.StartsWith("//"))
				{
					lineComments.Add(line);
					continue;
				}
				lines.Add(line);
				lineNumbers.Add(i + 1);
				comments.Add(lineComments);
				lineComments = new ArrayList();
			}
			lines.Add(null);
			lineNumbers.Add(fileLines.Length);
			comments.Add(lineComments);

			setMsg(String.Format(Language.executingIbpFile, inkscapeBatchFile), MsgEnum.Process);
			return true;
		}

		/// <summary>
		/// Runs the next command.
		/// </summary>
		/// <returns>false when the end of the file is reached</returns>
		public bool fetchCommand()
		{
			_command = null;
			if(commandIndex >= lines.Count) { return false; }

			lineNumber = (int)lineNumbers[commandIndex];
			if(commentsMsg)
			{
				foreach(string comment in (ArrayList)comments[commandIndex])
				{
					setMsg(comment, MsgEnum.Display);
				}
			}
			string line = (string)lines[commandIndex];
			if(line == null)
			{
				commandIndex++;
				return false;
			}

			// The command counts as a row of the innermost loop
			if(loopStack.inLoop()) { loopStack.nextPos(); }

			string[] cmd = (string[])parser.parse(line).ToArray(typeof(string));
			cmd = parser.replaceIndexValues(cmd, loopStack);
			cmd = parser.replaceArrayValues(cmd);
			cmd = parser.replaceVariables(cmd);

			_command = CommandController.Instance.getCommand(cmd[0]);
			if(_command == null)
			{
				setMsg(String.Format(Language.commandNotFound, cmd[0]), MsgEnum.Error);
				_error = true;
			}
			else
			{
				_command.svgDoc = svgDoc;
				_command.converter = converter;
				_command.parser = parser;
				_command.loopStack = loopStack;
				_command.Attach(this);

				bool ok = _command.checkSyntax(cmd);
				// Checking the syntax runs only the commands that must always run
				if(ok && (runMode != 0 || _command.forceCommandExecution))
				{
					ok = _command.process(cmd);
				}
				if(!ok) { _error = true; }
			}

			commandIndex = loopStack.getCommandIndex(commandIndex) + 1;
			return true;
		}

		/// <summary>
		/// Publishes the messages of the commands, the parser and the loop stack again.
		/// </summary>
		public void Notify(ObservedMessage msg)
		{
			publish(msg.msg, msg.type, msg.code);
		}

		private void setMsg(string msg, MsgEnum msgEnum)
		{
			publish(msg, msgEnum, 0);
		}

		/// <summary>
		/// Publishes a message; errors and warnings carry the current line number as code.
		/// </summary>
		private void publish(string msg, MsgEnum msgEnum, int code)
		{
			if(msgEnum == MsgEnum.Error || msgEnum == MsgEnum.Warning)
			{
				code = lineNumber;
			}
			this.msg.type = msgEnum;
			this.msg.setMsg(msg, code);
		}
	}
}
