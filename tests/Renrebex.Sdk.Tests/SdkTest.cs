using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renrebex.Sdk.Tests
{
	[System.Serializable]
	public class GameState : UserState
	{
		public int coins;
		public int level;
	}

	/// <summary>
	/// Each test starts the game afresh on Android and creates the SDK as a game's first scene does.
	/// </summary>
	public abstract class SdkTest
	{
		protected readonly GameState state = new GameState();
		protected readonly NativeInterface sdk;
		protected readonly AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		protected int userStateUpdates;

		protected SdkTest()
		{
			Engine.Reset();
			Application.platform = RuntimePlatform.Android;
			sdk = NativeInterface.Create(state, () => userStateUpdates++);
		}
	}
}
