/*
 * Listens to a tab layout and shows the page whose index matches the selected tab, hiding the page
 * shown before. The page array is static, so every instance shares the same pages, and it must be
 * assigned before a tab is selected.
 */
using System.Linq;
using UnityEngine;

    public class ClassificationPageTabResp : MonoBehaviour,ITabSelectListener
    {
        public TabLayout tabLayout;
        public static GameObject[] pages;

        private int mSelectedIndex = -1;

        private void Start()
        {
            tabLayout.SetListener(this);
        }


        #region ITabSelectListener implementation
        public void OnTabSelected(int index)
        {
            // Selecting the tab that is already selected does nothing, so the shown page is not
            // toggled.
            if (mSelectedIndex == index)
            {
                return;
            }
            // The starting value of -1 means no page is hidden on the first selection.
            if(mSelectedIndex>=0&&mSelectedIndex<pages.Count())
                pages[mSelectedIndex].SetActive(false);

        mSelectedIndex = index;
            // An index at or past the page count is still stored and returned by GetSelect, but no
            // page is shown for it.
            if (mSelectedIndex < pages.Count())
                pages[mSelectedIndex].SetActive(true);
        }

        public void SetSelect(int index)
        {
            if (tabLayout != null)
            {
                tabLayout.SetSelect(index);
            }
        }

        public int GetSelect()
        {
            return mSelectedIndex;
        }

        public void SetDefaultSelect(int index)
        {
            if (tabLayout != null)
            {
                tabLayout.SetDefaultSelect(index);
            }
        }

    
        #endregion
    }
