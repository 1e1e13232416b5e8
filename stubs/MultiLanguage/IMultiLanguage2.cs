// Stand-in for the MultiLanguage (MLang) interface IMultiLanguage2: code page detection only.
namespace MultiLanguage
{
    public interface IMultiLanguage2
    {
        /// <summary>
        /// Detects the code pages of pcSrcSize bytes starting at pSrcStr and writes up to pnScores
        /// candidates, best first, from lpEncoding on; pnScores comes back as the number written.
        /// dwPrefWinCodePage (0: none) is put first when it is among the candidates.
        /// </summary>
        void DetectInputCodepage(uint dwFlag, uint dwPrefWinCodePage, ref sbyte pSrcStr, ref int pcSrcSize, ref tagDetectEncodingInfo lpEncoding, ref int pnScores);
    }
}
