// Plain stand-in for the Facebook SDK's FB entry point; the service is not rebuilt.
// Graph calls are answered only from the graph data file the host names; dialogs answer at once as
// a person who accepts, unless the host made the next one cancelled. Every request is recorded and
// printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        const string CancelledJson = "{\"cancelled\":true}";

        static int lastId = 1000;

        /// <summary>Every request made, in order, as printed without the "[fb] " prefix.</summary>
        public static readonly List<string> Requests = new List<string>();

        /// <summary>
        /// A fixed app id unless the host sets one, unlike the SDK, where it comes from the
        /// project's Facebook settings.
        /// </summary>
        public static string AppId { get; set; } = "123456789";

        /// <summary>
        /// The host's graph data file: a JSON object whose keys are "METHOD path" (such as
        /// "GET me/permissions") and whose values are the response bodies. Read at each call.
        /// </summary>
        public static string GraphDataFile { get; set; }

        /// <summary>Makes the next dialog (login, app request, feed, app link) cancelled; reset after use.</summary>
        public static bool CancelNextDialog { get; set; }

        public static bool IsLoggedIn
        {
            // Any token counts here, unlike the SDK, which also needs the token's expiration time
            // to be still ahead.
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>
        /// onInitComplete runs at once and onHideUnity is never called. In the SDK, Init loads
        /// asynchronously and the other calls fail until it has run; here they work without it.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            if (onInitComplete != null) onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            LogIn("LogInWithReadPermissions", permissions, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            LogIn("LogInWithPublishPermissions", permissions, callback);
        }

        public static void LogOut()
        {
            Record("LogOut");
            AccessToken.CurrentAccessToken = null;
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            var fields = new List<string>();
            if (formData != null)
                foreach (KeyValuePair<string, string> field in formData) fields.Add(field.Key + "=" + field.Value);
            Graph(method, query, fields, callback);
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            var fields = new List<string>();
            if (formData != null)
            {
                foreach (KeyValuePair<string, string> field in formData.fields) fields.Add(field.Key + "=" + field.Value);
                foreach (KeyValuePair<string, byte[]> file in formData.files) fields.Add(file.Key + "=<" + file.Value.Length + " bytes>");
            }
            Graph(method, query, fields, callback);
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            Record("AppRequest" + Arg("message", message) + Arg("to", to) + Arg("filters", filters) + Arg("excludeIds", excludeIds)
                + Arg("maxRecipients", maxRecipients) + Arg("data", data) + Arg("title", title));
            // When no one is named, the answer lists no recipients, where the SDK's dialog reports
            // the friends the person picked.
            List<string> recipients = to == null ? new List<string>() : to.ToList();
            Dialog(callback, () => Json.Serialize(new Dictionary<string, object> { { "request", NewId() }, { "to", recipients } }));
        }

        public static void AppRequest(string message, OGActionType? actionType, string objectId, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            Record("AppRequest" + Arg("message", message) + Arg("actionType", actionType) + Arg("objectId", objectId) + Arg("filters", filters)
                + Arg("excludeIds", excludeIds) + Arg("maxRecipients", maxRecipients) + Arg("data", data) + Arg("title", title));
            Dialog(callback, () => Json.Serialize(new Dictionary<string, object> { { "request", NewId() }, { "to", new List<string>() } }));
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture,
            string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            Record("FeedShare" + Arg("toId", toId) + Arg("link", link) + Arg("linkName", linkName) + Arg("linkCaption", linkCaption)
                + Arg("linkDescription", linkDescription) + Arg("picture", picture) + Arg("mediaSource", mediaSource));
            Dialog(callback, () => Json.Serialize(new Dictionary<string, object> { { "id", NewId() } }));
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            Record("GetAppLink");
            // Always an empty url, where the SDK gives the app link the app was opened with.
            Dialog(callback, () => Json.Serialize(new Dictionary<string, object> { { "url", "" } }));
        }

        static void LogIn(string kind, IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            List<string> asked = permissions == null ? new List<string>() : permissions.ToList();
            Record(kind + Arg("permissions", asked));
            Result result;
            if (TakeCancel()) result = new Result(null, CancelledJson);
            else
            {
                object me;
                string error;
                // The user is whoever the data file's "GET me" answer names, and every asked
                // permission is reported as granted.
                Dictionary<string, object> user = Lookup("GET me", out me, out error) ? me as Dictionary<string, object> : null;
                object id;
                if (user != null && user.TryGetValue("id", out id) && id != null)
                {
                    string userId = Convert.ToString(id, System.Globalization.CultureInfo.InvariantCulture);
                    AccessToken.CurrentAccessToken = new AccessToken(userId);
                    result = new Result(null, Json.Serialize(new Dictionary<string, object> { { "user_id", userId }, { "granted_permissions", asked } }));
                }
                else
                {
                    error = "Login failed: the graph data has no user (an \"id\" in the answer to \"GET me\")";
                    result = new Result(error, ErrorJson(error));
                }
            }
            if (callback != null) callback(result);
        }

        static void Graph(HttpMethod method, string query, List<string> fields, FacebookDelegate<IGraphResult> callback)
        {
            string key = Key(method.ToString(), query);
            Record("API " + key + (fields.Count == 0 ? "" : " " + string.Join(" ", fields)));
            object body;
            string error;
            Result result = Lookup(key, out body, out error) ? new Result(null, Json.Serialize(body)) : new Result(error, ErrorJson(error));
            if (callback != null) callback(result);
        }

        /// <summary>The data file's answer for a "METHOD path" key; false with a message when there is none.</summary>
        static bool Lookup(string key, out object body, out string error)
        {
            body = null;
            error = null;
            if (string.IsNullOrEmpty(GraphDataFile))
            {
                error = "No graph data file: the service cannot answer " + key;
                return false;
            }
            Dictionary<string, object> answers;
            try
            {
                answers = Json.Deserialize(File.ReadAllText(GraphDataFile)) as Dictionary<string, object>;
            }
            catch (Exception e)
            {
                error = "Graph data file " + GraphDataFile + " unreadable: " + e.Message;
                return false;
            }
            if (answers != null)
                foreach (KeyValuePair<string, object> answer in answers)
                {
                    int space = answer.Key.IndexOf(' ');
                    if (space > 0 && Key(answer.Key.Substring(0, space), answer.Key.Substring(space + 1)) == key)
                    {
                        body = answer.Value;
                        return true;
                    }
                }
            error = "The service has no answer for " + key;
            return false;
        }

        static string Key(string method, string path)
        {
            path = path ?? "";
            // Method case and one leading slash are ignored, but a query string stays part of the
            // key, so "me?fields=id" needs its own entry in the data file, where the SDK would
            // send it as a query.
            return method.ToUpperInvariant() + " " + (path.StartsWith("/") ? path.Substring(1) : path);
        }

        static void Dialog<T>(FacebookDelegate<T> callback, Func<string> accepted)
        {
            string raw = TakeCancel() ? CancelledJson : accepted();
            if (callback != null) callback((T)(object)new Result(null, raw));
        }

        static bool TakeCancel()
        {
            bool cancel = CancelNextDialog;
            CancelNextDialog = false;
            return cancel;
        }

        static string NewId()
        {
            lastId++;
            return lastId.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        static string ErrorJson(string message)
        {
            return Json.Serialize(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "message", message } } } });
        }

        static void Record(string line)
        {
            Requests.Add(line);
            Console.WriteLine("[fb] " + line);
        }

        static string Arg(string name, object value)
        {
            return " " + name + "=" + Show(value);
        }

        static string Show(object value)
        {
            if (value == null) return "null";
            if (value is string s) return "\"" + s + "\"";
            if (value is IEnumerable items) return "[" + string.Join(", ", items.Cast<object>().Select(Show)) + "]";
            return value.ToString();
        }
    }
}
