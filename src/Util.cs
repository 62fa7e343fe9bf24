using System.Collections.Generic;
using Facebook.MiniJSON;

/// <summary>
/// Facebook helpers for FBholder: the Graph API picture path and the JSON answers it reads.
/// </summary>
public static class Util {

	public static string GetPictureURL(string facebookID, int width, int height) {
		return "/" + facebookID + "/picture?width=" + width + "&height=" + height;
	}

	/// <summary>
	/// The profile's fields (id, first_name, ...) as strings.
	/// </summary>
	public static Dictionary<string,string> DeserializeJSONProfile(string response) {
		var responseObject = (Dictionary<string,object>) Json.Deserialize(response);
		var profile = new Dictionary<string,string>();
		foreach (var field in responseObject) {
			profile[field.Key] = "" + field.Value;
		}
		return profile;
	}

	/// <summary>
	/// The "data" list of an /app/scores answer: one dictionary with "score" and "user" each.
	/// </summary>
	public static List<object> DeserializeScores(string response) {
		var responseObject = (Dictionary<string,object>) Json.Deserialize(response);
		return (List<object>) responseObject["data"];
	}
}
