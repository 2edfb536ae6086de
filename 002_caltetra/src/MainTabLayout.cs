using UnityEngine.UI;
using UnityEngine;

    /// <summary>
    /// Main Page Tab 父控件
    /// </summary>
    [RequireComponent (typeof(Image))]
    public class MainTabLayout : TabLayout
    {
        // Use this for initialization
        protected override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Both overrides only call TabLayout, so this behaves exactly like it.
        /// </summary>
        protected override void UpdateDirectChildren()
        {
            base.UpdateDirectChildren();
        }
    }
