using UnityEngine;

public class PanelSwitchCtrl : MonoBehaviour {

    public delegate void PanelEvent();

    private static PanelSwitchCtrl instance;
    private Animator mAnimator;
    public Transform nodeFront;
    public Transform nodeBack;

    private Transform mCurrPanel;
    private Transform mPrevPanel;

    private PanelEvent mPanelInStart;
    private PanelEvent mPanelInEnd;
    private PanelEvent mPanelOutStart;
    private PanelEvent mPanelOutEnd;


    public static PanelSwitchCtrl Instance
    {
        get
        {
            if (instance == null) instance = FindObjectOfType<PanelSwitchCtrl>();
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        mAnimator = GetComponent<Animator>();
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	}

    void LateUpdate()
    {
        if (mCurrPanel != null)
        {
            // Runs in LateUpdate so it reads node positions after the Animator has posed them this
            // frame. The node's world position is used as an offset from the parent and converted
            // into local space.
            mCurrPanel.localPosition = mCurrPanel.parent.InverseTransformPoint(mCurrPanel.parent.position + nodeBack.position);
            // The panel must have a CanvasGroup. Alpha fades as nodeBack moves back in z: z=0
            // gives 1, z=2 gives 0.5, z=4 gives 0.
            mCurrPanel.GetComponent<CanvasGroup>().alpha = (4 - nodeBack.position.z) / 4;
        }

        if (mPrevPanel != null)
        {
            mPrevPanel.localPosition = mPrevPanel.parent.InverseTransformPoint(mPrevPanel.parent.position + nodeFront.position);
            // The panel must have a CanvasGroup. Alpha fades as nodeFront moves forward in z: z=0
            // gives 1, z=-1.5 gives 0.5, z=-3 gives 0.
            mPrevPanel.GetComponent<CanvasGroup>().alpha = (3 + nodeFront.position.z) / 3;
        }
    }

    public void SetFollowers(Transform curr, Transform prev)
    {
        mCurrPanel = curr;
        mPrevPanel = prev;
    }

    public void SetInListener(PanelEvent inStartListener, PanelEvent inEndListener)
    {
        // Assigning replaces any earlier listeners rather than adding to them, and null clears
        // them.
        mPanelInStart = inStartListener;
        mPanelInEnd = inEndListener;
    }

    public void SetOutListener(PanelEvent outStartListener, PanelEvent outEndListener)
    {
        mPanelOutStart = outStartListener;
        mPanelOutEnd = outEndListener;
    }

    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is added or reset.
    /// </summary>
    public void Reset()
    {
        mCurrPanel = null;
        mPrevPanel = null;
        mPanelInStart = null;
        mPanelInEnd = null;
        mPanelOutStart = null;
        mPanelOutEnd = null;
    }


    public void PanelIn()
    {
        // The string must match a trigger parameter in the Animator controller.
        mAnimator.SetTrigger("PanelIn");
    }

    public void PanelOut()
    {
        mAnimator.SetTrigger("PanelOut");
    }


    /// <summary>
    /// Do not register event listener to this method
    /// Called by Animator as an event at the start of PanelIn animation
    /// </summary>
    public void OnPanelInStart()
    {
        // The flag is set before the listener runs, so loading pauses even if the listener throws.
        ImageLoader.WaitForUI = true;
        if (mPanelInStart != null) mPanelInStart();
    }

    /// <summary>
    /// Do not register event listener to this method
    /// Called by Animator as an event at the end of PanelIn animation
    /// </summary>
    public void OnPanelInEnd()
    {
        ImageLoader.WaitForUI = false;
        if (mPanelInEnd != null) mPanelInEnd();
    }


    /// <summary>
    /// Do not register event listener to this method
    /// Called by Animator as an event at the start of PanelOut animation
    /// </summary>
    public void OnPanelOutStart()
    {
        ImageLoader.WaitForUI = true;
        if (mPanelOutStart != null) mPanelOutStart();
    }

    /// <summary>
    /// Do not register event listener to this method
    /// Called by Animator as an event at the end of PanelOut animation
    /// </summary>
    public void OnPanelOutEnd()
    {
        ImageLoader.WaitForUI = false;
        if (mPanelOutEnd != null) mPanelOutEnd();
    }
}
