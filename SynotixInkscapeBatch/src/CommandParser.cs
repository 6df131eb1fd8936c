using System;
using System.Collections;
namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Splits the InkscapeBatch command into it's parts
	/// and returns the commands with it's parameters
	/// as a string array.
	/// </summary>
	public class CommandParser: ObserverPublisher
	{
		/// <summary>
		/// Logging messages
		/// </summary>
		private ObservedMessage msg;

		/// <summary>
		/// Hashtable for array variables
		/// </summary>
		private Hashtable _array = new Hashtable();
		public Hashtable array
		{
			get { return _array; }
		}

		/// <summary>
		/// Hashtable for simple variables
		/// </summary>
		private Hashtable _vars = new Hashtable();
		public Hashtable vars
		{
			get { return _vars; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CommandParser() : base()
		{
			msg = new ObservedMessage(this);
		}

		/// <summary>
        /// Parses the command.
		/// </summary>
        /// <param name="command">The command to parse.</param>
		/// <returns>The command with it's parameters</returns>
		public ArrayList parse(string command)
		{
			// Create an empty array list
			ArrayList commandStack = new ArrayList();

			// Convert all double quotes to single quotes
			command = command.Replace("\"", "'");

			// Convert the string to a char array
			char[] chars = command.ToCharArray();

			// Ignore spaces within single quotes
			bool ignoreSpace = false;
			// And use this variable to create the part of the command
			string commandStr = "";

			// Loop through command char array
			foreach (char chr in chars)
			{
				// If char is a singele quote, either start or stop
				// ignoring spaces
				if (chr == '\'')
				{
					// Each quote toggles whether spaces are kept, and the quote itself is dropped,
					// so "a b" x gives the parts a b and x. An unmatched quote keeps spaces up to
					// the end of the command.
					if (ignoreSpace) { ignoreSpace = false; }
					else { ignoreSpace = true; }
				}
				// If space found...
				else if (chr == ' ')
				{
					// ...and spaces should be kept
					if (ignoreSpace)
					{
						// Inside quotes a space becomes part of the current command part.
						commandStr += chr;
					}
					// ...and command part has content
					else if (commandStr.Length != 0)
					{
						// Runs of spaces outside quotes are collapsed, and empty parts are never
						// added, so '' on its own yields no part at all.
						commandStack.Add(commandStr);
						// Clear the command part
						commandStr = "";
					}
				}
				// Other characters will be stored...
				else
				{
					// ...in the command part
					commandStr += chr;
				}
			} //end foreach (char chr in chars[])

			// Store the last comand part in command stack
			if (commandStr.Length > 0)
			{
				// The last part has no trailing space to flush it, so it is added here.
				commandStack.Add(commandStr);
			}

			// return command parts
			return commandStack;
		}

		/// <summary>
		/// Replaces all variables starting from index 1.
		/// cmd[0] is the command and therefore can never be a variable.
		/// </summary>
		/// <param name="cmd">The command array with variables to replace</param>
		/// <returns>The command array with variables resolved</returns>
		public string[] replaceVariables(string[] cmd)
		{
			// Skip the first command
			for(int i = 1; i < cmd.Length; i++)
			{
				// Only a whole argument that equals a variable name is replaced, in one pass. The
				// substituted value is not looked up again.
				if (vars.ContainsKey(cmd[i]))
				{
					string sValue = (string)vars[cmd[i]];
					string sMsg = String.Format(Resources.Language.variableReplace, cmd[i], sValue);
					setMsg(sMsg, MsgEnum.Process);
					cmd[i] = sValue;
				}
			}
			return cmd;
		}

        /// <summary>
		/// Replaces all array values with their indexed items starting from index 1.
		/// cmd[0] is the command and therefore can never be an array with an index.
		/// </summary>
        /// <param name="cmd">The command array with array values to replace</param>
		/// <returns>The command array with array values resolved</returns>
		public string[] replaceArrayValues(string[] cmd)
		{
            // Array and Group definitions keep their name:index text literally so it can be stored
            // as given.
            if (cmd[0] == "Array" || cmd[0] == "Group")
                return cmd;

			for(int i = 1; i < cmd.Length; i++)
			{
                //Query if possibly an array with a :
                if (cmd[i].Contains(":"))
                {
                    bool arrNameFound = false;
                    //Search for containing array mask
                    foreach (string name in array.Keys)
                    {
                        // This is a substring test, so any argument that contains an array name,
                        // even inside a longer word, goes on to be split.
                        if (cmd[i].Contains(name))
                        {
                            arrNameFound = true;
                            break;
                        }
                    }
                    if (arrNameFound)
                    {
                        //Mask : with something that can never apear as the index
                        cmd[i] = cmd[i].Replace(":\\", "§§");
                        // The :\ after a drive letter is masked first so a path like C:\x is not
                        // split at its colon. For example, list:2 splits into list and 2.
                        string[] arParts = cmd[i].Split(':');
                        string arName = "";
                        //Find the name of the array
                        foreach (string name in array.Keys)
                        {
                            // When several array names occur in the text, the first key in
                            // Hashtable enumeration order wins.
                            if (arParts[0].Contains(name))
                            {
                                arName = name;
                                break;
                            }
                        }
                        // An argument without an index, such as a path that only contains the name, stays
                        if (arName != "" && arParts.Length > 1)
                        {
                            //The first part has to be the name of the array
                            cmd[i] = arParts[0].Trim();
                            //Get the index
                            int arIndex = -1;
                            try
                            {
                                // A non-numeric index is reported and skips this argument, which
                                // then keeps only its name part.
                                arIndex = Convert.ToInt32(arParts[1].Trim());
                            }
                            catch
                            {
                                string aMsg = String.Format(Resources.Language.arrayKeyNotAllowed, arParts[1]);
                                setMsg(aMsg, MsgEnum.Info);
                                continue;
                            }
                            if (arIndex > -1)
                            {
                                //Get the array
                                ArrayList arValues = (ArrayList)array[arName];
                                // An index past the last item is reported like a non-numeric one
                                if (arIndex >= arValues.Count)
                                {
                                    setMsg(Resources.Language.ValueIsOutOfRange, MsgEnum.Error);
                                    continue;
                                }
                                //Replace the command with the value of the index
                                cmd[i] = cmd[i].Replace(arName, ((string)arValues[arIndex]));
                                string aMsg = String.Format(Resources.Language.assignForArray, cmd[i], arName, arParts[1]);
                                setMsg(aMsg, MsgEnum.Process);
                            }
                        }
                    }
                }
			}//for(int i = 1; i < cmd.Length; i++)
            //Remove masked :
            for (int i = 1; i < cmd.Length; i++)
            {
                // Restores the masked drive separators in every argument, including arguments that
                // were never split.
                cmd[i] = cmd[i].Replace("§§", ":\\");
            }
			return cmd;
		} //public string[] replaceArrayValues(string[] cmd)

        /// <summary>
		/// Replaces index values in command
		/// </summary>
        /// <param name="cmd">The command array with array values to replace</param>
        /// <param name="loopStack">The loopStack of the calling converter instance</param>
		/// <returns>The command array with array values resolved</returns>
		public string[] replaceIndexValues(string[] cmd, LoopStack loopStack)
		{
            //don´t replace anything if not in loop
            if (!loopStack.inLoop())
            {
                return cmd;
            }
            for(int i = 1; i < cmd.Length; i++)
			{
                if (cmd[i].Contains("Index"))
                {
                    // Every occurrence of Index in an argument is replaced by the index of the
                    // loop returned by getLoop.
                    cmd[i] = cmd[i].Replace("Index", loopStack.getLoop().index.ToString());
                }
			}
			return cmd;
		}

        /// <summary>
        /// Sets the message parameter and sends the message.
        /// </summary>
        /// <param name="msg">Message to publish</param>
        /// <param name="msgEnum">Message type</param>
        private void setMsg(string msg, MsgEnum msgEnum)
        {
            // The type is set first because setMsg publishes the message with whatever type is
            // current.
            this.msg.type = msgEnum;
            this.msg.setMsg(msg);
        }
	} // public class CommandParser
} // namespace Synotix.InkscapeBatch
