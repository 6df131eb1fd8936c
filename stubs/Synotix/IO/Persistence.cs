// Stand-in for the maker's framework library (Synotix.IO): keeps listed public properties of an
// object between runs, in a small file under the user's application data folder.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Synotix.IO
{
	/// <summary>
	/// An object whose listed public properties are kept between runs.
	/// </summary>
	public interface IPersistence
	{
		string[] getPersistenceProperties();
	}

	/// <summary>
	/// Keeps the properties an IPersistence lists, one "Name=value" line each, in
	/// ApplicationData/Synotix/TypeName.properties. A Form's properties are restored when it loads
	/// and stored when it closes.
	/// </summary>
	public class Persistence
	{
		private IPersistence owner;
		private string file;

		public Persistence(IPersistence owner)
		{
			this.owner = owner;
			file = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Synotix"), owner.GetType().Name + ".properties");
			Form form = owner as Form;
			if(form != null)
			{
				form.Load += delegate { restore(); };
				form.FormClosed += delegate { store(); };
			}
		}

		/// <summary>
		/// True when properties were stored before.
		/// </summary>
		public bool exists()
		{
			return File.Exists(file);
		}

		private void restore()
		{
			if(!exists()) { return; }
			foreach(string line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				PropertyInfo property = eq > 0 ? owner.GetType().GetProperty(line.Substring(0, eq)) : null;
				if(property != null)
				{
					property.SetValue(owner, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(line.Substring(eq + 1)), null);
				}
			}
		}

		private void store()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using(StreamWriter writer = new StreamWriter(file))
			{
				foreach(string name in owner.getPersistenceProperties())
				{
					PropertyInfo property = owner.GetType().GetProperty(name);
					writer.WriteLine(name + "=" + TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(property.GetValue(owner, null)));
				}
			}
		}
	}
}
