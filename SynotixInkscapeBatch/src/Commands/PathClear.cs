namespace Synotix.InkscapeBatch.Commands
{
    /// <summary>
    /// Summay of path_clear_cmd
    /// Syntax: path_clear
    /// Sample: path_clear true
    /// 
    /// Causes InkscapeBatch to clear of path_export loops after fileSvg statement has been processed.
    /// Normally InkscapeBatch removes all processed pathes after file_svg_cmd has processed. 
    /// So the exported svg doesn't contain any path objects.
    /// Sometimes it's needed to store all processed paths in the generated svg file. E.g. when color aren't 
    /// replaced and the PrintEngine should use the path objects to print e.g. with spot colors.
    /// </summary>
    /// <example>
    /// <code>
    /// svgfile_cmd "files/xmas.svg".
    /// 		path_clear false.		
    /// 		export_id "path21300-9-6-0".path_export_cmd.
    /// 			path_clear true.
    /// 			export_id "path21302-7-7".path_export_cmd.
    /// 				export_id_only export_id"path21006-0".path_export_cmd.
    /// 				path_clear false.
    /// 				export_id "path21008-2".path_export_cmd.
    /// 				export_id "path21010-7-3".path_export_cmd.	
    /// 				export_id "path21012-5".path_export_cmd.	
    /// 				export_id_only "path21014-1".path_export_cmd.	
    /// 				export_id_only "path21016-7".path_export_cmd.	
    /// 				export_id_only "path21024-4".path_export_cmd.	
    /// 				export_id_only "path21026-4".path_export_cmd.	
    /// 				export_id_only "path21028-0".path_export_cmd.	
    /// 				export_id_only "path21030-3".path_export_cmd.	
    /// 				export_id_only "path21032-3".path_export_cmd.	
    /// 				export_id_only "path21034-5".path_export_cmd.	
    /// 				export_id_only "path21036-8".path_export_cmd.	
    /// 				export_id_only "path21038-5".path_export_cmd.	
    /// 				export_id_only "path21040-8".path_export_cmd.	.end_loop_cmd.
    /// 			.end_loop_cmd.
    /// 		.end_loop_cmd.
    /// 		path_clear true.
    /// 		file_svg_cmd "$targetfile".
    /// </code>
    /// </example>
    /// 
    public class PathClear : Command
    {
        /// <summary>
        /// Maps the single argument onto the converter flag. Only the exact lowercase "true" sets
        /// it; any other value, including "True", clears it. The method reads command[1] without a
        /// length check, so a one-element array throws IndexOutOfRangeException here; it relies on
        /// checkSyntax having rejected such input first.
        /// </summary>
        public override bool process(string[] command)
        {
            bool val = false;
            if (command[1] == "true")
                val = true;

            // The flag is stored on the converter, not on this command, so it stays in effect for
            // later path_export and file_svg_cmd statements until another path_clear changes it.
            converter.setPathClear(val);

            // no syntax check needed here
            return true;
        }

        /// <summary>
        /// Accepts exactly two tokens, the command name and "true" or "false", compared
        /// case-sensitively. Each failure publishes one error message and returns false.
        /// </summary>
        public override bool checkSyntax(string[] command)
        {
            // This must run before command[1] is read below; otherwise a bare path_clear would
            // throw instead of reporting too few arguments.
            if (command.Length == 1)
            {
                setMsg(Resources.Language.tooFewArguments, MsgEnum.Error);
                return false;
            }

            // argument must be true or false
            if (command[1] != "true" && command[1] != "false")
            {
                // The format arguments are index first, then token, matching the "{1}" and "{0}"
                // order in the unknownArgument text, e.g. "maybe" gives Unknown argument: "maybe"
                // at position 1.
                string msg = string.Format(Resources.Language.unknownArgument, 1, command[1]);
                setMsg(msg, MsgEnum.Error);
                return false;
            }

            // This runs after the value check, so "path_clear yes extra" reports the unknown
            // argument rather than too many arguments.
            if (command.Length > 2)
            {
                setMsg(Resources.Language.tooManyArguments, MsgEnum.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the command descriptor followed by its two literal arguments. Both literals
        /// share the command text and group and are attached through SetParent.
        /// </summary>
        public override Forms.SyntaxRichTextBox.SyntaxDescriptor[] getSyntaxDescriptor()
        {
            string cmd = Resources.Language.pathClearCmd;
            string description = Resources.Language.pathClearDescription;
            string example = Resources.Language.pathClearExample;
            string group = Resources.Language.pathCommands;
            Forms.SyntaxRichTextBox.SyntaxDescriptor cmdSD = new Forms.SyntaxRichTextBox.SyntaxDescriptor("PathClear", commandColor);
            cmdSD.SetSyntax(cmd, description, example);
            cmdSD.SetGroup(group);

            description = Resources.Language.pathClearTrueDescription;
            example = Resources.Language.pathClearTrueExample;
            Forms.SyntaxRichTextBox.SyntaxDescriptor arg1SD = new Forms.SyntaxRichTextBox.SyntaxDescriptor("true", literalColor);
            arg1SD.SetSyntax(cmd, description, example);
            arg1SD.SetGroup(group);
            arg1SD.SetSyntaxType(Forms.SyntaxRichTextBox.SyntaxType.Literal);
            arg1SD.SetParent(cmdSD);

            description = Resources.Language.pathClearFalseDescription;
            example = Resources.Language.pathClearFalseExample;
            Forms.SyntaxRichTextBox.SyntaxDescriptor arg2SD = new Forms.SyntaxRichTextBox.SyntaxDescriptor("false", literalColor);
            arg2SD.SetSyntax(cmd, description, example);
            arg2SD.SetGroup(group);
            arg2SD.SetSyntaxType(Forms.SyntaxRichTextBox.SyntaxType.Literal);
            arg2SD.SetParent(cmdSD);

            // The array order is command first, then "true", then "false".
            Forms.SyntaxRichTextBox.SyntaxDescriptor[] arr = new Forms.SyntaxRichTextBox.SyntaxDescriptor[3];
            arr[0] = cmdSD;
            arr[1] = arg1SD;
            arr[2] = arg2SD;
            return arr;
        }
    }
}
