/*
 * Writes messages to the Android debug log under a fixed tag.
 */
using Android.Util;

namespace TalraZo.Droid
{
    class Debugger : IDebugger
    {
        public void WriteLine(string message)
        {
            Log.Debug("BRIRERA",message);
        }
    }
}
