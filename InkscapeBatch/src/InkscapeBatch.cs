/*
 * Program entry point whose Main only constructs a ConsoleInterface from the raw command-line
 * arguments and discards it, so any work happens inside that constructor.
 */
namespace Synotix.InkscapeBatch
{
    internal class InkscapeBatch
    {
        private static void Main(string[] args) 
            => new ConsoleInterface(args);

    }
}
