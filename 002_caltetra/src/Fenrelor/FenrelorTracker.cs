/*
 * Provides a default pose source that reports identity poses. Also defines FenrelorTransform, a
 * position and rotation pair that can be built from a Transform or a 4x4 matrix and composed with
 * operator *.
 */
using UnityEngine;

namespace Fenrelor
{
public class FenrelorTrackerBase
{
	public virtual void Disable()
	{
	}

	public virtual bool GetPoses(FenrelorTransform[] poses)
	{
		// Sets exactly the first three entries and returns true. poses needs at least three
		// non-null elements, because FenrelorTransform is a class.
		poses[0].Set(Matrix4x4.identity);
		poses[1].Set(Matrix4x4.identity);
		poses[2].Set(Matrix4x4.identity);

		return true;
	}
} // class FenrelorTrackerBase

public class FenrelorTransform
{
	public Vector3 position;
	public Quaternion rotation;

	public FenrelorTransform()
	{
		Set(Vector3.zero, Quaternion.identity);
	}

	public FenrelorTransform(Vector3 pos, Quaternion rot)
	{
		Set(pos, rot);
	}

	/// <summary>
	/// Copies the world position and rotation, not the local ones.
	/// </summary>
	public FenrelorTransform(Transform transform)
	{
		this.position = transform.position;
		this.rotation = transform.rotation;
	}

	public void Set(Vector3 pos, Quaternion rot)
	{
		this.position = pos;
		this.rotation = rot;
	}

	public void Set(Matrix4x4 matrix)
	{
		this.position = GetPosition(matrix);
		this.rotation = GetRotation(matrix);
	}

	static float _copysign(float sizeval, float signval)
	{
		// Mathf.Sign returns 1 for zero, so a zero sign source gives a positive result.
		return Mathf.Sign(signval) == 1 ? Mathf.Abs(sizeval) : -Mathf.Abs(sizeval);
	}

	public static Quaternion GetRotation(Matrix4x4 matrix)
	{
		Quaternion q;
		q = new Quaternion();
		// The upper 3x3 is read as a pure rotation. Component magnitudes come from the diagonal
		// and signs from off-diagonal differences, and Max(0, ...) keeps rounding from producing a
		// negative root. The identity matrix gives w = 1 and x = y = z = 0.
		q.w = Mathf.Sqrt(Mathf.Max(0, 1 + matrix.m00 + matrix.m11 + matrix.m22)) / 2;
		q.x = Mathf.Sqrt(Mathf.Max(0, 1 + matrix.m00 - matrix.m11 - matrix.m22)) / 2;
		q.y = Mathf.Sqrt(Mathf.Max(0, 1 - matrix.m00 + matrix.m11 - matrix.m22)) / 2;
		q.z = Mathf.Sqrt(Mathf.Max(0, 1 - matrix.m00 - matrix.m11 + matrix.m22)) / 2;
		q.x = _copysign(q.x, matrix.m21 - matrix.m12);
		q.y = _copysign(q.y, matrix.m02 - matrix.m20);
		q.z = _copysign(q.z, matrix.m10 - matrix.m01);
		return q;
	}

	public static Vector3 GetPosition(Matrix4x4 matrix)
	{
		var x = matrix.m03;
		var y = matrix.m13;
		var z = matrix.m23;

		return new Vector3(x, y, z);
	}

	public static FenrelorTransform operator *(FenrelorTransform a, FenrelorTransform b)
	{
		FenrelorTransform ab = new FenrelorTransform();
		ab.rotation = a.rotation * b.rotation;
		// Places b in a's frame. Example: a 90° turn about Y maps (0,0,1) to (1,0,0), so with a at
		// (1,0,0) the result is at (2,0,0). No scale is applied.
		ab.position = a.position + (a.rotation * b.position);
		return ab;
	}
} // class FenrelorTransform
} // namespace Fenrelor
