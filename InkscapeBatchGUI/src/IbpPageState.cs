/*
 * Keeps the processing state of one IBP tab page. The status values (file, text length, change and
 * syntax-check flags, run, stop and error flags, and run mode) live in the data container of a
 * single ObservedMessage, and the properties read and write them through that message. The
 * preprocessor, the two tab pages, the worker and its thread are held in plain fields outside the
 * message. The constructor builds the message and its default values, so every status property can
 * be used right after construction.
 */
using System;
using Synotix.InkscapeBatch.GUI.Forms;
using System.Threading;

namespace Synotix.InkscapeBatch.GUI
{
    /// <summary>
    /// Holds the process state of an IBP tab page.
    /// All changes are published.
    /// </summary>
    class IbpPageState : ObserverPublisher
    {
        PreProcessor _preProcessor;
        IbpTabPage _ibpTabPage, _ibpTabPageParent;
        InkscapeBatchWorker _worker;
        Thread _workerThread;
        /// <summary>
        /// One message is shared by all the status properties, and Message exposes it, so observers
        /// get the same container that the setters write to.
        /// </summary>
        ObservedMessage msg;

        public PreProcessor preProcessor
        {
            get { return _preProcessor; }
            set { _preProcessor = value; }
        }

        public IbpTabPage ibpTabPage
        {
            get { return _ibpTabPage; }
            set { _ibpTabPage = value; }
        }

        public IbpTabPage ibpTabPageParent
        {
            get { return _ibpTabPageParent; }
            set { _ibpTabPageParent = value; }
        }

        /// <summary>
        /// Each status getter casts the stored object back to its own type, so each key must hold a
        /// value of that type. The setters only pass matching types, and the constructor seeds
        /// every key.
        /// </summary>
        public String ibpFile
        {
            get { return (String)msg.dataContainer["ibpFile"]; }
            set { msg.setDCValue("ibpFile", value); }
        }

        public int textLength
        {
            get { return (int)msg.dataContainer["textLength"]; }
            set { msg.setDCValue("textLength", value); }
        }

        public bool changed
        {
            get { return (bool)msg.dataContainer["changed"]; }
            set { msg.setDCValue("changed", value); }
        }

        public bool syntaxChecked
        {
            get { return (bool)msg.dataContainer["syntaxChecked"]; }
            set { msg.setDCValue("syntaxChecked", value); }
        }

        public bool inProcess
        {
            get { return (bool)msg.dataContainer["inProcess"]; }
            set { msg.setDCValue("inProcess", value); }
        }

        /// <summary>
        /// This property and the next two use the container keys "processed", "stopped" and
        /// "error", not their property names.
        /// </summary>
        public bool isProcessed
        {
            get { return (bool)msg.dataContainer["processed"]; }
            set { msg.setDCValue("processed", value); }
        }

        public bool isStopped
        {
            get { return (bool)msg.dataContainer["stopped"]; }
            set { msg.setDCValue("stopped", value); }
        }

        public bool isError
        {
            get { return (bool)msg.dataContainer["error"]; }
            set { msg.setDCValue("error", value); }
        }

        public int runMode
        {
            get { return (int)msg.dataContainer["runMode"]; }
            set { msg.setDCValue("runMode", value); }
        }

        public InkscapeBatchWorker worker
        {
            get { return _worker; }
            set { _worker = value; }
        }

        public Thread workerThread
        {
            get { return _workerThread; }
            set { _workerThread = value; }
        }

        public ObservedMessage Message { get { return msg; } }

        public IbpPageState()
        {
            // Every key that a getter reads is given a default here, so no getter reads an entry
            // that was never set.
            DataContainer dc = new DataContainer();
            dc["ibpFile"] = "";
            dc["textLength"] = 0;
            dc["changed"] = false;
            dc["syntaxChecked"] = false;
            dc["inProcess"] = false;
            dc["processed"] = false;
            dc["stopped"] = false;
            dc["error"] = false;
            dc["runMode"] = -1;

            // The message is created after the container is filled and is then given that
            // container, so it starts out holding all the defaults.
            msg = new ObservedMessage(this, "IbpPageStateChanged");
            msg.type = MsgEnum.DATA;
            msg.dataContainer = dc;
        }
    }
}
