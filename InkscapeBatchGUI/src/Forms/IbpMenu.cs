/*
 * Provides the right-click menu of commands for a project: the constructor builds ten command
 * items in three separated groups and routes every Click to the single handler of the IIbpMenu it
 * is given. Only saveAs starts enabled; after that, Notify turns items on or off as IBPSTATEEVENT
 * messages arrive, each message naming one item by the same string used as that item's Name. The
 * Enabled flags are the only state kept, and the close item also reads the stop item's flag. So
 * the order in which stop and close messages arrive decides whether close can be used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Synotix;
using Synotix.InkscapeBatch.GUI.Properties;
using Synotix.InkscapeBatch.GUI.Resources;

namespace Synotix.InkscapeBatch.GUI.Forms
{
    /// <summary>
    /// The single handler receives clicks from every item, so it must tell them apart through the
    /// sender, which is the clicked ToolStripMenuItem whose Name (for example "save" or "convert")
    /// is set in the IbpMenu constructor.
    /// </summary>
    public interface IIbpMenu {
        void menuIbp_Click(object sender, System.EventArgs e);
    }

    /// <summary>
    /// The class does not subscribe itself to any publisher; Notify is its only way to learn about
    /// state changes.
    /// </summary>
    internal class IbpMenu : ContextMenuStrip, IObserverSubscriber
    {
        // ##################################################################
        // # Declarations
        // ##################################################################

        private ToolStripMenuItem _close         = new ToolStripMenuItem();
        private ToolStripMenuItem _closeAllOther = new ToolStripMenuItem();
        /// <summary>
        /// Separators carry no handler or state and only split the items into the close group, the
        /// save/reload group, the undo/redo group and the syntax/convert/stop group, in the order
        /// passed to AddRange.
        /// </summary>
        private ToolStripSeparator _separator1   = new ToolStripSeparator();
        private ToolStripMenuItem _save          = new ToolStripMenuItem();
        private ToolStripMenuItem _saveAs        = new ToolStripMenuItem();
        private ToolStripMenuItem _reload        = new ToolStripMenuItem();
        private ToolStripSeparator _separator2   = new ToolStripSeparator();
        private ToolStripMenuItem _undo          = new ToolStripMenuItem();
        private ToolStripMenuItem _redo          = new ToolStripMenuItem();
        private ToolStripSeparator _separator3   = new ToolStripSeparator();
        private ToolStripMenuItem _checkSyntax   = new ToolStripMenuItem();
        private ToolStripMenuItem _convert       = new ToolStripMenuItem();
        private ToolStripMenuItem _stop          = new ToolStripMenuItem();

        // ##################################################################
        // # Constructor
        // ##################################################################

        public IbpMenu(IIbpMenu control)
        {
            // ##################################################################
            // # menu items
            // ##################################################################

            Items.AddRange(new ToolStripItem[] {
                this._close,
                this._closeAllOther,
                this._separator1,
                this._save,
                this._saveAs,
                this._reload,
                this._separator2,
                this._undo,
                this._redo,
                this._separator3,
                this._checkSyntax,
                this._convert,
                this._stop});
            // The menu's own Name is fixed; each item's Name below doubles as the key Notify
            // matches in msg.msg, so renaming an item without changing the matching case leaves
            // that item stuck in its initial Enabled state.
            Name = "IbpMenu";

            _close.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.tab_close_16;
            _close.Name = "close";
            _close.Text = Resources.Language.closeProject;
            _close.ShortcutKeys = Keys.F4 | Keys.Control;
            // Subscribing the interface method here means the handler is bound to this one control
            // for the menu's lifetime; every item below is wired the same way.
            _close.Click += control.menuIbp_Click;
            // Items start disabled and wait for a Notify message with code 1 before they can be
            // used.
            _close.Enabled = false;

            _closeAllOther.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.window_close_16;
            _closeAllOther.Name = "closeAllOther";
            _closeAllOther.Text = Resources.Language.closeAllOtherProjects;
            // Ctrl+F5 belongs to closeAllOther, while plain F5 belongs to reload, so the two
            // differ only by the Control modifier.
            _closeAllOther.ShortcutKeys = Keys.F5 | Keys.Control;
            _closeAllOther.Click += control.menuIbp_Click;
            _closeAllOther.Enabled = false;

            _save.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.save_16;
            _save.Name = "save";
            _save.Text = Resources.Language.saveProject;
            _save.ShortcutKeys = Keys.S | Keys.Control;
            _save.Click += control.menuIbp_Click;
            _save.Enabled = false;
 
            _saveAs.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.save_as_16;
            _saveAs.Name = "saveAs";
            _saveAs.Text = Resources.Language.saveProjectAs;
            _saveAs.Click += control.menuIbp_Click;
            // saveAs is the only item enabled before any message arrives, and it has no shortcut
            // key, so it can be reached only by clicking.
            _saveAs.Enabled = true;
 
            _reload.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.reload_16;
            _reload.Name = "reload";
            _reload.Text = Resources.Language.reloadProject;
            _reload.ShortcutKeys = Keys.F5;
            _reload.Click += control.menuIbp_Click;
            _reload.Enabled = false;

            _undo.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.edit_undo_16;
            _undo.Name = "undo";
            _undo.Text = Resources.Language.undoTextEditing;
            _undo.ShortcutKeys = Keys.Z | Keys.Control;
            _undo.Click += control.menuIbp_Click;
            _undo.Enabled = false;
 
            _redo.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.edit_redo_16;
            _redo.Name = "redo";
            _redo.Text = Resources.Language.redoTextEditing;
            _redo.ShortcutKeys = Keys.Y | Keys.Control;
            _redo.Click += control.menuIbp_Click;
            _redo.Enabled = false;
 
            _checkSyntax.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.check_syntax_24;
            _checkSyntax.Name = "checkSyntax";
            _checkSyntax.Text = Resources.Language.checkSyntax;
            // F7, F8 and F9 run the syntax check, conversion and stop commands in that order.
            _checkSyntax.ShortcutKeys = Keys.F7;
            _checkSyntax.Click += control.menuIbp_Click;
            _checkSyntax.Enabled = false;
 
            _convert.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.convert_16;
            _convert.Name = "convert";
            _convert.Text = Resources.Language.startConverter;
            _convert.ShortcutKeys = Keys.F8;
            _convert.Click += control.menuIbp_Click;
            _convert.Enabled = false;
 
            _stop.Image = Synotix.InkscapeBatch.GUI.Properties.Resources.stop_16;
            _stop.Name = "stop";
            _stop.Text = Resources.Language.stopConverter;
            _stop.ShortcutKeys = Keys.F9;
            _stop.Click += control.menuIbp_Click;
            _stop.Enabled = false;
        }

        // ##################################################################
        // # Observer Pattern  
        // ##################################################################

        public void Notify(ObservedMessage msg)
        {
            // Messages of any other type are dropped, and a message string matching no case below
            // also falls through without changing anything.
            if (msg.type != MsgEnum.IBPSTATEEVENT) return;
            switch (msg.msg)
            {
                case "save":
                    // Only code 1 enables; any other value, such as 0 or 2, disables, so senders
                    // cannot use other nonzero codes to mean enabled.
                    if (msg.code == 1)
                        _save.Enabled = true;
                    else
                        _save.Enabled = false;
                    break;
                case "saveAs":
                    if (msg.code == 1)
                        _saveAs.Enabled = true;
                    else
                        _saveAs.Enabled = false;
                    break;
                case "close":
                    // Close is enabled only if code is 1 and stop is currently disabled: after
                    // ("stop",1), a later ("close",1) still leaves close disabled.
                    if (msg.code == 1 && !_stop.Enabled)
                        _close.Enabled = true;
                    else
                        _close.Enabled = false;
                    // Close is not re-evaluated when stop changes, so after ("stop",0) close stays
                    // disabled until another ("close",1) arrives.
                    break;
                case "closeAllOther":
                    if (msg.code == 1)
                        _closeAllOther.Enabled = true;
                    else
                        _closeAllOther.Enabled = false;
                    break;
                case "reload":
                    if (msg.code == 1)
                        _reload.Enabled = true;
                    else
                        _reload.Enabled = false;
                    break;
                // Undo and redo are toggled independently, and neither depends on any other item's
                // state.
                case "undo":
                    if (msg.code == 1)
                        _undo.Enabled = true;
                    else
                        _undo.Enabled = false;
                    break;
                case "redo":
                    if (msg.code == 1)
                        _redo.Enabled = true;
                    else
                        _redo.Enabled = false;
                    break;
                case "checkSyntax":
                    if (msg.code == 1)
                        _checkSyntax.Enabled = true;
                    else
                        _checkSyntax.Enabled = false;
                    break;
                // Enabling convert does not disable stop or close, so keeping the conversion items
                // consistent is left to whoever sends these messages.
                case "convert":
                    if (msg.code == 1)
                        _convert.Enabled = true;
                    else
                        _convert.Enabled = false;
                    break;
                case "stop":
                    // Setting stop here changes what the next "close" message does, but does not
                    // change close's current Enabled value.
                    if (msg.code == 1)
                        _stop.Enabled = true;
                    else
                        _stop.Enabled = false;
                    break;
            }
        }

        // ##################################################################
        // # Initialize Component (Windows.Form Designer support)
        // ##################################################################

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
