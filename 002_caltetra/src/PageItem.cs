/*
 * Base for page item components, with empty show and hide hooks that subclasses may override.
 */
using UnityEngine;

public abstract class PageItem : MonoBehaviour {

    public virtual void OnHide()
    {
	    
    }

    public virtual void OnShow()
    {
	    
    }

}
