/*
 * Singleton holding the current scenery spot's details and a start index. Store saves the details
 * and passes them to PicSceneManager, which loads the picture at StartParams, so StartParams must
 * be set before Store is called.
 */
using UnityEngine;
using FenrelorGameFramework;

/// <summary>
/// 全景图的DataStorage组件
/// </summary>
public class PanoramaDataStorage : QSingleton<PanoramaDataStorage> 
{
	protected caltetra.ScenerySpotDetail mCurSSDetailInfo = null;
	private int mStartParams = -1;

	private PanoramaDataStorage()
	{
	}
	public caltetra.ScenerySpotDetail CurSSDetailInfo
	{
		get{return mCurSSDetailInfo;}
		set{mCurSSDetailInfo = value;}
	}
	
	public int StartParams
	{
		get{return mStartParams;}
		set{mStartParams = value;}
	}
	
	public void Store(caltetra.ScenerySpotDetail info) {
		CurSSDetailInfo = info;
		PicSceneManager.Instance.GetScenicSpotInfo(info);
	}
	
	public void ResetData()
	{
		mCurSSDetailInfo = null;
		StartParams = -1;
	}
}
