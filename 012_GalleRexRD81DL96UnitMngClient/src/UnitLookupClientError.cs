namespace GalleRex.RD81DL96.UnitMngClient {
	/**
	 * @enum	UnitLookupClientError
	 * @brief	ネットワーク探索ライブラリのエラーコード。
	 */
	public enum UnitLookupClientError {
		/** 共通エラー */
		GENERAL_ERROR			= 0x01,				/*!<	汎用エラー	*/
		UNKNOWN_ERROR			= 0x02,				/*!<	不明なエラー	*/

		/** 自ユニット間通信やソケット通信に関するエラー */
		TIMEOUT				= (0x65), /*!<  101 - 待機時間を超過した	*/
		/// <summary>
		/// TIMEOUT (101) and IO_ERROR (102) share values with UnitManageClientError. Comparing them
		/// still needs a cast between the two enum types.
		/// </summary>
		IO_ERROR			= (0x66), /*!<  102 - ネットワークエラー	*/

		/** ユニット探索に関するエラー */
		PORT_NOT_OPENED			= (0x67), /*!<  103 - 通信用ポートが確保できない	*/
		/** 探索中に切断された */
		SPECIFY_DISCONNECT		= (0x68), /*!<  104 */
	};
}
