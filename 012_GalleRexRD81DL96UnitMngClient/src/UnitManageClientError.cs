/*
 * Defines the library's error codes as enum values grouped by decimal range: common codes below
 * 100, network codes 100 to 199, host-side file codes 200 to 299, unit-side file codes 300 to 399,
 * and more from 500. Each range's BEGIN and END members mark its bounds, and many later names
 * reuse earlier values.
 */
namespace GalleRex.RD81DL96.UnitMngClient {
	/**
	 * @enum	UnitManageClientError
	 * @brief	ユニットマネージメントライブラリのエラーコード。
	 */
	public enum UnitManageClientError {
		/** 共通エラー */
		GENERAL_ERROR			= 0x01,			/*!<	汎用エラー	*/
		UNKNOWN_ERROR			= 0x02,			/*!<	不明なエラー	*/

		NOT_ALLOC_MEMORY		= (0x03),		/*!<	メモリ確保エラー	*/
		/** ネットワークに関するエラー */
		NET_ERROR_BEGIN			= (0x64),		/*!<   100	*/
		/// <summary>
		/// Network codes run from 101 to 115, so a check against NET_ERROR_BEGIN and NET_ERROR_END
		/// places, for example, IO_ERROR (102) in this group.
		/// </summary>
		TIMEOUT				= (0x65),		/*!<   101	*/
		IO_ERROR			= (0x66),		/*!<   102	*/
		INVALID_USER			= (0x67),		/*!<   103	*/
		INVALID_PASSWORD		= (0x68),		/*!<   104	*/
		CONNECT_OVER			= (0x69),		/*!<   105	*/
		UNIT_NOT_FOUND			= (0x6A),		/*!<   106	*/
		MANY_UNIT_FOUND			= (0x6B),		/*!<   107	*/
		CONNECT_ALREADY			= (0x6C),		/*!<   108	*/
		CONNECT_REFUSED			= (0x6D),		/*!<   109	*/
		CONNECT_UNIT_ERROR		= (0x6E),		/*!<   110	*/
		DISCONNECTED			= (0x6F),		/*!<   111	*/
		ABORTED_BY_PEER			= (0x70),		/*!<   112 */
		INVALID_REQUEST			= (0x71),		/*!<   113 */
		INVALID_RESPONSE		= (0x72),		/*!<   114 */
		CONNECT_LOCKOUT			= (0x73),		/*!<   115	*/
		NET_ERROR_END			= (0xC7),		/*!<   199	*/

		/** 汎用エラー(発信元ホスト) */
		HOST_FILE_ERROR_BEGIN		= (0xC8),		/*!<   200	*/
		/// <summary>
		/// Host codes stop at 208, which leaves room below HOST_FILE_ERROR_END (299) for new host
		/// codes without touching other ranges.
		/// </summary>
		HOST_FILE_NOT_FOUND		= (0xC9),		/*!<   201	*/
		HOST_PATH_TOO_LONG		= (0xCA),		/*!<   202	*/
		HOST_BAD_PATHNAME		= (0xCB),		/*!<   203	*/
		HOST_READONLY_FILE		= (0xCC),		/*!<   204	*/
		HOST_FILE_NOT_OPENED		= (0xCD),		/*!<   205	*/
		HOST_FILE_ACCESS_DENIED		= (0xCE),		/*!<   206	*/
		HOST_FILE_IO_ERROR		= (0xCF),		/*!<   207	*/
		HOST_DISK_FULL			= (0xD0),		/*!<   208	*/
		HOST_FILE_ERROR_END		= (0x12B),		/*!<   299	*/

		/* 汎用エラー(ユニット) */
		UNIT_FILE_ERROR_BEGIN		= (0x12C),		/*!<   300	*/
		/// <summary>
		/// Unit codes 301 to 314 sit between UNIT_FILE_ERROR_BEGIN and UNIT_FILE_ERROR_END.
		/// </summary>
		UNIT_NO_MEMORY			= (0x12D),		/*!<   301	*/
		UNIT_FILE_NOT_FOUND		= (0x12E),		/*!<   302	*/
		UNIT_PATH_TOO_LONG		= (0x12F),		/*!<   303	*/
		UNIT_BAD_PATHNAME		= (0x130),		/*!<   304	*/
		UNIT_READONLY_FILE		= (0x131),		/*!<   305	*/
		UNIT_IS_NOT_FILE		= (0x132),		/*!<   306	*/
		UNIT_IS_NOT_DIR			= (0x133),		/*!<   307	*/
		UNIT_FILE_NOT_OPENED		= (0x134),		/*!<   308	*/
		UNIT_FILE_ACCESS_DENIED		= (0x135),		/*!<   309	*/
		UNIT_DIR_EXIST			= (0x136),		/*!<   310	*/
		UNIT_FILE_IO_ERROR		= (0x137),		/*!<   311	*/
		UNIT_DISK_FULL			= (0x138),		/*!<   312	*/
		UNIT_DISK_DISABLE		= (0x139),		/*!<   313	*/
		UNIT_FILE_EXIST			= (0x13A),		/*!<   314 */
		UNIT_FILE_ERROR_END		= (0x18F),		/*!<   399 */
		/** Names the unit clients' messages use. Where one means a condition above, it has that code. */
		REQUEST_TIMEOUT			= TIMEOUT,
		/// <summary>
		/// REQUEST_TIMEOUT and DEVICE_RETRYOUT both equal TIMEOUT (101), so no value tells them
		/// apart, and a switch that lists two same-valued names as separate cases will not compile.
		/// </summary>
		DEVICE_RETRYOUT			= TIMEOUT,
		/// <summary>
		/// Because values are shared, Enum.ToString is ambiguous: 111 may print as DISCONNECT or
		/// DISCONNECTED, so compare values rather than names.
		/// </summary>
		DISCONNECT			= DISCONNECTED,
		DEVICE_OPEN			= INVALID_USER,
		DEVICE_NG			= INVALID_PASSWORD,
		CLIENT_ALLOWED_IP		= CONNECT_OVER,
		SERVER_DUPLICATE		= MANY_UNIT_FOUND,
		SERVER_IN_USE			= CONNECT_ALREADY,
		DEVICE_DISCONNECT_FAIELD	= CONNECT_LOCKOUT,
		DEVICE_FILE_NOT_FOUND		= UNIT_FILE_NOT_FOUND,
		DEVICE_FILE_LENGHT		= UNIT_PATH_TOO_LONG,
		INVALID_FILE_LENGHT		= UNIT_PATH_TOO_LONG,
		DEVICE_DIR_PERMITION		= UNIT_BAD_PATHNAME,
		DEVICE_FILE_NO_FILE		= UNIT_IS_NOT_FILE,
		DEVICE_DIR_TYPE			= UNIT_IS_NOT_DIR,
		DEVICE_FILE_OPEN		= UNIT_FILE_NOT_OPENED,
		DEVICE_DIR_PERMITION_DENY	= UNIT_FILE_ACCESS_DENIED,
		/// <summary>
		/// Codes 500 to 510 have values of their own and lie outside every BEGIN and END pair, so
		/// the range checks above match none of them.
		/// </summary>
		EWAITING_CONFIRM_COMMAND_RESP	= (0x1F4),		/*!<   500 */
		DEVICE_READ_CHAIN		= (0x1F5),
		DEVICE_READ_DENY		= (0x1F6),
		NOT_FOUND			= (0x1F7),
		DEVICE_DIR_NOT_FOUND		= (0x1F8),
		INVALID_PERMITION		= (0x1F9),
		INVALID_UNPROCESS		= (0x1FA),
		INVALID_CLOSE			= (0x1FB),
		INVALID_FSIZE			= (0x1FC),
		INVALID_FILE_KIND		= (0x1FD),
		INVALID_RETRY			= (0x1FE),
	};
}
