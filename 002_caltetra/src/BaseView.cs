using UnityEngine;

/// <summary>
/// Base view bound to a presenter.
/// </summary>
public class BaseView<P> : ContextMono, IView<P> where P:IPresenter{

    /// <summary>
    /// The view's presenter.
    /// </summary>
    public P mPresenter;

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    protected virtual void OnEnable()
    {
        // Subclasses override this and call base; TitleClassificationView then calls OnResume,
        // whose default here does nothing.
        Logger.Log("baseView :: OnEnable");
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    protected virtual void OnDisable()
    {
        Logger.Log("baseView :: OnDisable");
    }

    /// <summary>
    /// On Resume;
    /// </summary>
    public override void OnResume()
    { }

    public override void OnPause()
    { }

    public virtual void OnError(int errorCode, string msg)
    { }

    public virtual void ShowLoading()
    { }

    public virtual void HideLoading()
    { }
}
