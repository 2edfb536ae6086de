/*
 * Owns the scene's RayInputModule and an InputConfigBase, and turns input on only while at least
 * one GameObject requests it. Callers register through RequireInputActive. The requests live in a
 * HashSet, so repeated requests from one object count once and a single release removes them. On
 * Start and after each change, the module is activated and the pointer shown when the set is
 * non-empty; otherwise the module is deactivated and the pointer hidden. If no config component is
 * attached, one is added according to the platform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VRBrowser
{
    public class InputController : MonoBehaviour
    {
        private static InputController instance;
        public static InputController Instance
        {
            get
            {
                if (instance == null)
                {
                    // Searches the scene when accessed before Awake has assigned the instance.
                    instance = FindObjectOfType(typeof(InputController)) as InputController;
                }
                return instance;
            }
        }

        public Platform mPlatform;

        private RayInputModule mInputModule;
        private InputConfigBase mInputConfig;

        private HashSet<GameObject> mActiveRef = new HashSet<GameObject>();

        void Awake()
        {
            // Assigned here so later lookups skip the scene search.
            instance = this;
            mInputModule = GetComponent<RayInputModule>();
            mInputConfig = this.GetComponent<InputConfigBase>();
            if (mInputConfig == null)
            {
                CreateConfig();
            }
        }

        // Use this for initialization
        void Start()
        {
            CheckActiveRequires();
        }

        public InputConfigBase GetInputConfig()
        {
            if (mInputConfig == null)
            {
                CreateConfig();
            }
            return mInputConfig;
        }

        public RayInputModule GetInputModule()
        {
            return mInputModule;
        }

        public void RequireInputActive(GameObject go, bool active)
        {
            if (active)
            {
                mActiveRef.Add(go);
            }
            else
            {
                mActiveRef.Remove(go);
            }

            CheckActiveRequires();
        }

        private void CreateConfig()
        {
            switch (mPlatform)
            {
                // Xiaomi adds no config here, so mInputConfig stays null on that platform.
                case Platform.Xiaomi:
                    break;
                default:
                    mInputConfig = gameObject.AddComponent<InputConfigGeneric>();
                    Logger.Log("InputController gameObject.name=" + gameObject.name);
                    break;
            }
        }

        private void CheckActiveRequires()
        {
            // Example: two objects request input and one releases; the count of 1 keeps input
            // active, and the second release hides it.
            if (mActiveRef.Count > 0)
            {
                mInputModule.ActivateModule();
                mInputConfig.ShowInputPointer();
            }
            else
            {
                mInputModule.DeactivateModule();
                mInputConfig.HideInputPointer();
            }
        }
    }
}
