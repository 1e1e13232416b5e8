// Stand-in for the MultiLanguage (MLang) COM class CMultiLanguageClass: detection is done by the
// UTF.Unknown package.
namespace MultiLanguage
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using UtfUnknown;

    public class CMultiLanguageClass : IMultiLanguage2
    {
        public unsafe void DetectInputCodepage(uint dwFlag, uint dwPrefWinCodePage, ref sbyte pSrcStr, ref int pcSrcSize, ref tagDetectEncodingInfo lpEncoding, ref int pnScores)
        {
            byte[] bytes = new byte[pcSrcSize];
            fixed (sbyte* src = &pSrcStr)
            {
                Marshal.Copy((IntPtr)src, bytes, 0, pcSrcSize);
            }
            var found = CharsetDetector.DetectFromBytes(bytes).Details
                .Where(d => d.Encoding != null)
                .OrderByDescending(d => d.Encoding.CodePage == dwPrefWinCodePage)
                .ThenByDescending(d => d.Confidence)
                .Take(pnScores).ToArray();
            if (found.Length == 0)
            {
                // As the COM method does, failing to detect is an error (E_FAIL).
                throw new COMException("The code page could not be detected.", unchecked((int)0x80004005));
            }
            fixed (tagDetectEncodingInfo* info = &lpEncoding)
            {
                // This stub ignores dwFlag, leaves nLangID as passed in and sets nDocPercent to
                // 100, whereas MLang applies the flags and fills both fields for each candidate.
                for (int i = 0; i < found.Length; i++)
                {
                    info[i].nCodePage = (uint)found[i].Encoding.CodePage;
                    info[i].nConfidence = (int)(found[i].Confidence * 100);
                    info[i].nDocPercent = 100;
                }
            }
            pnScores = found.Length;
        }
    }
}
