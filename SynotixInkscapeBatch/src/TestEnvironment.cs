using System.IO;

namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Writes the bundled example files to disk so that there is something to try.
	/// </summary>
	public class TestEnvironment 
	{
    	/// <summary>
    	/// Used to write examples in the example directory
    	/// </summary>
	    public static bool writeSvgFile(string fileName){
			return write(fileName, Resources.Examples.test);
		}
		
    	/// <summary>
    	/// Used to write examples in the example directory
    	/// </summary>
	    public static bool writeBatchFile(string fileName){
	    	return write(fileName, Resources.Examples.test_ibp);
		}
		
		/// <summary>
    	/// Used to write examples in the example directory
    	/// </summary>
		private static bool write(string fileName, byte[] data){
			
			// An existing file is kept as it is and counted as success, so user edits to the
			// examples are not overwritten.
			if(File.Exists(fileName))
				return true;
				
			try 
			{
		    	// Any IO failure is returned as false; the stream is closed in any case.
		    	using(BinaryWriter writer = new BinaryWriter(File.Open(fileName,FileMode.Create)))
				{
					writer.Write(data);
				}
				return true;
			} 
			catch 
			{
				return false;
			}
		}
		
	}
}
