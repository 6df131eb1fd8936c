using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace Synotix.InkscapeBatch.GUI.Helper
	{
	public static class Update
		{
		public static bool WriteVersionInfo()
			{
			Hashtable updatableData = new Hashtable();

			updatableData.Add("Title", AssemblyUtils.Title);
			updatableData.Add("Product", AssemblyUtils.Product);
			updatableData.Add("Company", AssemblyUtils.Company);
			updatableData.Add("Version", AssemblyUtils.Version);
			updatableData.Add("Copyright", AssemblyUtils.Copyright);

			try
				{
				// FileMode.Create overwrites any existing file, and the relative path puts it in
				// the process's current directory.
				using (FileStream fs = new FileStream("InkscapeBatchGUI.xml", FileMode.Create, FileAccess.Write, FileShare.None))
					{
					SoapFormatter sf = new SoapFormatter();

					sf.Serialize(fs, updatableData);
					}
				return true;
				}
			catch
				{
				return false;
				}

			}

		/// <summary>
		/// Returns the newer version string, or an empty string when the data names another product
		/// or company or is not newer, or null when the download, deserialization or version
		/// parsing throws.
		/// </summary>
		public static string UpdateAvailable()
			{
			Hashtable updatableData = new Hashtable();

			try
				{
				System.Net.WebClient webClient = new System.Net.WebClient();
				string data = webClient.DownloadString("http://updates.example/Downloads/Version/InkscapeBatchGUI.xml");
				byte[] bData = System.Text.Encoding.UTF8.GetBytes(data);

				MemoryStream memStream = new MemoryStream(bData);
				SoapFormatter sf = new SoapFormatter();
				// The binder throws on any type other than Hashtable, string, object[] or a
				// primitive, so such data ends in the null return.
				sf.Binder = new VersionInfoBinder();
				updatableData = (Hashtable)sf.Deserialize(memStream);
				memStream.Close();

				if ((string)updatableData["Product"] != AssemblyUtils.Product)
					{
					return "";
					}

				if ((string)updatableData["Company"] != AssemblyUtils.Company)
					{
					return "";
					}

				long myVersion = GetVersionCode(AssemblyUtils.Version);
				long latestVersion = GetVersionCode((string)updatableData["Version"]);

				if (latestVersion > myVersion)
					{
					return (string)updatableData["Version"];
					}
				else
					{
					return "";
					}

				}
			catch
				{
				return null;
				}

			}

		/// <summary>
		/// Packs up to four dot-separated parts into one number, four decimal digits each; missing
		/// parts count as zero, so "1.2.3" gives 1000200030000.
		/// </summary>
		private static long GetVersionCode(string version)
			{
			string[] versionBits = version.Split('.');
			long versionCode = 0;

			for (int i = 0; i < 4; i++)
				{
				versionCode = versionCode * 10000 + (i < versionBits.Length ? Convert.ToInt32(versionBits[i]) : 0);
				}

			return versionCode;
			}

		private sealed class VersionInfoBinder : SerializationBinder
			{
			public override Type BindToType(string assemblyName, string typeName)
				{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);

				if (type == typeof(Hashtable) || type == typeof(string) || type == typeof(object[]) || (type != null && type.IsPrimitive))
					{
					return type;
					}

				throw new SerializationException("Unexpected type in version info: " + typeName);
				}
			}
		}

	}
