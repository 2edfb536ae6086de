/*
 * Shows panorama pictures on this object's mesh and caches each picture's native texture id by
 * picture id, so a picture is downloaded once. UpdatePanorama either starts a download and reports
 * the loading state, or replays a cached id as success and then complete. ImageDownLoadCallback
 * copies every state into PicSceneManager, shows or hides the loading indicator, and turns input
 * back on. On success it wraps the id in an external texture and passes it to FadeAndInAnima. The
 * fade lowers _Alpha to 0.3, swaps the texture, raises _Alpha again, and only then sets the load
 * state back to idle.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;

public class ImageHostBrowser : MonoBehaviour {

	[HideInInspector]
	public bool isFirstLoad;
	protected FenrelorImageDownloader.ImageDownLoadCallback mCallback = null;

	public float AnimaTime = 0.3f;
	//动画时间
	protected Hashtable mTexIdContainer = new Hashtable();//<int,int>
	/// <summary>
	/// Sent with every state except a cached success; the success branch ignores ids below zero.
	/// </summary>
	private int NullTexID = -1;
	private Texture oldTexture;

	void Awake () {
		// UpdatePanorama invokes mCallback directly, so it must not be called before Awake has
		// run.
		mCallback = ImageDownLoadCallback;
	}

	public void UpdatePanorama(string url, bool isFirst) {
		isFirstLoad = isFirst;
		// The cache key is CurPicId, which LoadPanorama sets just before this call; the url plays
		// no part in the lookup.
		int curId = PicSceneManager.Instance.CurPicId;
		if(!mTexIdContainer.Contains(curId)){
			//如果缓存中没有找到对应的数据缓存，需要重新加载并缓存到hashtable中去
			Debug.Log("new tex id time is " + Time.realtimeSinceStartup);
            ImageLoader.Load(url).IntoNatvie(mCallback);
			mCallback(NullTexID, FenrelorImageDownloader.State.loading);
		}else{
			Debug.Log("old tex id "+ Time.realtimeSinceStartup);
			int texId =  (int)mTexIdContainer[curId];
			// The cached path reports success and then complete at once, the same sequence a
			// download gives, so the fade and the UI steps still run.
			mCallback(texId,FenrelorImageDownloader.State.success);
			mCallback(NullTexID, FenrelorImageDownloader.State.complete);
		}
	}

	/// <summary>
	/// Noticed the loading state.
	/// </summary>

	public void ImageDownLoadCallback (int texId, FenrelorImageDownloader.State state)
	{
		// Every state is copied to PicSceneManager. Play and d-pad switching act only while it is
		// idle; the end of the fade or a failed load sets it back to idle.
		PicSceneManager.Instance.mCurLoadState = state;
		switch (state) {
			case FenrelorImageDownloader.State.loading:
			{
				Debug.Log("loading");
				NoticeCanvas.Instance.LoadingHolder().ShowLoading(GetCorrectPanalLocation(), 1.9f, false);
                break;
			}
			case FenrelorImageDownloader.State.failed:
			{
				Debug.Log("load failed");
				// Overwrites the failed state copied above so thumbnails and the d-pad can start
				// another load.
				PicSceneManager.Instance.mCurLoadState = FenrelorImageDownloader.State.idle;
				NoticeCanvas.Instance.LoadingHolder().HideLoading();
				PicSceneManager.Instance.EnableInputController();
                break;
			}
			case FenrelorImageDownloader.State.success:
			{
				// Only non-negative ids are cached and shown; a success carrying -1 only logs.
				if(texId >= 0) {
					Texture2D texture = null;
					// The guard stops Hashtable.Add from throwing when the same picture id is
					// stored twice.
					if(!mTexIdContainer.ContainsKey(PicSceneManager.Instance.CurPicId))
					{
						mTexIdContainer.Add(PicSceneManager.Instance.CurPicId, texId);
					}

					if(texture == null) {
						// Wraps the native handle at a fixed 4096×2048 ARGB32 without mipmaps,
						// whatever the source size.
						texture = Texture2D.CreateExternalTexture(4096, 2048, TextureFormat.ARGB32, false, false, (System.IntPtr)texId);
					}
					FadeAndInAnima(texture);
				}
				Debug.Log("load success");
				break;
			}
			case FenrelorImageDownloader.State.complete:
			{
				NoticeCanvas.Instance.LoadingHolder().HideLoading();
				PicSceneManager.Instance.EnableInputController();
				PlatformInterfaceManager.Instance.Protocol.panoramaPicturePlay(PicSceneManager.Instance.CurPicId);
				PicSceneManager.Instance.NeedUpdateList = true;
				PicSceneManager.Instance.SetCenterTitleName();
				// Runs once, after the first picture: shows the controller, enables the thumbnail
				// list and clears the flag.
				if(isFirstLoad){
					PicSceneManager.Instance.ShowImageBrowserConttroller(true);
					PicSceneManager.Instance.ImageList.GetComponent<ThumbnailsList>().enabled = true;
					isFirstLoad = false;
				}
				Debug.Log("load complete "+ Time.realtimeSinceStartup);
                break;
			}
		}
	}

	#region 淡入淡出动画

	public void FadeAndInAnima(Texture texture){
		//淡出动画
		Material mat = GetComponent<MeshRenderer>().material;
		// The fade-in returns to this captured alpha. For example, 1 falls to 0.3 over AnimaTime
		// and rises back to 1, so the whole switch takes 0.6 s at the default.
		float curAlpha = mat.GetFloat("_Alpha");
		DOTween.To(()=>curAlpha, (float alpha) =>{mat.SetFloat("_Alpha", alpha);}, 0.3f, AnimaTime).OnComplete(()=>
		  {
				mat.mainTexture = texture;
				// The wrapper shown before is released; its native texture stays cached by id.
				if(oldTexture != null){
					Destroy(oldTexture);
				}
				oldTexture = texture;
				DOTween.To(()=>0.3f, (float alpha) =>{mat.SetFloat("_Alpha", alpha);}, curAlpha, AnimaTime).OnComplete(()=>
				{
					// The state is set to idle only here, so no new load can start until the
					// fade-in has finished.
					PicSceneManager.Instance.mCurLoadState = FenrelorImageDownloader.State.idle;
				});
		  });
	}
	#endregion

	// 获取修正后的Panal位置
	protected Vector3 GetCorrectPanalLocation(){
		// Horizontal direction for the loading panel. For example, forward (0, 0.6, 0.8) becomes
		// (0, 0, 1).
		Vector3 moveForward = PicSceneManager.Instance.MainCamera.forward;
		moveForward.y = 0;
		moveForward = moveForward.normalized;
		return moveForward;
	}
}
