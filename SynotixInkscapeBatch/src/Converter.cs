using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using Synotix.InkscapeBatch.Resources;
using Synotix.InkscapeBatch.lib;

namespace Synotix.InkscapeBatch
{
	/// <summary>
	/// Wrapper class to inkscape with command line interface
	/// </summary>
	public class Converter
	{
		public String docRoot
		{
			get { return _docRoot; }
			set { _docRoot = value; }
		}

		private string _docRoot = "";
		private string outputFileSvg = "";
		private string outputFileConvert = "";

		private string pathExport = "";
		private bool pathClear = false;

		private string fileFormat = "png";
		private string fileFormatParam = "-e";
		private string fileName = "";
		private string filePrefix = "Image-";

		private bool exportAreaSnap = false;
		private string exportArea = "";
		private string exportAreaParam = "";

		private string exportId = "";
		private string exportIdOnly = "";

		private string exportBackground = "";
		private int exportBackgroundOpacity = -1;
		private int exportDpi = -1;
		private int exportHeight = -1;
		private int exportWidth = -1;

		private ArrayList verbStack = new ArrayList();

		private TextWriter tw;
		private int errorCode = 0;
		// The standard output of the last Inkscape run that redirected it
		private string processOutput = "";
		private string errorText = "";

		/// <summary>
		/// Holds the inkscape executable file name
		/// Made this a class variable for speed
		/// </summary>
		private string inkscape = "";

        /*
		   -z --without-gui
		   -f --file=FILENAME       Open specified document(s) (option string may be excluded)
		   -e --export-png=FILENAME Export document to a PNG file
		   -E --export-eps=FILENAME Export document to an EPS file
		   -A --export-pdf=FILENAME Export document to a PDF file
		   -C                       Export mode: using export-canvas
		   -D                       Export mode: using export-drawing
		   -a --export-area=x0:y0:x1:y1 Export area (default: page),
			   syntax is "x0:y0:x1:y1"
		   -b --export-background=bg Background for exported image (any SVG-
			   supported color string)
		   -d --export-dpi=DPI      Resolution for exported image (default 90)
		   -w --export-width=WIDTH  Width of exported image in pixels (overrides dpi)
		   -h --export-height=HEIGHT Height of exported image in pixels
		   -i --export-id=ID        ID of object to export (overrides export area)
		   -j --export-id-only      Hide all except the object with ID specified by export-id
		   -t --export-use-hints    use stored filename and DPI hints when exporting
		   -y --export-background-opacity=VALUE Background opacity for exported image
				(0.0 to 1.0, or 1 to 255)
        */
        
		public Converter()
		{
			// The executable path is resolved once per converter. An empty result makes convert
			// fail.
			inkscape = Inkscape.GetExecutable();
		}

		/// <summary>
		/// Write the following object svg to svg-file
		/// </summary>
		/// <param name="svgDoc">The svg document that contents the objects svg</param>
		public bool writeSvg(ArrayList svgDoc)
		{
			// Output names are rebuilt from the current settings on every call.
			buildOutputFileNames();

			// The writer stays open across calls, so consecutive writes append to one temporary
			// file until a setter change or convert calls close().
			if(tw == null)
			{
				// Need a filename
				if(fileName == "") 
				{ 
					errorCode = 1001;
					errorText = Language.fileNameNotSet;
					return false;
				}
				
				try
				{
					// An existing temporary file of the same name is overwritten.
					tw = new StreamWriter(outputFileSvg);
				}
				catch(Exception e)
				{
					errorCode = 1002;
					errorText = e.ToString();
					return false;
				}
			}
			foreach(string line in svgDoc)
			{
				tw.WriteLine(line);
			}
			return true;
		}
		
		/// <summary>
		/// Uses the temporary svg file to create the export files
		/// </summary>
		/// <returns>False in case of any problems</returns>
		public bool convert()
		{
			if(inkscape == "")
			{
				errorCode = 1001;
				errorText = Language.inkscapeNotFound + " " + Language.pleaseInstallInkscape;
				return false;
			}

            buildOutputFileNames();

			if(!checkPathExport())
			{
				return false;
			}

			// Close the tempory svg file if still open
			close();

			// The temporary file was closed just above so Inkscape reads its complete content.
			ProcessStartInfo startInfo = getStartInfo();

			// If apply one or more verbs first execute them 
			// without converting the svg
			if(verbStack.Count > 0)
			{
				// The verb pass opens the file without -z and applies selects and verbs in stack
				// order.
				startInfo.Arguments = 
					" -f \"" + outputFileSvg + "\"";

				// Add a verb for saving the svg with the modifiations
				Verb verb = new Verb();
				// FileSave and FileClose are added to the stack for this run only and taken off
				// again below, so that later verbs are not applied after the document is closed.
				verb.type = Verb.Type.Verb;
				verb.id = "FileSave";
				verbStack.Add(verb);

				// Add a verb for closing the current document
				verb = new Verb();
				verb.type = Verb.Type.Verb;
				verb.id = "FileClose";
				verbStack.Add(verb);

				foreach(Verb verb2 in verbStack)
				{
					if(verb2.type == Verb.Type.Select)
					{
						startInfo.Arguments +=
							" --select=" + quoteArgument(verb2.id);
					}
					if(verb2.type == Verb.Type.Verb)
					{
						startInfo.Arguments +=
							" --verb=" + quoteArgument(verb2.id);
					}
				}
				verbStack.RemoveRange(verbStack.Count - 2, 2);

				Process convertProcess = startProcess(startInfo);
				// Null means the start failed or the 30 second wait ran out, and errorText says
				// which.
				if(convertProcess == null) { return false; }
			}

			//skip convert when no format specified
			if(this.fileFormatParam == "")
			{
				// With no format only the verbs are applied. The temporary SVG is kept and nothing
				// is checked.
				return true;
			}

			// Set the base parameters for the inkscape command
			startInfo.Arguments =
				" -z -f \"" + outputFileSvg + "\"";

			// Set the file output format command line parameter
			startInfo.Arguments +=
				" " + fileFormatParam + " \"" + outputFileConvert + "\"";
			
			// If export ID used we need to add the additonal flags
			if(exportId != "")
			{
				// exportIdOnly is either empty or -j.
				startInfo.Arguments +=
					" -i " + quoteArgument(exportId) + " " + exportIdOnly;
			}
			if(exportBackground != "")
			{
				startInfo.Arguments +=
					" -b " + quoteArgument(exportBackground);
			}
			// For opacity, dpi, width and height, -1 means unset, and the option is then omitted.
			if(exportBackgroundOpacity > -1)
			{
				startInfo.Arguments +=
					" -y " + exportBackgroundOpacity.ToString();
			}
			if(exportDpi > -1)
			{
				startInfo.Arguments +=
					" -d " + exportDpi.ToString();
			}
			if(exportWidth > -1)
			{
				startInfo.Arguments +=
					" -w " + exportWidth.ToString();
			}
			if(exportHeight > -1)
			{
				startInfo.Arguments +=
					" -h " + exportHeight.ToString();
			}
			if(exportAreaSnap)
			{
				startInfo.Arguments +=
					" --export-area-snap";
			}

			// If export bbox used we need to add the additonal flags
			if(exportAreaParam != "")
			{
				// This is -C, -D or -a. Only -a is followed by the x0:y0:x1:y1 area.
				startInfo.Arguments +=
					" " + exportAreaParam;
				if(exportArea != "") 
				{
					startInfo.Arguments +=
						" " + exportArea;
				}
			}
			// Call Inkscape "synchronously" so we can be sure
			// the created file is written to disk before we're trying
			// to use it
			Process process = startProcess(startInfo);
			if(process == null) { return false; }

			// Check for the file
			if(!File.Exists(outputFileConvert))
			{
				// The output file has to exist after the run, otherwise the conversion counts as
				// failed.
				errorCode = 1001;
				errorText = Language.convertingNotSuccessfully;
				return false;
			}

			// Delete the temp svg file, unless it is the exported svg itself
			if(fileFormat != "svg" && !deleteTempFiles())
			{
				return false;
			}

			return true;
		} // public bool convert()

		/// <summary>
		/// Deletes the temporary files not wanted
		/// </summary>
		public bool deleteTempFiles()
		{
			try
			{
				File.Delete(outputFileSvg);
			}
			catch(Exception e)
			{
				errorCode = 1002;
				errorText = e.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the object Ids with svg as content the the converter holds
		/// </summary>
		public ArrayList getObjectIds()
		{
            buildOutputFileNames();
            // Inkscape reads the file, so what was written so far has to be on disk
            close();
            return getObjectIds(outputFileSvg);            
		}

		/// <summary>
		/// Returns the object Ids with svg as content
		/// </summary>
		/// <param name="svgContent">The svg as an arraylist of strings</param>
		public ArrayList getObjectIds(ArrayList svgContent)
		{
			// The temporary name combines the export path, or docRoot without one, and a hash.
			// The file is removed after the ids are read.
			string tempFile = (pathExport == "" ? _docRoot : pathExport) + @"\" + MD5.getHash() + ".svg";
			ArrayList objectIds = new ArrayList();
            
			if(!FileArrayList.Write(tempFile, svgContent)) { return objectIds; }

			objectIds = getObjectIds(tempFile);
            
			File.Delete(tempFile);
			return objectIds;
		}

		/// <summary>
		/// Returns the object Ids with a given svg file name
		/// </summary>
		/// <param name="svgFileName">The name of the svg file</param>
		public ArrayList getObjectIds(string svgFileName)
		{
			ArrayList objectIds = new ArrayList();
            svgFileName = appendDocRoot(svgFileName);
            
			ProcessStartInfo startInfo = getStartInfo();
			startInfo.RedirectStandardOutput = true;
			startInfo.Arguments =
			  " -S -f \"" + svgFileName + "\"";
			Process process = startProcess(startInfo);
			if(process == null) { return objectIds; }

			StringReader sr = new StringReader(processOutput);

			string lineFrom;
			while ((lineFrom = sr.ReadLine()) != null) 
			{
				// Each output line is split on commas, and only the first field, the object id, is
				// kept.
				string[] ids = lineFrom.Split(",".ToCharArray());
				objectIds.Add(ids[0]);
			} 
			
			return objectIds;
		}

		/// <summary>
		/// Returns the Ids from destIds, wihch arn't contained by sourceIds,
		/// from a given object Ids set. This is usefull if you want to know
		/// what object Ids was used after an operation has changed these.
		/// </summary>
		/// <param name="sourceIds">The first object Ids set</param>
		/// <param name="destIds">The second object Ids set</param>
		public ArrayList getObjectIdDiff(ArrayList sourceIds, ArrayList destIds)
		{
			ArrayList diffIds = new ArrayList();
			foreach(string destId in destIds)
			{
				// Keeps the order of destIds, and duplicates in destIds are kept too.
				if(!sourceIds.Contains(destId))
				{
					diffIds.Add(destId);
				}
			}
			return diffIds;
		}

		/// <summary>
		/// Returns the last converted svg content
		/// </summary>
		public ArrayList getSvgContent()
		{
			return FileArrayList.Read(outputFileSvg);
		}

		/// <summary>
		/// Returns the name of the last converted svg file
		/// </summary>
		public string getFileSvg() { return outputFileSvg; }

		/// <summary>
		/// Returns the name of the last converted file
		/// </summary>
		public string getFileConvert() { return outputFileConvert; }

		/// <summary>
		/// Returns the last error code
		/// </summary>
		public int getErrorCode() { return errorCode; }
		
		/// <summary>
		/// Returns the last error text as string
		/// </summary>
		public string getErrorText() { return errorText; }

		/// <summary>
		/// Returns the path the file will be writen to
		/// </summary>
		public string getPathExport() { return pathExport; }

		/// <summary>
		/// Sets the export (destination) path
		/// </summary>
		/// <param name="pathExport">The export path</param>
		/// <returns>false in case of any errors</returns>
		public bool setPathExport(string pathExport)
		{
			// The comparison is with the stored value, which for relative paths has docRoot
			// prepended.
			pathExport = appendDocRoot(pathExport);
			if(this.pathExport == pathExport) { return true; }
			// Closing here makes the next write open a new temporary file under the new path.
			close();

			this.pathExport = pathExport;

			// PathClear is refused when the path is empty or equals docRoot.
			if(!checkPathExport()) { return false; }
			
			// Deleting before creating a new directory only if the 
			// specified path is different than the current location
			// and PathClear is enabled
			if(System.IO.Directory.Exists(this.pathExport) && pathClear)
			{
				try
				{
					// Removes the existing directory together with all of its contents.
					Directory.Delete(this.pathExport, true);
				}
				catch(Exception e)
				{
					errorCode = 1010;
					errorText = e.ToString();
					return false;
				}
			}

			if(!System.IO.Directory.Exists(this.pathExport))
			{
				try
				{
					Directory.CreateDirectory(this.pathExport);
				}
				catch(Exception e)
				{
					errorCode = 1011;
					errorText = e.ToString();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Sets the file format for the file to produce.
		/// </summary>
		/// <param name="fileFormat">The file format to set</param>
		/// <returns>false in case of any errors</returns>
		public bool setFileFormat(string fileFormat)
		{
			// An empty format is accepted and makes convert skip the export run.
			if(this.fileFormat == fileFormat) { return true; }
			switch(fileFormat)
			{
				case "png": 
					fileFormatParam = "-e";
					break;
				case "eps":
					fileFormatParam = "-E";
					break;
				case "ps":
					fileFormatParam = "-P";
					break;
				case "pdf":
					fileFormatParam = "-A";
					break;
				case "svg": 
					// -l exports plain SVG.
					fileFormatParam = "-l";
					break;
				case "":
					// Skip inkscape when no file format 
					fileFormatParam = "";
					break;
				default:
					errorCode = 1020;
					errorText = Language.unsupportedExportFormat;
					return false;
			}
			// The open file is closed and the format changed only for a supported value.
			close();
			this.fileFormat = fileFormat;
			return true;
		}

		/// <summary>
		/// Sets the prefix to use for the objects names while exporting
		/// </summary>
		/// <param name="filePrefix">The file name prefix to set</param>
		public void setFilePrefix(string filePrefix)
		{
			if(this.filePrefix == filePrefix) { return; }
			close();
			this.filePrefix = filePrefix;
		}

		/// <summary>
		/// Sets the file name for all next file writings.
		/// Changes detected for a file will close the current temporary file
		/// and starts writing to a new temporary file
		/// </summary>
		/// <param name="fileName">The file name to be written to</param>
		public void setFileName(string fileName)
		{
			if(this.fileName == fileName) { return; }
			close();
			this.fileName = fileName;
		}
		
		/// <summary>
		/// Empties the directory when creating a new one
		/// </summary>
		/// <param name="pathClear">Turn clear path on / off</param>
		public void setPathClear(bool pathClear)
		{
			this.pathClear = pathClear;
		}
		/// <summary>
		/// Sets the export area which will export the complete page 
		/// without sidebars. This is the ruler area.
		/// Alternative ways to export only passenger area are export-canvas
		/// and export-drawing.
		/// </summary>
		/// <param name="area">use "" for complete canvas, "canvas" for canvas 
		/// area or "drawing" for export only drawing area,
		/// user defined areas has the following 
		/// syntax x0:y0:x1:y1, e.g.: 0:0:100:30</param>
		/// <returns></returns>
		public bool setExportArea(string area)
		{
			if(area == "") 
			{
				exportArea = "";
				exportAreaParam = "";
				return true;
			}
			if(area == "canvas")
			{
				exportArea = "";
				exportAreaParam = "-C";
				return true;
			}
			if(area == "drawing")
			{
				exportArea = "";
				exportAreaParam = "-D";
				return true;
			}
			// user defined area syntax: x0:y0:x1:y1
			System.Text.RegularExpressions.Regex regEx = 
				new System.Text.RegularExpressions.Regex("^[0-9]{1,4}:[0-9]{1,4}:[0-9]{1,4}:[0-9]{1,4}$");
			// Each coordinate must be 1 to 4 digits, with no sign or decimals, for example
			// 0:0:100:30.
			if(regEx.IsMatch(area))
			{
				exportArea = area;
				exportAreaParam = "-a";
				return true;
			}
			errorCode = 1030;
			errorText = Language.unsupportedExportArea;
			return false;
		}
		/// <summary>
		/// Snaps the export area
		/// </summary>
		/// <param name="snap">Snap export area true or false</param>
		public void setExportAreaSnap(bool snap)
		{
			exportAreaSnap = snap;
		}
		/// <summary>
		/// Sets the export background that should be used by the 
		/// inkscape export
		/// </summary>
		/// <param name="color">The color to set</param>
		public bool setExportBackground(string color)
		{
			exportBackground = color;
			return true;
		}
		
		/// <summary>
		/// Sets the export background opacity from given string
		/// </summary>
		/// <param name="sOpacity">The opacity value expected as integer string</param>
		public bool setExportBackgroundOpacity(string sOpacity)
		{
			int opacity;
			try
			{
				opacity = Convert.ToInt32(sOpacity);
			}
			catch 
			{
				errorCode = 1040;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueExpected, sOpacity);
				return false;
			}
			return setExportBackgroundOpacity(opacity);
		}
		
		/// <summary>
		/// Sets the export background opacity
		/// </summary>
		/// <param name="Opacity">The opacity value expected as integer</param>
		public bool setExportBackgroundOpacity(int opacity)
		{
			// The accepted range is -1 to 255, where -1 means no opacity option.
			if(opacity < -1)
			{
				errorCode = 1050;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueGeValueExpected, "0", opacity.ToString());
				return false;
			}
			if(opacity > 255)
			{
				errorCode = 1051;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueLeValueExpected, "255", opacity.ToString());
				return false;
			}
			exportBackgroundOpacity = opacity;
			return true;
		}
		
		/// <summary>
		/// Sets the export dots per inch from given string
		/// </summary>
		/// <param name="dpi">Dpi value to set</param>
		public bool setExportDpi(string sDpi)
		{
			int dpi;
			try
			{
				dpi = Convert.ToInt32(sDpi);
			}
			catch 
			{
				errorCode = 1060;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueExpected, sDpi);
				return false;
			}
			return setExportDpi(dpi);
		}
		
		/// <summary>
		/// Sets the export dots per inch
		/// </summary>
		/// <param name="dpi">Dpi value to set</param>
		public bool setExportDpi(int dpi)
		{
			if(dpi < -1)
			{
				errorCode = 1061;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueGeValueExpected, "-1", dpi.ToString());
				return false;
			}
			exportDpi = dpi;
			return true;
		}
		
		/// <summary>
		/// Sets the export height from given string
		/// </summary>
		/// <param name="height">Height value to set</param>
		public bool setExportHeight(string sHeight)
		{
			int height;
			try
			{
				height = Convert.ToInt32(sHeight);
			}
			catch 
			{
				errorCode = 1070;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueExpected, sHeight);
				return false;
			}
			return setExportHeight(height);
		}
		
		/// <summary>
		/// Sets the export height 
		/// </summary>
		/// <param name="height">Height value to set</param>
		public bool setExportHeight(int height)
		{
			if(height < -1)
			{
				errorCode = 1080;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueGeValueExpected, "-1", height.ToString());
				return false;
			}
			exportHeight = height;
			return true;
		}
		
		/// <summary>
		/// Sets the export width from given string
		/// </summary>
		/// <param name="width">Width value to set</param>
		public bool setExportWidth(string sWidth)
		{
			int width;
			try
			{
				width = Convert.ToInt32(sWidth);
			}
			catch 
			{
				errorCode = 1090;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueExpected, sWidth);
				return false;
			}
			return setExportWidth(width);
		}
		
		/// <summary>
		/// Sets the export width 
		/// </summary>
		/// <param name="width">Width value to set</param>
		public bool setExportWidth(int width)
		{
			if(width < -1)
			{
				errorCode = 1100;
				errorText = String.Format(Synotix.InkscapeBatch.Resources.Language.integerValueGeValueExpected, "-1", width.ToString());
				return false;
			}
			exportWidth = width;
			return true;
		}

		/// <summary>
		// Sets the export id to convert (only if stating just the id)
		/// </summary>
		/// <param name="id">The id of the object to export</param>
		public void setExportId(string id)
		{
			exportId = id;
		}

		/// <summary>
		// Sets export id only true or false
		/// When true hide all other elements during export
		/// </summary>
		/// <param name="only">When true hide all other elements during export</param>
		public void setExportIdOnly(bool only)
		{
			exportIdOnly = "";
			// -j is appended right after -i in convert and has effect only together with an export
			// id.
			if(only) { exportIdOnly = "-j"; }
		}

		/// <summary>
		/// Add a verb and the it's parameter to the verb stack
		/// A verb with it's parameter reflects the item in the
		/// edit menu of inkscape.
		/// </summary>
		/// <param name="verb">The verb and it's parameter</param>
		public void addVerb(Verb verb)
		{
			verbStack.Add(verb);
		}

		/// <summary>
		/// Empties all verbs
		/// </summary>
		public void clearVerbs()
		{
			verbStack.Clear();
		}

		/// <summary>
		/// Unify all commands to execute inkscape
		/// </summary>
		private ProcessStartInfo getStartInfo()
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			
			startInfo.FileName = inkscape;
			// UseShellExecute must be false for the output redirection in getObjectIds.
			startInfo.UseShellExecute = false;
			startInfo.CreateNoWindow = true;
			return startInfo;
		}
		
		/// <summary>
		/// Unify all commands to execute inkscape
		/// </summary>
		/// <param name="startInfo">Process information object</param>
		/// <returns>The started process or null in case of an error</returns>
		private Process startProcess(ProcessStartInfo startInfo)
		{
			Process process;
			try
			{
				process = Process.Start(startInfo);
				// A redirected output is read while Inkscape runs, so that a full pipe can't stop it.
				System.Threading.Tasks.Task<string> output = startInfo.RedirectStandardOutput ? process.StandardOutput.ReadToEndAsync() : null;
				// Waits at most 30000 ms (30 s) for Inkscape to finish.
				if(!process.WaitForExit(30000))
				{
					process.Kill();
					errorCode = 1101;
					errorText = Language.timeoutExecutingInkscape;
					return null;
				}
				if(output != null) { processOutput = output.Result; }
			}
			catch(Exception e)
			{
				errorCode = 1101;
				errorText = e.ToString();
				return null;
			}
			return process;
		}

		/// <summary>
		/// Encloses a value in quotes so it is passed as a single argument
		/// </summary>
		/// <param name="value">The value to pass</param>
		/// <returns>The quoted value</returns>
		private static string quoteArgument(string value)
		{
			// A quote is escaped and the backslashes before it are doubled, and trailing
			// backslashes are doubled so they do not escape the closing quote. For example, a\"b
			// becomes "a\\\"b" and dir\ becomes "dir\\".
			string escaped = System.Text.RegularExpressions.Regex.Replace(value, @"(\\*)""", @"$1$1\""");
			escaped = System.Text.RegularExpressions.Regex.Replace(escaped, @"(\\+)$", @"$1$1");
			return "\"" + escaped + "\"";
		}
		
		/// <summary>
		/// Closes an open filestream
		/// </summary>
		public void close()
		{
			if(tw == null) { return; }
			tw.Close();
			tw = null;
		}

		/// <summary>
		/// Sets the output file names that are used with the inkscape command
		/// calls.
		/// </summary>
		private void buildOutputFileNames()
		{
			string objectName = fileName;
			// The name ExportId takes the export id, with underscores turned into spaces. For
			// example, logo_big gives Image-logo big.
			if(fileName == "ExportId" && exportId != "")
			{
				objectName = exportId.Replace("_", " ");
			}

			if(pathExport == "")
			{
				outputFileSvg = _docRoot + @"\";
			}
			else
			{
				outputFileSvg = pathExport + @"\";
			}
			
			// For example, with export path C:\out, prefix Image-, name x and png, this gives
			// C:\out\Image-x.png and C:\out\Image-x.svg.
			outputFileSvg = outputFileSvg + filePrefix + objectName;
			outputFileConvert = outputFileSvg + "." + fileFormat;
			outputFileSvg = outputFileSvg + ".svg";
		}
        
        /// <summary>
		/// Appends the docRoot to a file name if relative path
        ///     There are two types of relative paths under Windows:
        ///        With a drive letter,   e.g. C:MyProjectfile.ibp
        ///        Without a drive letter e.g. MyProjectfile.ibp
        ///     Examples of absolute paths starting with drive letter.
        ///        http://en.wikipedia.org/wiki/Path_%28computing%29#DOS.2C_OS.2F2.2C_Windows
        ///        \\?\C:MyProjectfile.ibp
        ///        \\zum-server\MyProjectfile.ibp
		/// </summary>
		/// <param name="fileName">The fileName to check and if needed extend</param>
		/// <returns></returns>
		public string appendDocRoot(string fileName)
		{
			// Any colon, a leading \\ or a leading / counts as absolute. Everything else gets
			// docRoot prepended.
			if(fileName.Contains(":") || fileName.StartsWith(@"\\") || fileName.StartsWith("/"))
			{
				return fileName;
			}
			return docRoot + @"\" + fileName;
        }

		/// <summary>
		/// Some tests with export path
		/// </summary>
		/// <returns></returns>
		private bool checkPathExport()
		{
			// An empty export path or docRoot itself, with or without a trailing separator, can
			// never be cleared.
			if(pathExport.TrimEnd('\\', '/').Equals(docRoot) || pathExport.Length == 0)
			{
				if(pathClear)
				{
					errorCode = 1110;
					errorText = Language.pathClearWithoutPathExportNotAllowed;
					return false;
				}
			}
			return true;
		}
	} // public class Converter
} // namespace Synotix.InkscapeBatch
