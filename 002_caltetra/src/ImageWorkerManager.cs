/*
 * Keeps a lazily created shared registry of IWorker objects keyed by URL string, and forwards
 * loaded file paths and native texture ids to the worker registered under that URL. Every
 * dictionary access is inside a lock, so calls made from different threads are serialized. A
 * callback for a URL with no registered worker is only logged.
 */
using System.Collections.Generic;

public class ImageWorkerManager
{
	static ImageWorkerManager instance;
	static public ImageWorkerManager Instance
	{
		get
		{
			if (instance == null)
				instance = new ImageWorkerManager ();
			return instance;
		}
	}

	public ImageWorkerManager()
	{

	}

	Dictionary<string, IWorker> workerList = new Dictionary<string, IWorker>();
	public void AddWorker(string key, IWorker worker)
	{
		lock (workerList) 
		{
			// Dictionary.Add throws ArgumentException when the key is already present, so a URL
			// has to be removed before it can be registered again.
			workerList.Add (key, worker);
		}
	}

	public IWorker GetWorker(string key)
	{
		IWorker worker;

		lock (workerList) 
		{
			workerList.TryGetValue (key, out worker);
		}
		return worker;
	}

	public void RemoveWorker(string key)
	{
		lock (workerList) 
		{
			workerList.Remove (key);
		}
	}

	public void OnGetFile(string url, string path) 
	{
		Logger.Log ("manager get " + url);

		IWorker worker = GetWorker (url);
		if (worker != null)
			worker.OnFileLoad (path);
		else
			Logger.Log ("manager get worker null " + url);
	}

	public void OnGetNativeTexId(string url, int textureId) {
		Logger.Log ("manager get " + url);

		IWorker worker = GetWorker (url);
		if (worker != null)
			worker.OnGetNativeTexId (textureId);
		else
			Logger.Log ("manager get worker null " + url);
	}
}
