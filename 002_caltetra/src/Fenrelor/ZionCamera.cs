/*
 * Bridges a Unity Camera to a VR backend by forwarding eye setup, render-texture lookup and image
 * submission to one ZionCameraBase. That backend is held in a static field and shared by every
 * instance. Awake moves the component to the end of its GameObject's component list and records
 * whether Unity's built-in VR is enabled. OnEnable creates the shared backend once and sets it up
 * for this GameObject. It registers with ZionRender only when a VR type is chosen and rendering is
 * manual; otherwise the component disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.VR;

namespace Fenrelor
{
    [RequireComponent(typeof(Camera))]
    public class ZionCamera : MonoBehaviour
    {
        private static ZionCameraBase cameraImpl;

        public RenderTexture GetRenderTexture(EEyeType eye, bool hdr)
        {
            return cameraImpl.GetRenderTexture(eye, hdr);
        }

        public void SetupForEye(EEyeType eye)
        {
            cameraImpl.SetupForEye(eye);
        }

        public void SubmitImage(EEyeType eye)
        {
            cameraImpl.SubmitImage(eye);
        }

        void Awake()
        {
            ForceLast();
            FenrelorVR.instance.useNativeVRSupport = VRSettings.enabled;
        }

        /// <summary>
        /// Carries public and [SerializeField] field values from a destroyed copy to its
        /// replacement, keyed by FieldInfo; null means no move is pending.
        /// </summary>
        private static Hashtable values;

        public void ForceLast()
        {
            if (values != null)
            {
                foreach (DictionaryEntry kv in values)
                {
                    var field = kv.Key as FieldInfo;
                    field.SetValue(this, kv.Value);
                }

                values = null;
            }
            else
            {
                // Duplicate ZionCamera components are removed first, so only this one is moved.
                var comps = GetComponents(typeof(Component));
                for (int i = 0; i < comps.Length; ++i)
                {
                    var comp = comps[i] as ZionCamera;
                    if (comp != null && comp != this)
                    {
                        DestroyImmediate(comp);
                    }
                }

                comps = GetComponents(typeof(Component));
                // If another component follows this one, snapshot the fields, destroy this copy
                // and add a new one, which Unity appends last; its ForceLast finds the pending
                // values and restores them.
                if (this != comps[comps.Length - 1])
                {
                    values = new Hashtable();
                    var fields = GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (var field in fields)
                    {
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField), true))
                        {
                            values[field] = field.GetValue(this);
                        }
                    }

                    GameObject thiz = gameObject;
                    DestroyImmediate(this);
                    var newComp = thiz.AddComponent<ZionCamera>();
                    newComp.ForceLast();
                }
            }
        }

        void OnEnable()
        {
            if (FenrelorVR.instance.vrType == EVRType.None)
            {
                enabled = false;
                return;
            }

            if (cameraImpl == null)
            {
                cameraImpl = FenrelorVR.CreateCamera();
            }
            cameraImpl.Setup(gameObject);
            if (!FenrelorVR.instance.renderManually)
            {
                enabled = false;
                return;
            }

            ZionRender.Add(this);
        }

        void OnDisable()
        {
            ZionRender.Remove(this);
        }
    }

    public class ZionCameraBase
    {
		/// <summary>
		/// One viewport per eye: index 0 is the left eye and 1 the right.
		/// </summary>
		public Rect[] viewPort = new Rect[2];

        public virtual void Disable()
        { }

        public virtual void SubmitImage(EEyeType eye)
        { }

        public virtual void Setup(GameObject gameObject)
        {
        }

        public virtual void SetupForEye(EEyeType eye)
        {}

        public virtual bool EarySubmit()
        {
            return false;
        }

        public virtual RenderTexture GetRenderTexture(EEyeType eye, bool hdr)
	    {
            if (FenrelorVR.instance.renderManually)
            {
                Debug.LogError("this method must be implemented for manually render");
            }
            return null;
	    }
    }
}
