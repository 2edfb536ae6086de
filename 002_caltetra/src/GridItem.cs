/*
 * Layout item that holds how many grid rows and columns it spans, one of each by default.
 */
using UnityEngine;

	public class GridItem : UIItem{

		public int expandRow = 1;
		public int expandColumn = 1;

        protected override void Awake() {
            base.Awake ();
        }
	}
