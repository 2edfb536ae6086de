/*
 * Default controller backend: SetIndex ignores the index, and the velocity getters return the
 * internal fields, which stay zero unless a subclass assigns them. GetPose yields the identity.
 */
namespace Fenrelor
{
using UnityEngine;

public class FenrelorTrackedControllerBase : ZionControllerBase
{
	internal Vector3 velocity = new Vector3();
	internal Vector3 angularVelocity = new Vector3();

	public virtual void SetIndex(ulong index)
	{
	}

	public virtual Vector3 GetVelocity()
	{
		return velocity;
	}

	public virtual Vector3 GetAngularVelocity()
	{
		return angularVelocity;
	}

	public virtual void GetPose(ref FenrelorTransform pose)
	{
		pose.Set(Matrix4x4.identity);
	}
}//class FenrelorTrackedControllerBase
} // namespace Fenrelor
