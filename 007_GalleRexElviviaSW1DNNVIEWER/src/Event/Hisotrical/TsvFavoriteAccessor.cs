using System.Xml;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// Favorite用のUnicodeテキスト(TSV)アクセサ
    /// </summary>
    class TsvFavoriteAccessor : AbsFavoriteAccessor
    {
        /// <summary>
        /// Each accessor reports the TSV format type, paired with the TSV file accessor created
        /// below.
        /// </summary>
        protected override Definition.FormatType GetFormatType()
        {
            return Definition.FormatType.Tsv;
        }

        /// <summary>
        /// Returns a new TsvFileAccessor on every call, so no instance is shared between calls.
        /// </summary>
        protected override AbsFileAccessor GetFileAccessor()
        {
            return new TsvFileAccessor();
        }
    }
}
