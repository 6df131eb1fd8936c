namespace Synotix.InkscapeBatch.GUI.Forms
{
    partial class StartupAssistant
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupAssistant));
            this.openFileDialogFileSvg = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialogExportPath = new System.Windows.Forms.FolderBrowserDialog();
            this.assistantStartUp = new Synotix.Forms.Assistant.Assistant();
            this.assistantPageExportSettings = new Synotix.Forms.Assistant.AssistantPage();
            this.panelBackgroundOpacity = new System.Windows.Forms.Panel();
            this.labelBackgroundOpacity = new System.Windows.Forms.Label();
            this.colorButtonExportBackground = new Synotix.Forms.ColorButton();
            this.trackBarBackgroundOpacity = new System.Windows.Forms.TrackBar();
            this.textBoxExportHeight = new System.Windows.Forms.TextBox();
            this.textBoxExportAreaUser = new System.Windows.Forms.TextBox();
            this.textBoxExportDpi = new System.Windows.Forms.TextBox();
            this.textBoxExportWidth = new System.Windows.Forms.TextBox();
            this.labelBackground = new System.Windows.Forms.Label();
            this.labelExportDpi = new System.Windows.Forms.Label();
            this.labelExportSize = new System.Windows.Forms.Label();
            this.checkBoxExportIdOnly = new System.Windows.Forms.CheckBox();
            this.textBoxExportId = new System.Windows.Forms.TextBox();
            this.labelExportId = new System.Windows.Forms.Label();
            this.checkBoxExportAreaSnap = new System.Windows.Forms.CheckBox();
            this.comboBoxExportArea = new System.Windows.Forms.ComboBox();
            this.labelExportArea = new System.Windows.Forms.Label();
            this.headerPageExportSettings = new Synotix.Forms.Assistant.Header();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.assistantPageFilePath = new Synotix.Forms.Assistant.AssistantPage();
            this.comboBoxFileFormat = new System.Windows.Forms.ComboBox();
            this.labelFileFormat = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.textBoxFilePrefix = new System.Windows.Forms.TextBox();
            this.labelFilePrefix = new System.Windows.Forms.Label();
            this.checkPathClear = new System.Windows.Forms.CheckBox();
            this.textBoxPathExport = new System.Windows.Forms.TextBox();
            this.textBoxIbpFile = new System.Windows.Forms.TextBox();
            this.labelPathExport = new System.Windows.Forms.Label();
            this.labelIbpFile = new System.Windows.Forms.Label();
            this.headerPageFilePath = new Synotix.Forms.Assistant.Header();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.assistantPageSvgFiles = new Synotix.Forms.Assistant.AssistantPage();
            this.buttonAppendFileSvg = new System.Windows.Forms.Button();
            this.listBoxFileSvg = new System.Windows.Forms.ListBox();
            this.headerPageSvgFiles = new Synotix.Forms.Assistant.Header();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.assistantStartUp.SuspendLayout();
            this.assistantPageExportSettings.SuspendLayout();
            this.panelBackgroundOpacity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBackgroundOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.assistantPageFilePath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.assistantPageSvgFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialogFileSvg
            // 
            this.openFileDialogFileSvg.DefaultExt = "svg";
            resources.ApplyResources(this.openFileDialogFileSvg, "openFileDialogFileSvg");
            this.openFileDialogFileSvg.Multiselect = true;
            this.openFileDialogFileSvg.RestoreDirectory = true;
            // 
            // assistantStartUp
            // 
            this.assistantStartUp.Controls.Add(this.assistantPageFilePath);
            this.assistantStartUp.Controls.Add(this.assistantPageExportSettings);
            this.assistantStartUp.Controls.Add(this.assistantPageSvgFiles);
            resources.ApplyResources(this.assistantStartUp, "assistantStartUp");
            this.assistantStartUp.Name = "assistantStartUp";
            this.assistantStartUp.Pages.AddRange(new Synotix.Forms.Assistant.AssistantPage[] {
            this.assistantPageSvgFiles,
            this.assistantPageFilePath,
            this.assistantPageExportSettings});
            // 
            // assistantPageExportSettings
            // 
            this.assistantPageExportSettings.Controls.Add(this.panelBackgroundOpacity);
            this.assistantPageExportSettings.Controls.Add(this.colorButtonExportBackground);
            this.assistantPageExportSettings.Controls.Add(this.trackBarBackgroundOpacity);
            this.assistantPageExportSettings.Controls.Add(this.textBoxExportHeight);
            this.assistantPageExportSettings.Controls.Add(this.textBoxExportAreaUser);
            this.assistantPageExportSettings.Controls.Add(this.textBoxExportDpi);
            this.assistantPageExportSettings.Controls.Add(this.textBoxExportWidth);
            this.assistantPageExportSettings.Controls.Add(this.labelBackground);
            this.assistantPageExportSettings.Controls.Add(this.labelExportDpi);
            this.assistantPageExportSettings.Controls.Add(this.labelExportSize);
            this.assistantPageExportSettings.Controls.Add(this.checkBoxExportIdOnly);
            this.assistantPageExportSettings.Controls.Add(this.textBoxExportId);
            this.assistantPageExportSettings.Controls.Add(this.labelExportId);
            this.assistantPageExportSettings.Controls.Add(this.checkBoxExportAreaSnap);
            this.assistantPageExportSettings.Controls.Add(this.comboBoxExportArea);
            this.assistantPageExportSettings.Controls.Add(this.labelExportArea);
            this.assistantPageExportSettings.Controls.Add(this.headerPageExportSettings);
            this.assistantPageExportSettings.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.assistantPageExportSettings, "assistantPageExportSettings");
            this.assistantPageExportSettings.IsFinishPage = false;
            this.assistantPageExportSettings.Name = "assistantPageExportSettings";
            this.assistantPageExportSettings.ShowFromNext += new System.EventHandler(this.assistantPageExportSettings_Show);
            this.assistantPageExportSettings.CloseFromNext += new Synotix.Forms.Assistant.PageEventHandler(this.assistantPageExportSettings_CloseFromNext);
            // 
            // panelBackgroundOpacity
            // 
            this.panelBackgroundOpacity.BackColor = System.Drawing.Color.Transparent;
            this.panelBackgroundOpacity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBackgroundOpacity.Controls.Add(this.labelBackgroundOpacity);
            resources.ApplyResources(this.panelBackgroundOpacity, "panelBackgroundOpacity");
            this.panelBackgroundOpacity.Name = "panelBackgroundOpacity";
            // 
            // labelBackgroundOpacity
            // 
            resources.ApplyResources(this.labelBackgroundOpacity, "labelBackgroundOpacity");
            this.labelBackgroundOpacity.BackColor = System.Drawing.Color.Transparent;
            this.labelBackgroundOpacity.Name = "labelBackgroundOpacity";
            // 
            // colorButtonExportBackground
            // 
            this.colorButtonExportBackground.Automatic = "Automatic";
            this.colorButtonExportBackground.Color = System.Drawing.Color.Transparent;
            this.colorButtonExportBackground.DrawColorRectangle = global::ColorButtonRectangleType.RoundedRectangle;
            resources.ApplyResources(this.colorButtonExportBackground, "colorButtonExportBackground");
            this.colorButtonExportBackground.MoreColors = "More Colors...";
            this.colorButtonExportBackground.Name = "colorButtonExportBackground";
            this.colorButtonExportBackground.UseVisualStyleBackColor = true;
            this.colorButtonExportBackground.Changed += new System.EventHandler(this.colorButtonExportBackground_Changed);
            // 
            // trackBarBackgroundOpacity
            // 
            resources.ApplyResources(this.trackBarBackgroundOpacity, "trackBarBackgroundOpacity");
            this.trackBarBackgroundOpacity.LargeChange = 1;
            this.trackBarBackgroundOpacity.Maximum = 100;
            this.trackBarBackgroundOpacity.Name = "trackBarBackgroundOpacity";
            this.trackBarBackgroundOpacity.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBackgroundOpacity.Value = 100;
            this.trackBarBackgroundOpacity.Scroll += new System.EventHandler(this.trackBarBackgroundOpacity_Scroll);
            // 
            // textBoxExportHeight
            // 
            resources.ApplyResources(this.textBoxExportHeight, "textBoxExportHeight");
            this.textBoxExportHeight.Name = "textBoxExportHeight";
            // 
            // textBoxExportAreaUser
            // 
            resources.ApplyResources(this.textBoxExportAreaUser, "textBoxExportAreaUser");
            this.textBoxExportAreaUser.Name = "textBoxExportAreaUser";
            this.textBoxExportAreaUser.TextChanged += new System.EventHandler(this.textBoxExportAreaUser_TextChanged);
            // 
            // textBoxExportDpi
            // 
            resources.ApplyResources(this.textBoxExportDpi, "textBoxExportDpi");
            this.textBoxExportDpi.Name = "textBoxExportDpi";
            // 
            // textBoxExportWidth
            // 
            resources.ApplyResources(this.textBoxExportWidth, "textBoxExportWidth");
            this.textBoxExportWidth.Name = "textBoxExportWidth";
            // 
            // labelBackground
            // 
            resources.ApplyResources(this.labelBackground, "labelBackground");
            this.labelBackground.Name = "labelBackground";
            // 
            // labelExportDpi
            // 
            resources.ApplyResources(this.labelExportDpi, "labelExportDpi");
            this.labelExportDpi.Name = "labelExportDpi";
            // 
            // labelExportSize
            // 
            resources.ApplyResources(this.labelExportSize, "labelExportSize");
            this.labelExportSize.Name = "labelExportSize";
            // 
            // checkBoxExportIdOnly
            // 
            resources.ApplyResources(this.checkBoxExportIdOnly, "checkBoxExportIdOnly");
            this.checkBoxExportIdOnly.Name = "checkBoxExportIdOnly";
            this.checkBoxExportIdOnly.UseVisualStyleBackColor = true;
            // 
            // textBoxExportId
            // 
            resources.ApplyResources(this.textBoxExportId, "textBoxExportId");
            this.textBoxExportId.Name = "textBoxExportId";
            this.textBoxExportId.TextChanged += new System.EventHandler(this.textBoxExportId_TextChanged);
            // 
            // labelExportId
            // 
            resources.ApplyResources(this.labelExportId, "labelExportId");
            this.labelExportId.Name = "labelExportId";
            // 
            // checkBoxExportAreaSnap
            // 
            resources.ApplyResources(this.checkBoxExportAreaSnap, "checkBoxExportAreaSnap");
            this.checkBoxExportAreaSnap.Name = "checkBoxExportAreaSnap";
            this.checkBoxExportAreaSnap.UseVisualStyleBackColor = true;
            // 
            // comboBoxExportArea
            // 
            this.comboBoxExportArea.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExportArea, "comboBoxExportArea");
            this.comboBoxExportArea.Name = "comboBoxExportArea";
            this.comboBoxExportArea.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportArea_SelectedIndexChanged);
            // 
            // labelExportArea
            // 
            resources.ApplyResources(this.labelExportArea, "labelExportArea");
            this.labelExportArea.Name = "labelExportArea";
            // 
            // headerPageExportSettings
            // 
            this.headerPageExportSettings.BackColor = System.Drawing.SystemColors.Control;
            this.headerPageExportSettings.BackColorRGB = "131; 154; 166";
            this.headerPageExportSettings.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.headerPageExportSettings.CausesValidation = false;
            this.headerPageExportSettings.Description = "";
            this.headerPageExportSettings.Image = ((System.Drawing.Image)(resources.GetObject("headerPageExportSettings.Image")));
            this.headerPageExportSettings.ImageVisible = false;
            resources.ApplyResources(this.headerPageExportSettings, "headerPageExportSettings");
            this.headerPageExportSettings.Name = "headerPageExportSettings";
            this.headerPageExportSettings.PanelPadding = new System.Windows.Forms.Padding(9, 7, 6, 4);
            this.headerPageExportSettings.PanelVisible = true;
            this.headerPageExportSettings.Title = "";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Synotix.InkscapeBatch.GUI.Properties.Resources.QuickLaunch;
            this.pictureBox3.InitialImage = global::Synotix.InkscapeBatch.GUI.Properties.Resources.QuickLaunch;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // assistantPageFilePath
            // 
            this.assistantPageFilePath.Controls.Add(this.comboBoxFileFormat);
            this.assistantPageFilePath.Controls.Add(this.labelFileFormat);
            this.assistantPageFilePath.Controls.Add(this.labelFileName);
            this.assistantPageFilePath.Controls.Add(this.textBoxFileName);
            this.assistantPageFilePath.Controls.Add(this.textBoxFilePrefix);
            this.assistantPageFilePath.Controls.Add(this.labelFilePrefix);
            this.assistantPageFilePath.Controls.Add(this.checkPathClear);
            this.assistantPageFilePath.Controls.Add(this.textBoxPathExport);
            this.assistantPageFilePath.Controls.Add(this.textBoxIbpFile);
            this.assistantPageFilePath.Controls.Add(this.labelPathExport);
            this.assistantPageFilePath.Controls.Add(this.labelIbpFile);
            this.assistantPageFilePath.Controls.Add(this.headerPageFilePath);
            this.assistantPageFilePath.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.assistantPageFilePath, "assistantPageFilePath");
            this.assistantPageFilePath.IsFinishPage = false;
            this.assistantPageFilePath.Name = "assistantPageFilePath";
            this.assistantPageFilePath.ShowFromBack += new System.EventHandler(this.assistantPageFilePath_Show);
            this.assistantPageFilePath.ShowFromNext += new System.EventHandler(this.assistantPageFilePath_Show);
            // 
            // comboBoxFileFormat
            // 
            this.comboBoxFileFormat.FormattingEnabled = true;
            this.comboBoxFileFormat.Items.AddRange(new object[] {
            resources.GetString("comboBoxFileFormat.Items"),
            resources.GetString("comboBoxFileFormat.Items1"),
            resources.GetString("comboBoxFileFormat.Items2"),
            resources.GetString("comboBoxFileFormat.Items3"),
            resources.GetString("comboBoxFileFormat.Items4")});
            resources.ApplyResources(this.comboBoxFileFormat, "comboBoxFileFormat");
            this.comboBoxFileFormat.Name = "comboBoxFileFormat";
            // 
            // labelFileFormat
            // 
            resources.ApplyResources(this.labelFileFormat, "labelFileFormat");
            this.labelFileFormat.Name = "labelFileFormat";
            // 
            // labelFileName
            // 
            resources.ApplyResources(this.labelFileName, "labelFileName");
            this.labelFileName.Name = "labelFileName";
            // 
            // textBoxFileName
            // 
            resources.ApplyResources(this.textBoxFileName, "textBoxFileName");
            this.textBoxFileName.Name = "textBoxFileName";
            // 
            // textBoxFilePrefix
            // 
            resources.ApplyResources(this.textBoxFilePrefix, "textBoxFilePrefix");
            this.textBoxFilePrefix.Name = "textBoxFilePrefix";
            // 
            // labelFilePrefix
            // 
            resources.ApplyResources(this.labelFilePrefix, "labelFilePrefix");
            this.labelFilePrefix.Name = "labelFilePrefix";
            // 
            // checkPathClear
            // 
            resources.ApplyResources(this.checkPathClear, "checkPathClear");
            this.checkPathClear.Name = "checkPathClear";
            this.checkPathClear.UseVisualStyleBackColor = true;
            // 
            // textBoxPathExport
            // 
            resources.ApplyResources(this.textBoxPathExport, "textBoxPathExport");
            this.textBoxPathExport.Name = "textBoxPathExport";
            this.textBoxPathExport.DoubleClick += new System.EventHandler(this.textBoxPathExport_DoubleClick);
            this.textBoxPathExport.TextChanged += new System.EventHandler(this.textBoxPathExport_TextChanged);
            // 
            // textBoxIbpFile
            // 
            resources.ApplyResources(this.textBoxIbpFile, "textBoxIbpFile");
            this.textBoxIbpFile.Name = "textBoxIbpFile";
            // 
            // labelPathExport
            // 
            resources.ApplyResources(this.labelPathExport, "labelPathExport");
            this.labelPathExport.Name = "labelPathExport";
            // 
            // labelIbpFile
            // 
            resources.ApplyResources(this.labelIbpFile, "labelIbpFile");
            this.labelIbpFile.Name = "labelIbpFile";
            // 
            // headerPageFilePath
            // 
            this.headerPageFilePath.BackColor = System.Drawing.SystemColors.Control;
            this.headerPageFilePath.BackColorRGB = "131; 154; 166";
            this.headerPageFilePath.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.headerPageFilePath.CausesValidation = false;
            this.headerPageFilePath.Description = "Please note that most fields of this form are for PNG export. Press the Finish b" +
    "utton to append batch commands to current project (no Project name given).";
            this.headerPageFilePath.Image = ((System.Drawing.Image)(resources.GetObject("headerPageFilePath.Image")));
            this.headerPageFilePath.ImageVisible = false;
            resources.ApplyResources(this.headerPageFilePath, "headerPageFilePath");
            this.headerPageFilePath.Name = "headerPageFilePath";
            this.headerPageFilePath.PanelPadding = new System.Windows.Forms.Padding(9, 7, 6, 4);
            this.headerPageFilePath.PanelVisible = true;
            this.headerPageFilePath.Title = "Please note that most fields of this form are for PNG export. Press the Finish b" +
    "utton to append batch commands to current project (no Project name given).";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Synotix.InkscapeBatch.GUI.Properties.Resources.QuickLaunch;
            this.pictureBox2.InitialImage = global::Synotix.InkscapeBatch.GUI.Properties.Resources.QuickLaunch;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // assistantPageSvgFiles
            // 
            this.assistantPageSvgFiles.BackColor = System.Drawing.Color.Transparent;
            this.assistantPageSvgFiles.Controls.Add(this.buttonAppendFileSvg);
            this.assistantPageSvgFiles.Controls.Add(this.listBoxFileSvg);
            this.assistantPageSvgFiles.Controls.Add(this.headerPageSvgFiles);
            this.assistantPageSvgFiles.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.assistantPageSvgFiles, "assistantPageSvgFiles");
            this.assistantPageSvgFiles.IsFinishPage = false;
            this.assistantPageSvgFiles.Name = "assistantPageSvgFiles";
            // 
            // buttonAppendFileSvg
            // 
            resources.ApplyResources(this.buttonAppendFileSvg, "buttonAppendFileSvg");
            this.buttonAppendFileSvg.Name = "buttonAppendFileSvg";
            this.buttonAppendFileSvg.UseVisualStyleBackColor = true;
            this.buttonAppendFileSvg.Click += new System.EventHandler(this.buttonAppendFileSvg_Click);
            // 
            // listBoxFileSvg
            // 
            this.listBoxFileSvg.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxFileSvg, "listBoxFileSvg");
            this.listBoxFileSvg.Name = "listBoxFileSvg";
            this.listBoxFileSvg.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxFileSvg.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxFileSvg_MouseDoubleClick);
            this.listBoxFileSvg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBoxFileSvg_KeyUp);
            // 
            // headerPageSvgFiles
            // 
            this.headerPageSvgFiles.BackColor = System.Drawing.SystemColors.Control;
            this.headerPageSvgFiles.BackColorRGB = "131; 154; 166";
            this.headerPageSvgFiles.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.headerPageSvgFiles.CausesValidation = false;
            this.headerPageSvgFiles.Description = "";
            this.headerPageSvgFiles.Image = ((System.Drawing.Image)(resources.GetObject("headerPageSvgFiles.Image")));
            this.headerPageSvgFiles.ImageVisible = false;
            resources.ApplyResources(this.headerPageSvgFiles, "headerPageSvgFiles");
            this.headerPageSvgFiles.Name = "headerPageSvgFiles";
            this.headerPageSvgFiles.PanelPadding = new System.Windows.Forms.Padding(9, 7, 6, 4);
            this.headerPageSvgFiles.PanelVisible = true;
            this.headerPageSvgFiles.Title = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Synotix.InkscapeBatch.GUI.Properties.Resources.QuickLaunch;
            this.pictureBox1.InitialImage = global::Synotix.InkscapeBatch.GUI.Properties.Resources.QuickLaunch;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // StartupAssistant
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.assistantStartUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "StartupAssistant";
            this.assistantStartUp.ResumeLayout(false);
            this.assistantPageExportSettings.ResumeLayout(false);
            this.assistantPageExportSettings.PerformLayout();
            this.panelBackgroundOpacity.ResumeLayout(false);
            this.panelBackgroundOpacity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBackgroundOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.assistantPageFilePath.ResumeLayout(false);
            this.assistantPageFilePath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.assistantPageSvgFiles.ResumeLayout(false);
            this.assistantPageSvgFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Synotix.Forms.Assistant.Assistant assistantStartUp;
        private Synotix.Forms.Assistant.AssistantPage assistantPageSvgFiles;
        private Synotix.Forms.Assistant.Header headerPageSvgFiles;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Synotix.Forms.Assistant.AssistantPage assistantPageFilePath;
        private System.Windows.Forms.ListBox listBoxFileSvg;
        private System.Windows.Forms.Button buttonAppendFileSvg;
        private Synotix.Forms.Assistant.Header headerPageFilePath;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox textBoxPathExport;
        private System.Windows.Forms.TextBox textBoxIbpFile;
        private System.Windows.Forms.Label labelPathExport;
        private System.Windows.Forms.Label labelIbpFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogFileSvg;
        private System.Windows.Forms.CheckBox checkPathClear;
        private System.Windows.Forms.Label labelFilePrefix;
        private System.Windows.Forms.ComboBox comboBoxFileFormat;
        private System.Windows.Forms.Label labelFileFormat;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.TextBox textBoxFilePrefix;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogExportPath;
        private Synotix.Forms.Assistant.AssistantPage assistantPageExportSettings;
        private Synotix.Forms.Assistant.Header headerPageExportSettings;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label labelExportArea;
        private System.Windows.Forms.CheckBox checkBoxExportAreaSnap;
        private System.Windows.Forms.ComboBox comboBoxExportArea;
        private System.Windows.Forms.CheckBox checkBoxExportIdOnly;
        private System.Windows.Forms.TextBox textBoxExportId;
        private System.Windows.Forms.Label labelExportId;
        private System.Windows.Forms.Label labelExportSize;
        private System.Windows.Forms.TextBox textBoxExportWidth;
        private System.Windows.Forms.Label labelBackground;
        private System.Windows.Forms.Label labelExportDpi;
        private System.Windows.Forms.TextBox textBoxExportDpi;
        private System.Windows.Forms.TextBox textBoxExportHeight;
        private System.Windows.Forms.TextBox textBoxExportAreaUser;
        private System.Windows.Forms.TrackBar trackBarBackgroundOpacity;
        private Synotix.Forms.ColorButton colorButtonExportBackground;
        private System.Windows.Forms.Panel panelBackgroundOpacity;
        private System.Windows.Forms.Label labelBackgroundOpacity;
    }
}
