using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;

    // Use this for initialization
    private void Start()
    {
        var sequence = DOTween.Sequence();
        //If you don't specify the insertion time, insertions are always made at the end of already existing content.
        sequence.Append(target.DOMoveY(2, 1));
        sequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        sequence.Append(target.DOScaleY(0.2f, 1));
        // Duration() is 2 seconds at this point, so the relative +4 X move spans the whole
        // sequence.
        sequence.Insert(0, target.DOMoveX(4, sequence.Duration()).SetRelative());

        // Four yoyo loops play forward, back, forward, back.
        sequence.SetLoops(4, LoopType.Yoyo);
    }
}
