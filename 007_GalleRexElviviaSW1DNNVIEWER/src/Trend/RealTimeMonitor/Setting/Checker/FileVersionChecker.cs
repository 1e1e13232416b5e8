/*
 * Gives each CPU type its own band of settings-file version numbers, so a file written for one CPU
 * can be told apart from files for another. GetFileVersion gives the number to write, and IsMatch
 * tests a number read back against the same bands.
 */
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    /// <summary>
    /// リアルタイムモニタ設定ファイルのバージョン範囲（CPU毎）
    /// </summary>
    public static class FileVersionChecker
    {
        /// <summary>
        /// Bands are inclusive and must not overlap: LCPU 1–99, RCPU 100–199, FX5CPU 200–299.
        /// </summary>
        public const int LCPU_VERSION_LOWER = 1;
        public const int LCPU_VERSION_UPPER = 99;
        public const int RCPU_VERSION_LOWER = 100;
        public const int RCPU_VERSION_UPPER = 199;
        public const int FX5CPU_VERSION_LOWER = 200;
        public const int FX5CPU_VERSION_UPPER = 299;

        /// <summary>
        /// 対象CPUが書き込むファイルバージョンを取得します
        /// </summary>
        public static int GetFileVersion(LOGGING_OBJECT loggingObject)
        {
            switch (loggingObject)
            {
                case LOGGING_OBJECT.RCPU:
                    return RCPU_VERSION_LOWER;
                case LOGGING_OBJECT.FX5CPU:
                    return FX5CPU_VERSION_LOWER;
                // Every other CPU type, LCPU included, writes the LCPU lower bound of 1.
                default:
                    return LCPU_VERSION_LOWER;
            }
        }

        /// <summary>
        /// ファイルバージョンが対象CPUの範囲内かどうかを返します
        /// </summary>
        public static bool IsMatch(LOGGING_OBJECT loggingObject, int fileVersion)
        {
            switch (loggingObject)
            {
                case LOGGING_OBJECT.RCPU:
                    // For example, RCPU accepts 100 and 150 but rejects 99 and 200; versions 0 and
                    // below match no CPU.
                    return fileVersion >= RCPU_VERSION_LOWER && fileVersion <= RCPU_VERSION_UPPER;
                case LOGGING_OBJECT.FX5CPU:
                    return fileVersion >= FX5CPU_VERSION_LOWER && fileVersion <= FX5CPU_VERSION_UPPER;
                default:
                    return fileVersion >= LCPU_VERSION_LOWER && fileVersion <= LCPU_VERSION_UPPER;
            }
        }
    }
}
