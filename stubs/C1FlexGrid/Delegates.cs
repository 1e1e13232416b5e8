// Stand-in for the commercial grid control's event handler delegates used in this tree.
namespace C1.Win.C1FlexGrid
{
	public delegate void RowColEventHandler(object sender, RowColEventArgs e);
	public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
	public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);
}
