// Stand-in for the GXLVCursorInfo COM interface GXLogViewerInfoAccessor: the entries another
// program left for this viewer, read per display culture.
namespace GXLVCursorInfo
{
    public interface GXLogViewerInfoAccessor
    {
        string Culture { get; set; }

        byte Length { get; }

        IGXLogViewerInfo get_LogViewerInfo(byte index);
    }
}
