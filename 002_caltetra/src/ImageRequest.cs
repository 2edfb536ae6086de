/*
 * Holds one image URL and hands it, wrapped in an ImageWorker, to Unity2AndroidProxy, either for a
 * UI Image or for a download callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageRequest: IRequest
{
	protected string url;
	private Image target;
	protected IWorker worker;
	
	public ImageRequest (string url)
	{
		this.url = url;
	}
	
	public virtual void Into (Image image)
	{
		Unity2AndroidProxy.Instance.getImage(url,new ImageWorker(image));
	}

	public virtual void IntoNatvie(FenrelorImageDownloader.ImageDownLoadCallback callback){
		Logger.Log(this.ToString()+" IntoNatvie url = "+url);
		Unity2AndroidProxy.Instance.getNativeImage(url,new ImageWorker(callback));
	}

	private void SchduleWorker (FenrelorImageDownloader.ImageDownLoadCallback callback)
	{
		// There is one worker per URL: the first request creates, registers and starts it, and
		// later requests only attach to it.
		worker = ImageWorkerManager.Instance.GetWorker (url);
		
		if (worker == null) {
			worker = new IOSImageWorker(url,callback);
			ImageWorkerManager.Instance.AddWorker(url, worker);
			worker.AddRequest (this);
			worker.Start ();
		} else {
			worker.AddRequest (this);
		}

	}

	public void OnImageGet (Sprite sprite)
	{
		if (target != null && sprite != null) {
			target.material.SetFloat ("Image Width", sprite.texture.width);
			target.material.SetFloat ("Image Hight", sprite.texture.height);
			target.sprite = sprite;
			// Alpha drops to 0 and then fades to 1 over 0.8 seconds, ignoring time scale.
			target.canvasRenderer.SetAlpha (0);
			target.CrossFadeAlpha (1, 0.8f, true);
		}
	}
}
