/*
 * Tab listener that shows the page matching the selected tab and forwards pause and resume to the
 * page currently shown. On resume it registers again as the tab layout's listener. If no page has
 * been selected yet, it applies the stored default selection through the layout. When the page
 * named ClassificationPanel is hidden or shown, the optional title panel is hidden or shown with
 * it.
 */
using UnityEngine;
using System.Linq;

    public class PageTabResponder : ContextMono,ITabSelectListener
    {
        public TabLayout tabLayout;
        public GameObject[] pages;

        private int mSelectedIndex = -1;

	public GameObject TitlePanel;
	private int mDefaultSelect = -1;

        private void Start()
        {
            tabLayout.SetListener(this);
        }

        public override void OnResume()
        {
            base.OnResume();
            tabLayout.SetListener(this);
            // Each page that pause or resume is forwarded to must carry a ContextMono component.
            if (mSelectedIndex >= 0 && mSelectedIndex < pages.Count())
                pages[mSelectedIndex].GetComponent<ContextMono>().OnResume();
            else if (mDefaultSelect >= 0 && mDefaultSelect < pages.Count())
            {
                // Reached only when no valid page is selected yet, so an existing choice is never
                // replaced by the default.
                tabLayout.SetSelect(mDefaultSelect);
            }
        }
        public override void OnPause()
        {
            base.OnPause();
            if (mSelectedIndex >= 0 && mSelectedIndex < pages.Count())
                pages[mSelectedIndex].GetComponent<ContextMono>().OnPause();
        }


        #region ITabSelectListener implementation
        public void OnTabSelected(int index)
        {
            Logger.Log(this + " selected is " + index);

            if (mSelectedIndex == index)
            {
                return;
            }
            if(mSelectedIndex>=0&&mSelectedIndex<pages.Count()) {
                pages[mSelectedIndex].SetActive (false);
                Logger.Log ("set activit false pages[mSelectedIndex] = " + pages[mSelectedIndex].name + " mSelectedIndex=" + mSelectedIndex);
                // The match is on the exact GameObject name, so renaming that panel stops the
                // title panel toggle.
                if ("ClassificationPanel".Equals (pages[mSelectedIndex].name) && TitlePanel != null) {
                    Logger.Log ("PageTabResponder Classification is false");
                    TitlePanel.SetActive (false);
                }
            }

        mSelectedIndex = index;
            if (mSelectedIndex < pages.Count()) {
                pages[mSelectedIndex].SetActive (true);
                Logger.Log ("set activit true pages[mSelectedIndex] = " + pages[mSelectedIndex].name + " mSelectedIndex=" + mSelectedIndex);
                if ("ClassificationPanel".Equals (pages[mSelectedIndex].name) && TitlePanel != null) {
                    Logger.Log ("PageTabResponder Classification is true");
                    TitlePanel.SetActive (true);
                }
            }

        }

		/// <summary>
		/// The index is also kept here so that OnResume can apply it later.
		/// </summary>
		public void SetDefaultSelect (int index) {
			mDefaultSelect = index;
			tabLayout.SetDefaultSelect(mDefaultSelect);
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
        #endregion
    }
