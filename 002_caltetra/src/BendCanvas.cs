/*
 * Marks a UI canvas as the bend root, logs an error when no bend config is set, and replaces the
 * base lifecycle methods with empty ones.
 */
using UnityEngine;

// 加到ui canvas
public class BendCanvas : BendUIEffect
{
	protected override void Awake()
	{
		if (bendConfig == null)
		{
			Debug.LogError("Bend config of " + ToString() + " is null!");
		}

		isRoot = true;
	}

	protected override void Start()
	{        
	}

	protected override void OnEnable()
	{        
	}

	protected override void OnDisable()
	{        
	}
}
