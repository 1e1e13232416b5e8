namespace GalleRex.RD81DL96.UnitMngClient {
	/**
	 * `brief ユニット接続完了時のコールバック関数型
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (isError)           エラーが発生したか？
	 * @param   (isCanceled)        処理がキャンセルされたか？
	 * @param   (exceptionObject)   例外オブジェクト
	 * @return  なし
	 */
	public delegate void UnitConnectCompletedEventHandler(
		object sender, bool isError, bool isCanceled,
		UnitManageClientException exceptionObject
	);

	/**
	 * @brief	ファイル削除完了時のコールバック関数型 
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (isError)           エラーが発生したか？
	 * @param   (isCanceled)        処理がキャンセルされたか？
	 * @param   (exceptionObject)   例外オブジェクト
	 * @return	なし
	 */
	public delegate void UnitDeleteFileCompletedEventHandler(
		object sender, bool isError, bool isCanceled,
		UnitManageClientException exceptionObject
	);
	
	/**
	 * @brief	ファイル削除中のコールバック関数型 
	 * @param	(sender)	UnitMangeClientインスタンス
	 * @param	(deleteCount)	削除数
	 * @return	なし
	 * @exception	なし
	 */
	public delegate void UnitDeleteFileProgressChangedEventHandler(
		object sender, int deleteCount
	);

	/**
	 * タイプ 0x41E2 業務向け分配データを受信した時のコールバック関数型
	 * @param	(data)      受信データ
	 * @return	なし
	 */
	public delegate void UnitDistributeDataReceivedEventHandler(
		byte[] data
	);
	
	/**
	 * @brief	ダウンロード完了時のコールバック関数型 
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (isError)           エラーが発生したか？
	 * @param   (isCanceled)        処理がキャンセルされたか？
	 * @param   (exceptionObject)   例外オブジェクト
	 * @param   (responseCode)      コード分のレスポンス値
	 * @param   (responseSize)      応答データのサイズ
	 * @return	なし
	 */
	public delegate void UnitExecRequestCompletedEventHandler(
		object sender, bool isError, bool isCanceled,
		UnitManageClientException exceptionObject, ushort responseCode,
		int responseSize
	);

	/**
	 * @brief	ダウンロード中のコールバック関数型 
	 * @param   (sender)        UnitMangeClientインスタンス
	 * @param   (currentValue)  現在のステップ数
	 * @param   (totalValue)    総ステップ数
	 * @return	なし
	 */
	public delegate void UnitExecRequestProgressChangedEventHandler(
		object sender, int currentValue, int totalValue
	);
	
	/**
	 * @brief	ファイル取得処理完了時のコールバック関数型 
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (isError)           エラーが発生したか？
	 * @param   (isCanceled)        処理がキャンセルされたか？
	 * @param   (exceptionObject)   例外オブジェクト
	 * @param   (receiveSize)       受信したデータ量
	 * @param   (fileData)          ファイルデータ格納バッファ
	 * @return	なし
	 */
	public delegate void UnitGetFileCompletedEventHandler(
		object sender, bool isError, bool isCanceled,
		UnitManageClientException exceptionObject, long receiveSize,
		byte[] fileData
	);

	/**
	 * @brief	ファイル情報取得完了時のコールバック関数型 
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (isError)           エラーが発生したか？
	 * @param   (isCanceled)        処理がキャンセルされたか？
	 * @param   (exceptionObject)   例外オブジェクト
	 * @param   (fileList)          ファイル情報リスト
	 * @return	なし
	 */
	public delegate void UnitGetFileListCompletedEventHandler(
		object sender, bool isError, bool isCanceled,
		UnitManageClientException exceptionObject, UnitFileInfo[] fileList
	);

	/**
	 * @brief	ファイル情報取中のコールバック関数型 
	 * @param   (sender)    UnitMangeClientインスタンス
	 * @param   (fileCount) ファイル数
	 * @return	なし
	 */
	public delegate void UnitGetFileListProgressChangedEventHandler(
		object sender, int fileCount
	);

	/**
	 * @brief	ファイル取得処理中のコールバック関数型 
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (currentReceiveSize) 現在受信したデータのサイズ
	 * @param   (totalReceiveSize)   受信する全体のデータのサイズ
	 * @return	なし
	 * @exception	なし
	 */
	public delegate void UnitGetFileProgressChangedEventHandler(
		object sender, long currentReceiveSize, long totalReceiveSize
	);
	
	/**
	 * @brief	ファイル転送処理完了時のコールバック関数型 
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (isError)           エラーが発生したか？
	 * @param   (isCanceled)        処理がキャンセルされたか？
	 * @param   (exceptionObject)   例外オブジェクト
	 * @param   (sendSize)          送信したデータ量
	 * @return	なし
	 */
	public delegate void UnitPutFileCompletedEventHandler(
		object sender, bool isError, bool isCanceled,
		UnitManageClientException exceptionObject, long sendSize
	);

	/**
	 * @brief	ファイル転送処理中のコールバック関数型 
	 * @param   (sender)            UnitMangeClientインスタンス
	 * @param   (currentSendSize)   現在送信したデータのサイズ
	 * @param   (totalSendSize)     送信する全体のデータのサイズ
	 * @return	なし
	 * @exception	なし
	 */
	public delegate void UnitPutFileProgressChangedEventHandler(
		object sender, long currentSendSize, long totalSendSize
	);
	
	/**
	 * タイプ 0x41E1 ユニットステータス通知を受信した時のコールバック関数型
	 * @param	(status)	アンブレラユニットステータス
	 * @param	(optionValue)   オプションエリア
	 */
	public delegate void UnitStatusChangedEventHandler(
		ushort status, int optionValue
	);
}
