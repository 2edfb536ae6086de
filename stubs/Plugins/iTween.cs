// Stand-in for the iTween plug-in: MoveTo and ScaleTo as a component on the target, linear over the frame loop.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string type;
	Hashtable args;
	bool isLocal, running;
	float delay, time = 1f, elapsed;
	Vector3 from, to;

	/// <summary>Pairs of name and value.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>"position" or "x"/"y"/"z", "islocal", "time" (default 1 s), "delay".</summary>
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	/// <summary>"scale" or "x"/"y"/"z", "time" (default 1 s), "delay".</summary>
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	static void Launch(GameObject target, string type, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		if (args.Contains("islocal")) tween.isLocal = (bool)args["islocal"];
		if (args.Contains("time")) tween.time = System.Convert.ToSingle(args["time"]);
		if (args.Contains("delay")) tween.delay = System.Convert.ToSingle(args["delay"]);
	}

	Vector3 Current
	{
		get { return type == "scale" ? transform.localScale : isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (type == "scale") transform.localScale = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	/// <summary>After the delay, the start is read and an older running tween of the same type on the object stops.</summary>
	void Begin()
	{
		running = true;
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other != this && other.running && other.type == type) Destroy(other);
		}
		from = Current;
		to = args.Contains(type == "scale" ? "scale" : "position") ? (Vector3)args[type == "scale" ? "scale" : "position"] : from;
		if (args.Contains("x")) to.x = System.Convert.ToSingle(args["x"]);
		if (args.Contains("y")) to.y = System.Convert.ToSingle(args["y"]);
		if (args.Contains("z")) to.z = System.Convert.ToSingle(args["z"]);
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Current = from + (to - from) * t;
		if (t >= 1f) Destroy(this);
	}
}
