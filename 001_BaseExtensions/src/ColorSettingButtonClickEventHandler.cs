using System;

namespace BaseExtensions
{
	/// <summary>
	/// CallMenuItemメソッドを表します。
	/// </summary>
	public delegate void CallMenuItemEventHandler(Object sender, CallMenuItemEventArgs e);
}
