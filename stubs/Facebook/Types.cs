// Plain stand-in for the Facebook SDK: its delegates, enums, access token and result types.
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public enum HttpMethod { GET, POST, DELETE }

    public enum OGActionType { SEND, ASKFOR }

    /// <summary>The logged-in user's token; null until a login succeeds.</summary>
    public class AccessToken
    {
        internal AccessToken(string userId) { UserId = userId; }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; }
    }

    /// <summary>What every answer carries: an error message or null, and the response's JSON text.</summary>
    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    public interface IGraphResult : IResult { }

    public interface ILoginResult : IResult { }

    public interface IAppRequestResult : IResult { }

    public interface IShareResult : IResult { }

    public interface IAppLinkResult : IResult { }

    sealed class Result : IGraphResult, ILoginResult, IAppRequestResult, IShareResult, IAppLinkResult
    {
        public Result(string error, string rawResult)
        {
            Error = error;
            RawResult = rawResult;
        }

        public string Error { get; }
        public string RawResult { get; }
    }
}
