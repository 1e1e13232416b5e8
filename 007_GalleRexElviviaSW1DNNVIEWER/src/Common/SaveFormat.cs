/*
 * Lists image save formats; none comes first, so it is the default value.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    public enum SaveFormat
    {
        none,
        bmp,
        jpg,
        png,
    }
}
