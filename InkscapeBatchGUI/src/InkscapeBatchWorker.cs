/*
 * Runs a PreProcessor's commands one after another. It polls stop and asyncStart flags that
 * another thread sets through the matching properties.
 */
using System.Threading;

namespace Synotix.InkscapeBatch.GUI
{
    public class InkscapeBatchWorker
    {
        volatile bool _stop, _asyncStart;
        volatile PreProcessor _preProcessor;
        volatile bool _error, _active;

        public InkscapeBatchWorker(PreProcessor pp)
        {
            _preProcessor = pp;
        }

        public void DoWork()
        {
            // The error flag is cleared at the start of a run; once the preprocessor reports an
            // error, it stays true for the rest of that run.
            _error = false;

            _active = true;
            while (!_stop)
            {
                bool fetched = _preProcessor.fetchCommand();

                Command cmd = _preProcessor.command;

                // Wait for the command to start.
                _asyncStart = false;
                // For a command that runs asynchronously, the loop polls every 200 ms until
                // asyncStart or stop is set. The flag is cleared before each command, so a start
                // signal from an earlier command does not count.
                if (cmd != null)
                    while (cmd.asyncExecute && !_asyncStart && !_stop)
                        Thread.Sleep(200);

                if (_preProcessor.error)
                    _error = _preProcessor.error;

                // A command from a failed fetch is still waited on and checked for errors before
                // the loop ends.
                if (!fetched) break;
            }
            _active = false;
        }

        public bool stop
        {
            get { return _stop; }
            // Any assignment sets the flag to true, and nothing in this class clears it, so a
            // later DoWork call on a stopped worker returns at once.
            set { _stop = true;}
        }

        public bool asyncStart
        {
            get { return _asyncStart; }
            set { _asyncStart = true; }
        }

        public PreProcessor preProcessor { get { return _preProcessor; } }
        public bool error { get { return _error; } }
        public bool active { get { return _active; } }
    }
}
