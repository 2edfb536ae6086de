/*
 * Keeps one lazily created FenrelorVR object that picks a VR type from the platform and hands out
 * camera, tracker, settings, behaviour and controller objects for that type. The first read of
 * instance constructs the object, which detects the type and makes two eye transforms, then stores
 * it and runs Setup. Setup builds a settings object through the same factories and then disposes
 * it. Setting enabled to false disposes the object, which only clears the stored reference, so a
 * later read while enabled builds a fresh one.
 */
using System;
using UnityEngine;

namespace Fenrelor {
    public class FenrelorVR : IDisposable {

        /// <summary>
        /// The device a "device_connected" event is about; receivers unbox it as its uint device
        /// index.
        /// </summary>
        public enum EDeviceType : uint {
            Controller = Constants.indexRight,
        }

        private static FenrelorVR _instance;

        #region variables
        public FenrelorTransform[] eyes { get; set; }

        /// <summary>
        /// Render scene content manually.
        /// </summary>
        public bool renderManually;

        /// <summary>
        /// Render scene in monoscopic?
        /// </summary>
        public bool monoscopic;

        /// <summary>
        /// Content scene width/height.
        /// </summary>
        public float sceneWidth;
        public float sceneHeight;
        public float aspect;
        public float fieldOfView;

        public EVRType vrType { get; private set; }

        /// <summary>
        /// Switching native support on also turns renderManually off; switching it off leaves
        /// renderManually unchanged.
        /// </summary>
        public bool useNativeVRSupport {
            get { return _useNativeVRSupport; }
            set {
                _useNativeVRSupport = value;
                if (_useNativeVRSupport) renderManually = false;
            }
        }
        #endregion variables

        public bool supportTrackedController = true;
        private bool _useNativeVRSupport;

        /// <summary>
        /// Starts true, so the first read of instance creates the object; once false, instance
        /// returns null until it is set back to true.
        /// </summary>
        private static bool _enabled = true;

        private FenrelorVR() {
            vrType = DetectVRType();

            eyes = new FenrelorTransform[] { new FenrelorTransform(), new FenrelorTransform() };
        }

        #region Public 方法

        public static FenrelorVR instance {
            get {
                if (!enabled) {
                    return null;
                }

                // _instance is assigned before Setup runs because Setup calls CreateSettings,
                // which reads instance; with the field already set, that read returns this object
                // instead of creating another.
                if (_instance == null) {
                    _instance = CreateInstance();

                    // Fail to setup VR
                    if (_instance == null) {
                        _enabled = false;
                    } else {
                        _instance.Setup();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Unlike instance, this never creates the object; it is true only between the first read
        /// of instance and the next Dispose.
        /// </summary>
        public static bool active {
            get {
                return _instance != null;
            }
        }

        public static bool enabled {
            get {
                return _enabled;
            }
            set {
                _enabled = value;

                if (!_enabled) {
                    SafeDispose();
                }
            }
        }

        private static FenrelorVR CreateInstance() {
            return new FenrelorVR();
        }

        ~FenrelorVR() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Whether called from Dispose or the finalizer, the only effect is clearing the static
        /// reference.
        /// </summary>
        void Dispose(bool disposing) {
            _instance = null;
        }

        public static void SafeDispose() {
            if (_instance != null) {
                _instance.Dispose();
            }
        }

        #region 创建VR组件
        /// <summary>
        /// Each factory reads instance, so it needs enabled to be true; otherwise instance is null
        /// and reading vrType throws a NullReferenceException. Generic gets the Generic subclass,
        /// while GearVR or None fall to the base class.
        /// </summary>
        public static ZionCameraBase CreateCamera() {
            ZionCameraBase cam = null;
            switch(instance.vrType) {
                case EVRType.Generic:
                    cam = new ZionCameraGeneric();
                    break;
                default:
                    cam = new ZionCameraBase();
                    break;
            }

            return cam;
        }

        public static FenrelorTrackerBase CreateTracker() {
            FenrelorTrackerBase tracker = null;
            switch (instance.vrType) {
                case EVRType.Generic:
                    tracker = new ZionTrackerGeneric();
                    break;
                default:
                    tracker = new FenrelorTrackerBase();
                    break;
            }

            return tracker;
        }

        public static FenrelorSettingsBase CreateSettings() {
            FenrelorSettingsBase setting = null;
            switch (instance.vrType) {
                case EVRType.Generic:
                    setting = new ZionSettingsGeneric();
                    break;
                default:
                    setting = new FenrelorSettingsBase();
                    break;
            }

            return setting;
        }

        /// <summary>
        /// Unlike the other factories there is no base fallback: any type other than Generic yields
        /// null.
        /// </summary>
        public static ZionMonoBehaviour CreateMonoBehaviour() {
            ZionMonoBehaviour mono = null;
            switch (instance.vrType) {
                case EVRType.Generic:
                    mono = new ZionMonoBehaviourGeneric();
                    break;
                default:
                    break;
            }

            return mono;
        }

        public static FenrelorTrackedControllerBase CreateTrackedController() {
            FenrelorTrackedControllerBase ctrl = null;
            switch (instance.vrType) {
                case EVRType.Generic:
                    ctrl = new ZionTrackedControllerGeneric();
                    break;
                default:
                    ctrl = new FenrelorTrackedControllerBase();
                    break;
            }

            return ctrl;
        }
        #endregion
        #endregion

        #region Private 方法
        private EVRType DetectVRType() {
            EVRType vrType = EVRType.None;

            // On Android the type comes from the int field mGlassType of the current activity: 1
            // maps to GearVR, while 0 and any other value, such as 2, map to Generic.
            if (Application.platform == RuntimePlatform.Android) {
                AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                int glassesType = activity.Get<int>("mGlassType");
                switch (glassesType) {
                    case 0:
                    default:
                        vrType = EVRType.Generic;
                        break;
                    case 1:
                        vrType = EVRType.GearVR;
                        break;
                }
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                vrType = EVRType.Generic;
            } else {
                // On any platform besides Android and iPhone, such as the editor, the type stays
                // None, so the factories hand back base classes and CreateMonoBehaviour returns
                // null.
                Debug.LogError("This plugin only supports Android platform!");
            }


            return vrType;
        }

        private void Setup() {
            // The using block disposes the settings object right after its Setup returns.
            using (FenrelorSettingsBase setting = FenrelorVR.CreateSettings()) {
                setting.Setup();
            }
        }
        #endregion
    }
}
