/*
 * Picks a text encoding for a raw byte buffer by asking the MLang detector for up to ten candidate
 * code pages and narrowing them against the application's supported languages. Callers set
 * DefaultEncoding, and PreviousEncoding for the Japanese re-check, before detecting; both are
 * static and shared by every call. The byte overload converts to sbyte and hands off to the sbyte
 * overload, which holds all the choosing logic and falls back to UTF-7 when detection fails. One
 * lazily created detector instance in mlang is reused by the detection method and by the
 * per-language checks, each of which re-runs detection with its own language as the preferred code
 * page.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    using System;
    using System.Text;

    /// <summary>
    /// 文字コードを扱うクラスです。
    /// </summary>
    public static class EncodingUtil
    {
        #region fields

        /// <summary>
        /// 多言語対応のシステムを提供するMultiLanguageクラスのメソッドを扱うインターフェイスです。
        /// </summary>
        private static MultiLanguage.IMultiLanguage2 mlang = null;

        /// <summary>
        /// デフォルトの文字コード
        /// </summary>
        private static Encoding _defaultEncoding;
        #endregion

        #region プロパティ
        /// <summary>
        /// デフォルトの文字コード
        /// </summary>
        public static Encoding DefaultEncoding
        {
            // Must be non-null before DetectEncoding runs; its code page is both the preferred
            // answer among candidates and the value that replaces any ASCII result.
            get
            {
                return EncodingUtil._defaultEncoding;
            }
            set
            {
                EncodingUtil._defaultEncoding = value;
            }
        }
        /// <summary>
        /// Read only by DetectEncoding, as the preferred code page when the default is Japanese and
        /// the top candidate is EUC-JP; if it is null there, the null dereference is caught and the
        /// result becomes UTF-7.
        /// </summary>
        private static Encoding _previousEncoding;
        public static Encoding PreviousEncoding
        {
            get
            {
                return EncodingUtil._previousEncoding;
            }
            set
            {
                EncodingUtil._previousEncoding = value;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// 文字コードを検出します。
        /// </summary>
        /// <param name="data">文字データ</param>
        /// <returns>文字コードの情報</returns>
        public static Encoding DetectEncoding(byte[] data)
        {
            // A null array throws here, outside any catch; an empty one reaches the detector and
            // ends as UTF-7.
            int len = data.Length;
            sbyte[] sbytedata = new sbyte[len];
            // BlockCopy copies bits unchanged, so a byte 0xE3 becomes the sbyte -29; IsAscii
            // relies on such values being negative.
            Buffer.BlockCopy(data, 0, sbytedata, 0, len);
            return DetectEncoding(sbytedata);
        }

        /// <summary>
        /// 文字コードを検出します。
        /// </summary>
        /// <param name="data">文字データ</param>
        /// <returns>文字コードの情報</returns>
        public static Encoding DetectEncoding(sbyte[] data)
        {
            int dataSize = data.Length;
            // Capacity of the candidate array; the detector overwrites encodingSize with how many
            // candidates it filled, so the loops below use that updated count.
            int encodingSize = 10;
            MultiLanguage.tagDetectEncodingInfo[] info = new MultiLanguage.tagDetectEncodingInfo[encodingSize];
            int retCodePage = -1;

            // Created on first use and then shared by every detection method in this class.
            if (null == mlang)
            {
                mlang = new MultiLanguage.CMultiLanguageClass();
            }

            // An empty array fails on data[0] and a null DefaultEncoding fails on CodePage; both
            // land in the UTF-7 fallback below.
            try
            {
                // 文字エンコードの検出
                mlang.DetectInputCodepage(0, 0, ref data[0], ref dataSize, ref info[0], ref encodingSize);

                // First pass: if the default is a supported non-UTF-8 code page and the detector
                // listed it at any rank, it wins over higher-ranked candidates. For example, with
                // a Japanese default and candidates [Western, Japanese], Japanese is chosen.
                if (IsSupport(DefaultEncoding.CodePage) && DefaultEncoding.CodePage != (int)Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8)
                {

                    for (int index = 0; index < encodingSize; index++)
                    {
                        // Windows1252の場合Shift_JISとの判別はできないので次の処理をする。
                        if (DefaultEncoding.CodePage == (int)info[index].nCodePage)
                        {
                            retCodePage = (int)info[index].nCodePage;
                            break;
                        }
                    }
                }

                // 何故かGE.Controls.ZoomableTextBox.MLang.DetectInputCodepageの結果が変わることがあるので
                // 既に決定している場合は以降の処理を迂回
                if (-1 == retCodePage)
                {
                    // サポート言語の絞込みを行います。
                    for (int index = 0; index < encodingSize; index++)
                    {
                        // Second pass, run only when the first found nothing: the highest-ranked
                        // candidate that IsSupport accepts, UTF-8 excluded. ASCII passes
                        // IsSupport, so an ASCII candidate can win here and is later swapped for
                        // the default.
                        if (IsSupport((int)info[index].nCodePage) && (uint)Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8 != info[index].nCodePage)
                        {
                            retCodePage = (int)info[index].nCodePage;
                            break;
                        }
                    }
                }
                // 見つからなかった場合は検出結果の一位を使用する
                if (-1 == retCodePage)
                {
                    // 初期状態が日本語の場合
                    if (((int)Define.SUPPORT_LANGUAGE.CODEPAGE_JPN) == DefaultEncoding.CodePage && Encoding.GetEncoding("EUC-JP").CodePage == info[0].nCodePage)
                    {
                        // The first call shrank encodingSize to its result count, so it is reset
                        // to the full array capacity before detecting again.
                        encodingSize = 10;
                        // Re-detects with PreviousEncoding's code page as the preferred code page
                        // and takes the new top candidate as is, without the support filter.
                        mlang.DetectInputCodepage(0, (uint)PreviousEncoding.CodePage, ref data[0], ref dataSize, ref info[0], ref encodingSize);
                        retCodePage = (int)info[0].nCodePage;
                    }
                    else if (IsAscii(data))
                    {
                        // Reached only when no supported candidate was found and the
                        // Japanese/EUC-JP case did not apply.
                        retCodePage = Encoding.ASCII.CodePage;
                    }
                    else
                    {
                        // Last resort: the detector's top candidate, which may be UTF-8 or an
                        // unsupported code page since neither pass matched.
                        retCodePage = (int)info[0].nCodePage;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure during detection yields the UTF-7 code page instead of propagating.
                retCodePage = Encoding.UTF7.CodePage;
            }

            // もし文字列がASCIIのみならば、初期状態の文字コードで処理
            if (Encoding.ASCII.CodePage == retCodePage)
            {
                // ASCII from either the second pass or IsAscii is replaced, so pure ASCII text is
                // decoded with the caller's default encoding.
                retCodePage = DefaultEncoding.CodePage;
            }
            // Not covered by the catch, so a code page the runtime cannot provide throws to the
            // caller.
            return Encoding.GetEncoding(retCodePage);
        }

        /// <summary>
        /// 全ての文字がASCII文字(0x20～0x7Eの文字)のみかどうかを検証します。
        /// </summary>
        /// <param name="bytes">判定対象文字</param>
        /// <returns>true:ASCII文字のみ</returns>
        private static bool IsAscii(sbyte[] bytes)
        {
            // Because the input is sbyte, every byte 0x80 or above is negative and fails the 0x20
            // test; tab, CR and LF also fail, so multi-line ASCII text returns false. An empty
            // array returns true.
            int len = bytes.Length;
            for (int index = 0; index < len; index++)
            {
                // 文字がASCIIで扱えるかのチェック
                if (0x20 > bytes[index]
                    || 0x7E < bytes[index])
                {
                    // 0x20未満、0x7Eより大きい文字が含まれていたとき
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// サポートしている文字かチェックします。
        /// </summary>
        /// <param name="codepage">code:サポート対象かどうか判定するコードページ</param>
        /// <returns>サポート対象かどうか</returns>
        private static bool IsSupport(int codepage)
        {
            // Casting an arbitrary int to the enum never throws; values not named in the cases
            // fall to default, which accepts only the ASCII code page.
            bool result = false;
            switch ((Define.SUPPORT_LANGUAGE)codepage)
            {
                case Define.SUPPORT_LANGUAGE.CODEPAGE_JPN: // fall through
                case Define.SUPPORT_LANGUAGE.CODEPAGE_CHS: // fall through
                case Define.SUPPORT_LANGUAGE.CODEPAGE_KOR: // fall through
                case Define.SUPPORT_LANGUAGE.CODEPAGE_CHT: // fall through
                case Define.SUPPORT_LANGUAGE.CODEPAGE_ENG: // fall through
                case Define.SUPPORT_LANGUAGE.CODEPAGE_UTF8:
                    result = true;
                    break;
                default:
                    result = Encoding.ASCII.CodePage == codepage;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 日本語かどうかを判定します。
        /// </summary>
        /// <param name="data">文字データ</param>
        /// <returns>true:日本語</returns>
        private static bool IsJapanese(sbyte[] data)
        {
            // Detects with Japanese as the preferred code page and reports whether Japanese
            // appears among the returned candidates at any rank, not only first.
            int dataSize = data.Length;
            int encodingSize = 10;
            MultiLanguage.tagDetectEncodingInfo[] info = new MultiLanguage.tagDetectEncodingInfo[encodingSize];
            bool retVal = false;

            if (null == mlang)
            {
                mlang = new MultiLanguage.CMultiLanguageClass();
            }

            // Exceptions, including the one an empty array raises at data[0], are swallowed and
            // leave the result false.
            try
            {
                // 文字エンコードの検出
                mlang.DetectInputCodepage(0, (uint)Define.SUPPORT_LANGUAGE.CODEPAGE_JPN, ref data[0], ref dataSize, ref info[0], ref encodingSize);
                // Bounded by the count the detector wrote back, not by the array capacity.
                for (int index = 0; index < encodingSize; index++)
                {
                    if ((uint)Define.SUPPORT_LANGUAGE.CODEPAGE_JPN == info[index].nCodePage)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // 何もしない
            }
            return retVal;
        }

        /// <summary>
        /// 簡体中国語かどうかを判定します。
        /// </summary>
        /// <param name="data">文字データ</param>
        /// <returns>true:簡体中国語</returns>
        private static bool IsSimplifiedChinese(sbyte[] data)
        {
            // Same scheme as IsJapanese with Simplified Chinese as both the preferred code page
            // and the one searched for.
            int dataSize = data.Length;
            int encodingSize = 10;
            MultiLanguage.tagDetectEncodingInfo[] info = new MultiLanguage.tagDetectEncodingInfo[encodingSize];
            bool retVal = false;

            if (null == mlang)
            {
                mlang = new MultiLanguage.CMultiLanguageClass();
            }

            // Failures leave false, so an empty buffer is reported as not Simplified Chinese.
            try
            {
                // 文字エンコードの検出
                mlang.DetectInputCodepage(0, (uint)Define.SUPPORT_LANGUAGE.CODEPAGE_CHS, ref data[0], ref dataSize, ref info[0], ref encodingSize);
                for (int index = 0; index < encodingSize; index++)
                {
                    if ((uint)Define.SUPPORT_LANGUAGE.CODEPAGE_CHS == info[index].nCodePage)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // 何もしない
            }
            return retVal;
        }

        /// <summary>
        /// ⻄欧言語(ここでは英語と想定しているが、仏独スペインなど全て含まれるっぽい)かどうかを判定します。
        /// </summary>
        /// <param name="data">文字データ</param>
        /// <returns>true:ヨーロッパ言語</returns>
        private static bool IsEnglish(sbyte[] data)
        {
            // Same scheme with the CODEPAGE_ENG value; a match at any rank of the candidate list
            // gives true.
            int dataSize = data.Length;
            int encodingSize = 10;
            MultiLanguage.tagDetectEncodingInfo[] info = new MultiLanguage.tagDetectEncodingInfo[encodingSize];
            bool retVal = false;

            if (null == mlang)
            {
                mlang = new MultiLanguage.CMultiLanguageClass();
            }

            // Failures leave false.
            try
            {
                // 文字エンコードの検出
                mlang.DetectInputCodepage(0, (uint)Define.SUPPORT_LANGUAGE.CODEPAGE_ENG, ref data[0], ref dataSize, ref info[0], ref encodingSize);
                for (int index = 0; index < encodingSize; index++)
                {
                    if ((uint)Define.SUPPORT_LANGUAGE.CODEPAGE_ENG == info[index].nCodePage)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // 何もしない
            }

            return retVal;
        }

        /// <summary>
        /// 繁体中国語かどうかを判定します。
        /// </summary>
        /// <param name="data">文字データ</param>
        /// <returns>true:繁体中国語</returns>
        private static bool IsTraditionalChinese(sbyte[] data)
        {
            // Same scheme with Traditional Chinese as the preferred and searched code page.
            int dataSize = data.Length;
            int encodingSize = 10;
            MultiLanguage.tagDetectEncodingInfo[] info = new MultiLanguage.tagDetectEncodingInfo[encodingSize];
            bool retVal = false;

            if (null == mlang)
            {
                mlang = new MultiLanguage.CMultiLanguageClass();
            }

            // Failures leave false.
            try
            {
                // 文字エンコードの検出
                mlang.DetectInputCodepage(0, (uint)Define.SUPPORT_LANGUAGE.CODEPAGE_CHT, ref data[0], ref dataSize, ref info[0], ref encodingSize);
                for (int index = 0; index < encodingSize; index++)
                {
                    if ((uint)Define.SUPPORT_LANGUAGE.CODEPAGE_CHT == info[index].nCodePage)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // 何もしない
            }
            return retVal;
        }

        /// <summary>
        /// 韓国語かどうかを判定します。
        /// </summary>
        /// <param name="data">文字データ</param>
        /// <returns>true:韓国語</returns>
        private static bool IsKorean(sbyte[] data)
        {
            // Same scheme with Korean as the preferred and searched code page.
            int dataSize = data.Length;
            int encodingSize = 10;
            MultiLanguage.tagDetectEncodingInfo[] info = new MultiLanguage.tagDetectEncodingInfo[encodingSize];
            bool retVal = false;

            if (null == mlang)
            {
                mlang = new MultiLanguage.CMultiLanguageClass();
            }

            // Failures, such as an empty buffer, leave false.
            try
            {
                //文字エンコードの検出
                mlang.DetectInputCodepage(0, (uint)Define.SUPPORT_LANGUAGE.CODEPAGE_KOR, ref data[0], ref dataSize, ref info[0], ref encodingSize);
                for (int index = 0; index < encodingSize; index++)
                {
                    if ((uint)Define.SUPPORT_LANGUAGE.CODEPAGE_KOR == info[index].nCodePage)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // 何もしない
            }

            return retVal;
        }
        #endregion
    }
}
