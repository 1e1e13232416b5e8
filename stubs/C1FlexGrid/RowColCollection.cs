// Stand-in for the commercial grid control's row / column collections: a list with a count, a number
// of fixed (header) entries and a default size.
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
	public abstract class RowColCollection<T>
	{
		internal readonly List<T> List = new List<T>();
		internal readonly C1FlexGridBase Grid;
		private int fixedCount = 1;

		internal RowColCollection(C1FlexGridBase grid, int defaultSize)
		{
			Grid = grid;
			DefaultSize = defaultSize;
		}
		internal abstract T Create();
		public T this[int index]
		{
			get { return List[index]; }
		}
		public int Count
		{
			get { return List.Count; }
			set
			{
				while (List.Count > value) List.RemoveAt(List.Count - 1);
				while (List.Count < value) List.Add(Create());
				Grid.Changed();
			}
		}
		public int Fixed
		{
			get { return fixedCount; }
			set
			{
				fixedCount = value;
				if (Count < value) Count = value;
				Grid.FixedChanged();
			}
		}
		public int DefaultSize { get; set; }
	}
}
