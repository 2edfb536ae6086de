/*
 * Lays out its direct children in a fixed grid of equal cells, filling free cells row by row from
 * the top left. A boolean occupancy matrix records taken cells, so each child goes into the next
 * free cell. A GridItem child may span several rows and columns. Once the matrix is full, the
 * remaining children are left unplaced.
 */
using UnityEngine;

	public class GridPanel : UILayout {

		public float rowDevider;
		public float columnDevider;
		public int rowCount = 2;
		public int columnCount = 2;

        protected override void Start() {
            base.Start ();
        }
		protected override void UpdateDirectChildren ()
		{
			base.UpdateDirectChildren ();
            bool[] matrix = new bool[columnCount * rowCount];
			// The inner width plus one extra divider is split evenly, then one divider is removed.
			// For example, width 400 with padding 10 on each side, divider 20 and 2 columns gives
			// (400-20+20)/2-20 = 180, and 180+20+180 fills the inner 380.
			float width = (RectTrans.rect.width - padding.left - padding.right + columnDevider) / columnCount - columnDevider;
			float height = (RectTrans.rect.height - padding.top - padding.bottom + rowDevider) / rowCount - rowDevider;
			int idx = 0;
            int matrixIndex = 0;
			for (; idx < directChildern.Count; idx++) {
                // Skips cells already taken by earlier spanning children, and returns as soon as
                // the matrix runs out.
                while(matrix[matrixIndex])
                {
                    matrixIndex ++;
                    if (matrixIndex >= matrix.Length)
                    {
                        return;
                    }
                }
                int rowIndex = matrixIndex / columnCount;
                int columnIndex = matrixIndex % columnCount;
				var left = padding.left + columnIndex * (width + columnDevider);
                // Top is measured up from the rect's bottom edge, so row 0 starts at the rect
                // height minus the top padding.
                var top = RectTrans.rect.height - (padding.top + rowIndex * (height + rowDevider));
				var bottom = 0f;
				var right = 0f;
                GridItem grid = directChildern[idx] as GridItem;
                if (grid != null)
                {
                    // A span of n rows adds n-1 more cells and their dividers. For example,
                    // expandRow 2 with a cell height of 180 and a divider of 20 gives a height of
                    // 380.
                    bottom = top - height - (grid.expandRow - 1) * (height + rowDevider);
                    right = left + width + (grid.expandColumn - 1) * (width + columnDevider);
                    grid.position = new Vector3(left, bottom, grid.position.z);
                    grid.width = right - left;
                    grid.height = top - bottom;
                    // Only the cells inside the grid are taken, so a span past the last row or
                    // column neither runs off the array nor wraps into the next row.
                    for(int _rowIndex = 0; _rowIndex < grid.expandRow && _rowIndex + rowIndex < rowCount; _rowIndex ++)
                    {
                        for(int _columnIndex = 0; _columnIndex < grid.expandColumn && _columnIndex + columnIndex < columnCount; _columnIndex ++)
                        {
                            matrix[_columnIndex + columnIndex + (_rowIndex + rowIndex) * columnCount] = true;
                        }
                    }
                }
                else
                {
                    // Children that are not GridItems occupy exactly one cell in the matrix.
                    bottom = top - height;
                    right = left + width;
                    matrix[columnIndex + rowIndex * columnCount] = true;
                }
			}
		}

        public override void Relayout ()
        {
            base.Relayout ();
            Logger.Log (this.ToString () + "position " + transform.position);
        }
	}
