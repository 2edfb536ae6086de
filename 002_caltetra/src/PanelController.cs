/*
 * Runs a floating player control bar made of a trigger button, a back button, an optional locker
 * and a content panel. The bar and the content each fade through one reusable DOTween sequence,
 * which is built on first use and never killed. Playing a sequence forward fades in, and playing
 * it backward fades out. Its OnStepComplete callback activates or deactivates the object according
 * to the direction it just finished. A delayed hide runs as a 3 second coroutine held in
 * mHidePanelCoroutine, which ShowPanel, CanelHidePanelCoroutine and OnDestroy stop. mCurLockState
 * is switched by the locker click, and while locked it blocks both HidePanelNow and the opening of
 * content.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using System.Linq;
using Newtonsoft.Json;
using caltetra;

public class PanelController : MonoBehaviour
{
    public GameObject mPanelTrigger;
    public GameObject mBackButton;
    public GameObject mPanelLocker;
    public GameObject mPanelContent;
    public Sprite mPanelTriggerShowSprite;
    public Sprite mPanelTriggerHideSprite;
    public Sprite mPanelLockInitSprite;
    public Sprite mPanelLockedSprite;
    public Sprite mPanelUnlockedSprite;

    /// <summary>
    /// Hover and fade sequences are built with auto-kill off, so each one can be played forward and
    /// backward any number of times.
    /// </summary>
    private Sequence mPanelTriggerHoverAnim;
    private Sequence mPanelControllerAnim;
    private IEnumerator mHidePanelCoroutine;
    private Sequence mBackButtonHoverAnim;
    private Sequence mPanelLockerHoverAnim;
    private Sequence mPanelContentAnim;
    private bool mIsCompleted;

    private const int LOCKED_STATE_UNLOCKED = 1;
    private const int LOCKED_STATE_LOCKED = 2;
    private int mCurLockState = LOCKED_STATE_UNLOCKED;

    private bool mIsReallyUnLocked = false;
    private float mLockerInitPositionX = 0;

    public void InitPanelController(int type)
    {
        Logger.Log("<PlayerPanel>PanelController InitPanelController type:" + type);
        // shift is half the horizontal gap between the trigger and the back button. For example, a
        // trigger at x=-100 and a back button at x=100 give a shift of 100. Type 0 shows the
        // locker and moves all three controls right by shift, and any other type moves them back
        // and hides the locker. The activeSelf checks keep the shift from being applied twice.
        var shift = (mBackButton.transform.localPosition.x - mPanelTrigger.transform.localPosition.x) / 2;
        if (type == 0)
        {
            if (!mPanelLocker.activeSelf)
            {
                mPanelLocker.transform.localPosition += new Vector3(shift, 0, 0);
                mPanelTrigger.transform.localPosition += new Vector3(shift, 0, 0);
                mBackButton.transform.localPosition += new Vector3(shift, 0, 0);
                mPanelLocker.SetActive(true);
                // Recorded after the shift, so the unlock branch of OnPointerClickForPanelLocker
                // can put the locker back at this x.
                mLockerInitPositionX = mPanelLocker.transform.localPosition.x;
            }
        }
        else
        {
            if (mPanelLocker.activeSelf)
            {
                mPanelLocker.transform.localPosition -= new Vector3(shift, 0, 0);
                mPanelTrigger.transform.localPosition -= new Vector3(shift, 0, 0);
                mBackButton.transform.localPosition -= new Vector3(shift, 0, 0);
                mPanelLocker.SetActive(false);
            }
        }
        // Both hover sequences capture their target point when built, so they are rebuilt after
        // the buttons have moved.
        initHoverAnim();
    }

    void OnDisable()
    {
        // Rewinds any hover lift, so the buttons are not left raised and scaled while the bar is
        // disabled.
        if (mPanelTriggerHoverAnim != null)
        {
            mPanelTriggerHoverAnim.PlayBackwards();
        }

        if (mBackButtonHoverAnim != null)
        {
            mBackButtonHoverAnim.PlayBackwards();
        }
    }

    public void OnPointerEnterForPanelTriggerBtn()
    {
        // Built on first hover if InitPanelController has not built it yet.
        if (mPanelTriggerHoverAnim == null)
        {
            InitTriggerHoverAnim();
        }
        mPanelTriggerHoverAnim.PlayForward();
    }

    public void OnPointerExitForPanelTriggerBtn()
    {
        mPanelTriggerHoverAnim.PlayBackwards();
    }

    public void OnPointerClickForPanelTriggerBtn()
    {
        Logger.Log("<playerpanel>PanelControllerOnPointerClickForPanelTriggerBtn");
        // The content fade is built on the first click and shared with ShowPanel, which builds an
        // identical one if it runs first. It tweens the content CanvasGroup alpha from 0 to 1 over
        // 0.2 seconds.
        if (mPanelContentAnim == null)
        {
            mPanelContentAnim = DOTween.Sequence();
            mPanelContentAnim.SetAutoKill(false);
            mPanelContentAnim.Append(DOTween.To(() =>
            {
                return 0f;
            }, a =>
            {
                mPanelContent.GetComponent<CanvasGroup>().alpha = a;
            }, 1f, 0.2f));

            // Fires when either end is reached. A backward run ends with the content inactive and
            // the hide sprite on the trigger, and a forward run ends with the content active and
            // the show sprite.
            mPanelContentAnim.OnStepComplete(() =>
            {
                Logger.Log("<playerpanel>PanelController mPanelTriggerClickAnim.OnStepComplete:" + !mPanelContentAnim.IsBackwards());
                if (mPanelContentAnim.IsBackwards())
                {
                    mPanelContent.SetActive(false);
                    mPanelTrigger.GetComponent<Image>().sprite = mPanelTriggerHideSprite;
                }
                else
                {
                    mPanelContent.SetActive(true);
                    mPanelTrigger.GetComponent<Image>().sprite = mPanelTriggerShowSprite;

                }
            });
        }
        // The content's active state changes only when a fade ends, so a click during a fade keeps
        // the fade going in the same direction.
        var shoudActive = !mPanelContent.activeSelf;
        Logger.Log("shoudActive:" + shoudActive);
        if (shoudActive)
        {
            // Closes the content's pop panel before the content fades in.
            mPanelContent.GetComponent<PanelContent>().HidePopPanel();
            mPanelContentAnim.PlayForward();
        }
        else
        {
            mPanelContentAnim.PlayBackwards();
        }
    }

    /// <summary>
    /// Cancels a pending hide, fades the bar in when inactive or fading out, and opens the content
    /// only when not locked and showContent is set.
    /// </summary>
    public void ShowPanel(bool showContent)
    {
        Logger.Log("<playerpanel>PanelController ShowPanel:" + showContent);

        if (mHidePanelCoroutine != null)
        {
            // Stops a pending delayed hide, so it cannot fire after the bar has been shown.
            StopCoroutine(mHidePanelCoroutine);
        }
        if (!this.gameObject.activeSelf)
        {
            // Resets the trigger's z rotation and sprite, so the bar reappears in its collapsed
            // look.
            var euler = mPanelTrigger.transform.eulerAngles;
            euler.z = 0;
            mPanelTrigger.transform.eulerAngles = euler;
            mPanelTrigger.GetComponent<Image>().sprite = mPanelTriggerHideSprite;
            mPanelContent.GetComponent<PanelContent>().HidePopPanel();

            this.gameObject.SetActive(true);
            if (mPanelControllerAnim == null)
            {
                // Tweens the bar's own CanvasGroup alpha from 0 to 1 over 0.2 seconds.
                mPanelControllerAnim = DOTween.Sequence();
                mPanelControllerAnim.SetAutoKill(false);
                mPanelControllerAnim.Append(DOTween.To(() =>
                {
                    return 0f;
                }, a =>
                {
                    this.gameObject.GetComponent<CanvasGroup>().alpha = a;
                }, 1f, 0.2f));

                mPanelControllerAnim.OnStepComplete(() =>
                {
                    Logger.Log("mPanelControllerAnim.OnStepComplete:" + !mPanelControllerAnim.IsBackwards());
                    // Finishing a backward run deactivates the bar, which is how HidePanelNow
                    // finally hides it.
                    if (mPanelControllerAnim.IsBackwards())
                    {
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.gameObject.SetActive(true);
                    }
                });
            }
            mPanelControllerAnim.PlayForward();
        }
        else if (mPanelControllerAnim.IsBackwards())
        {
            // The bar is still fading out: the hide is turned back, with the content it was fading.
            mPanelControllerAnim.PlayForward();
            if (mPanelContent.activeSelf)
            {
                mPanelContentAnim.PlayForward();
            }
        }

        // Content opens only when the bar is unlocked, showContent is set and the content is not
        // already active. The content is activated before the fade, so the alpha tween is visible
        // from the start.
        if (mCurLockState != LOCKED_STATE_LOCKED && showContent && !mPanelContent.activeSelf)
        {
            mPanelContent.SetActive(true);
            // The same construction as in the trigger click handler, so whichever method runs
            // first creates the shared sequence.
            if (mPanelContentAnim == null)
            {
                mPanelContentAnim = DOTween.Sequence();
                mPanelContentAnim.SetAutoKill(false);
                mPanelContentAnim.Append(DOTween.To(() =>
                {
                    return 0f;
                }, a =>
                {
                    mPanelContent.GetComponent<CanvasGroup>().alpha = a;
                }, 1f, 0.2f));

                mPanelContentAnim.OnStepComplete(() =>
                {
                    Logger.Log("<playerpanel>PanelController mPanelTriggerClickAnim.OnStepComplete:" + !mPanelContentAnim.IsBackwards());
                    if (mPanelContentAnim.IsBackwards())
                    {
                        mPanelContent.SetActive(false);
                        mPanelTrigger.GetComponent<Image>().sprite = mPanelTriggerHideSprite;
                    }
                    else
                    {
                        mPanelContent.SetActive(true);
                        mPanelTrigger.GetComponent<Image>().sprite = mPanelTriggerShowSprite;

                    }
                });
            }
            mPanelContentAnim.PlayForward();
        }
    }

    /// <summary>
    /// Each call stops the pending hide before it starts its own, so ShowPanel or
    /// CanelHidePanelCoroutine can stop the one that runs.
    /// </summary>
    public void HidePanelDelayed()
    {
        Logger.Log("<playerpanel>PanelController HidePanelDelayed");
        CanelHidePanelCoroutine();
        // StopCoroutine needs the same IEnumerator instance that was started, so it is kept in the
        // field.
        mHidePanelCoroutine = HidePanelCoroutine();
        StartCoroutine(mHidePanelCoroutine);
    }

    public void CanelHidePanelCoroutine()
    {
        if (mHidePanelCoroutine != null)
        {
            Logger.Log("<PlayerPanel>CanelHidePanelCoroutine");
            StopCoroutine(mHidePanelCoroutine);
        }
    }

    IEnumerator HidePanelCoroutine()
    {
        // WaitForSeconds counts scaled time, so the delay follows Time.timeScale.
        yield return new WaitForSeconds(3);
        HidePanelNow();
    }

    public void HidePanelNow()
    {
        // Nothing hides while playback is marked completed or the bar is locked. Otherwise the bar
        // fades out, and the content fades out with it if it is open.
        if (!mIsCompleted && mCurLockState != LOCKED_STATE_LOCKED)
        {
            Logger.Log("<playerpanel>HidePanelNow");
            mPanelControllerAnim.PlayBackwards();
            if (mPanelContent.activeSelf)
            {
                mPanelContentAnim.PlayBackwards();
            }
        }
    }

    public void SetIsPlayCompleted(bool isCompleted)
    {
        // Read by HidePanelNow to keep the bar on screen after playback completes.
        mIsCompleted = isCompleted;

    }

    public void OnPointerEnterForBackBtn()
    {
        if (mBackButtonHoverAnim == null)
        {
            InitBackHoverAnim();
        }
        mBackButtonHoverAnim.PlayForward();
    }

    public void OnPointerExitForBackBtn()
    {
        mBackButtonHoverAnim.PlayBackwards();

    }

    public void OnPointerClickForBackBtn()
    {
        SceneController.Instance.BackToMainContent("VRVideoPlayer");
    }

    public void initHoverAnim()
    {
        InitBackHoverAnim();
        InitTriggerHoverAnim();
    }

    private void InitBackHoverAnim()
    {
        mBackButtonHoverAnim = DOTween.Sequence();
        mBackButtonHoverAnim.SetAutoKill(false);
        // The lift target is 0.1 world units against the button's forward axis, converted into the
        // parent's local space because DOLocalMove works in local coordinates. For example, a
        // button at world (0,0,2) facing +z lifts to world (0,0,1.9).
        var targetP = mBackButton.transform.parent.InverseTransformPoint(mBackButton.transform.position + mBackButton.transform.forward * -0.1f);

        mBackButtonHoverAnim.Append(mBackButton.transform.DOLocalMove(targetP, 0.2f));
        mBackButtonHoverAnim.Join(mBackButton.transform.DOScale(Vector3.one * 1.1f, 0.2f));
        // Sets the new sequence to play backward, so it does not start forward on its own and
        // stays at rest until the first PlayForward.
        mBackButtonHoverAnim.PlayBackwards();
    }

    private void InitTriggerHoverAnim()
    {
        mPanelTriggerHoverAnim = DOTween.Sequence();
        mPanelTriggerHoverAnim.SetAutoKill(false);
        var targetP = mPanelTrigger.transform.parent.InverseTransformPoint(mPanelTrigger.transform.position + mPanelTrigger.transform.forward * -0.1f);

        mPanelTriggerHoverAnim.Append(mPanelTrigger.transform.DOLocalMove(targetP, 0.2f));
        mPanelTriggerHoverAnim.Join(mPanelTrigger.transform.DOScale(Vector3.one * 1.1f, 0.2f));
        mPanelTriggerHoverAnim.PlayBackwards();
    }


    /// <summary>
    /// Built only on the first locker hover and not set to play backward, since the enter handler
    /// plays it forward right away.
    /// </summary>
    private void InitLockerHoverAnim()
    {
        mPanelLockerHoverAnim = DOTween.Sequence();
        mPanelLockerHoverAnim.SetAutoKill(false);
        var targetP = mPanelLocker.transform.parent.InverseTransformPoint(mPanelLocker.transform.position + mPanelLocker.transform.forward * -0.1f);

        mPanelLockerHoverAnim.Append(mPanelLocker.transform.DOLocalMove(targetP, 0.2f));
        mPanelLockerHoverAnim.Join(mPanelLocker.transform.DOScale(Vector3.one * 1.1f, 0.2f));
    }

    public void OnDestroy()
    {
        if (mHidePanelCoroutine != null)
        {
            StopCoroutine(mHidePanelCoroutine);
        }
    }

    /// <summary>
    /// Locking calls LockCinemaMode and hides the trigger, the back button and the content. It
    /// keeps the bar active, so the locker stays reachable while everything else is gone.
    /// </summary>
    public void OnPointerClickForPanelLocker()
    {
        Logger.Log("<playerpanel>OnPointerClickForPanelLocker  mCurLockState:" + mCurLockState);
        if (mCurLockState == LOCKED_STATE_UNLOCKED)
        {
            VRVideoPlayerPanel.Instance.LockCinemaMode();

            mCurLockState = LOCKED_STATE_LOCKED;
            mPanelTrigger.SetActive(false);
            mBackButton.SetActive(false);
            // Moves the locker to x=0 and 30 units down. For example, a locker at (120,0) moves to
            // (0,-30).
            mPanelLocker.transform.localPosition += new Vector3(-mPanelLocker.transform.localPosition.x, -30, 0);
            mPanelLocker.GetComponent<Image>().sprite = mPanelLockedSprite;
            mPanelContent.SetActive(false);
            gameObject.SetActive(true);
        }
        else if (mCurLockState == LOCKED_STATE_LOCKED)
        {
            // The flag stops OnPointerExitForPanelLocker from restoring the locked sprite until
            // the next locked hover clears it.
            mIsReallyUnLocked = true;
            VRVideoPlayerPanel.Instance.UnlockCinemaMode();

            mCurLockState = LOCKED_STATE_UNLOCKED;
            mPanelTrigger.SetActive(true);
            mBackButton.SetActive(true);

            // Undoes the lock move: x returns to mLockerInitPositionX and y rises 30. For example,
            // (0,-30) with a start x of 120 returns to (120,0).
            mPanelLocker.transform.localPosition += new Vector3(-mPanelLocker.transform.localPosition.x + mLockerInitPositionX, 30, 0);
            mPanelLocker.GetComponent<Image>().sprite = mPanelLockInitSprite;
            // Unlocking reopens the bar and its content at once.
            ShowPanel(true);
        }
    }

    public void OnPointerEnterForPanelLocker()
    {
        // While locked, a hover shows the unlocked sprite as a preview and clears
        // mIsReallyUnLocked. While unlocked, a hover plays the lift.
        if (mCurLockState == LOCKED_STATE_LOCKED)
        {
            mIsReallyUnLocked = false;
            mPanelLocker.GetComponent<Image>().sprite = mPanelUnlockedSprite;
        }
        else
        {
            if (mPanelLockerHoverAnim == null)
            {
                InitLockerHoverAnim();
            }
            mPanelLockerHoverAnim.PlayForward();
        }
    }

    public void OnPointerExitForPanelLocker()
    {
        Logger.Log("OnPointerExitForPanelLocker");
        // The locked sprite comes back only if the hover ended without an unlock click.
        if (mCurLockState == LOCKED_STATE_LOCKED && !mIsReallyUnLocked)
        {
            mPanelLocker.GetComponent<Image>().sprite = mPanelLockedSprite;
        }
        else if (mCurLockState == LOCKED_STATE_UNLOCKED)
        {
            mPanelLockerHoverAnim.PlayBackwards();
        }
    }
}
