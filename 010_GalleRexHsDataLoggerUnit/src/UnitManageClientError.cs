namespace GalleRex.HsDataLoggerUnit
{
	/// <summary>
	/// ユニット管理クライアントのエラーコード. The values are the codes of part 012's
	/// UnitManageClientError for the same condition (500 and up: no such code there), so that a
	/// unit client over part 012's UnitManageClient can carry its code over.
	/// </summary>
	public enum UnitManageClientError
	{
		REQUEST_TIMEOUT = 0x65,
		COMMUNICATION_ERROR = 0x66,
		INVALID_USER_NAME = 0x67,
		INVALID_PASSWORD = 0x68,
		OVER_CONNECTION = 0x69,
		INVALID_CPU = 0x6B,
		ALREADY_CONNECTED = 0x6C,
		UNAVAILABLE_UNIT = 0x6F,
		FILE_NOT_FOUND = 0x12E,
		PATH_TOO_LONG = 0x12F,
		DIRECTORY_PATH_TOO_LONG = 0x12F,
		INVALID_PATH = 0x130,
		FILE_ACCESS_DENIED = 0x131,
		NOT_A_FILE = 0x132,
		NO_DIRECTORY = 0x133,
		ACCESS_DENIED = 0x135,
		FILE_ERROR = 0x137,
		INVALID_FILE_SYSTEM = 0x139,
		FILE_ALREADY_EXIST = 0x13A,
		EWAITING_CONFIRM_COMMAND_RESP = 0x1F4,
		PATH_NOT_FOUND = 0x1F5,
		UNSUITABLE_FILE_NAME = 0x1F6,
		SOURCE_NOT_FOUND = 0x1F7,
		INVALID_DIRECTORY = 0x1F8,
		LONG_FILE_NAME = 0x1F9,
		ILLEGAL_FILE_NAME = 0x1FA,
		TOO_MANY_FILES = 0x1FB,
	}
}
