using System.Data;
using System.Windows.Forms;

namespace C1FlexExtensions
{
	/// <summary>
	/// Sets a row filter on the view of a grid's data source; FilterRow runs CalledThread on a worker
	/// thread, which hands the change to the grid's thread, as the view's change notices update the grid.
	/// </summary>
	public class FilterSetter
	{
		/// <summary>The bound table, or null when the grid is bound to a view.</summary>
		private readonly DataTable _Table;
		private readonly DataView _View;
		private readonly string _Filter;
		private readonly Control _Grid;

		public FilterSetter(Control grid, DataTable table, DataView view, string filter)
		{
			_Grid = grid;
			_Table = table;
			_View = view;
			_Filter = filter;
		}

		public void CalledThread()
		{
			MethodInvoker set = delegate { (_Table != null ? _Table.DefaultView : _View).RowFilter = _Filter; };
			// A grid without a window handle yet (a window restored before it is shown) draws
			// nothing and has no thread to hand the change to, so it is set here.
			if (_Grid.InvokeRequired)
				_Grid.Invoke(set);
			else
				set();
		}
	}
}
