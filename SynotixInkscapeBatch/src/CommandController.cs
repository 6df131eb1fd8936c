using System;
using System.Collections.Generic;

namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Knows one instance of every script command.
	/// </summary>
	public class CommandController
	{
		private static CommandController instance;
		private List<Command> commands = new List<Command>();

		private CommandController()
		{
			foreach(Type type in typeof(Command).Assembly.GetTypes())
			{
				if(type.IsSubclassOf(typeof(Command)) && !type.IsAbstract)
				{
					commands.Add((Command)Activator.CreateInstance(type));
				}
			}
		}

		public static CommandController Instance
		{
			get
			{
				if(instance == null) { instance = new CommandController(); }
				return instance;
			}
		}

		public List<Command> Commands
		{
			get { return commands; }
		}

		/// <summary>
		/// A new command object for a keyword, or null if no command has it. The keyword is the
		/// token of the command's first syntax descriptor.
		/// </summary>
		public Command getCommand(string keyword)
		{
			foreach(Command command in commands)
			{
				if(command.getSyntaxDescriptor()[0].Token == keyword)
				{
					return (Command)Activator.CreateInstance(command.GetType());
				}
			}
			return null;
		}
	}
}
