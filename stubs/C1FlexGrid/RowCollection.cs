// Stand-in for the commercial grid control's row collection.
namespace C1.Win.C1FlexGrid
{
	public class RowCollection : RowColCollection<Row>
	{
		internal RowCollection(C1FlexGridBase grid) : base(grid, 17) { }
		internal override Row Create()
		{
			return new Row(Grid);
		}
		/// <summary>Inserts a tree node row at the index, with its outline level.</summary>
		public Node InsertNode(int index, int level)
		{
			Row row = Create();
			row.Node = new Node(row, level);
			List.Insert(index, row);
			Grid.Changed();
			return row.Node;
		}
	}
}
