/*
 * Default settings: Setup turns off manual rendering on the FenrelorVR singleton, and Dispose
 * releases nothing.
 */
using System;
using UnityEngine;

namespace Fenrelor
{
public class FenrelorSettingsBase : IDisposable
{
	public virtual void Setup()
	{
		FenrelorVR vr = FenrelorVR.instance;
		vr.renderManually = false;
	}

	public virtual void Dispose()
	{
	}
}//class FenrelorSettingsBase
} // namespace Fenrelor
