/// <summary>
/// Base view contract bound to a presenter type, covering error reporting and the loading
/// indicator.
/// </summary>
public interface IView<T> where T : IPresenter
{
    void OnError(int errorCode, string msg);
    void ShowLoading();
    void HideLoading();
}
