using System;

namespace FenrelorGameFramework
{
    /// <summary>
    /// A plain singleton, made on first use through its non-public constructor.
    /// </summary>
    public abstract class QSingleton<T> where T : QSingleton<T>
    {
        private static T sInstance;
        private static readonly object sLock = new object();

        public static T Instance()
        {
            lock (sLock)
            {
                if (sInstance == null)
                {
                    sInstance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return sInstance;
            }
        }
    }
}
