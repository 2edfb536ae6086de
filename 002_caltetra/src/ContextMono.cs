using UnityEngine;

/// <summary>
/// A page or panel that its container resumes when it is shown and pauses when it is left.
/// </summary>
public class ContextMono : MonoBehaviour
{
    public virtual void OnResume()
    { }

    public virtual void OnPause()
    { }
}
