/*
 * Builds the editor tab for one ibp file. The top half holds a syntax-highlighting editor with a
 * line-number gutter, and the bottom half holds a read-only message box, split horizontally.
 * Highlighting rules come from two fixed descriptors plus every descriptor returned by each
 * command the CommandController singleton holds, sorted once all are in. The file path becomes the
 * tab's Name, caption and tooltip, set both in the constructor and through the name property. The
 * editor and message boxes are exposed as properties so other code can read and write their text.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Synotix.Forms;
using Synotix.Forms.SyntaxRichTextBox;
using System.Drawing;
using RM=Synotix.InkscapeBatch.GUI.Resources.Language;
using System.Collections.Generic;

namespace Synotix.InkscapeBatch.GUI.Forms
{
    public class IbpTabPage : DoubleBufferTabPage
    {
        /// <summary>
        /// Created at field initialisation so the constructor can configure it before building the
        /// layout. Assigning a new box through the setter later changes what the property returns,
        /// but not the control already placed in the layout.
        /// </summary>
        private SyntaxRichTextBox _syntaxRichTextBox = new SyntaxRichTextBox();
        public SyntaxRichTextBox syntaxRichTextBox
        {
                get{ return _syntaxRichTextBox; }
                set{ _syntaxRichTextBox = value;}
        }
        private RichTextBox _richTextBoxMessages = new RichTextBox();
        public RichTextBox richTextBoxMessages
        {
                get{ return _richTextBoxMessages; }
                set{ _richTextBoxMessages = value;}
        }

        /// <summary>
        /// Keeps Name, Text and ToolTipText in step with one path: for "work\icons.ibp" the tab
        /// shows "icons" and the tooltip shows the full path.
        /// </summary>
        public string name
        {
            get { return Name; }
            set
            {
                Name = value;
                Text = Path.GetFileNameWithoutExtension(value);
                ToolTipText = value;
            }
        }

        public IbpTabPage(String ibpFile)
        {
            DoubleBuffered = true;

            // syntaxRichTextBox
            _syntaxRichTextBox.Dock = DockStyle.Fill;
            // Space, carriage return and line feed are the only characters added to Seperators
            // here; tab is not among them.
            _syntaxRichTextBox.Seperators.Add(' ');
            _syntaxRichTextBox.Seperators.Add('\r');
            _syntaxRichTextBox.Seperators.Add('\n');
            // With wrapping off, every text line stays on one row, and horizontal scrolling
            // handles long lines.
            _syntaxRichTextBox.WordWrap = false;
            _syntaxRichTextBox.ScrollBars = RichTextBoxScrollBars.Both;
            _syntaxRichTextBox.FilterAutoComplete = false;

            SyntaxDescriptor sd;
            sd = new SyntaxDescriptor("Index", Color.LightSteelBlue);
            sd.SetGroup(RM.miscellaneousCommands);
            _syntaxRichTextBox.HighlightDescriptors.Add(sd);
            // BeginsWith marks everything from "//" onward, and auto-complete is switched off for
            // this descriptor, unlike "Index" above.
            sd = new SyntaxDescriptor("//", Color.Gray);
            sd.SetDescriptor(DescriptorType.BeginsWith);
            sd.SetAutoComplete(false);
            sd.SetGroup(RM.miscellaneousCommands);
            _syntaxRichTextBox.HighlightDescriptors.Add(sd);
            // A command may return several descriptors, and all of them are appended. Nothing here
            // removes duplicates between commands.
            CommandController controller = CommandController.Instance;
            List<Command> coms = controller.Commands;
            foreach(Command item in coms)
            {
                SyntaxDescriptor[] syns = item.getSyntaxDescriptor();
                foreach(SyntaxDescriptor syn in syns)
                {
                    _syntaxRichTextBox.HighlightDescriptors.Add(syn);
                }
            }

            // Sorting runs once, after the fixed and command descriptors are all added, so the
            // final order is set by the descriptors' comparison, not by insertion order.
            _syntaxRichTextBox.HighlightDescriptors.Sort();
            _richTextBoxMessages.ReadOnly = true;

            EnhancedSplitContainer splitContainer =  new EnhancedSplitContainer();
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            Label labelIbp = new Label();
            TableLayoutPanel tableLayoutPanelIbpInner = new TableLayoutPanel();
            LineNumRichTextBox lineNumRichTextBox = new LineNumRichTextBox();
            TableLayoutPanel tableLayoutPanelMessages = new TableLayoutPanel();
            Label labelMessages = new Label();

            // Layout is suspended on every container before children are added and sized, so each
            // property change does not trigger a relayout. Each suspend is matched by a resume at
            // the end of the constructor.
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelIbpInner.SuspendLayout();
            tableLayoutPanelMessages.SuspendLayout();
            this.SuspendLayout();
            splitContainer.SuspendLayout();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();

            this.Controls.Add(splitContainer);
            // Same assignments as the name setter, made directly on the base properties.
            this.Name = ibpFile;
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = Path.GetFileNameWithoutExtension(ibpFile);
            this.ToolTipText = ibpFile;

            // splitContainer
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(tableLayoutPanel);
            splitContainer.Panel2.Controls.Add(tableLayoutPanelMessages);
            // The top panel starts at 268 of the 414 pixels. The rest, minus the splitter, goes to
            // messages and stays above the 130 minimum; dragging is bounded by 140 above and 130
            // below.
            splitContainer.Height = 414;
            splitContainer.Panel1MinSize = 140;
            splitContainer.Panel2MinSize = 130;
            splitContainer.SplitterDistance = 268;
            splitContainer.TabIndex = 0;

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.Controls.Add(labelIbp, 0, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanelIbpInner, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanelIbp";
            tableLayoutPanel.RowCount = 2;
            // Row 0 is a fixed 20 pixels for the label, and row 1 takes all remaining height.
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.TabIndex = 0;

            // tableLayoutPanelIbpInner
            tableLayoutPanelIbpInner.ColumnCount = 2;
            // A fixed 30-pixel column holds the line-number gutter, and the editor fills the rest
            // of the width.
            tableLayoutPanelIbpInner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanelIbpInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelIbpInner.Controls.Add(lineNumRichTextBox, 0, 0);
            tableLayoutPanelIbpInner.Controls.Add(syntaxRichTextBox, 1, 0);
            tableLayoutPanelIbpInner.Dock = DockStyle.Fill;
            tableLayoutPanelIbpInner.Name = "tableLayoutPanelIbpInner";
            tableLayoutPanelIbpInner.RowCount = 1;
            tableLayoutPanelIbpInner.RowStyles.Add(new RowStyle());
            tableLayoutPanelIbpInner.TabIndex = 0;

            // labelIbp
            labelIbp.AutoSize = true;
            labelIbp.Dock = DockStyle.Top;
            labelIbp.Name = "labelIbp";
            labelIbp.TabIndex = 2;
            labelIbp.Text = RM.labelIbp;

            // lineNumRichTextBox 
            lineNumRichTextBox._SeeThroughMode_ = false;
            lineNumRichTextBox.AutoSizing = true;
            lineNumRichTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            lineNumRichTextBox.Dock = DockStyle.Right;
            lineNumRichTextBox.DockSide = LineNumRichTextBox.LineNumberDockSide.Left;
            lineNumRichTextBox.LineNrs_Alignment = ContentAlignment.TopRight;
            lineNumRichTextBox.LineNrs_AntiAlias = true;
            lineNumRichTextBox.LineNrs_AsHexadecimal = false;
            lineNumRichTextBox.LineNrs_ClippedByItemRectangle = true;
            lineNumRichTextBox.LineNrs_LeadingZeroes = true;
            lineNumRichTextBox.LineNrs_Offset = new Size(0, 0);
            lineNumRichTextBox.Location = new Point(0, 0);
            lineNumRichTextBox.Name = "lineNumRichTextBox";
            lineNumRichTextBox.Padding = new Padding(0, 0, 2, 0);
            // Ties the gutter to the editor built above, whose lines it numbers.
            lineNumRichTextBox.ParentRichTextBox = syntaxRichTextBox;
            lineNumRichTextBox.Show_BackgroundGradient = false;
            lineNumRichTextBox.Show_BorderLines = false;
            lineNumRichTextBox.Show_GridLines = false;
            lineNumRichTextBox.Show_LineNrs = true;
            lineNumRichTextBox.Show_MarginLines = false;
            lineNumRichTextBox.TabIndex = 3;
            lineNumRichTextBox.Size = new Size(17, 110);

            // syntaxRichTextBox
            syntaxRichTextBox.Dock = DockStyle.Fill;
            syntaxRichTextBox.Name = "syntaxRichTextBox";
            syntaxRichTextBox.TabIndex = 4;
            // Starts the editor empty; the file text is not loaded here.
            syntaxRichTextBox.Text = "";

            // tableLayoutPanelMessages
            tableLayoutPanelMessages.ColumnCount = 1;
            tableLayoutPanelMessages.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelMessages.Controls.Add(labelMessages, 0, 0);
            tableLayoutPanelMessages.Controls.Add(richTextBoxMessages, 0, 1);
            tableLayoutPanelMessages.Dock = DockStyle.Fill;
            tableLayoutPanelMessages.Name = "tableLayoutPanelMessages";
            tableLayoutPanelMessages.RowCount = 2;
            tableLayoutPanelMessages.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelMessages.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMessages.TabIndex = 0;

            // richTextBoxMessages
            richTextBoxMessages.Dock = DockStyle.Fill;
            richTextBoxMessages.Name = "richTextBoxMessages";
            richTextBoxMessages.TabIndex = 1;
            richTextBoxMessages.Text = "";
            // URL detection is off, so message text is shown as plain text without link
            // formatting.
            richTextBoxMessages.DetectUrls = false;

            // labelMessages
            labelMessages.Dock = DockStyle.Top;
            labelMessages.Name = "labelMessages";
            labelMessages.TabIndex = 1;
            labelMessages.Text = RM.labelMessages;

            // ResumeLayout(false) re-enables layout without running it. Only the two split panels
            // get an explicit PerformLayout before the container itself resumes.
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanelIbpInner.ResumeLayout(false);
            tableLayoutPanelMessages.ResumeLayout(false);
            this.ResumeLayout(false);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel1.PerformLayout();
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.Panel2.PerformLayout();
            splitContainer.ResumeLayout(false);
        }
    }
}
