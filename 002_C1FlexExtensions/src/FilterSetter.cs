using System.Data;

namespace C1FlexExtensions
{
	/// <summary>
	/// Sets a row filter on the view of a grid's data source; FilterRow runs CalledThread on a worker
	/// thread.
	/// </summary>
	public class FilterSetter
	{
		/// <summary>The bound table, or null when the grid is bound to a view.</summary>
		private readonly DataTable _Table;
		private readonly DataView _View;
		private readonly string _Filter;

		public FilterSetter(DataTable table, DataView view, string filter)
		{
			_Table = table;
			_View = view;
			_Filter = filter;
		}

		public void CalledThread()
		{
			(_Table != null ? _Table.DefaultView : _View).RowFilter = _Filter;
		}
	}
}
