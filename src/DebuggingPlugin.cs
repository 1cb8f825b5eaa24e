/*
 * Picks one debugging backend by Application.platform and exposes it as IDebuggingPlugin. Android
 * forwards each call by method name through AndroidPluginManager, iOS calls functions linked into
 * the app, and the editor variant does nothing. CrashGame is shared by all three and simply throws
 * a managed exception. Any other platform makes the factory throw NotImplementedException, naming
 * the platform.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Renrebex.Sdk
{
    abstract public class DebuggingPlugin : IDebuggingPlugin
    {
        /// <summary>
        /// A plain class, so it is created with new instead of AddComponent.
        /// </summary>
        internal static IDebuggingPlugin GetImplementation()
        {
            // NativeInterface.Debugging is a static readonly field set from this method, so on an
            // unsupported platform the exception reaches callers as a TypeInitializationException
            // when NativeInterface is first used.
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return new AndroidDebuggingPlugin();

                case RuntimePlatform.IPhonePlayer:
                    return new IosDebuggingPlugin();

                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.LinuxEditor:
                    return new EditorDebuggingPlugin();

                default:
                    throw new NotImplementedException("Application.platform == " + Application.platform);
            }
        }

        abstract public void SendLogs();

        abstract public void ShowNativeDebugMenu();

        /// <summary>
        /// Crashes the game's own code: Unity logs the exception, and the exception handler sends it
        /// to native code.
        /// </summary>
        public void CrashGame()
        {
            // Nothing here catches the exception, so it unwinds into whoever called CrashGame,
            // such as a debug button callback.
            throw new Exception("CrashGame");
        }

        abstract public void CrashNative();
    }

    /// <summary>
    /// Android implementation.
    /// </summary>
    public class AndroidDebuggingPlugin : DebuggingPlugin
    {
        public override void SendLogs()
        {
            // The string is a method name on the Android side and must match it exactly; nothing
            // here checks it.
            AndroidPluginManager.Instance.ActivityCall("sendLogs");
        }

        public override void ShowNativeDebugMenu()
        {
            AndroidPluginManager.Instance.ActivityCall("showNativeDebugMenu");
        }

        public override void CrashNative()
        {
            AndroidPluginManager.Instance.ActivityCall("crashNative");
        }
    }

    /// <summary>
    /// All three overrides are empty, so debug buttons are harmless in the editor; CrashGame is
    /// inherited and still throws.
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

    public class IosDebuggingPlugin : DebuggingPlugin
    {
        #region Start iOS native methods
        /// <summary>
        /// "__Internal" binds to functions statically linked into the iOS app binary rather than to
        /// a separate library.
        /// </summary>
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
        /// Empty on iOS; DebugMenu only adds its native-menu button on Android, so this is not
        /// reached from there.
        /// </summary>
        public override void ShowNativeDebugMenu()
        {
        }

	    public override void CrashNative()
	    {
		    _CrashNative();
	    }
    }

    /// <summary>
    /// Each of these four members is called by a built-in DebugMenu button through
    /// NativeInterface.Debugging.
    /// </summary>
    public interface IDebuggingPlugin
    {
        void ShowNativeDebugMenu();
        void SendLogs();
        void CrashGame();
		void CrashNative();
    }
}
