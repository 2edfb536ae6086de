/*
 * Keeps UIDesc entries in last-in, first-out order on a list; Pop returns null instead of throwing
 * when the stack is empty.
 */
using System.Collections.Generic;

public class BackStack {

	private List<UIDesc> mDescList;

	public BackStack() {
		mDescList = new List<UIDesc>();
	}

	public void Push(UIDesc desc) {
		mDescList.Add (desc);
	}

	public UIDesc Pop() {
		UIDesc desc;

		if (mDescList.Count > 0) {
			desc = mDescList [mDescList.Count - 1];
			mDescList.RemoveAt (mDescList.Count - 1);
		} else {
			desc = null;
		}

		return desc;
	}

	public int Count() {
		return mDescList.Count;
	}
}
