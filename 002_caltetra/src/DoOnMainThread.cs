using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work queued from any thread on the main thread: the runner on the base scene drains the
/// queue each frame.
/// </summary>
public class DoOnMainThread : MonoBehaviour
{
    private static readonly Queue<Action> sQueue = new Queue<Action>();

    public static void Enqueue(Action action)
    {
        lock (sQueue)
        {
            sQueue.Enqueue(action);
        }
    }

    void Update()
    {
        // Work queued while draining runs on the next frame.
        int count;
        lock (sQueue)
        {
            count = sQueue.Count;
        }
        while (count-- > 0)
        {
            Action action;
            lock (sQueue)
            {
                action = sQueue.Dequeue();
            }
            action();
        }
    }
}
