// Stand-in for the Unity engine: the UI types that the SDK names.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public bool IsActive()
		{
			return gameObject.active;
		}
	}
}
