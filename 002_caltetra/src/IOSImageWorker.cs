using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// iOS image worker for one URL, shared through ImageWorkerManager (see ImageRequest). Start asks the
/// native side for the panorama texture; IOS2UnityCallBack hands back the file or texture id.
/// </summary>
public class IOSImageWorker : IWorker
{
	private string url;
	private FenrelorImageDownloader.ImageDownLoadCallback callback;
	private List<IRequest> requests = new List<IRequest>();

	public IOSImageWorker(string url, FenrelorImageDownloader.ImageDownLoadCallback callback)
	{
		this.url = url;
		this.callback = callback;
	}

	public void Start()
	{
		Unity2IOSProxy.Instance.getNetUrlImageForPanorama(url);
	}

	public void AddRequest(IRequest request)
	{
		requests.Add(request);
	}

	/// <summary>
	/// Decodes the cached file on ImageLoader's queue and gives the sprite to every request.
	/// </summary>
	public void OnFileLoad(string path)
	{
		ImageWorkerManager.Instance.RemoveWorker(url);
		if (string.IsNullOrEmpty(path) || !File.Exists(path))
		{
			return;
		}
		byte[] fileData = File.ReadAllBytes(path);
		ImageLoader.AddToDecodeQueue(() =>
		{
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(fileData);
			Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			foreach (IRequest request in requests)
			{
				request.OnImageGet(sprite);
			}
		});
	}

	public void OnGetNativeTexId(int texPtr)
	{
		ImageWorkerManager.Instance.RemoveWorker(url);
		if (callback != null)
		{
			callback(texPtr, FenrelorImageDownloader.State.success);
			callback(-1, FenrelorImageDownloader.State.complete);
		}
	}
}
