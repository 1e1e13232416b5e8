// Stand-in for the GXLVCursorInfo COM class GXLogViewerInfoAccessorClass: the other program is not
// here, so it holds no entries.
namespace GXLVCursorInfo
{
    using System;

    public class GXLogViewerInfoAccessorClass : GXLogViewerInfoAccessor
    {
        public string Culture { get; set; }

        public byte Length
        {
            get { return 0; }
        }

        public IGXLogViewerInfo get_LogViewerInfo(byte index)
        {
            throw new ArgumentOutOfRangeException("index");
        }
    }
}
