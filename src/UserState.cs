namespace Renrebex.Sdk
{
	/// <summary>
	/// A game derives its saved state from this class; the SDK saves and syncs the game's fields as JSON.
	/// </summary>
	[System.Serializable]
	public class UserState
	{
	}
}
