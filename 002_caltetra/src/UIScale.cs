/*
 * Starts iTween animations that either push a UI object back along local z and shrink it, or
 * return it to the local origin and full scale. Each call only starts the tweens and returns at
 * once.
 */
using UnityEngine;

public class UIScale
{
    public static void narrowAndMoveRemote(GameObject  gameObject, Vector2 vector, float BackDistance=1000)
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f,BackDistance), "islocal", true, "time", 0.1f));
        // The 0.2 s delay lets the 0.1 s push-back finish before the shrinking starts; only the x
        // and y scale change.
        iTween.ScaleTo(gameObject, iTween.Hash("x", vector.x, "y", vector.y, "delay", 0.2f, "time", 0.2f));
    }

    public static void expandAndMoveFront(GameObject gameObject)
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f, 0.0f), "islocal", true, "time", 0.1f));
        // Growing back waits 1.0 s, well after the 0.1 s return move has ended.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 1.0f, "time", 0.5f));
    }

    public static void moveRemote(GameObject gameObject,float BackDistance =800)
    {   
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f, BackDistance), "islocal", true, "time", 0.5f));
    }

    public static void moveFront(GameObject gameObject)
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.0f, 0.0f,0.0f), "islocal", true, "time", 0.5f));
    }

    public static void expandUI(GameObject gameObject)
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "delay", 0.0f, "time", 0.5f));
    }

    public static void narrowUI(GameObject gameObject)
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.01f, "y", 0.01f, "delay", 0.0f, "time", 0.5f));
    }
    /// <summary>
    /// gaze expand UI
    /// </summary>
    /// <param name="gameObject">GameObject</param>
    /// <param name="vector">Vector3</param>
    /// <param name="durationTime">float</param>
    public static void gazeExpandUI(GameObject gameObject, Vector3 vector, float durationTime)
    {

        // Uses iTween's overload that takes a target scale vector, z included, and a duration in
        // seconds.
        iTween.ScaleTo(gameObject, vector, durationTime);
    }

}
