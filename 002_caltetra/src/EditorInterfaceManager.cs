/*
 * Serves as the editor-time implementation of the interface, beacon and protocol contracts, so
 * calling code can use it in place of a device bridge. Most members are empty or return 0.
 * checkEntrance raises its EventManager event directly. The navigation, recommendation and topic
 * requests fetch data over HTTP with ProtocolEditorTask, cast the reply to the matching response
 * type, and forward its list through EventManager.
 */
using UnityEngine;
using caltetra;

using System.Collections.Generic;
using Newtonsoft.Json;
using AssetBundles;

public class EditorInterfaceManager : IInterfaceManager, IBeaconProxy, IProtocolProxy {

	public EditorInterfaceManager()
	{
	}

	public void checkEntrance()
	{
		// Raises the entrance event at once with a fixed EntranceUnityParaInfo (0, 8, 3) rather
		// than asking a native layer for it.
		EventManager.Send (EventType.OnGetEntrance, new EntranceUnityParaInfo (0, 8, 3));
	}
    
    public int onSceneCreate()
    {
        // The editor has nothing to set up, so scene creation always reports 0.
        return 0;
    }

    public void getVRClassificationData(int categoryId, bool isFirst, int pageSize)
    {
    }

    public void getVRNavigationData()
    {
		new ProtocolEditorTask.Builder ()
			.Req (new VRGetVideoNavigationReq ())
			.Callback ((int errorCode, Wup.Jce.JceStruct req, Wup.Jce.JceStruct rsp) => {
				// The error code is a literal 0. ProtocolEditorTask invokes the callback only
				// after a successful, non-null response, so both this 0 and the cast to
				// VRGetVideoNavigationRsp hold.
				EventManager.Send (EventType.OnVRNavigationDataLoaded, 0, ((VRGetVideoNavigationRsp)rsp).vVideoCate);
			})
			.Send ();
    }

    public void getVRRecommendVideoData()
    {
		new ProtocolEditorTask.Builder ()
			.Req (new VRLoadVideoRecommendReq ())
			.Callback ((int errorCode, Wup.Jce.JceStruct req, Wup.Jce.JceStruct rsp) => {
				// This call forwards errorCode, which is 0 on every path where the callback fires.
				EventManager.Send (EventType.OnVRRecommendDataLoaded, errorCode, ((VRLoadVideoRecommendRsp)rsp).vItem);
			})
			.Send ();
    }
    
    
	public void getVRTopicData(int id)
	{
		VRGetVideoTopicListReq topicReq = new VRGetVideoTopicListReq ();
		// Asks for a fixed page of 24 topics with an empty vContextData list.
		topicReq.iPageSize = 24;
		topicReq.vContextData = new List<byte>();
		new ProtocolEditorTask.Builder ()
			.Req (topicReq)
			.Callback ((int errorCode, Wup.Jce.JceStruct req, Wup.Jce.JceStruct rep) => {
				VRGetVideoTopicListRsp rsp = (VRGetVideoTopicListRsp)rep;
				// Sends the literal flags false and true, followed by the server's total count and
				// the topic list.
				EventManager.Send (EventType.OnVRTopicDataLoaded, errorCode, false, true, rsp.iTotalNum, rsp.vTopicInfo);
			})
			.Send ();
	}

    public void getVRTopicInfoData(int topicId)
    {
    }

    public void getVRVideoByTopicData(int topicId, int pageSize, bool isFirst)
    {
    }
    public void getVRVideoDetail(int videoId)
    {
    }
    
    public void sendUnityStatus(BackToAppInfo backToAppInfo)
    {
    }

    //-------------------like

    public void getVideoLike(int videoId, int timestamp)
    {
    }

    public void sendVideoLike(int videoId)
    {
    }


    //-------------------
    public void SetSourceAssetBundleDirectory()
    {
        // Hands asset bundle location to AssetBundleManager's development server setting.
        AssetBundleManager.SetDevelopmentAssetBundleServer();
    }

	/// <summary>
	/// 用户埋点统计
	/// </summary>
	public void reportUserEvent ( int eventType, int resId )
	{
	}

	public void playOnlineVideo(VRVideo video)
	{
	}

	//------------------------Beacon, 不同平台上报实现方式不一样--------------------

	public void panoramaDetailPlayButton(int sceneryId)
	{
	}

	/// <summary>
	/// This and the other beacon reports below are empty, so editor runs send no statistics.
	/// </summary>
	public void panoramaDirectPlayButton(int sceneryId)
	{
	}

	public void panoramaPicturePlay(int pictureId)
	{
	
	}

	public void panoramaPlay(int platform)
	{

	}

	public void sceneryCategoryClick()
	{
	}

	public void sceneryCategoryExposure()
	{
	}

	public void sceneryClick(int sceneryId)
	{
	}

	public void sceneryDetailExposure(int sceneryId)
	{
	}

	public void sceneryExposure(int sceneryId)
	{
	}

	public void videoCategoryClick(int cateId)
	{
	}

	public void videoClick(int videoId)
	{
	}

	public void videoDetailExposure(int videoId)
	{
	}

	public void videoDetailPlayButton(int videoId)
	{
	}

	public void videoDetailPlayButton(int videoId, int topicId)
	{
	}

	public void videoDownloadedPlay(int videoId)
	{
		
	}

	public void videoExposure(int videoId)
	{
	}

	public void videoExposure(int videoId, int topicId)
	{
		
	}

	public void videoPlay(int videoId)
	{
	}

	public void videoQualityPlay( string quality )
	{
	}

	public void reportVideoCommendPlayClick(int videoId,int parentId,string source)
	{
	}
	
	public void reportVideoCommendListShow(int videoId,int parentId,string source)
	{
	}

	public void videoPlayButton(int videoId)
	{
	}

	public void videoPlayButton(int videoId, string type){}

	public void videoPlayButton(int videoId, int topicId)
	{
	}
	
	public void videoPlayDuration(int videoId, int duration)
	{
	}

	public void videoTopicClick(int videoTopicId)
	{
	}

	public void videoTopicDetailExposure(int videoTopicId)
	{
	}

	public void videoTopicExposure(int videoTopicId)
	{
	}


	public void getVRPanoramaTypeData(int categoryId, bool isFirst, int pageSize)
	{
	}

	public void getVRPanoramaDetailData( int panoramaId )
	{
	}

	public void playWebGL (VRVideo video){
		
	}
		
	public float getWebGLProgress ()
	{
		// The editor does no WebGL playback, so progress stays at 0.
		return 0;
	}
}
