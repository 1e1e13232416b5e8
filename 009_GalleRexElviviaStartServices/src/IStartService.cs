using System;

namespace GalleRex.Elvivia.StartServices
{
	/// <summary>第２プロセス側（Client/Launching側）から呼ばれるインターフェイスです。
	/// 本インターフェイスをIpcChannelで待ち受けて，呼び出されたら，
	/// 引数を受け取ります。
	/// </summary>
	/// <remarks>
	/// 本インターフェイスを呼び出す場合，MarshalByRefObjectをサーバとして立てる
	/// StartServiceを利用してください。
	/// </remarks>
	public interface IStartService
	{
		/// <summary>
		/// Arguments cross the process boundary by value as a serialized string array.
		/// </summary>
		void Start( String[] args );
	}
}
