/*
 * Default render model that does nothing: loading reports failure and both update hooks are empty.
 */
using UnityEngine;

namespace Fenrelor
{
public class FenrelorRenderModelBase
{
	public virtual bool LoadRenderModel(uint index, GameObject parent)
	{
		return false;
	}

	public virtual void UpdateModel()
	{
	}

	public virtual void UpdateComponents()
	{
	}
}
} // namespace Fenrelor
