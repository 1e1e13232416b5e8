// Stand-in for the commercial grid control's tree node: a row's outline level; collapsing hides the
// rows below it down to the next node of the same or a higher level.
namespace C1.Win.C1FlexGrid
{
	public class Node
	{
		private readonly Row row;
		private bool collapsed;

		internal Node(Row row, int level)
		{
			this.row = row;
			Level = level;
		}
		public int Level { get; }
		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				collapsed = value;
				RowCollection rows = row.Grid.Rows;
				for (int i = row.Index + 1; i < rows.Count && (rows[i].Node == null || rows[i].Node.Level > Level); i++)
				{
					rows[i].Visible = !value;
				}
			}
		}
	}
}
