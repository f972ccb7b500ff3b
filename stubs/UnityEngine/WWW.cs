// Plain stand-in for the game engine: downloads. http(s) goes through HttpClient (with no network
// it ends in an error); file:// URLs and plain paths are read from disk at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : YieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> download;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://") || url.StartsWith("https://"))
                download = client.GetByteArrayAsync(url);
            else
            {
                try { download = Task.FromResult(File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url)); }
                catch (Exception e) { download = Task.FromException<byte[]>(e); }
            }
        }

        public string url { get; }
        public bool isDone { get { return download.IsCompleted; } }

        public string error
        {
            get { return !isDone ? null : download.IsCompletedSuccessfully ? null : download.Exception.InnerException.Message; }
        }

        public byte[] bytes { get { return isDone && error == null ? download.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        /// <summary>The downloaded image as a texture holder; null on error.</summary>
        public Texture2D texture
        {
            get { return isDone && error == null ? new Texture2D(0, 0) { name = url, bytes = bytes } : null; }
        }
    }

    public class WWWForm
    {
        public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        public void AddField(string fieldName, string value) { fields[fieldName] = value; }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files[fieldName] = contents; }
    }
}
