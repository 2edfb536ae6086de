/*
 * Runs queued actions on the main thread, at most one per frame in Update and none while WaitForUI
 * is true. The lock guards the shared static queue, and CancelAll drops every action not yet run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

public class ImageLoader:MonoBehaviour
{
	private readonly static  Queue<Action> DecodeQueue = new Queue<Action>();
	static object synclock = new object();
	private static ImageLoader instance;

	public static ImageLoader Instance {
		get {
			if(instance == null){
				instance = FindObjectOfType<ImageLoader>();
			}
			return instance;
		}
	}
	
	public static bool WaitForUI{ get; set; }

	void Awake ()
	{
		instance = this;
	}

	public static ImageRequest Load (string url)
	{
		return new ImageRequest(url);
	}

	public static void  AddToDecodeQueue(Action a){
		lock (synclock)
		{
			DecodeQueue.Enqueue(a);
		}
	}

	public static void CancelAll ()
	{
		lock (synclock)
		{
			DecodeQueue.Clear();
		}
	}
	

	void Update ()
	{
		if (!WaitForUI)
		{
			lock (synclock)
			{
				if (DecodeQueue.Count > 0)
				{
					// The action runs while the lock is held, so an enqueue from another thread
					// waits until the action returns.
					DecodeQueue.Dequeue()();
				}
			}
		}
	}
}
