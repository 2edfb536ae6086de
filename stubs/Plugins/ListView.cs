// Stand-in for the ListView plug-in: item data and the items set up from it.
using UnityEngine;

namespace ListView
{
	/// <summary>One datum of a list: the name of the template its item is made from, and that item once made.</summary>
	public class ListViewItemData
	{
		public string template;
		public MonoBehaviour item;
	}

	public class ListViewItem<TData> : MonoBehaviour where TData : ListViewItemData
	{
		public TData data;

		public virtual void Setup(TData data)
		{
			this.data = data;
			data.item = this;
		}
	}
}
