// Stand-in for the commercial grid control (all behaviour is in C1FlexGridBase).
namespace C1.Win.C1FlexGrid
{
	public class C1FlexGrid : C1FlexGridBase
	{
	}
}
