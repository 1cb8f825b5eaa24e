using System.Runtime.InteropServices;
using UnityEngine;

namespace Renrebex.Sdk
{
    /// <summary>
    /// Editor stub: every debug action is a no-op here.
    /// </summary>
    public class EditorDebuggingPlugin : DebuggingPlugin
    {
	    public override void SendLogs()
        {
        }

        public override void ShowNativeDebugMenu()
        {
        }

	    public override void CrashNative()
	    {
	    }
    }

    /// <summary>
    /// Calls into native functions linked into the iOS binary through "__Internal".
    /// </summary>
    public class IosDebuggingPlugin : DebuggingPlugin
    {
        #region Start iOS native methods
        [DllImport("__Internal")]
        private static extern void _SendLogs();

        [DllImport("__Internal")]
        private static extern void _CrashNative();
        #endregion End iOS native methods

        public override void SendLogs()
        {
            _SendLogs();
        }

        /// <summary>
        /// iOS has no native debug menu, so this stays empty.
        /// </summary>
        public override void ShowNativeDebugMenu()
        {
        }

	    public override void CrashNative()
	    {
		    _CrashNative();
	    }
    }

    public interface IDebuggingPlugin
    {
        void ShowNativeDebugMenu();
        void SendLogs();
        void CrashGame();
		void CrashNative();
    }
}
