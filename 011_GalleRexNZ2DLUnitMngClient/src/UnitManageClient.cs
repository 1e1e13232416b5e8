using System;
using System.Net.Sockets;

namespace GalleRex.NZ2DL.UnitMngClient
{
    /// <summary>ユニット管理クライアントのエラーコード</summary>
    public enum UnitManageClientError
    {
		/// <summary>共通のエラー（引数の不正など）</summary>
		GENERAL_ERROR = 0x0001,
		/// <summary>不明なエラー</summary>
		UNKNOWN_ERROR = 0x0002,
		/// <summary>メモリの確保に失敗した場合のエラー</summary>
		NOT_ALLOC_MEMORY = 0x0003,		// PPC用は使用しない。DL-Python用
		/// <summary>通信エラー（開始コード）</summary>
		NET_ERROR_BEGIN = 0x0064,
		/// <summary>通信タイムアウト</summary>
		TIMEOUT = 0x0065,
		/// <summary>I/Oエラー</summary>
		IO_ERROR = 0x0066,
		/// <summary>無効なユーザ名</summary>
		INVALID_USER = 0x0067,
		/// <summary>無効なパスワード</summary>
		INVALID_PASSWORD = 0x0068,
		/// <summary>ユニット管理サービスへの接続数がオーバーした場合のエラー</summary>
		CONNECT_OVER = 0x0069,
		/// <summary>指定したIPアドレスのユニットが見つからない場合のエラー</summary>
		UNIT_NOT_FOUND = 0x006A,
		/// <summary>指定したIPアドレスのユニットが複数見つかる場合のエラー</summary>
		MANY_UNIT_FOUND = 0x006B,
		/// <summary>既に対象ユニットへの接続が存在する場合のエラー</summary>
		CONNECT_ALREADY = 0x006C,
		/// <summary>接続ができない場合のエラー</summary>
		CONNECT_REFUSED = 0x006D,
		/// <summary>ユニットに接続できない場合のエラー</summary>
		CONNECT_UNIT_ERROR = 0x006E,
		/// <summary>切断状態のエラー</summary>
		DISCONNECTED = 0x006F, //NZVSCH00003842対応
		/// <summary>リモート側停止エラー</summary>
		ABORTED_BY_PEER = 0x0070, //NZVSCH00006517対応
		/// <summary>要求データエラー</summary>
		INVALID_REQUEST = 0x0071, //NZVSCH00008047対応
		/// <summary>応答データエラー</summary>
		INVALID_RESPONSE = 0x0072, //NZVSCH00008047対応
		/// <summary>ファイル配信用ストリームの送信上限を超えた場合のエラー</summary>
		STREAMING_CONNECT_OVER = 0x0073,
		/// <summary>送信先のIPアドレスが不正の場合のエラー</summary>
		NOT_PERMITTED_IPADDRESS = 0x0074,
		/// <summary>通信エラー（終了コード）</summary>
		NET_ERROR_END = 0x00C7,
		/// <summary>ファイルアクセスエラー（開始コード）</summary>
		HOST_FILE_ERROR_BEGIN = 0x00C8,
		/// <summary>ホスト側にファイルがない場合のエラー</summary>
		HOST_FILE_NOT_FOUND = 0x00C9,
		/// <summary>ホスト側のファイル名が長い場合のエラー</summary>
		HOST_PATH_TOO_LONG = 0x00CA,
		/// <summary>ホスト側のファイル名に使用できないパスが含まれている場合のエラー</summary>
		HOST_BAD_PATHNAME = 0x00CB,
		/// <summary>ホスト側にあるファイルが読み取り専用の場合のエラー</summary>
		HOST_READONLY_FILE = 0x00CC,
		/// <summary>ホスト側にあるファイルがオープンできない場合のエラー</summary>
		HOST_FILE_NOT_OPENED = 0x00CD,
		/// <summary>ホスト側のファイルにアクセスできない場合のエラー</summary>
		HOST_FILE_ACCESS_DENIED = 0x00CE,
		/// <summary>ホスト側でI/Oエラー</summary>
		HOST_FILE_IO_ERROR = 0x00CF,
		/// <summary>ホスト側でディスクがフルだった場合のエラー</summary>
		HOST_DISK_FULL = 0x00D0,
		/// <summary>ファイルアクセスエラー（終了コード）</summary>
		HOST_FILE_ERROR_END = 0x012B,
		/// <summary>転送元からの応答エラー（開始コード）</summary>
		UNIT_FILE_ERROR_BEGIN = 0x012C,
        /// <summary>メモリが不足した場合のエラー</summary>
        UNIT_NO_MEMORY = 0x012D,
        /// <summary>亘システム側にファイルがない場合のエラー</summary>
		UNIT_FILE_NOT_FOUND = 0x012E,
		/// <summary>亘システム側のファイル名が長い場合のエラー</summary>
		UNIT_PATH_TOO_LONG = 0x012F,
		/// <summary>亘システム側のファイル名に使用できないパスが含まれている場合のエラー</summary>
		UNIT_BAD_PATHNAME = 0x0130,
		/// <summary>亘システム側にあるファイルが読み取り専用の場合のエラー</summary>
		UNIT_READONLY_FILE = 0x0131,
		/// <summary>亘システム側にディレクトリがファイルの場合のエラー</summary>
		UNIT_IS_NOT_FILE = 0x0132,
		/// <summary>亘システム側にファイルがディレクトリの場合のエラー</summary>
		UNIT_IS_NOT_DIR = 0x0133,
		/// <summary>亘システム側にあるファイルがオープンできない場合のエラー</summary>
		UNIT_FILE_NOT_OPENED = 0x0134,
		/// <summary>亘システム側のファイルにアクセスできない場合のエラー</summary>
		UNIT_FILE_ACCESS_DENIED = 0x0135,
		/// <summary>亘システム側に既にディレクトリが存在している場合のエラー</summary>
		UNIT_DIR_EXIST = 0x0136,
		/// <summary>亘システム側でI/Oエラー</summary>
		UNIT_FILE_IO_ERROR = 0x0137,
		/// <summary>亘システム側でディスクがフルだった場合のエラー</summary>
		UNIT_DISK_FULL = 0x0138,
		/// <summary>亘システム側でディスクが使用できない場合のエラー</summary>
		UNIT_DISK_DISABLE = 0x0139,
		/// <summary>亘システム側に同名ファイルが存在で作成できない場合のエラー</summary>
		UNIT_FILE_EXIST = 0x013A,
		/// <summary>転送元からの応答エラー（終了コード）</summary>
		UNIT_FILE_ERROR_END = 0x018F,
		/// <summary>Names the unit client's messages use: the code above of the same condition, or 500 and up</summary>
		REQUEST_TIMEOUT = TIMEOUT,
		FILE_TRANSFER_FAILED = IO_ERROR,
		INVALID_USER_NAME = INVALID_USER,
		LOCK_DISTRIBUTED_USER_EXCEEDED = CONNECT_OVER,
		BAD_UNKNOWN_FILE_NAME = MANY_UNIT_FOUND,
		ALREADY_LOCKED = CONNECT_ALREADY,
		RESPONSE_TIME_OUT = DISCONNECTED,
		LOCK_SINGLE_USER_EXCEEDED = STREAMING_CONNECT_OVER,
		FILE_NOT_FOUND = UNIT_FILE_NOT_FOUND,
		SPECIFIED_PATH_TOO_LONG = UNIT_PATH_TOO_LONG,
		INVALID_PATH = UNIT_BAD_PATHNAME,
		UNAUTHORIZED_ACCESS = UNIT_READONLY_FILE,
		BAD_FILE_SPEC = UNIT_IS_NOT_FILE,
		DIR_NOT_EXIST = UNIT_IS_NOT_DIR,
		FILE_CLOSED = UNIT_FILE_NOT_OPENED,
		FILE_ACCESS_DENIED = UNIT_FILE_ACCESS_DENIED,
		INVALID_FILE_OPERATION = UNIT_FILE_IO_ERROR,
		INTERNAL_DEVICE_ACCES_FAILED = UNIT_DISK_DISABLE,
		EWAITING_CONFIRM_COMMAND_RESP = 0x01F4,
		PATH_NOT_FOUND = 0x01F5,
		INTERNAL_DB_ACCEESS_FAILED = 0x01F6,
		MATURED_PROCESSOR_TERMINATED = 0x01F7,
		NONEXISTENT_MASTER = 0x01F8,
		INVALID_PARAMETER = 0x01F9,
		FILE_ENUM_END = 0x01FA,
		EXTENDED_FILE_SIZE_SHORTENED = 0x01FB,
		GOT_NULL_DATA = 0x01FC
	}

    /// <summary>ファイルアップロードのファイル送信完了時発生イベントのデリゲート</summary>
    /// <param name="sender">イベント送信元オブジェクト</param>
    /// <param name="isError">エラー発生フラグ。trueの場合、エラー発生。falseの場合、エラーなし。</param>
    /// <param name="isCanceled">キャンセル発生フラグ。trueの場合、キャンセル発生。falseの場合、キャンセルなし。</param>
    /// <param name="exceptionObject">エラー発生時の情報が格納されているClientExceptionオブジェクト。isErrorがfalseの場合でもnullではなく空のオブジェクトが返る。</param>
    /// <param name="sendSize">送信済みファイルサイズ</param>
    public delegate void UnitPutFileCompletedEventHandler(object sender, bool isError, bool isCanceled, UnitManageClientException exceptionObject, long sendSize);

    /// <summary>ファイルアップロードのファイル送信進捗通知イベントのデリゲート</summary>
    /// <param name="sender">イベント送信元オブジェクト</param>
    /// <param name="currentSendSize">現在の送信サイズ</param>
    /// <param name="totalSendSize">総送信サイズ</param>
    public delegate void UnitPutFileProgressChangedEventHandler(object sender, long currentSendSize, long totalSendSize);

	/// <summary>ユニット管理ステータス通知イベントのデリゲート</summary>
	/// <param name="status">ステータスコード</param>
	/// <param name="optionValue">通知値</param>
	public delegate void UnitStatusChangedEventHandler(UInt16 status, Int32 optionValue); //NZVSCH00014251
}
