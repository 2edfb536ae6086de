using System.Collections.Generic;
using UnityEngine;

namespace Fenrelor
{
    /// <summary>
    /// Drives the SDK each frame: polls the controllers, sends the tracker's poses as "new_poses"
    /// (args[0] the head, args[1] the left and args[2] the right controller), then sets up each
    /// added ZionCamera for each eye. Also runs the ZionLoom queue and forwards the lifecycle calls
    /// to the VR type's ZionMonoBehaviour. Put one in the scene, or the first use creates one,
    /// kept across scenes.
    /// </summary>
    public class ZionRender : MonoBehaviour
    {
        /// <summary>
        /// The eye the cameras are being set up for.
        /// </summary>
        public static EEyeType eye = EEyeType.Left;

        private static ZionRender _instance;

        private List<ZionCamera> cameras = new List<ZionCamera>();
        private FenrelorTrackerBase tracker;
        private ZionMonoBehaviour mono;
        private FenrelorTransform[] poses = new FenrelorTransform[] { new FenrelorTransform(), new FenrelorTransform(), new FenrelorTransform() };

        /// <summary>
        /// The render component, created when there is none; null while VR is disabled.
        /// </summary>
        public static ZionRender instance
        {
            get
            {
                if (_instance == null && FenrelorVR.instance != null)
                {
                    _instance = FindObjectOfType<ZionRender>();
                    if (_instance == null)
                    {
                        _instance = new GameObject("[ZionRender]").AddComponent<ZionRender>();
                        DontDestroyOnLoad(_instance.gameObject);
                    }
                }
                return _instance;
            }
        }

        public static void Add(ZionCamera vrcam)
        {
            ZionRender render = instance;
            if (render != null && !render.cameras.Contains(vrcam))
            {
                render.cameras.Add(vrcam);
            }
        }

        public static void Remove(ZionCamera vrcam)
        {
            if (_instance != null)
            {
                _instance.cameras.Remove(vrcam);
            }
        }

        void Awake()
        {
            _instance = this;
            tracker = FenrelorVR.CreateTracker();
            mono = FenrelorVR.CreateMonoBehaviour();
            if (GetComponent<ZionLoom>() == null)
            {
                gameObject.AddComponent<ZionLoom>();
            }
        }

        void Update()
        {
            ZionController.Update();
            if (tracker.GetPoses(poses))
            {
                ZionEvent.Send("new_poses", poses);
            }
        }

        void LateUpdate()
        {
            ZionCamera[] current = cameras.ToArray();
            for (int i = 0; i < 2; ++i)
            {
                eye = i == 0 ? EEyeType.Left : EEyeType.Right;
                foreach (ZionCamera vrcam in current)
                {
                    vrcam.SetupForEye(eye);
                    vrcam.SubmitImage(eye);
                }
            }
        }

        void OnDisable()
        {
            if (mono != null) mono.OnDisable();
        }

        void OnApplicationPause(bool pause)
        {
            if (mono != null) mono.OnApplicationPause(pause);
        }

        void OnApplicationFocus(bool focus)
        {
            if (mono != null) mono.OnApplicationFocus(focus);
        }

        void OnLevelWasLoaded(int level)
        {
            if (mono != null) mono.OnLevelWasLoaded(level);
        }

        void OnApplicationQuit()
        {
            if (mono != null) mono.OnApplicationQuit();
        }

        void OnDestroy()
        {
            if (mono != null) mono.OnDestroy();
            if (_instance == this) _instance = null;
        }
    }
}
