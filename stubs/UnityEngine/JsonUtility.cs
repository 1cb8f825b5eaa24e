// Stand-in for the Unity engine's JsonUtility; the JSON work is handed on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}

		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			JsonConvert.PopulateObject(json, objectToOverwrite);
		}
	}
}
