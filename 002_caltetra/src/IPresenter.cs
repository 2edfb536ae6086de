/// <summary>
/// Base presenter contract, called when its UI attaches and when it detaches.
/// </summary>
public interface IPresenter
{
    void OnAttachToUI();
    void OnDettachToUI();
}
