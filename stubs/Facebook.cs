// Stand-in for the Facebook SDK (sign-in, Graph API, feed and requests), not a rebuild of it: one
// local user, who logs in at once; API answers from that user and from the scores posted here,
// in the Graph API's JSON; Feed and AppRequest print what they would post.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST }

    public class FBResult
    {
        public string Text;
        public string Error;
        public Texture2D Texture;
    }

    public static class FB
    {
        static readonly Dictionary<string, string> user = new Dictionary<string, string> { ["id"] = "1", ["first_name"] = "Local", ["name"] = "Local Player" };
        static readonly Dictionary<string, int> scores = new Dictionary<string, int>();

        public static string AppId => "local";
        public static bool IsLoggedIn { get; private set; }
        public static string UserId => IsLoggedIn ? user["id"] : "";

        /// <summary>
        /// This stub calls onInitComplete at once, before Init returns, and ignores onHideUnity and
        /// authResponse. The SDK finishes initialising later and calls onHideUnity when its own
        /// screens show.
        /// </summary>
        public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse) => onInitComplete();

        public static void Login(string scope, Action<FBResult> callback)
        {
            IsLoggedIn = true;
            callback(new FBResult { Text = JsonSerializer.Serialize(new { user_id = user["id"] }) });
        }

        public static void Logout() => IsLoggedIn = false;

        public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
            string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "",
            Dictionary<string, string[]> properties = null, Action<FBResult> callback = null)
        {
            Debug.Log("Facebook feed: " + linkCaption + " " + link);
            callback?.Invoke(new FBResult { Text = "{}" });
        }

        public static void AppRequest(string message, string title = "", Action<FBResult> callback = null)
        {
            Debug.Log("Facebook request: " + title + ": " + message);
            callback?.Invoke(new FBResult { Text = "{}" });
        }

        /// <summary>
        /// GET /{id}/picture, GET /me?fields=..., POST /me/scores with a score, GET /app/scores;
        /// anything else, or any call while logged out, answers an error.
        /// </summary>
        public static void API(string query, HttpMethod method, Action<FBResult> callback, Dictionary<string, string> formData = null)
        {
            var parts = query.Split('?');
            var path = parts[0].Trim('/');
            // Arguments are split on & and = without URL decoding, so an encoded value stays as
            // written here, where the Graph API decodes it.
            var args = parts.Length > 1 ? parts[1].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "") : new Dictionary<string, string>();
            var result = new FBResult();
            if (!IsLoggedIn) result.Error = "not logged in";
            else if (path.EndsWith("/picture") && method == HttpMethod.GET)
                result.Texture = new Texture2D(int.Parse(args.GetValueOrDefault("width", "50")), int.Parse(args.GetValueOrDefault("height", "50"))) { name = path };
            else if (path == "me" && method == HttpMethod.GET)
                result.Text = JsonSerializer.Serialize(args.GetValueOrDefault("fields", "id,name").Split(',').Where(user.ContainsKey).ToDictionary(f => f, f => user[f]));
            else if (path == "me/scores" && method == HttpMethod.POST && formData != null && int.TryParse(formData.GetValueOrDefault("score"), out var score))
            {
                // Scores exist only in this dictionary, one per user id, and are lost when the
                // process ends. The Graph API keeps them on Facebook's servers.
                scores[user["id"]] = score;
                result.Text = "true";
            }
            else if (path == "app/scores" && method == HttpMethod.GET)
                result.Text = JsonSerializer.Serialize(new
                {
                    data = scores.OrderByDescending(s => s.Value).Select(s => new { score = s.Value, user = new { id = s.Key, name = user["name"] } })
                });
            else result.Error = "unsupported call: " + method + " " + query;
            callback?.Invoke(result);
        }
    }
}

namespace Facebook.MiniJSON
{
    /// <summary>JSON to Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long, double, bool and null, read by System.Text.Json.</summary>
    public static class Json
    {
        public static object Deserialize(string json)
        {
            using var document = JsonDocument.Parse(json);
            return Convert(document.RootElement);
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? l : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
