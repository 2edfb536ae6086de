namespace Fenrelor
{
    /// <summary>
    /// Plain class that receives the Unity lifecycle calls ZionRender forwards; each VR type
    /// overrides the ones it needs.
    /// </summary>
    public class ZionMonoBehaviour
    {
        public virtual void OnDisable()
        {
        }

        public virtual void OnApplicationPause(bool pause)
        {
        }

        public virtual void OnApplicationFocus(bool focus)
        {
        }

        public virtual void OnLevelWasLoaded(int level)
        {
        }

        public virtual void OnApplicationQuit()
        {
        }

        public virtual void OnDestroy()
        {
        }
    }
}
