/*
 * Keeps a single shared instance of this DZ client manager and creates it lazily. getInstance
 * builds the instance on the first call for which IsUsable returns true. Until then it returns
 * null, and it tries again on each later call.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
	using System.Net.NetworkInformation;
	using System.Windows.Forms;

	using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
	using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
	using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
	using GalleRex.HsDataLoggerUnit;
	using C1.Win.C1FlexGrid;

	/// <summary>
	/// DZ_Ver2のコネクションクライアントクラス
	/// </summary>
	public class DZConnectionStringManager2 : AbstractDZClientManager2{
		/// <summary>
		/// DZクライアントコネクション管理クラスのインスタンス参照を示します。
		/// </summary>
		private static DZConnectionStringManager2 clientConnectionStringManager;

		#region インスタンス取得
		/// <summary>
		/// 存在する場合は DZクライアントコネクションクラスの参照を返し。存在しない場合は作成してから DZクライアントコネクションクラスの参照を返します
		/// </summary>
		/// <returns>DZクライアントコネクションクラスの参照を返す</returns>
		public static DZConnectionStringManager2 getInstance() {
			if (clientConnectionStringManager == null && IsUsable())
			{
				clientConnectionStringManager = new DZConnectionStringManager2();
			}
			// Null is returned while no instance exists and IsUsable is false, so callers must
			// check the result before using it.
			return clientConnectionStringManager;
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// DZConnectionManager2のクラスを初期化します
		/// </summary>
		private DZConnectionStringManager2()
		{
		}
		#endregion
	}
}
