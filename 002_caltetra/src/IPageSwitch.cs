/*
 * Contract for paged content: whether switching is allowed, whether pages remain each way, and
 * stepping forward or back.
 */
using UnityEngine;

public interface IPageSwitch
{
	bool SwitchEnable();
	bool HasMoreNext();
	bool HasMorePrev();
	void SwitchToNext();
	void SwitchToPrev();
}
