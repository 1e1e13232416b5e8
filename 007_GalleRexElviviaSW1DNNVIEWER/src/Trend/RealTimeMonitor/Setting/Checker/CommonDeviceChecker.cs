/*
 * Base for the per-CPU device-name checkers: derived classes supply the full check and the name
 * conversion, and the base adds convenience overloads on top. Both helpers call the five-argument
 * CheckDeviceName, so its behaviour decides every result they give.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    /// <summary>
    /// デバイスチェック共通クラス（CPU毎のチェッカーの基底）。
    /// </summary>
    public abstract class CommonDeviceChecker
    {
        /// <summary>
        /// チェックモード（Low:タイミング条件, High:トリガ条件, Mid:デバイス登録）
        /// </summary>
        public enum DeviceCheckMode
        {
            Low,
            Mid,
            High,
        }

        /// <summary>
        /// デバイス名をチェックする。
        /// </summary>
        public abstract bool CheckDeviceName(string checkData, int points, DeviceCheckMode mode, out DeviceInfo deviceInfo, out string deviceEnd);

        /// <summary>
        /// デバイス名をチェックする（末尾デバイス不要）。
        /// </summary>
        public bool CheckDeviceName(string checkData, int points, DeviceCheckMode mode, out DeviceInfo deviceInfo)
        {
            // The trailing device name is discarded; callers that need it use the abstract
            // overload.
            string deviceEnd;
            return CheckDeviceName(checkData, points, mode, out deviceInfo, out deviceEnd);
        }

        /// <summary>
        /// デバイス情報を取得する。正しくないデバイス名ならnull。
        /// </summary>
        public DeviceInfo GetDeviceInfo(string deviceName, DeviceCheckMode mode)
        {
            DeviceInfo deviceInfo;
            // Checks exactly one point; on failure the out value is dropped and null is returned,
            // so callers never see a partly filled DeviceInfo.
            if (!CheckDeviceName(deviceName, 1, mode, out deviceInfo))
            {
                return null;
            }
            return deviceInfo;
        }

        /// <summary>
        /// デバイス名を機器の表記に変換する。
        /// </summary>
        protected abstract string ConvertToCorrectDeviceName(string deviceName);

        /// <summary>
        /// 書式に間接指定と修飾（例: "@D{0}Z2"）を付ける。
        /// </summary>
        protected static string AddStringQualification(string format, string preIndirectAssignment, string preQualification, string number)
        {
            // Plain concatenation in this order: ("D{0}", "@", "Z", "2") gives "@D{0}Z2".
            return preIndirectAssignment + format + preQualification + number;
        }
    }
}
