using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The strip of thumbnails of the spot's pictures. ImageHostBrowser enables it once the first
/// picture has loaded; it then makes one ThumbnailsItem per picture from the template, as a direct
/// child (ThumbnailsItem finds its list on its parent), side by side in picture order.
/// </summary>
public class ThumbnailsList : MonoBehaviour
{
	public GameObject template;
	public float itemWidth = 100f;

	/// <summary>
	/// One entry per picture, by index; each holds its item once the list is built.
	/// </summary>
	[HideInInspector]
	public ThumbnailsData[] data;

	/// <summary>
	/// Set while the pointer is on an item, so the centre title stays hidden.
	/// </summary>
	[HideInInspector]
	public bool IsChildSelected;

	void OnEnable()
	{
		List<caltetra.SSPicture> pictures = PicSceneManager.Instance.SSPictureList;
		if (data != null || pictures == null)
		{
			return;
		}
		data = new ThumbnailsData[pictures.Count];
		for (int i = 0; i < pictures.Count; i++)
		{
			data[i] = new ThumbnailsData(i, pictures[i].sPreviewPicSmUrl, pictures[i].sName);
			GameObject go = gameObject.InstantiateChild(template);
			go.transform.localPosition = new Vector3((i - (pictures.Count - 1) / 2f) * itemWidth, 0, 0);
			ThumbnailsItem item = go.GetComponent<ThumbnailsItem>();
			item.Setup(data[i]);
			data[i].item = item;
		}
	}
}
