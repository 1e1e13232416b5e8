// Stand-in for the GXLVCursorInfo COM interface IGXLogViewerInfo: one entry (none is ever held).
namespace GXLVCursorInfo
{
    public interface IGXLogViewerInfo
    {
    }
}
