/*
 * Describes one unit found on the network: its IP address, host name, comment and MAC address
 * bytes. The constructor sets all four, and read-only properties return them. The MAC bytes are
 * copied when the object is built, so later changes to the caller's array do not reach this
 * instance.
 */
using System.Net;

namespace GalleRex.NZ2DL.UnitMngClient {

    /// <summary>
    /// ユニット情報。
    /// </summary>
    public class UnitLookupInfo {

        private IPAddress PropIPAddress;

        private string PropHostName;

        private string PropComment;

        private byte[] PropMacAddr;

        /// <summary>
        /// コンストラクトする。
        /// </summary>
        /// <param name="ipAddr">IPアドレス。</param>
        /// <param name="hostName">ホスト名。</param>
        /// <param name="comment">コメント。</param>
        /// <param name="macAddr">MACアドレス。</param>
        public UnitLookupInfo(IPAddress ipAddr, string hostName, string comment, byte[] macAddr) {
            // The address, host name and comment are stored by reference or value as passed, with
            // no null checks.
            PropIPAddress = ipAddr;
            PropHostName = hostName;
            PropComment = comment;
            // Cloning gives this instance its own array, so a caller that refills its buffer
            // leaves this copy unchanged. A null macAddr throws NullReferenceException here.
            PropMacAddr = (byte[])macAddr.Clone();
        }

        /// <summary>
        /// IPアドレス。
        /// </summary>
        public IPAddress IPAddress {
            get {
                return PropIPAddress;
            }
        }

        /// <summary>
        /// ホスト名。
        /// </summary>
        public string HostName {
            get {
                return PropHostName;
            }
        }

        /// <summary>
        /// コメント。
        /// </summary>
        public string Comment {
            get {
                return PropComment;
            }
        }

        /// <summary>
        /// MACアドレス。
        /// </summary>
        public byte[] MacAddr {
            // Returns the stored array itself rather than a new copy, so any write to its elements
            // shows up in later reads.
            get {
                return PropMacAddr;
            }
        }
    }
}
