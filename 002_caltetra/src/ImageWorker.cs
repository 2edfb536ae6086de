using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Java image callback (Unity2AndroidConstant.ANDROID_IMAGE_UNITY_CALLBACK) that ImageRequest
/// hands to Unity2AndroidProxy.getImage/getNativeImage. The host calls it back by name on its own
/// thread:
/// - OnFileFound(string path): the image file is cached at path; it is decoded into a Sprite on the
///   target Image through ImageLoader's decode queue, with a fade in. Missing files are ignored.
/// - OnGetNativeTexId(int texId): the host made a native texture; the callback gets (texId,
///   success) then (-1, complete) on the main thread, or (-1, failed) when texId is negative.
/// </summary>
public class ImageWorker : AndroidJavaProxy
{
	private Image target;
	private FenrelorImageDownloader.ImageDownLoadCallback callback;

	public ImageWorker(Image target)
		: base(Unity2AndroidConstant.ANDROID_IMAGE_UNITY_CALLBACK)
	{
		this.target = target;
	}

	public ImageWorker(FenrelorImageDownloader.ImageDownLoadCallback callback)
		: base(Unity2AndroidConstant.ANDROID_IMAGE_UNITY_CALLBACK)
	{
		this.callback = callback;
	}

	public void OnFileFound(string path)
	{
		if (string.IsNullOrEmpty(path) || !File.Exists(path))
		{
			return;
		}
		byte[] fileData = File.ReadAllBytes(path);
		if (fileData.Length == 0)
		{
			return;
		}
		ImageLoader.AddToDecodeQueue(() =>
		{
			// The Image may be gone by the time the queue reaches this entry.
			if (target == null)
			{
				return;
			}
			Texture2D texture = new Texture2D(2, 2);
			texture.LoadImage(fileData);
			target.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			target.canvasRenderer.SetAlpha(0);
			target.CrossFadeAlpha(1, 0.8f, true);
		});
	}

	public void OnGetNativeTexId(int texId)
	{
		if (callback == null)
		{
			return;
		}
		DoOnMainThread.Enqueue(() =>
		{
			if (texId < 0)
			{
				callback(-1, FenrelorImageDownloader.State.failed);
				return;
			}
			callback(texId, FenrelorImageDownloader.State.success);
			callback(-1, FenrelorImageDownloader.State.complete);
		});
	}
}
