using System.Collections.Generic;

public interface IPageView<I> : IView<IPagePresenter>
{
    /// <summary>
    /// pageNum tells the view which requested page these items fill.
    /// </summary>
    void OnGetPage(int pageNum, List<I> items);
}
