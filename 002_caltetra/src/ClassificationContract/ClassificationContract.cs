using UnityEngine;
using System.Collections.Generic;
using caltetra;

/// <summary>
/// Classification contract.
/// </summary>
namespace ClassificationContract
{
    /// <summary>
    /// Classification presenter.
    /// </summary>
    public interface Presenter : IPresenter
    {
        /// <summary>
        /// Loads the data.
        /// </summary>
        void LoadData();
    }

    /// <summary>
    /// Classification views.
    /// </summary>
    public interface View : IView<Presenter>
    {
        /// <summary>
        /// Raises the data loaded event.
        /// </summary>
        /// <param name="datas">Items.</param>
        void OnDataLoaded(List<VRCategoryInfo> datas);
    }
}
