/*
 * Static predicates for Windows file-name and path rules. Each checks one rule on the given
 * string, and callers combine them to validate a name or path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// ファイル名とパスの検査（Windows の規則）
    /// </summary>
    public static class FileUtil
    {
        /// <summary>パスの最大長（終端文字を含めて260文字）</summary>
        private const int MAX_PATH = 260;
        /// <summary>
        /// These are the path separators, the drive colon, wildcards, the quote, angle brackets and
        /// the pipe. Control characters below space are checked separately.
        /// </summary>
        private static readonly char[] invalidChars = "\\/:*?\"<>|".ToCharArray();
        /// <summary>
        /// Matches a device name alone or with any extension, ignoring case, such as "com3.txt" or
        /// "Nul". "COM0" and "CONSOLE" do not match.
        /// </summary>
        private static readonly Regex reservedName = new Regex(@"^(CON|PRN|AUX|NUL|COM[1-9]|LPT[1-9])(\..*)?$", RegexOptions.IgnoreCase);

        public static bool IsPathTooLong(string path)
        {
            // The limit counts the terminating null, so 259 characters is the longest path
            // accepted.
            return path.Length >= MAX_PATH;
        }

        public static bool ContainsInvalidFileNameChars(string name)
        {
            return name.IndexOfAny(invalidChars) >= 0 || name.Any(c => c < ' ');
        }

        /// <summary>パスのいずれかの部分が予約されたデバイス名かどうか</summary>
        public static bool ContainsReservedName(string path)
        {
            // Each segment is trimmed before matching, so "C:\dir\ aux \x" is flagged. The empty
            // segment left by a doubled separator never matches.
            return path.Split('\\', '/').Any(part => reservedName.IsMatch(part.Trim()));
        }

        public static bool IsStartPeriod(string name)
        {
            return name.StartsWith(".", StringComparison.Ordinal);
        }

        public static bool IsFinishPeriod(string name)
        {
            return name.EndsWith(".", StringComparison.Ordinal);
        }

        public static bool IsStartWhite(string name)
        {
            // An empty name gives false instead of throwing.
            return name.Length > 0 && char.IsWhiteSpace(name[0]);
        }

        public static bool IsFinishWhite(string name)
        {
            return name.Length > 0 && char.IsWhiteSpace(name[name.Length - 1]);
        }
    }
}
