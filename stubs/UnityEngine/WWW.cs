// Stand-in for Unity's WWW: real reads (or posts) of file:// and loopback http:// addresses on a thread of
// its own; done when the read ends.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
        readonly Task task;
        readonly int startFrame = StandIn.Frames.frameCount;
        byte[] data;

        public string url { get; private set; }
        public string error { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            task = Task.Run(() => Read(url, null));
        }

        /// <summary>Posts the data (loopback http only).</summary>
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            task = Task.Run(() => Read(url, postData));
        }

        void Read(string address, byte[] postData)
        {
            try
            {
                Uri uri = new Uri(address);
                if (postData != null && (uri.Scheme == "http" || uri.Scheme == "https") && uri.IsLoopback)
                {
                    System.Net.Http.HttpResponseMessage r = client.PostAsync(uri, new System.Net.Http.ByteArrayContent(postData)).Result;
                    data = r.Content.ReadAsByteArrayAsync().Result;
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                else if (uri.IsFile) data = System.IO.File.ReadAllBytes(uri.LocalPath);
                else if ((uri.Scheme == "http" || uri.Scheme == "https") && uri.IsLoopback) data = client.GetByteArrayAsync(uri).Result;
                else error = "Cannot resolve destination host";
            }
            catch (Exception e)
            {
                error = (e is AggregateException a ? a.InnerException : e).Message;
            }
        }

        /// <summary>Done from the frame after the request, once the read has ended (waited for, so the
        /// simulated frames don't outrun it).</summary>
        public bool isDone { get { return StandIn.Frames.frameCount > startFrame && task.Wait(10000); } }

        /// <summary>
        /// Only ever 0 or 1, unlike Unity, where progress reports the fraction downloaded.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }

        public override bool keepWaiting { get { return !isDone; } }

        public byte[] bytes { get { task.Wait(); return data ?? new byte[0]; } }

        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }

        public AudioClip GetAudioClip(bool threeD) { return GetAudioClip(threeD, false); }

        /// <summary>
        /// threeD and stream are ignored here, unlike Unity, where they choose 3D playback and
        /// streaming.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            task.Wait();
            return data == null ? null : AudioClip.FromBytes(System.IO.Path.GetFileNameWithoutExtension(new Uri(url).LocalPath), data);
        }

        /// <summary>
        /// Does nothing, unlike Unity, where Dispose aborts the request and frees its data.
        /// </summary>
        public void Dispose() { }
    }
}
