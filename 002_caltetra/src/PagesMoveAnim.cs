using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Moves a page view's three page panels between the previous, current and next slots. The slots
/// are the panels' local positions and scales at InitPages, kept per view (the panels' parent).
/// Moving to next: current goes to the previous slot, next to the current slot, and previous jumps
/// to the next slot; moving to previous is the mirror. The listener runs when the move ends.
/// </summary>
public class PagesMoveAnim
{
    private const float MoveTime = 0.4f;

    private static PagesMoveAnim instance;

    public static PagesMoveAnim Instance
    {
        get
        {
            if (instance == null) instance = new PagesMoveAnim();
            return instance;
        }
    }

    private class Slots
    {
        public Vector3[] positions = new Vector3[3];
        public Vector3[] scales = new Vector3[3];
    }

    private Dictionary<Transform, Slots> mSlots = new Dictionary<Transform, Slots>();
    private Transform mPrev;
    private Transform mCurr;
    private Transform mNext;
    private TweenCallback mOnMovedToNext;
    private TweenCallback mOnMovedToPrev;

    public void InitPages(Transform prev, Transform curr, Transform next)
    {
        Slots slots = new Slots();
        Transform[] pages = { prev, curr, next };
        for (int i = 0; i < 3; i++)
        {
            slots.positions[i] = pages[i].localPosition;
            slots.scales[i] = pages[i].localScale;
        }
        mSlots[curr.parent] = slots;
    }

    public void SetFollowersForMoveToNext(Transform prev, Transform curr, Transform next)
    {
        SetFollowers(prev, curr, next);
    }

    public void SetFollowersForMoveToPrev(Transform prev, Transform curr, Transform next)
    {
        SetFollowers(prev, curr, next);
    }

    public void SetListenerForMoveToNext(TweenCallback listener)
    {
        mOnMovedToNext = listener;
    }

    public void SetListenerForMoveToPrev(TweenCallback listener)
    {
        mOnMovedToPrev = listener;
    }

    public void PanelToNext()
    {
        Move(mCurr, mNext, mPrev, mPrev, mOnMovedToNext);
    }

    public void PanelToPrev()
    {
        Move(mNext, mPrev, mCurr, mNext, mOnMovedToPrev);
    }

    private void SetFollowers(Transform prev, Transform curr, Transform next)
    {
        mPrev = prev;
        mCurr = curr;
        mNext = next;
    }

    /// <summary>
    /// Places the three panels into the previous, current and next slots; the one that wraps
    /// around from one end to the other jumps, the other two move.
    /// </summary>
    private void Move(Transform toPrev, Transform toCurr, Transform toNext, Transform jumping, TweenCallback onComplete)
    {
        Slots slots = mSlots[mCurr.parent];
        Transform[] targets = { toPrev, toCurr, toNext };
        Sequence move = DOTween.Sequence();
        for (int i = 0; i < 3; i++)
        {
            if (targets[i] == jumping)
            {
                targets[i].localPosition = slots.positions[i];
                targets[i].localScale = slots.scales[i];
                continue;
            }
            move.Join(targets[i].DOLocalMove(slots.positions[i], MoveTime));
            move.Join(targets[i].DOScale(slots.scales[i], MoveTime));
        }
        move.OnComplete(onComplete);
    }
}
