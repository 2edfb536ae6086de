/*
 * Keeps one Text label reading current/total. The stored page is zero-based and printed plus one,
 * a total of -1 prints as 0, and hiding clears the text; for example, page 2 of 5 shows 3/5.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageCount : MonoBehaviour
{
    private static PageCount instance;

    private Text mText;
    private bool mShow;
    private int mTotalPage;
    private int mCurrPage;

    public static PageCount Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PageCount>();
            }
            return instance;
        }
    }

    void Awake()
    {
        // mText is fetched here, so ShowPage and SetCurrPage need Awake to have run.
        instance = this;
        mText = GetComponent<Text>();
    }

    public void ShowPage(bool show, int totalPage, int currPage)
    {
        mShow = show;
        mTotalPage = totalPage;
        mCurrPage = currPage;

        UpdateText();
    }

    public void SetCurrPage(int currPage)
    {
        mCurrPage = currPage;
        UpdateText();
    }

    public void UpdateText()
    {
        if (mShow)
        {
            mText.text = (mCurrPage + 1) + "/" + (mTotalPage == -1 ? 0 : mTotalPage);
        }
        else
        {
            mText.text = string.Empty;
        }
    }
}
