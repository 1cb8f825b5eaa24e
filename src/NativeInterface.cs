/*
 * Builds the single GameObject that hosts the platform plugins. Create makes the object and adds
 * this component; Unity runs Awake inside AddComponent, which adds one component per plugin type
 * chosen by platform. Create then registers the user state and subscribes the caller's handler.
 * The splash screen, logger and debugging backends are static plain objects created when the type
 * initialises, not components.
 */
using UnityEngine;
using Renrebex.Util;

namespace Renrebex.Sdk
{
	public class NativeInterface : MonoBehaviour
	{
		public static readonly ISplashScreenPlugin SplashScreen = SplashScreenPlugin.GetImplementation();
		public static readonly IO7Logging O7Logger = O7Logging.GetImplementation();
		public IApplicationPlugin Application { get; private set; }
		public IBannerPlugin Banner { get; private set; }
		public INewsPlugin News { get; private set; }
		public IStorePlugin Store { get; private set; }
		public IVideoPlugin Video { get; private set; }
		public IO7ExceptionHandler ExcHandler { get; private set; }
		public static readonly IDebuggingPlugin Debugging = DebuggingPlugin.GetImplementation();

		private void Awake()
		{
			Application = gameObject.AddComponent(ApplicationPlugin.GetImplementation()) as IApplicationPlugin;
			Banner = gameObject.AddComponent(BannerPlugin.GetImplementation()) as IBannerPlugin;
			News = gameObject.AddComponent(NewsPlugin.GetImplementation()) as INewsPlugin;
			Store = gameObject.AddComponent(StorePlugin.GetImplementation()) as IStorePlugin;
			Video = gameObject.AddComponent(VideoPlugin.GetImplementation()) as IVideoPlugin;
			// ExcHandler must be set before the next line subscribes its HandleLog.
			ExcHandler = gameObject.AddComponent(O7ExceptionHandler.GetImplementation()) as IO7ExceptionHandler;

			// Every Unity log message reaches HandleLog; the shown handlers forward only
			// LogType.Exception. The subscription is never removed here.
			UnityEngine.Application.logMessageReceived += ExcHandler.HandleLog;

			// With the shown BuildConfig, IsProdOrDevel is false, so DebugMenu is not added.
			if (BuildConfig.IsProdOrDevel)
			{
				gameObject.AddComponent<DebugMenu>();
			}
		}

		public static NativeInterface Create(UserState userState, OnUserStateUpdated onUserStateUpdated)
		{
			var obj = new GameObject();
			obj.name = "NativeInterface";
			var nativeInterface = obj.AddComponent<NativeInterface>();
			// Relies on Awake having run during AddComponent, so Application is already set.
			nativeInterface.Application.RegisterUserStateObject(userState);
			nativeInterface.Application.OnUserStateUpdated += onUserStateUpdated;
			return nativeInterface;
		}
	}
}
