// Stand-in for the maker's framework library (Synotix.CLI): the command line parser that the program
// calls.
using System.Collections;

namespace Synotix.CLI
{
	/// <summary>
	/// Splits a command line into options (-x or --x, optionally followed by a value, or
	/// --x=value) and bare words. An option without a value holds "true".
	/// </summary>
	public class Arguments
	{
		private Hashtable parameters = new Hashtable();
		private ArrayList words = new ArrayList();

		public Arguments(string[] args)
		{
			string option = null;
			foreach(string arg in args)
			{
				if(arg.Length > 1 && arg.StartsWith("-"))
				{
					if(option != null) { parameters[option] = "true"; }
					option = arg.TrimStart('-', '/');
					int eq = option.IndexOf('=');
					if(eq > 0)
					{
						parameters[option.Substring(0, eq)] = option.Substring(eq + 1);
						option = null;
					}
				}
				else if(option != null)
				{
					parameters[option] = arg;
					option = null;
				}
				else
				{
					words.Add(arg);
				}
			}
			if(option != null) { parameters[option] = "true"; }
		}

		public string this[string name]
		{
			get { return (string)parameters[name]; }
		}

		public void Remove(string name)
		{
			parameters.Remove(name);
		}

		/// <summary>
		/// The options left plus the bare words.
		/// </summary>
		public int Length
		{
			get { return parameters.Count + words.Count; }
		}
	}
}
