/*
 * Pairs a presenter that loads categories with a view that receives the resulting VRCategoryInfo
 * list.
 */
using System.Collections.Generic;
using caltetra;

namespace CategoriesContract
{

    public interface Presenter : IPresenter
    {
        void LoadData();
    }

    public interface View : IView<Presenter>
    {
        void OnDataLoaded(List<VRCategoryInfo> datas);
    }
}
