using Synotix;
using Synotix.InkscapeBatch.GUI.Helper;

namespace Synotix.InkscapeBatch.GUI
{
    public class UpdateWorker : ObserverPublisher
    {
        /// <summary>
        /// Both fields are volatile so Active and Code can be polled from another thread while
        /// DoWork runs.
        /// </summary>
        private volatile bool active;
        private volatile int code;

        public UpdateWorker(int code)
        {
            this.code = code;
        }

        /// <summary>
        /// DoWork publishes the result of UpdateAvailable as msg: the newer version, "" for none,
        /// null when the update server was not reached.
        /// </summary>
        public void DoWork()
        {
            active = true;
            ObservedMessage msg = new ObservedMessage(this, code );
            msg.type = MsgEnum.Information;

            msg.setMsg(Update.UpdateAvailable());
            active = false;
        }

        public bool Active
        {
            get{ return active; }
        }

        public int Code
        {
            get{ return code; }
        }
    }
}
