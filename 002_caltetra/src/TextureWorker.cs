/*
 * Android callback proxy that, given a file path, reads the file's bytes and queues a decode that
 * loads them into the target texture. A null or empty path, a missing file or an empty file does
 * nothing.
 */
using System;
using System.IO;
using UnityEngine;


public class TextureWorker : AndroidJavaProxy {
	private Texture2D target;
	protected  byte[] fileData;
	
	public TextureWorker(Texture2D target) 
		:base (Unity2AndroidConstant.ANDROID_IMAGE_UNITY_CALLBACK) {
		this.target = target;
	}

    public virtual void OnFileFound(string path) 
	{
		if (path != null && !path.Equals(string.Empty) && File.Exists(path)) 
		{
			fileData = File.ReadAllBytes(path);
			if(fileData != null && fileData.Length > 0)
			{
				EnqueueDecoder();
			}
		}
	}

	protected void EnqueueDecoder() 
	{
		ImageLoader.AddToDecodeQueue(
			()=>{
				target.LoadImage(fileData);
			}
		);
	}
}
