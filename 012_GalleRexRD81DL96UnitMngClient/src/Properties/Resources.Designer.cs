namespace GalleRex.RD81DL96.UnitMngClient.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GalleRex.RD81DL96.UnitMngClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string MSG_CONNECT_ALREADY {
            get { return ResourceManager.GetString("MSG_CONNECT_ALREADY", resourceCulture); }
        }

        internal static string MSG_CONNECT_INVALID_PSWD {
            get { return ResourceManager.GetString("MSG_CONNECT_INVALID_PSWD", resourceCulture); }
        }

        internal static string MSG_CONNECT_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_CONNECT_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_CONNECT_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_CONNECT_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_CONNECT_INVALID_USER {
            get { return ResourceManager.GetString("MSG_CONNECT_INVALID_USER", resourceCulture); }
        }

        internal static string MSG_CONNECT_IO_ERROR {
            get { return ResourceManager.GetString("MSG_CONNECT_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_CONNECT_MANY_UNIT {
            get { return ResourceManager.GetString("MSG_CONNECT_MANY_UNIT", resourceCulture); }
        }

        internal static string MSG_CONNECT_NO_UNIT {
            get { return ResourceManager.GetString("MSG_CONNECT_NO_UNIT", resourceCulture); }
        }

        internal static string MSG_CONNECT_OVER {
            get { return ResourceManager.GetString("MSG_CONNECT_OVER", resourceCulture); }
        }

        internal static string MSG_CONNECT_PORT_NOT_OPENED {
            get { return ResourceManager.GetString("MSG_CONNECT_PORT_NOT_OPENED", resourceCulture); }
        }

        internal static string MSG_CONNECT_REFUSED {
            get { return ResourceManager.GetString("MSG_CONNECT_REFUSED", resourceCulture); }
        }

        internal static string MSG_CONNECT_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_CONNECT_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_CONNECT_TIMEOUT {
            get { return ResourceManager.GetString("MSG_CONNECT_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_CONNECT_UNIT_ERROR {
            get { return ResourceManager.GetString("MSG_CONNECT_UNIT_ERROR", resourceCulture); }
        }

        internal static string MSG_DELFILE_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_DELFILE_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_DELFILE_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_DELFILE_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_DELFILE_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_DELFILE_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_DELFILE_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_DELFILE_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_DELFILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_DELFILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_DELFILE_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_DELFILE_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_DELFILE_TIMEOUT {
            get { return ResourceManager.GetString("MSG_DELFILE_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_DELFILE_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_DELFILE_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_DELFILE_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_DELFILE_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_DELFILE_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_DELFILE_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_DELFILE_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_DELFILE_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_DELFILE_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_DELFILE_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_DELFILE_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_DELFILE_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_DELFILE_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_DELFILE_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_DISCONNECT_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_DISCONNECT_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_DISCONNECT_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_DISCONNECT_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_DISCONNECT_IO_ERROR {
            get { return ResourceManager.GetString("MSG_DISCONNECT_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_DISCONNECT_TIMEOUT {
            get { return ResourceManager.GetString("MSG_DISCONNECT_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_EXECREQ_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_EXECREQ_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_EXECREQ_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_EXECREQ_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_EXECREQ_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_EXECREQ_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_EXECREQ_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_EXECREQ_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_EXECREQ_IO_ERROR {
            get { return ResourceManager.GetString("MSG_EXECREQ_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_EXECREQ_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_EXECREQ_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_EXECREQ_TIMEOUT {
            get { return ResourceManager.GetString("MSG_EXECREQ_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_TIMEOUT {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_GETDISKSPC_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_GETDISKSPC_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_TIMEOUT {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_GETFILEATTR_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_GETFILEATTR_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_GETFILELIST_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_GETFILELIST_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_GETFILELIST_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_GETFILELIST_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILELIST_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILELIST_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_TIMEOUT {
            get { return ResourceManager.GetString("MSG_GETFILELIST_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_FILE_NOT_OPENED {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_FILE_NOT_OPENED", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_IS_NOT_DIR {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_IS_NOT_DIR", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_GETFILELIST_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_GETFILELIST_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_GETFILE_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_GETFILE_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_GETFILE_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_GETFILE_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_GETFILE_HOST_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_GETFILE_HOST_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_GETFILE_HOST_DISK_FULL {
            get { return ResourceManager.GetString("MSG_GETFILE_HOST_DISK_FULL", resourceCulture); }
        }

        internal static string MSG_GETFILE_HOST_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_GETFILE_HOST_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_GETFILE_HOST_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILE_HOST_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILE_HOST_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_GETFILE_HOST_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_GETFILE_HOST_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_GETFILE_HOST_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_GETFILE_HOST_READONLY_FILE {
            get { return ResourceManager.GetString("MSG_GETFILE_HOST_READONLY_FILE", resourceCulture); }
        }

        internal static string MSG_GETFILE_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_GETFILE_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_GETFILE_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_GETFILE_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_GETFILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILE_NOT_ALLOC_MEMORY {
            get { return ResourceManager.GetString("MSG_GETFILE_NOT_ALLOC_MEMORY", resourceCulture); }
        }

        internal static string MSG_GETFILE_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILE_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILE_TIMEOUT {
            get { return ResourceManager.GetString("MSG_GETFILE_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_FILE_NOT_OPENED {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_FILE_NOT_OPENED", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_IS_NOT_FILE {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_IS_NOT_FILE", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_GETFILE_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_GETFILE_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_MKDIR_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_MKDIR_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_MKDIR_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_MKDIR_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_MKDIR_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_MKDIR_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_MKDIR_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_MKDIR_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_MKDIR_IO_ERROR {
            get { return ResourceManager.GetString("MSG_MKDIR_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_MKDIR_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_MKDIR_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_MKDIR_TIMEOUT {
            get { return ResourceManager.GetString("MSG_MKDIR_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_DISK_FULL {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_DISK_FULL", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_FILE_EXIST {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_FILE_EXIST", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_IS_NOT_DIR {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_IS_NOT_DIR", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_MKDIR_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_MKDIR_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_PUTFILE_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_PUTFILE_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_PUTFILE_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_PUTFILE_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_PUTFILE_HOST_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_PUTFILE_HOST_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_PUTFILE_HOST_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_PUTFILE_HOST_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_PUTFILE_HOST_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_PUTFILE_HOST_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_PUTFILE_HOST_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_PUTFILE_HOST_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_PUTFILE_HOST_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_PUTFILE_HOST_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_PUTFILE_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_PUTFILE_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_PUTFILE_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_PUTFILE_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_PUTFILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_PUTFILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_PUTFILE_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_PUTFILE_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_PUTFILE_TIMEOUT {
            get { return ResourceManager.GetString("MSG_PUTFILE_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_DISK_FULL {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_DISK_FULL", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_FILE_NOT_OPENED {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_FILE_NOT_OPENED", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_IS_NOT_FILE {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_IS_NOT_FILE", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_PUTFILE_UNIT_READONLY_FILE {
            get { return ResourceManager.GetString("MSG_PUTFILE_UNIT_READONLY_FILE", resourceCulture); }
        }

        internal static string MSG_RENFILE_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_RENFILE_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_RENFILE_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_RENFILE_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_RENFILE_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_RENFILE_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_RENFILE_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_RENFILE_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_RENFILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_RENFILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_RENFILE_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_RENFILE_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_RENFILE_TIMEOUT {
            get { return ResourceManager.GetString("MSG_RENFILE_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_FILE_EXIST {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_FILE_EXIST", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_RENFILE_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_RENFILE_UNIT_PATH_TOO_LONG", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_ABORTED_BY_PEER {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_ABORTED_BY_PEER", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_DISCONNECTED {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_DISCONNECTED", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_INVALID_REQ {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_INVALID_REQ", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_INVALID_RSP {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_INVALID_RSP", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_IO_ERROR {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_SYSTEM_ERROR {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_SYSTEM_ERROR", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_TIMEOUT {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_TIMEOUT", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_UNIT_BAD_PATHNAME {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_UNIT_BAD_PATHNAME", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_UNIT_DISK_DISABLE {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_UNIT_DISK_DISABLE", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_UNIT_FILE_ACCESS_DENIED {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_UNIT_FILE_ACCESS_DENIED", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_UNIT_FILE_IO_ERROR {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_UNIT_FILE_IO_ERROR", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_UNIT_FILE_NOT_FOUND {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_UNIT_FILE_NOT_FOUND", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_UNIT_NO_MEMORY {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_UNIT_NO_MEMORY", resourceCulture); }
        }

        internal static string MSG_SETFILEATTR_UNIT_PATH_TOO_LONG {
            get { return ResourceManager.GetString("MSG_SETFILEATTR_UNIT_PATH_TOO_LONG", resourceCulture); }
        }
    }
}
