/// <summary>
/// Presenter for paged data: load, fetch a page, count pages, and report a page's exposure.
/// </summary>
public interface IPagePresenter : IPresenter
{
    void LoadData();
    void GetPageAt(int pageNum);
    int PageCount();
    //该页在用户屏幕范围内
    void OnPageExposure(int pageNum);
}
