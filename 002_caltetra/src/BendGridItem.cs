/*
 * Grid cell that works with a bend effect: on start it links its own bend effect to the one found
 * through its parents and switches bending on, and each relayout runs with bending paused.
 */
using UnityEngine;
using VRBrowser;
using DG.Tweening;
using UnityEngine.UI;

public class BendGridItem : GridItem
{
    protected void Start () {
        BendUIEffect bend = GetComponent<BendUIEffect> ();
        if (bend != null) {
            bend.BendRoot = GetComponentInParent<BendUIEffect> ();
            bend.Bending = true;
        }
    }

    public override void Relayout()
    {
        BendUIEffect bend = GetComponent<BendUIEffect>();
        if (bend != null)
        {
            // Bending is turned back on only if it was on before, so a cell with bending off stays
            // off after the layout.
            if(bend.Bending)
            {
                bend.Bending = false;
                base.Relayout();
                bend.Bending = true;
            }
            else
            {
                base.Relayout();
            }
        }
        else
        {
            base.Relayout();
        }
    }
}
