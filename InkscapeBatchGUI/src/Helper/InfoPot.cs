/*
 * Lazily builds one shared instance that caches the Inkscape version string, using double-checked
 * locking so the version is queried only once per process.
 */
using Synotix.InkscapeBatch.lib;
using Synotix.InkscapeBatch.GUI.Forms;
namespace Synotix.InkscapeBatch.GUI.Helper
{
    sealed class InfoPot
    {
        static volatile InfoPot instance = null;
        static object m_lock = new object();
        string inkscapeVersion = "";
        public string InkscapeVersion
        {
            get { return inkscapeVersion; }
        }
        InfoPot()
        {
            inkscapeVersion = Inkscape.GetVersionString();
            // An empty first result triggers exactly one retry, and the value may still be empty
            // afterwards.
            if (inkscapeVersion == "")
            {
                inkscapeVersion = Inkscape.GetVersionString();
            }
        }

        public static InfoPot getInstance()
        {
            if (instance == null)
                lock (m_lock)
                    if (instance == null)
                        instance = new InfoPot();

            return instance;
        }
    }
}
