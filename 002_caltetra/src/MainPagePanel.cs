/*
 * Shows the main page tabs and translates between entrance types and tab indices. Start feeds jump
 * arguments into SetEntrance, or 0 and 0 when there are none. SetEntrance picks tab 0 to 3,
 * presets the category view for tab 2 and resumes. OnPause records the tab and, for tab 2, the
 * selected category, which GetExitType later turns back into a type and value.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MainPagePanel : UIPanel
{
    public PageTabResponder mMainTabPage;

    public CategoriesView mCategoryView;

    private int mMainTabIndex;
    private caltetra.VRCategoryInfo mSelectedCategory;

    void Start()
    {
        JumpArgs jumpArgs = GetJumpArgs();
        if (jumpArgs != null)
        {
            SetEntrance(jumpArgs.Get<int>("type"), jumpArgs.Get<int>("cate_id"));
        }
        else
        {
            SetEntrance(0, 0);
        }
    }

    public override void OnResume()
    {
        base.OnResume();

        mMainTabPage.OnResume();
    }

    public override void OnPause()
    {
        base.OnPause();

        mMainTabIndex = mMainTabPage.GetSelect();
        // A negative index means no tab is selected; tab 0 is recorded and made the default.
        if (mMainTabIndex < 0)
        {
            mMainTabIndex = 0;
            mMainTabPage.SetDefaultSelect(mMainTabIndex);
        }
        else if (mMainTabIndex == 2)
        {
            // Read before mCategoryView.OnPause runs, while the selection is current.
            mSelectedCategory = mCategoryView.GetSelectedCategory();
            mCategoryView.OnPause();
        }

        mMainTabPage.OnPause();
    }

    public void SetEntrance(int type, int cateId) 
    {
        int defaultSelect = 0;
        // Any type not listed keeps tab 0.
        switch (type) 
        {
            case Unity2AndroidConstant.TYPE_PANEL_MAIN_PAGE:
                defaultSelect = 0;
                break;
            case Unity2AndroidConstant.TYPE_PANEL_TOPIC_PAGE:
                defaultSelect = 1;
                break;
            case Unity2AndroidConstant.TYPE_PANEL_CATEGORY_PAGE:
                defaultSelect = 2;
                mCategoryView.SetDefaultCategory((int)caltetra.CategoryType.CATE_VIDEO, cateId);
                break;
            case Unity2AndroidConstant.TYPE_VR_PANORAMA_CATEGORY:
                defaultSelect = 2;
                mCategoryView.SetDefaultCategory((int)caltetra.CategoryType.CATE_SCENERY_SPOT, -1);
                break;
            case Unity2AndroidConstant.TYPE_PANE_LOCAL_PAGE:
                defaultSelect = 3;
                break;
        }
        mMainTabPage.SetDefaultSelect(defaultSelect);
        OnResume();
    }

    //<summary>方法可以多态的覆盖，返回退出时应该重新换回的types和value值。</summary>
    public override void GetExitType(out int type, out int value)
    {
        // mMainTabIndex is set only in OnPause, so tab 2 here means mSelectedCategory was captured
        // then.
        if (mMainTabIndex == 2)
        {
            if (mSelectedCategory.eType == (int)caltetra.CategoryType.CATE_SCENERY_SPOT)
            {
                type = Unity2AndroidConstant.TYPE_VR_PANORAMA_CATEGORY;
                value = -1;
            }
            else
            {
                type = Unity2AndroidConstant.TYPE_PANEL_CATEGORY_PAGE;
                value = mSelectedCategory.iId;
            }
        }
        else
        {
            // Other tabs return the tab index itself as the type.
            type = mMainTabIndex;
            value = -1;
        }
    }
}
