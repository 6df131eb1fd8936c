using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Synotix;
using Synotix.IO;
using Synotix.Forms;
using Synotix.Forms.Assistant;

using Synotix.InkscapeBatch;
using Synotix.InkscapeBatch.GUI;
using Synotix.InkscapeBatch.GUI.Forms;
using Synotix.InkscapeBatch.GUI.Resources;

namespace Synotix.InkscapeBatch.GUI.Forms
{
    /// <summary>
    /// Provides an assistant for startup, that helps the user to select SVG files, set up the export settings and 
    /// a project inkscape-batch (ibp) file.
    /// </summary>
    public partial class StartupAssistant : Form, IPersistence
    {
        /// <summary>
        /// Set when leaving the export settings page with Next; true when no project file name was
        /// given.
        /// </summary>
        bool appendCommands;
        
        Dictionary<Control, string> toolTips = new Dictionary<Control, string>();
        /// <summary>
        /// Filled by assistantPageExportSettings_CloseFromNext; each entry is one line ending in
        /// "\n".
        /// </summary>
        List<string> commands = new List<string>();

        Persistence persistence;

        #region constructor

        /// <summary>
        /// Constructs a new wizard for startup
        /// </summary>
        public StartupAssistant()
        {
            this.InitializeComponent();

            this.persistence = new Persistence(this);
            if (this.persistence.exists())
            {
                // With stored settings the form is placed at its persisted Location instead of a
                // default start position.
                this.StartPosition = FormStartPosition.Manual;
            }

            this.setHeader();
            this.setToolTips();

            this.assistantStartUp.Load += new EventHandler(this.assistantStartUp_Load);
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether the commands are appended to the current project (no project file given) or not.
        /// </summary>
        public bool AppendCommands
        {
            get { return this.appendCommands; }
        }
        /// <summary>
        /// Gets Inkscape Batch File (IBP) 
        /// </summary>
        public string IbpFile
        {
            get
            {
                string s = this.textBoxIbpFile.Text.Trim();
                // Adds the extension only if it is missing; the test is case-sensitive, e.g.
                // "proj" becomes "proj.ibp".
                if (!s.EndsWith(".ibp"))
                {
                    s += ".ibp";                    
                }
                return s;
            }
        }

        /// <summary>
        /// Gets a list of command lines that are used to append in project file.
        /// </summary>
        public List<string> Commands
        {
            get { return this.commands; }
        }

        /// <summary>
        /// Sets header to the wizard pages 
        /// </summary>
        private void setHeader()
        {
            this.headerPageSvgFiles.Title = Language.startupAssistantHeaderPageSvgFilesTitle;
            this.headerPageSvgFiles.Description = Language.startupAssistantHeaderPageSvgFilesDescription;

            this.headerPageFilePath.Title = Language.startupAssistantHeaderPageFilePathTitle;
            this.headerPageFilePath.Description = Language.startupAssistantHeaderPageFilePathDescription;

            this.headerPageExportSettings.Title = Language.startupAssistantHeaderPageExportSettingsTitle;
            this.headerPageExportSettings.Description = Language.startupAssistantHeaderPageExportSettingsDescription;
        }

        /// <summary>
        /// Sets tool tips for the controls.
        /// </summary>
        private void setToolTips()
        {
            this.toolTips.Add(this.listBoxFileSvg, Language.startupAssistantFileSvg);
            this.toolTips.Add(this.textBoxIbpFile, Language.startupAssistantIbpFile);
            this.toolTips.Add(this.textBoxPathExport, Language.startupAssistantPathExport);
            this.toolTips.Add(this.checkPathClear, Language.startupAssistantPathClear);
            this.toolTips.Add(this.textBoxFilePrefix, Language.startupAssistantFilePrefix);
            this.toolTips.Add(this.textBoxFileName, Language.startupAssistantFileName);
            this.toolTips.Add(this.comboBoxFileFormat, Language.startupAssistantFileFormat);
            this.toolTips.Add(this.textBoxExportId, Language.startupAssistantExportId);
            this.toolTips.Add(this.checkBoxExportIdOnly, Language.startupAssistantExportIdOnly);
            this.toolTips.Add(this.comboBoxExportArea, Language.startupAssistantExportArea);
            this.toolTips.Add(this.textBoxExportAreaUser, Language.startupAssistantExportAreaUser);
            this.toolTips.Add(this.checkBoxExportAreaSnap, Language.startupAssistantExportAreaSnap);
            this.toolTips.Add(this.textBoxExportWidth, Language.startupAssistantExportWidth);
            this.toolTips.Add(this.textBoxExportHeight, Language.startupAssistantExportHeight);
            this.toolTips.Add(this.textBoxExportDpi, Language.startupAssistantExportDpi);
            this.toolTips.Add(this.colorButtonExportBackground, Language.startupAssistantExportBackground);
            this.toolTips.Add(this.trackBarBackgroundOpacity, Language.startupAssistantBackgroundOpacity);

            foreach (KeyValuePair<Control, string> item in this.toolTips)
            {
                // One tooltip component per control; delays are in milliseconds, so 10000 keeps
                // the text up for ten seconds.
                EnhancedToolTip toolTip = new EnhancedToolTip();
                toolTip.InitialDelay = 250;
                toolTip.ReshowDelay = 250;
                toolTip.AutomaticDelay = 250;
                toolTip.AutoPopDelay = 10000;
                toolTip.SetEnhancedToolTip(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Defines what happens when the assistant loads at first time.
        /// </summary>
        /// <param name="sender">the control</param>
        /// <param name="e">contains the event data.</param>
        private void assistantStartUp_Load(object sender, EventArgs e)
        {
            this.prepareAssistantPageSvgFiles();
        }

        /// <summary>
        /// Sets svgFiles assistant wizard to look nice
        /// </summary>
        private void prepareAssistantPageSvgFiles()
        {
            // On the first page Back has nothing to return to, and Next waits for the first file.
            this.assistantStartUp.NextEnabled = false;
            assistantStartUp.CancelEnabled = true;
            this.assistantStartUp.BackEnabled = false;
        }

        #region IPersistence Members

        /// <summary>
        ///Gets an array of the names of the public Properties of the assistant to store in the registry.
        /// </summary>
        /// <returns>an array of public control's properties.</returns>
        public string[] getPersistenceProperties()
        {
            //// store Location to show the assitant in previous precedent position for normal user convenience
            string[] names = {"Location"};
            return names;
        }

        #endregion

        #region assistantSvgFiles Methods

        /// <summary>
        /// Gets double click from items list to remove an item
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">A MouseEventArgs that contains the event data.</param>
        private void listBoxFileSvg_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.listBoxFileSvg.Items.Remove(this.listBoxFileSvg.SelectedItem);
            this.AssistantPageSvgFileSetNextEnabled();
        }

        /// <summary>
        /// Gets append SVG file to the list.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e"> contains the event data.</param>
        private void buttonAppendFileSvg_Click(object sender, EventArgs e)
        {
            if (this.openFileDialogFileSvg.ShowDialog() == DialogResult.OK)
            {
                foreach (string file in this.openFileDialogFileSvg.FileNames)
                {
                    // Files already listed, compared as exact path strings, are not added twice.
                    if (!this.listBoxFileSvg.Items.Contains(file))
                    {
                        this.listBoxFileSvg.Items.Add(file);
                    }
                }

                this.AssistantPageSvgFileSetNextEnabled();
            }
        }

        /// <summary>
        /// Gets remove SVG file pressing the delete key.
        /// <param name="sender">the sender</param>
        /// <param name="e"> contains the event data.</param>
        /// </summary>
        private void listBoxFileSvg_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            // Copies the selection first, because removing an item also changes SelectedItems and
            // the loop would otherwise walk a collection that shrinks under it.
            ArrayList list = new ArrayList();
            list.AddRange(this.listBoxFileSvg.SelectedItems);
            foreach (string file in list)
            {
                this.listBoxFileSvg.Items.Remove(file);
            }
            this.AssistantPageSvgFileSetNextEnabled();
        }

        /// <summary>
        /// Sets the next wizard property enabled or not according the state of the SVG files list.
        /// </summary>
        private void AssistantPageSvgFileSetNextEnabled()
        {
            // Next is allowed only while at least one SVG is listed.
            if (this.listBoxFileSvg.Items.Count > 0)
            {
                this.assistantStartUp.NextEnabled = true;
                return;
            }
            this.assistantStartUp.NextEnabled = false;
        }

        #endregion

        #region assistantPageFilePath Methods

        /// <summary>
        /// Gets the state of the filename control dependent on whether there are many SVGs or not
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="e"> contains the event data.</param>
        private void assistantPageFilePath_Show(object sender, EventArgs e)
        {
            // A custom file name is only editable for exactly one SVG; with several, each output
            // takes its SVG's name. Runs when the page is reached from either direction.
            if (this.listBoxFileSvg.Items.Count == 1)
            {
                this.textBoxFileName.Enabled = true;
                return;
            }
            this.textBoxFileName.Enabled = false;
        }

        /// <summary>
        /// Cheks whether export path text control is empty or not and sets to check box  step back clear each time. 
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="e"> contains the event data.</param>
        private void textBoxPathExport_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxPathExport.Text.Length > 0)
            {
                this.checkPathClear.Enabled = true;
                return;
            }
            // Unchecking before disabling means the option cannot stay checked, and write
            // PathClear true, while the export path is empty.
            this.checkPathClear.Checked = false;
            this.checkPathClear.Enabled = false;
        }

        /// <summary>
        /// Get the folder browser dialog to use as export path
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="e"> contains the event data.</param>
        private void textBoxPathExport_DoubleClick(object sender, EventArgs e)
        {
            ////the user can double click to open the export path folder browser dialog
            if (this.folderBrowserDialogExportPath.ShowDialog() == DialogResult.OK)
            {
                this.textBoxPathExport.Text = this.folderBrowserDialogExportPath.SelectedPath;
            }
        }

        #endregion

        #region assistantPageExportSettings Methods

        /// <summary>
        /// Gets the state of export area combo values and the PNG-only controls dependent on the selected file format
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">contains the event data.</param>
        private void assistantPageExportSettings_Show(object sender, EventArgs e)
        {
            // Snap and background are enabled only for PNG; the test is an exact, case-sensitive
            // match on "PNG".
            if (comboBoxFileFormat.Text == "PNG")
            {
                this.checkBoxExportAreaSnap.Enabled = true;
                this.colorButtonExportBackground.Enabled = true;
                this.trackBarBackgroundOpacity.Enabled = true;
            }
            else
            {
                this.checkBoxExportAreaSnap.Enabled = false;
                this.colorButtonExportBackground.Enabled = false;
                this.trackBarBackgroundOpacity.Enabled = false;
            }

            // The list is rebuilt on every forward show so a changed format leaves no stale or
            // repeated entries; the user-defined area is offered only for PNG.
            this.comboBoxExportArea.Items.Clear();
            this.comboBoxExportArea.Items.Add("");
            if (comboBoxFileFormat.Text == "PNG")
            {
                this.comboBoxExportArea.Items.Add("x0:y0:x1:y1");
            }
            this.comboBoxExportArea.Items.Add("canvas");
            this.comboBoxExportArea.Items.Add("drawing");
        }

        /// <summary>
        /// Cheks whether export id text control is empty or not and sets to check box  Export ID only clear each time. 
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e"> contains the event data.</param>
        private void textBoxExportId_TextChanged(object sender, EventArgs e)
        {
            // For formats other than PNG the ID-only checkbox keeps whatever enabled state it had.
            if (this.comboBoxFileFormat.Text != "PNG")
            {
                return;
            }

            if (this.textBoxExportId.Text.Trim().Length > 0)
            {
                this.checkBoxExportIdOnly.Enabled = true;
                return;
            }
            this.checkBoxExportIdOnly.Enabled = false;
        }

        /// <summary>
        /// Gets the state of the area user param result is same value than assistant Next value on export settings page
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">contains the event data.</param>
        private void comboBoxExportArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxExportArea.Text == "x0:y0:x1:y1")
            {
                this.textBoxExportAreaUser.Enabled = true;
                // Next stays disabled until coordinates are typed;
                // textBoxExportAreaUser_TextChanged tracks it from then on.
                assistantStartUp.NextEnabled = false;
            }
            else
            {
                // Clearing the text fires textBoxExportAreaUser_TextChanged, which disables Next
                // when the text actually changes; enabling Next must come after this line or it
                // would be undone.
                this.textBoxExportAreaUser.Text = "";
                this.textBoxExportAreaUser.Enabled = false;
                assistantStartUp.NextEnabled = true;
            }
        }

        /// <summary>
        /// Gets the state of the area user param result with text change event
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">contains the event data.</param>
        private void textBoxExportAreaUser_TextChanged(object sender, EventArgs e)
        {
            if (this.textBoxExportAreaUser.Text.Length == 0)
            {
                assistantStartUp.NextEnabled = false;
            }
            else
            {
                assistantStartUp.NextEnabled = true;
            }
        }

        /// <summary>
        /// Show opacity depending on the property was changed or not
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">contains the event data.</param>
        private void colorButtonExportBackground_Changed(object sender, EventArgs e)
        {
            // Reuses the scroll handler so the preview panel shows the new colour at the current
            // opacity.
            this.trackBarBackgroundOpacity_Scroll(sender, e);
        }

        /// <summary>
        /// Scroll on this control changes the opacity panel background and the export color background 
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e"> contains the event data.</param>
        private void trackBarBackgroundOpacity_Scroll(object sender, EventArgs e)
        {
            //// update label value
            int opacity = this.trackBarBackgroundOpacity.Value;
            this.labelBackgroundOpacity.Text = String.Format("{0}%", opacity);

            Color rgb = this.colorButtonExportBackground.Color;
            // Maps the 0..100 percent scale to a 0..255 alpha with integer division, so 100 gives
            // 255, 0 gives 0 and 50 gives 12750 / 100 = 127.
            int alpha = opacity * 255 / 100;
            // Keeps the red, green and blue of the chosen colour and replaces only its alpha;
            // Color.Transparent has white channels, so before a colour is picked the preview is
            // white at that alpha.
            Color newColor = Color.FromArgb(alpha, rgb);
            this.panelBackgroundOpacity.BackColor = newColor;
        }

        /// <summary>
        /// Gets the close page event with the command lines to append when next button is pressed.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">contains the event data.</param>
        private void assistantPageExportSettings_CloseFromNext(object sender, PageEventArgs e)
        {
            string cmdLine = "";

            ////the user adds command lines what he or she want
            this.commands.Add("//\n");
            this.commands.Add("// File and path settings\n");
            this.commands.Add("//\n");
            // The commands are to be appended to the current project only when no project file
            // name was entered.
            this.appendCommands = true;
            if (this.textBoxIbpFile.Text.Trim().Length > 0)
            {
                this.appendCommands = false;
            }

            if (this.textBoxPathExport.Text.Trim().Length > 0)
            {
                cmdLine = String.Format("PathExport '{0}'\n", textBoxPathExport.Text.Trim());
                this.commands.Add(cmdLine);
            }

            if (this.checkPathClear.Checked)
            {
                this.commands.Add("PathClear true\n");
            }
            else
            {
                this.commands.Add("PathClear false\n");
            }

            if (this.textBoxFilePrefix.Text.Trim().Length > 0)
            {
                cmdLine = String.Format("FilePrefix '{0}'\n", textBoxFilePrefix.Text.Trim());
                this.commands.Add(cmdLine);
            }

            // The format is lower-cased, e.g. "PNG" gives "FileFormat png".
            cmdLine = String.Format("FileFormat {0}\n", this.comboBoxFileFormat.Text.ToLower());
            this.commands.Add(cmdLine);

            this.commands.Add("\n");

            this.commands.Add("//\n");
            this.commands.Add("// Export settings settings\n");
            this.commands.Add("//\n");

            if (this.textBoxExportId.Text.Trim().Length > 0)
            {
                string idOnly = "";
                if (this.checkBoxExportIdOnly.Checked)
                {
                    idOnly = " only";
                }

                // Adds " only" when the checkbox is set, e.g. ExportId 'layer1' only.
                cmdLine = String.Format("ExportId '{0}'{1}\n", 
                    this.textBoxExportId.Text.Trim(), idOnly);
                this.commands.Add(cmdLine);
            }

            // The empty first entry of the area list means no ExportArea line is written.
            if (this.comboBoxExportArea.Text.Trim().Length > 0)
            {
                cmdLine = "ExportArea ";
                // A typed area takes precedence over the combo text; it can only be non-empty
                // while "x0:y0:x1:y1" is selected, since choosing any other entry clears it.
                if (this.textBoxExportAreaUser.Text.Trim().Length > 0)
                {
                    cmdLine += this.textBoxExportAreaUser.Text.Trim();
                }
                else
                {
                    cmdLine += this.comboBoxExportArea.Text.Trim();
                }
                if (this.checkBoxExportAreaSnap.Checked)
                {
                    cmdLine += " snap";
                }

                this.commands.Add(cmdLine + "\n");
            }

            if (this.textBoxExportWidth.Text.Trim().Length > 0)
            {
                this.commands.Add("ExportWidth " + this.textBoxExportWidth.Text.Trim()+ "\n");
            }

            if (this.textBoxExportHeight.Text.Trim().Length > 0)
            {
                this.commands.Add("ExportHeight " + this.textBoxExportHeight.Text.Trim()+ "\n");
            }

            if (this.textBoxExportDpi.Text.Trim().Length > 0)
            {
                this.commands.Add("ExportDpi " + this.textBoxExportDpi.Text.Trim() + "\n");
            }

            Color color;
            int r, g, b;
            // Transparent is the designer's initial colour and means no background command. Only
            // the RGB channels are written, e.g. ExportBackground rgb(255,0,0), because opacity
            // has its own command.
            if (this.colorButtonExportBackground.Color != Color.Transparent)
            { 
                color = this.colorButtonExportBackground.Color;
                r = color.R;
                g = color.G;
                b = color.B;
                cmdLine = String.Format("ExportBackground rgb({0},{1},{2})\n", r, g, b);
                this.commands.Add(cmdLine);
            }

            // 100 is the track bar's initial value, so only a changed opacity produces a command.
            if (this.trackBarBackgroundOpacity.Value != 100)
            {
                cmdLine = String.Format("ExportBackgroundOpacity {0}\n", this.trackBarBackgroundOpacity.Value);
                this.commands.Add(cmdLine);
            }

            this.commands.Add("\n");
            this.commands.Add("//\n");
            this.commands.Add("// Execute Converter\n");
            this.commands.Add("//\n");

            // One SVG gives a direct FileSvg, FileName and Convert. Several SVGs give two arrays
            // built in the same list order, so MySvgFiles:Index and MyExportFiles:Index refer to
            // the same file inside the loop.
            if (this.listBoxFileSvg.Items.Count == 1)
            {
                cmdLine = String.Format("FileSvg '{0}'\n", this.listBoxFileSvg.Items[0]);
                this.commands.Add(cmdLine);

                if (this.textBoxFileName.Text.Trim().Length > 0)
                {
                    cmdLine = String.Format("FileName '{0}'\n", this.textBoxFileName.Text);
                    this.commands.Add(cmdLine);
                }
                else
                {
                    string file = (string)this.listBoxFileSvg.Items[0];
                    // Without a typed name the output is named after the SVG, e.g. drawing.svg
                    // gives FileName 'drawing'.
                    cmdLine = String.Format("FileName '{0}'", Path.GetFileNameWithoutExtension(file));
                    this.commands.Add(cmdLine + "\n");
                }
                this.commands.Add("Convert\n");
            }
            else
            {
                cmdLine = "";
                // 'File1':'File2':'File3'
                foreach (string file in this.listBoxFileSvg.Items)
                {
                    // The separator goes only before the second and later entries, so the list has
                    // no leading or trailing ':'.
                    if (cmdLine != "")
                    {
                        cmdLine += ":";
                    }
                    // Each entry is single-quoted and joined with ':', e.g. C:\a\x.svg and
                    // C:\b\y.svg give 'C:\a\x.svg':'C:\b\y.svg'.
                    cmdLine += String.Format("'{0}'", file);
                }

                cmdLine = String.Format("Array MySvgFiles {0}\n", cmdLine);
                this.commands.Add(cmdLine);

                cmdLine = "";
                // 'File1':'File2':'File3'
                foreach (string file in this.listBoxFileSvg.Items)
                {
                    if (cmdLine != "")
                    {
                        cmdLine += ":";
                    }
                    // Export names are the SVG names without extension, so the same two files give
                    // 'x':'y'.
                    cmdLine += String.Format("'{0}'", Path.GetFileNameWithoutExtension(file));
                }

                cmdLine = String.Format("Array MyExportFiles {0}\n", cmdLine);
                this.commands.Add(cmdLine);
                
                this.commands.Add("Loop MySvgFiles 3\n");

                cmdLine = "    FileSvg MySvgFiles:Index\n";
                this.commands.Add(cmdLine);

                cmdLine = "    FileName MyExportFiles:Index\n";
                this.commands.Add(cmdLine);
                this.commands.Add("    Convert\n");
            }
        }

        #endregion
    }
}
