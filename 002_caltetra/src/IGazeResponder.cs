/*
 * Contract for a gaze target: its press and release behaviour, hover click time, and backing
 * GameObject.
 */
using UnityEngine;

public interface IGazeResponder
{
	bool PresseEnable();
	bool ReleaseImmediately();
	GameObject GetGameObject();
	float HoverClickTime();
}
