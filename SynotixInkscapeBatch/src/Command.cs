using System;
using System.Collections;
using System.Drawing;

namespace Synotix.InkscapeBatch
{
    /// <summary>
    /// Summary of Command
    /// </summary>
    public abstract class Command : ObserverPublisher
    {
        /// <summary>
        /// list of current opened svg file(s)
        /// </summary>
        protected System.Collections.ArrayList _svgDoc;
        /// <summary>
        /// converter object
        /// </summary>
        protected Converter _converter = new Converter();
        /// <summary>
        /// Flag for command line asyncExecute Inkscape command option
        /// </summary>
        protected bool _asyncExecute;
        /// <summary>
        /// Store the parser, needed e.g. in for loop expression
        /// </summary>
        protected CommandParser _parser;
        /// <summary>
        /// filename for source/destination when exporting svg file
        /// </summary>
        protected string _fileSvg;
        /// <summary>
        /// stack for loop processing
        /// </summary>
        protected LoopStack _loopStack;
        /// <summary>
        /// message published to the observers
        /// </summary>
        private ObservedMessage msg;

        /// <summary>
        /// The color of command text
        /// </summary>
        protected static Color commandColor = Color.DarkBlue;
        /// <summary>
        /// Color of text within commands
        /// </summary>
        protected static Color literalColor = Color.LightSteelBlue;

        /// <summary>
        /// Forcingly execute command 
        /// </summary>
        protected bool _forceCommandExecution;

        /// <summary>
        /// Constructor, inits observer
        /// </summary>
        public Command()
        {
            // The message object is created once per command and reused by every setMsg call, so
            // each message overwrites the type and text of the previous one.
            msg = new ObservedMessage(this);
        }

        /// <summary>
        /// Standard debugging method
        /// Process a Message
        /// </summary>
        /// <param name="msg">message text</param>
        /// <param name="msgEnum">type of message</param>
        protected void setMsg(string msg, MsgEnum msgEnum)
        {
            // The type has to be assigned before setMsg, since setMsg publishes the message to
            // observers and they would otherwise see the previous message's type.
            this.msg.type = msgEnum;
            // Messages without an explicit code are published with code 0.
            this.msg.setMsg(msg, 0);
        }

        /// <summary>
        /// Standard debugging method
        /// Process a Message
        /// </summary>
        /// <param name="msg">message text</param>
        /// <param name="code">message code</param>
        /// <param name="msgEnum">type of message</param>
        protected void setMsg(string msg, int code, MsgEnum msgEnum)
        {
            // Same ordering rule as the overload above: set the type first, then publish with the
            // caller's code.
            this.msg.type = msgEnum;
            this.msg.setMsg(msg, code);
        }
        /// <summary>
        /// Syntax check of a command that takes exactly one argument
        /// </summary>
        /// <param name="command">list of command line arguments</param>
        /// <returns>true everything is ok, else false</returns>
        protected bool checkOneArgument(string[] command)
        {
            if (command.Length == 1)
            {
                setMsg(Resources.Language.tooFewArguments, MsgEnum.syntaxError);
                return false;
            }
            if (command.Length > 2)
            {
                setMsg(Resources.Language.tooManyArguments, MsgEnum.syntaxError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pocess command
        /// </summary>
        /// <param name="command">list of command line arguments</param>
        /// <returns>true everything is ok, else false</returns>
        public abstract bool process(string[] command);

        /// <summary>
        /// Check command syntax
        /// </summary>
        /// <param name="command">list of command line arguments</param>
        /// <returns>true everything is ok, else false</returns>
        public abstract bool checkSyntax(string[] command);

        /// <summary>
        /// Syntax descriptors of the command for the syntax highlighting
        /// </summary>
        /// <returns>list of syntax descriptors</returns>
        public abstract Forms.SyntaxRichTextBox.SyntaxDescriptor[] getSyntaxDescriptor();

        /// <summary>
        /// Access to command flag
        /// </summary>
        public bool asyncExecute
        {
            // Read-only from outside; only derived commands can set the underlying field.
            get
            {
                return _asyncExecute;
            }
        }

        /// <summary>
        /// Get/set property for current open svg documents
        /// </summary>
        public ArrayList svgDoc
        {
            // Holds whatever list reference is assigned, with no copy, so every command given the
            // same list sees the same open documents. It is null until assigned.
            get
            {
                return _svgDoc;
            }
            set
            {
                _svgDoc = value;
            }
        }

        /// <summary>
        /// Get/set property for converter object
        /// </summary>
        public Converter converter
        {
            // Every command starts with its own new Converter. Commands only share converter
            // state, such as the path clear flag, after the same instance has been assigned to
            // each of them.
            get
            {
                return _converter;
            }
            set
            {
                _converter = value;
            }
        }
        /// <summary>
        /// Get/Set filename for source/destination svg file name
        /// </summary>
        public string fileSvg
        {
            get
            {
                return _fileSvg;
            }
            set
            {
                _fileSvg = value;
            }
        }

        /// <summary>
        /// Access to parser
        /// Setter needed
        /// </summary>
        public CommandParser parser
        {
            get
            {
                return _parser;
            }
            // Commands do not create a parser; it must be assigned before commands that use it,
            // such as loop expressions, can run.
            set
            {
                _parser = value;
            }
        }

        /// <summary>
        /// Get/Set loop stack object
        /// </summary>
        public LoopStack loopStack
        {
            get
            {
                return _loopStack;
            }
            // The loop stack starts as null and must be assigned before any loop processing uses
            // it.
            set
            {
                _loopStack = value;
            }
        }

        /// <summary>
        /// Access to flac forcingly command execution
        /// </summary>
        public bool forceCommandExecution
        {
            // Read-only from outside; only derived commands can set the underlying field.
            get
            {
                return _forceCommandExecution;
            }
        }

    }
}
