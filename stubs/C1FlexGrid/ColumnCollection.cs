// Stand-in for the commercial grid control's column collection.
namespace C1.Win.C1FlexGrid
{
	public class ColumnCollection : RowColCollection<Column>
	{
		internal ColumnCollection(C1FlexGridBase grid) : base(grid, 75) { }
		internal override Column Create()
		{
			return new Column(Grid);
		}
	}
}
