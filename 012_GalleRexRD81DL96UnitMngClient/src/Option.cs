using System;

/**
 * ユニットマネージメントライブラリのオプション値を定義するファイル.
 */

namespace GalleRex.RD81DL96.UnitMngClient {
	/**
	 * @enum    UnitConnectType
	 * @brief   ユニット接続種別
	 */
	public enum UnitConnectType {
		/// <summary>
		/// IP_ADDRESS is 0, so it is the value of an uninitialised UnitConnectType field.
		/// </summary>
		IP_ADDRESS              = 0x00,
		ETHER_DIRECT            = 0x01,
	};

	/**
	 * @brief	ファイル属性
	 */
	[Flags]
	public enum UnitFileAttributes {
		/** 読み込み専用 */
		READONLY	= 0x01,
		/** 隠しファイル */
		HIDDEN		= 0x02,
		/** システムファイル */
		SYSTEM		= 0x04,
		/** ディレクトリ */
		DIRECTORY	= 0x08,
		Directory	= DIRECTORY,
		/** アーカイブ */
		ARCHIVE		= 0x10,
		/** 通常ファイル */
		NORMAL		= 0x00,
	};
}
