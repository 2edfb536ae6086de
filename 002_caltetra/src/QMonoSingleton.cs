using UnityEngine;

namespace FenrelorGameFramework
{
    /// <summary>
    /// A MonoBehaviour singleton: the one in the scene, else one made on a new GameObject.
    /// </summary>
    public abstract class QMonoSingleton<T> : MonoBehaviour where T : QMonoSingleton<T>
    {
        private static T sInstance;

        public static T Instance
        {
            get
            {
                // A destroyed instance compares equal to null, so the next one is looked up again.
                if (sInstance == null)
                {
                    sInstance = FindObjectOfType<T>();
                    if (sInstance == null)
                    {
                        sInstance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return sInstance;
            }
        }
    }
}
