// Stand-in for the MultiLanguage (MLang) structure tagDetectEncodingInfo: one detected code page.
namespace MultiLanguage
{
    public struct tagDetectEncodingInfo
    {
        public uint nLangID;
        public uint nCodePage;
        public int nDocPercent;
        public int nConfidence;
    }
}
