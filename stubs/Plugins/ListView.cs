// Stand-in for the ListView plug-in: item data, items set up from it, and a list that makes an item per datum from a template.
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

	/// <summary>Each frame, every datum without an item gets one: the template of its name, instantiated under the list and set up.</summary>
	public class ListViewController<TData, TItem> : MonoBehaviour where TData : ListViewItemData where TItem : ListViewItem<TData>
	{
		public TData[] data;
		public GameObject[] templates;

		protected virtual void Update()
		{
			if (data == null || templates == null) return;
			foreach (TData datum in data)
			{
				if (datum == null || datum.item != null) continue;
				GameObject template = System.Array.Find(templates, t => t != null && t.name == datum.template);
				if (template == null) continue;
				GameObject go = Instantiate(template, transform, false);
				go.GetComponent<TItem>().Setup(datum);
			}
		}
	}
}
