// Stand-in of the Android host app: registers its Java classes with the stand-in engine's bridge
// and holds what the Player and the tests set and read.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using caltetra;
using Newtonsoft.Json;
using UnityEngine;

namespace Host
{
    /// <summary>One recorded Java call: method name and arguments.</summary>
    public sealed class HostCall
    {
        public string Name;
        public object[] Args;
        public override string ToString() { return Name + "(" + string.Join(", ", Args) + ")"; }
    }

    public static class HostApp
    {
        /// <summary>The entrance answered as onGetEntranceUnityPara: scene type, prefabs type, value id. SceneType -1: no entrance (null).</summary>
        public static int SceneType, PrefabsType, ValueId;
        /// <summary>What the host opened for entrance 1 (a video id) and 2 (a scenery spot id); sent at the scene's onSceneCreate.</summary>
        public static int OpenVideoId, OpenSpotId;
        /// <summary>The network type getAPN answers (NetWorkState codes); set it with SetApn.</summary>
        public static int Apn { get; private set; }
        /// <summary>What the activity's onSceneCreate returns (2: landscape right).</summary>
        public static int Orientation;
        /// <summary>The saved play quality level (setPlayQuality / getPlayQuality).</summary>
        public static int PlayQuality;
        /// <summary>Images fail: getImage gives an empty path, getNativeImage -1.</summary>
        public static bool FailImages;

        public static Content Content { get; private set; }
        /// <summary>The host's cache folder (images, the spot audio).</summary>
        public static readonly string CacheFolder = Path.Combine(Path.GetTempPath(), "caltetra-host");

        public static readonly List<HostCall> Requests = new List<HostCall>(), Beacons = new List<HostCall>();
        /// <summary>reportUserEvent: {eventType, resId}.</summary>
        public static readonly List<int[]> UserEvents = new List<int[]>();
        /// <summary>setPlayRecord: {video id, progress, quality}.</summary>
        public static readonly List<int[]> PlayRecords = new List<int[]>();
        /// <summary>jumpEntranceToAndroidPara (sendUnityStatus) payloads: BackToAppInfo JSON.</summary>
        public static readonly List<string> UnityStatus = new List<string>();
        /// <summary>Likes given per video or spot id.</summary>
        public static readonly Dictionary<int, int> Likes = new Dictionary<int, int>();
        /// <summary>The media item sent last (JSON), and its video id.</summary>
        public static string MediaItem { get; private set; }
        public static int CurrentVideoId { get; private set; }
        /// <summary>The video player the code created last.</summary>
        public static UnityVideoPlayer VideoPlayer { get; internal set; }
        /// <summary>The tracked controller's raw data (getRawData): masks as float bits, axes (x &lt; 0: none), velocity, position, rotation.</summary>
        public static readonly float[] ControllerData = new float[19];

        internal static readonly object Gate = new object();
        internal static AndroidJavaProxy Listener;
        internal static bool OpenPending;
        static readonly Android2UnityProxy proxy = new Android2UnityProxy();
        static readonly UnityPlayer unityPlayer = new UnityPlayer();
        static readonly ZionThirdPartyControllerManager controllers = new ZionThirdPartyControllerManager();
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Thread worker;
        static int pending, textureIds = 1000;
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        static HostApp() { ResetState(); }

        /// <summary>Registers the host's Java classes; safe to call again.</summary>
        public static void Install()
        {
            UnityEngine.StandIn.Java.RegisterClass("com.tencent.qvrplay.unity.Android2UnityProxy", proxy);
            UnityEngine.StandIn.Java.RegisterClass("com.unity3d.player.UnityPlayer", unityPlayer);
            UnityEngine.StandIn.Java.RegisterClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS, new BeaconActionUtil());
            UnityEngine.StandIn.Java.RegisterClass(Unity2AndroidConstant.ANDROID_MEDIA_UTILS, new VideoMediaUtil());
            UnityEngine.StandIn.Java.RegisterClass("com.tencent.qbvr.porting.input.ZionThirdPartyControllerManager", controllers);
            UnityEngine.StandIn.Java.RegisterClass(AndroidVideoPlayer.JAVA_PLAYER_CLASS, new UnityVideoPlayer.JavaClass());
        }

        /// <summary>
        /// Waits for the host's pending replies, then clears what it recorded and its state: entrance 0 0 0,
        /// Wi-Fi, content reloaded, likes, paging cursors, images ok. The Java-side objects, the registered
        /// listener and the activity's input callbacks stay (the code keeps them for the process); the
        /// tracked-controller callbacks (made per scene) are dropped.
        /// </summary>
        public static void Reset()
        {
            WaitIdle();
            ResetState();
        }

        static void ResetState()
        {
            lock (Gate)
            {
                Requests.Clear(); Beacons.Clear(); UserEvents.Clear(); PlayRecords.Clear(); UnityStatus.Clear(); Likes.Clear();
            }
            SceneType = PrefabsType = ValueId = 0;
            Content = Content.Load();
            OpenVideoId = Content.videos.Select(v => v.id).FirstOrDefault();
            OpenSpotId = Content.spots.Select(s => s.id).FirstOrDefault();
            Orientation = 0;
            PlayQuality = 1;
            FailImages = false;
            OpenPending = false;
            MediaItem = null;
            CurrentVideoId = 0;
            VideoPlayer = null;
            proxy.Reset();
            lock (controllers.callbacks) controllers.callbacks.Clear();
            lock (ControllerData)
            {
                Array.Clear(ControllerData, 0, ControllerData.Length);
                ControllerData[2] = ControllerData[4] = -1;
                ControllerData[18] = 1;
            }
            Apn = NetWorkState.WIFI_NETWORK;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Directory.CreateDirectory(CacheFolder);
            foreach (Content.Spot s in Content.spots.Where(s => s.audio != null)) WriteWav(Path.Combine(CacheFolder, s.audio));
        }

        /// <summary>Waits (wall clock, at most timeoutMs) until the host's thread has sent every pending reply.</summary>
        public static bool WaitIdle(int timeoutMs = 2000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (Volatile.Read(ref pending) > 0)
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>The number of requests of that Java method name the host got.</summary>
        public static int Calls(string name) { lock (Gate) return Requests.Count(c => c.Name == name); }

        /// <summary>The beacons of that name, in order.</summary>
        public static List<HostCall> BeaconsOf(string name) { lock (Gate) return Beacons.Where(c => c.Name == name).ToList(); }

        /// <summary>The last sendUnityStatus payload, or null.</summary>
        public static BackToAppInfo LastStatus
        {
            get { lock (Gate) return UnityStatus.Count == 0 ? null : JsonConvert.DeserializeObject<BackToAppInfo>(UnityStatus[UnityStatus.Count - 1]); }
        }

        /// <summary>Sets the network type (NetWorkState codes: 1-3 mobile, 4 Wi-Fi, 5 none) and tells the listener as Android would.</summary>
        public static void SetApn(int apn)
        {
            int before = Apn;
            Apn = apn;
            Application.internetReachability = apn == NetWorkState.NO_NETWORK ? NetworkReachability.NotReachable
                : apn == NetWorkState.WIFI_NETWORK ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.ReachableViaCarrierDataNetwork;
            if (before == apn) return;
            if (apn == NetWorkState.NO_NETWORK) Reply("onDisconnected", before);
            else if (before == NetWorkState.NO_NETWORK) Reply("onConnected", apn);
            else Reply("onConnectivityChanged", before, apn);
        }

        // Host-initiated callbacks on the listener (Unity2AndroidListener), sent on the host's thread.
        public static void BackToApp() { Reply("backToApp"); }
        public static void AdjustViewingAngle() { Reply("adjustViewingAngle"); }

        /// <summary>Any listener method by name (e.g. onWebVRExit).</summary>
        public static void Reply(string method, params object[] args)
        {
            AndroidJavaProxy listener = Listener;
            if (listener != null) Post(() => listener.Invoke(method, args));
        }

        /// <summary>Sends onVRVideoMediaItemData with the video's media item ("" for an id the host doesn't hold).</summary>
        public static void SendMediaItem(int videoId)
        {
            Content.Video v = Content.FindVideo(videoId);
            SendMedia(v == null ? null : Content.Media(v, PlayQuality));
        }

        internal static void SendMedia(VideoMediaItem item)
        {
            MediaItem = item == null ? "" : JsonConvert.SerializeObject(item);
            CurrentVideoId = item == null ? 0 : item.mVideoId;
            Reply("onVRVideoMediaItemData", MediaItem);
        }

        /// <summary>Sends onVRPanoramaDetailDataLoaded with the spot's detail ("" for an id the host doesn't hold).</summary>
        public static void SendPanoramaDetail(int spotId)
        {
            Content.Spot s = Content.FindSpot(spotId);
            Reply("onVRPanoramaDetailDataLoaded", s == null ? "" : Content.Hex(Content.ToDetail(s, CacheFolder)));
        }

        /// <summary>After an entrance of the video (1) or picture (2) player: the item the host opened, once the scene is created.</summary>
        internal static void SendOpened()
        {
            if (!OpenPending) return;
            OpenPending = false;
            if (SceneType == 1) SendMediaItem(OpenVideoId);
            else SendPanoramaDetail(OpenSpotId);
        }

        // Controller input, called synchronously: the activity's input callbacks (key codes: DpadUp 0,
        // DpadDown 1, DpadLeft 2, DpadRight 3, Enter 4, Back 5, System 6, Menu 7, Grip 8, Trigger 9).
        public static void PressKey(int code) { Input("onButtonDown", code); }
        public static void ReleaseKey(int code) { Input("onButtonUp", code); }

        /// <summary>Any input callback method by name: onTouchDown/onTouchUp(int), onAxis(int, float, float), ...</summary>
        public static void Input(string method, params object[] args)
        {
            foreach (AndroidJavaProxy p in Snapshot(unityPlayer.currentActivity.inputCallbacks)) p.Invoke(method, args);
        }

        /// <summary>Tells each tracked-controller callback a controller is attached.</summary>
        public static void AttachController(string name = "controller") { foreach (AndroidJavaProxy p in Snapshot(controllers.callbacks)) p.Invoke("onInputDeviceAttached", new object[] { name }); }

        /// <summary>The tracked controller's pose (as getRawData carries it: rotation x and y negated).</summary>
        public static void SetControllerPose(Vector3 position, Quaternion rotation)
        {
            lock (ControllerData)
            {
                ControllerData[12] = position.x; ControllerData[13] = position.y; ControllerData[14] = position.z;
                ControllerData[15] = -rotation.x; ControllerData[16] = -rotation.y; ControllerData[17] = rotation.z; ControllerData[18] = rotation.w;
            }
        }

        /// <summary>The tracked controller's pressed and touched masks (ZionController.Button bits).</summary>
        public static void SetControllerButtons(uint pressed, uint touched = 0)
        {
            lock (ControllerData)
            {
                ControllerData[0] = BitConverter.ToSingle(BitConverter.GetBytes(pressed), 0);
                ControllerData[1] = BitConverter.ToSingle(BitConverter.GetBytes(touched), 0);
            }
        }

        internal static int LikesOf(int id) { lock (Gate) return Likes.TryGetValue(id, out int n) ? n : 0; }

        internal static int NewTextureId() { return Interlocked.Increment(ref textureIds); }

        internal static void Record(List<HostCall> list, string name, params object[] args)
        {
            lock (Gate) list.Add(new HostCall { Name = name, Args = args ?? new object[0] });
        }

        /// <summary>Runs the work on the host's thread, as Java replies would.</summary>
        internal static void Post(Action action)
        {
            lock (queue)
            {
                if (worker == null) (worker = new Thread(Work) { IsBackground = true, Name = "host" }).Start();
            }
            Interlocked.Increment(ref pending);
            queue.Add(action);
        }

        static void Work()
        {
            foreach (Action action in queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception e) { Debug.LogError("host thread: " + e); }
                finally { Interlocked.Decrement(ref pending); }
            }
        }

        /// <summary>Writes the blank PNG the host caches for an image url; returns its path.</summary>
        internal static string WriteImage(string url)
        {
            string folder = Path.Combine(CacheFolder, "images");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, string.Concat((url ?? "").Select(c => char.IsLetterOrDigit(c) ? c : '_')) + ".png");
            try { if (!File.Exists(path)) File.WriteAllBytes(path, Png); }
            catch (IOException) { } // written at the same time by another run
            return path;
        }

        /// <summary>One second of 8 kHz 16-bit mono silence.</summary>
        static void WriteWav(string path)
        {
            if (File.Exists(path)) return;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + 16000); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(16000); w.Write(new byte[16000]);
            }
        }

        static List<AndroidJavaProxy> Snapshot(List<AndroidJavaProxy> list) { lock (list) return list.ToList(); }
    }
}
