using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work queued from any thread (the Java callbacks) on the main thread, in order, in the next
/// Update. ZionRender adds one to its object.
/// </summary>
public class ZionLoom : MonoBehaviour
{
	private static readonly Queue<Action> actions = new Queue<Action>();

	public static void QueueOnMainThread(Action action)
	{
		lock (actions) {
			actions.Enqueue(action);
		}
	}

	void Update()
	{
		while (true) {
			Action action;
			lock (actions) {
				if (actions.Count == 0) {
					return;
				}
				action = actions.Dequeue();
			}
			action();
		}
	}
}
