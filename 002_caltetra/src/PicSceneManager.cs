/*
 * Runs the panorama scene. It takes a spot's details, starts its background music and loads
 * pictures by index through ImageHostBrowser after a network check. It keeps the selected index,
 * picture id and load state that the thumbnails and the d-pad read. Update handles two input
 * modes. In key mode, the d-pad steps through pictures while the state is idle, Enter opens the
 * controller in front of the camera and Back runs the back button. Otherwise, looking down past
 * the pitch threshold shows the controller's buttons, and looking up again hides them.
 */
using UnityEngine;
using System.Collections;
using FenrelorGameFramework;
using System.Collections.Generic;
using VRBrowser;
using Fenrelor;
using Nortavik.Audio;

public class PicSceneManager : QMonoSingleton<PicSceneManager>
 {
	//设置pitch角的度数，当角度低于这个度数时，显示浏览图片控件
	public float pitch = 30f;
    //设置相机与浏览控件的距离
    public float distance = 2.0f;

	//缓存camera的transform
	protected Transform mCameraHead; 
	//获取ImageBrowser脚本
    protected ImageBrowser.ImageBrowseCtrl mImgBwCtrl;
	//无缝切换图片脚本
    protected ImageHostBrowser mImgBroswer;

	//current selected info;
	protected int mCurSelectedIndex = -1; //切换选中的id
	/// <summary>
	/// Thumbnails and the d-pad start a new load only while this is idle. ImageHostBrowser sets it
	/// back to idle when the fade ends or the load fails.
	/// </summary>
	public FenrelorImageDownloader.State mCurLoadState = FenrelorImageDownloader.State.idle;

	[HideInInspector]
	protected string mSelectedName = string.Empty; //切换选中的名字

	/// <summary>
	/// Used by ImageHostBrowser as its cache key and reported to the platform when a load
	/// completes.
	/// </summary>
	public int CurPicId = -1; //当前图片的id
	protected int mCurNetworkState = NetWorkState.NetworkState();
	public GameObject Player; 
	public GameObject ImgBwCtrl;
	public GameObject ImageList; // mImgBwCtrl的子对象
	public GameObject Buttons; //mImgBwCtrl的子对象
	public GameObject Title; //mImgBwCtrl的子对象
	public GameObject CenterTitleName;
	public Transform MainCamera
	{
		get{
			// Looked up lazily by the MainCamera tag and shared with Start, which fills the same
			// field.
			if (!mCameraHead) {
				mCameraHead = GameObject.FindGameObjectWithTag("MainCamera").transform;
			}
			return mCameraHead;
		}
	}
    
	public int SelectedIndex{
		get{return mCurSelectedIndex;}
		set{mCurSelectedIndex = value;}
	}

	[HideInInspector]
	public bool NeedUpdateList;

	//private
	private caltetra.ScenerySpotDetail mScenerySpotDetail = null;
	protected List<caltetra.SSPicture> ssPictureList = null;
    public List<caltetra.SSPicture> SSPictureList
    {
        get { return ssPictureList; }
    }

    public string SelectedName
	{
		get{return mSelectedName;}
		set{mSelectedName = value;}
	}

	void OnEnable () 
	{
		// Paired with the removal in OnDisable, so the handler is registered only while the object
		// is enabled.
		EventManager.Listen (EventType.OnBackToApp, OnBackToApp);
	}
    
    // Use this for initialization
	void Start () {
		StartCoroutine(SceneController.Instance.OnSceneShown());
		//初始化
		if (!mCameraHead) {
			mCameraHead = GameObject.FindGameObjectWithTag("MainCamera").transform;
		}
		if (!mImgBwCtrl) {
            mImgBwCtrl = FindObjectOfType<ImageBrowser.ImageBrowseCtrl>();
        }
		if (!mImgBroswer) {
			mImgBroswer = FindObjectOfType<ImageHostBrowser>();
		}
		if (!ImageList) {
			ImageList = GameObject.FindGameObjectWithTag("ImageList");
		}
		
		// Hiding the controller also sets the Player material's alpha to 1.
		ShowImageBrowserConttroller(false);
		//Temp 绑定
		EnableInputController();
	}

	void Update () {
		int interactMode = InputController.Instance.GetInputConfig().GetInteractiveMode();
		//手柄模式
		if(interactMode == InputConfigBase.INTERACTIVE_MODE_KEY) {
			if(mCurLoadState == FenrelorImageDownloader.State.idle) {
				int targetIndex = mCurSelectedIndex;
				//向左向右键的快捷键切换; at the first or last picture, or before the spot's pictures
				// arrive, the press is ignored.
				if(FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.DpadLeft) && targetIndex > 0){
					targetIndex--;
					ThumbnailsData data = ImageList.GetComponent<ThumbnailsList>().data[targetIndex];
					ThumbnailsItem item = (ThumbnailsItem)data.item;
					// Play checks the index and the idle state again and goes through the network
					// check.
					item.Play();
				}else if(FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.DpadRight) && ssPictureList != null && targetIndex < ssPictureList.Count - 1){
					targetIndex++;
					ThumbnailsData data = ImageList.GetComponent<ThumbnailsList>().data[targetIndex];
					ThumbnailsItem item = (ThumbnailsItem)data.item;
					item.Play();
				}
			}
			//Enter显示控制器
			if(!ImgBwCtrl.activeSelf && FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Enter)) {
				ShowImageBrowserConttroller(true);
				ImageList.SetActive(true);
				Buttons.SetActive(true);
				Title.SetActive(true);
				ImgBwCtrl.transform.rotation = Quaternion.LookRotation(mCameraHead.forward);
				ImgBwCtrl.transform.position = mCameraHead.position + mCameraHead.forward * distance;
			}
			//Back返回
			if(FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Back)){
				Buttons.GetComponentInChildren<BackBtnCtrl>(true).DoBack();
			}
			// In key mode the pitch handling below never runs.
			return;
		}
		if(mCameraHead){
			if(ImgBwCtrl == null || Buttons == null){return;}
			//开始时不需要显示
			if(mImgBroswer.isFirstLoad){return;}
			// For example, x = 45 shows only the buttons. At x = 10 or 350 the controller is
			// hidden, but only if it is in that buttons-only state, so one opened with the list
			// showing stays open.
			if(mCameraHead.eulerAngles.x > pitch &&  mCameraHead.eulerAngles.x < 90) {
				// Returning here keeps the panel where it was first placed instead of moving it
				// every frame.
				if(ImgBwCtrl.activeSelf && Buttons.activeSelf){return;}
				ShowImageBrowserConttroller(true);
				ImageList.SetActive(false);
				Buttons.SetActive(true);
				Title.SetActive(false);
				ImgBwCtrl.transform.rotation = Quaternion.LookRotation(mCameraHead.forward);
				ImgBwCtrl.transform.position = mCameraHead.position + mCameraHead.forward * distance;
			}
			else if(ImgBwCtrl.activeSelf && !ImageList.activeSelf && Buttons.activeSelf){ 
				ShowImageBrowserConttroller(false);
			}
		}
	}

	void OnDisable () 
	{
		EventManager.Remove (EventType.OnBackToApp, OnBackToApp);
	}

	void Destroy () 
	{
		DisableInputController ();
	}

    public void OnBackToApp(params object [] args) 
	{
		// Reports the spot id and the currently selected index to the host app. Before the spot's
		// details arrive there is no spot id, so nothing is reported.
		if(mScenerySpotDetail == null){return;}
		PlatformInterfaceManager.Instance.Protocol.sendUnityStatus(new BackToAppInfo(Unity2AndroidConstant.TYPE_VR_PANORAMA_PLAY, mScenerySpotDetail.iId, mCurSelectedIndex));
	}

	/// <summary>
	/// 获取当前的进入全景图景点内的信息
	/// </summary>
	/// <returns>The scenic spot info.</returns>
	public void GetScenicSpotInfo(caltetra.ScenerySpotDetail ssInfo) {
		Debug.Log("get sceneic spot infomation seccess!");
		// Stored even when null, and a null spot makes OnBackToApp report nothing.
		mScenerySpotDetail = ssInfo;
		if (ssInfo != null) {
			ssPictureList = ssInfo.vPictures;
            PlayMusicFromURL(ssInfo.sAudioUrl);
			int index =  PanoramaDataStorage.Instance().StartParams;
			// The name is set before loading so that SetCenterTitleName shows it when the load
			// completes.
			mSelectedName = ssPictureList[index].sName;
			CheckNetWorkAndLoadPicture(index, true);
		}
	}

	//设置标记栏的是否显示
	public IEnumerator SetTitleBarVisibal(bool isShown) {
		// Waits 0.5 s before changing the title's visibility.
		yield return new WaitForSeconds(0.5f);
		if(Title){
			Title.SetActive(isShown);
		} 
	}

	/// <summary>
	/// 加载全景图
	/// </summary>
	/// <param name="index">Index.</param>
    /// <param name="firstLoad">If set to <c>true</c> first load.</param>
  	private void LoadPanorama (int index, bool firstLoad) {
		// Negative indexes are ignored. Picking the current index again is ignored unless this is
		// the first load. For example, index 2 while 2 is selected returns early unless firstLoad
		// is true.
		if (index < 0 || (!firstLoad && index == mCurSelectedIndex)) {return;}
		// The index and CurPicId must be set before UpdatePanorama, which reads CurPicId as its
		// cache key.
		mCurSelectedIndex = index;
		caltetra.SSPicture ssPic = ssPictureList[mCurSelectedIndex];
		CurPicId = ssPic.iId;
		//调用无缝切换组件
		mImgBroswer.UpdatePanorama(ssPic.sPicUrl, firstLoad);
	}

	//检查网络状况并进入加载图片
	public void CheckNetWorkAndLoadPicture(int index, bool firstLoad) {
		NetworkReachability networkReachability = Application.internetReachability;
		Vector3 moveForward = mCameraHead.forward;
		moveForward.y = 0;
		moveForward = moveForward.normalized;
		// With no network only a toast appears and the selection stays unchanged. Wi-Fi loads
		// silently, and any other network loads and also shows a data-cost toast.
		switch(NetWorkState.NetworkState()){
			case NetWorkState.NO_NETWORK:
				NoticeCanvas.Instance.ToastHolder().makeToast("无法连接网络，请检查网络情况。", 3f, moveForward, 1.8f);
				break;
			case NetWorkState.WIFI_NETWORK:
				LoadPanorama(index, firstLoad);
				break;
			default:
				LoadPanorama(index, firstLoad);
            	NoticeCanvas.Instance.ToastHolder().makeToast("正在使用流量数据，播放可能产生费用。", 3f, moveForward, 1.8f);
				break;
		}
	}

	public void DisableRayGraphicRaycaster() 
	{
		// Uses the raycaster on the controller found in Start.
		mImgBwCtrl.gameObject.GetComponent<VRBrowser.RayGraphicRaycaster>().enabled = false;
	}
    
	public void EnableRayGraphicRaycaster()
    {
        mImgBwCtrl.gameObject.GetComponent<VRBrowser.RayGraphicRaycaster>().enabled = true;
    }

	//设置CenterTitleName的中心控件的名称
	public void SetCenterTitleName() {
		// Shows mSelectedName, which Play and GetScenicSpotInfo set before each load.
		CenterTitleName.GetComponent<UnityEngine.UI.Text>().text = mSelectedName;
	}

    //尝试播放背景音乐
    public void PlayMusicFromURL(string url) {
        if(!GlobalAudioController.Instance.GetPanoramaMusicSwitch()) {
            Debug.Log("global audio switch is close");
            return;
        }
        //播放本地音乐还是网络上面的URL音乐
        if(url != null && (url.Contains("http://") || url.Contains("https://") || url.Contains("file://")))
        {
            Nortavik.Audio.AudioManager.PlayURLMusic(url, true, 1, null);
        }

    }

	public void EnableInputController() 
	{
		InputController.Instance.RequireInputActive (ImgBwCtrl.gameObject, true);
	}

	public void DisableInputController() 
	{
		InputController.Instance.RequireInputActive (ImgBwCtrl.gameObject, false);
	}

	public void ShowImageBrowserConttroller(bool show)
	{
		// The Player material's alpha is 0.8 while the controller is shown and 1 while it is
		// hidden.
		ImgBwCtrl.SetActive(show);
		//未显示控制器，降低透明度
		if(show){
			Player.GetComponent<MeshRenderer>().material.SetFloat("_Alpha", 0.8f);
		}else{
		//显示控制器，增高透明度
			Player.GetComponent<MeshRenderer>().material.SetFloat("_Alpha", 1f);
		}
	}
}
