/// <summary>
/// Presenter base: the attach and detach hooks do nothing unless a presenter overrides them.
/// </summary>
public abstract class BasePresenter : IPresenter
{
    public virtual void OnAttachToUI()
    { }

    public virtual void OnDettachToUI()
    { }
}
