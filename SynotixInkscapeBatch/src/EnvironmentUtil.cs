/*
 * Builds the default document root from an InkscapeBatch folder inside the user's Personal folder.
 */
using System;
namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Environment related helpers.
	/// </summary>
	public static class EnvironmentUtil
	{
		public static string GetDocRoot()
		{
			string sDocRoot = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			sDocRoot += "/InkscapeBatch";
			return sDocRoot;
		}
	}
}
