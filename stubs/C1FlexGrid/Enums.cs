// Stand-in for the commercial grid control's enumerations: only the ones and values this tree uses,
// after a default first value.
namespace C1.Win.C1FlexGrid
{
	public enum AllowDraggingEnum { None }
	public enum AllowMergingEnum { None, FixedOnly, Custom }
	public enum AllowSortingEnum { None }
	public enum DrawModeEnum { Normal, OwnerDraw }
	public enum DropModeEnum { None, Manual }
	public enum FocusRectEnum { None, Solid }
	public enum KeyActionEnum { None }
	public enum SelectionModeEnum { Default, Row }
	public enum ShowButtonsEnum { WhenEditing, Always, CellButtons }
	public enum ScrollFlags { None, DelayedScroll, AlwaysVisible, ShowScrollLimitsBorder }
	public enum TextAlignEnum { General, LeftCenter }
	public enum ImageAlignEnum { LeftCenter, Stretch }
	public enum GlyphEnum { Checked, Unchecked, Grayed, Collapsed, Expanded }
	public enum CheckEnum { None, TSChecked, TSUnchecked, TSGrayed }
	public enum CellStyleEnum { Normal, Fixed, Highlight, Frozen, EmptyArea }
}
