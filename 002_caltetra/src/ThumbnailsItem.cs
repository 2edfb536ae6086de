/*
 * Data and view for one thumbnail in the picture list. ThumbnailsData carries the picture index,
 * thumbnail URL and name. ThumbnailsItem displays them, and each frame it highlights itself as
 * selected when its index matches PicSceneManager.SelectedIndex. Pointer enter and exit switch a
 * hover look and the scene title, coordinated through the parent list's IsChildSelected flag. Play
 * asks PicSceneManager to load the item's picture.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class ThumbnailsData : ListView.ListViewItemData
{
	public int index;
	public string thumbnailsUrl;
	public string name = string.Empty;
	
	public ThumbnailsData(int index){
		template = "Image";
		this.index = index;
	}
	public ThumbnailsData(int index, string url, string name){
		template = "Image";
		this.index = index;
		this.thumbnailsUrl = url;
		this.name = name;
	}
}

public class ThumbnailsItem : ListView.ListViewItem<ThumbnailsData>, IPointerEnterHandler, IPointerExitHandler
{

	protected bool isNormal;

	public GameObject background;
	public GameObject playbtn;
	public GameObject title;
    
    public Sprite Hover;
	public Sprite Selected;

	private bool isHover; //是否捕捉

    protected ThumbnailsList ParentList; //Item所在的ThumbnailsList
	protected string curUrl = string.Empty; // 记录加载的图片路径，避免重复加载
	
	public override void Setup (ThumbnailsData data)
	{
		base.Setup (data);
		//for的复用机制导致string可能改变，需要再设置一次
		if(title){
			title.GetComponent<Text>().text = data.name;
		}
		
		// Reused items skip reloading the image when the URL has not changed.
		if (!data.thumbnailsUrl.Equals(this.curUrl)) {
			ImageLoader.Load(data.thumbnailsUrl).Into(GetComponent<Image>());
			curUrl = data.thumbnailsUrl;
		}

		// The pointer handlers need this, so Setup must run before any pointer event.
		ParentList = transform.parent.GetComponent<ThumbnailsList>();
	}

	void Update () {
		//判断默认图片
		if(data.index == PicSceneManager.Instance.SelectedIndex){
			HoverAnima(true);
		}else if(!isHover){
			NormalAnima();
		}
	}

	//放大动画
	protected void HoverAnima(bool isSelected) {
		if(background){
			background.SetActive(true);
			Image image = background.GetComponent<Image>();
			if(isSelected){
				playbtn.SetActive(false);
				title.SetActive(false);
				image.sprite = Selected;
			}else{
				playbtn.SetActive(true);
				title.SetActive(true);
				// Hovering an item other than the selected one hides the scene title.
				PicSceneManager.Instance.Title.SetActive(false);
                image.sprite = Hover;
			}
		}
	}

	//正常动画
	protected void NormalAnima() {
		if(background){
			background.SetActive(false);
		}
		if(playbtn){
			playbtn.SetActive(false);
		}
		if(title){
			title.SetActive(false);
		}
	}

	public void OnPointerEnter (PointerEventData eventData) {
		if(data.index != PicSceneManager.Instance.SelectedIndex){
			isHover = true;
			HoverAnima(false);
			ParentList.IsChildSelected = true;
		}else{
			StartCoroutine(SetTitleBarVisibal(true, 0.0f));
		}
 	}
    
	public void OnPointerExit (PointerEventData eventData) {
		isHover = false;
		NormalAnima();
		ParentList.IsChildSelected = false;
		// After 0.3 s the title is shown again, unless another item has been entered in the
		// meantime and set IsChildSelected.
		StartCoroutine(SetTitleBarVisibal(true, 0.3f));
  	}
	//设置ImageBrowser，进行缩小操作后的标题栏是否显示
	public IEnumerator SetTitleBarVisibal(bool isShown, float time) {
		yield return new WaitForSeconds(time);
		GameObject centerTitle = PicSceneManager.Instance.Title;
		//防止恰好移动到的位置上
		if(centerTitle && !ParentList.IsChildSelected){
			centerTitle.SetActive(isShown);
		}
	}
	
	/// <summary>
	/// 播放全景图
	/// </summary>
	public void Play(){
		//不能重复加载同一张图片
		if(data.index != PicSceneManager.Instance.SelectedIndex && PicSceneManager.Instance.mCurLoadState == FenrelorImageDownloader.State.idle){	
			//设置图片的名字
			PicSceneManager.Instance.SelectedName = data.name;
			//检查网络,更换图片
			PicSceneManager.Instance.CheckNetWorkAndLoadPicture(data.index, false);
		}
	}
}
