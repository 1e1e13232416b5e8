using System.Collections;
using System.Net;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
	/// <summary>
	/// 各ロガーユニットとの通信認証情報を管理するクラス
	/// ※シングルトンパターンで実装されているため、インスタンス作成不可です
	/// </summary>
	internal class AccessAuthenticationManager
	{
		/// <summary>
		/// 認証情報
		/// </summary>
		/// <remarks>
		/// ※DZ-G/DZ-H/DZ-J以外の場合はAccountInfoのみを使用してください
		/// </remarks>
		private AccountInfo account;

		/// <summary>
		/// ロガーユニットのIPアドレス単位の認証情報を記録したHashtable
		/// </summary>
		/// <remarks>
		/// キー：IPアドレス、値：AccountInfo
		/// </remarks>
		private Hashtable accounts;

		/// <summary>
		/// インスタンスのシングルトンを保持
		/// </summary>
		private static AccessAuthenticationManager instance = new AccessAuthenticationManager();

		/// <summary>
		/// インスタンスが生成されないようにするため、privateでデフォルトコンストラクタを定義
		/// </summary>
		private AccessAuthenticationManager()
		{
			// The per-address table starts empty, so lookups for an address never set return null.
			accounts = new Hashtable();
		}

		/// <summary>
		/// シングルトン生成
		/// </summary>
		/// <returns>自分</returns>
		public static AccessAuthenticationManager GetInstance()
		{
			// One shared instance is created when the type is first used; every caller sees the
			// same credentials.
			return instance;
		}

		/// <summary>
		/// ユーザー認証情報の取得
		/// </summary>
		/// <param name="address">IPアドレス（NULLの場合、自局でのみ使用）</param>
		/// <returns>AccountInfo（取得できなかったときはNULL）</returns>
		public AccountInfo GetInfo(IPAddress address)
		{
			AccountInfo ret = null;

			// A null address selects the single shared credential set; it is null until SetInfo is
			// called with a null address.
			if (null == address)
			{
				#region 認証情報が１組だけしか存在しないパターンでの処理

				ret = account;

				#endregion
			}
			else
			{
				#region 各局の認証情報を管理するパターンでの処理

				// Hashtable returns null for a missing key, so an unknown address gives null
				// rather than throwing.
				ret = (AccountInfo)accounts[address];

				#endregion
			}

			return ret;
		}

		/// <summary>
		/// 各ロガーユニットとの通信で使用するユーザー認証情報の設定
		/// </summary>
		/// <param name="address">IPアドレス（NULLの場合、自局でのみ使用）</param>
		/// <param name="userName">アカウント</param>
		/// <param name="password">パスワード</param>
		public void SetInfo(IPAddress address, string userName, string password)
		{
			AccountInfo account = new AccountInfo(userName, password);

			if (null == address)
			{
				#region 認証情報が１組だけしか存在しないパターンでの処理

				this.account = account;

				#endregion
			}
			else
			{
				#region 各局の認証情報を管理するパターンでの処理

				// Setting the same address again replaces its previous credentials.
				accounts[address] = account;

				#endregion
			}
		}
	}
}
