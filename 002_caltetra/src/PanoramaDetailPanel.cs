/*
 * Panel for one panorama. Start reads "panorama_id" from the jump args, which
 * ContentCanvas.SetEntrance fills, sets up the content view and calls OnResume, which performs the
 * first load. Pause and resume go to the content view, and the back button slides along z on
 * hover.
 */
using DG.Tweening;
using UnityEngine;

public class PanoramaDetailPanel : UIPanel
{
    public PanoramaDetailContentView mContent;
    public GameObject mBackButton;

    private int mPanoramaId;

    private void Start()
    {
        mPanoramaId = GetJumpArgs().Get<int>("panorama_id");
        mContent.gameObject.SetActive(true);
        mContent.Setup(mPanoramaId);

        Logger.Log(this + " id is " + mPanoramaId);
        OnResume();
    }

    public override void OnResume()
    {
        Logger.Log(this + " resume");
        base.OnResume();
        mContent.OnResume();
    }

    public override void OnPause()
    {
        base.OnPause();
        mContent.OnPause();
    }

    public override void GetExitType(out int type, out int value)
    {
        // Returns the same type and id that SetEntrance maps to this panel, so the platform
        // receives what is needed to reopen it.
        type = Unity2AndroidConstant.TYPE_VR_PANORAMA_DETAIL;
        value = mPanoramaId;
    }

    public void BackButtonEnter()
    {
        if (mBackButton != null)
        {
            mBackButton.transform.DOLocalMoveZ(-150, 0.4f);
        }
    }

    public void BackButtonExit()
    {
        if (mBackButton != null)
        {
            mBackButton.transform.DOLocalMoveZ(0, 0.4f);
        }
    }
}
