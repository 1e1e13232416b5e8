using System;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Diagnostics;
using System.Windows.Forms;

namespace GalleRex.Elvivia.StartServices
{
	/// <summary>
	/// 第２プロセス側（Client/Lanching側）から呼ばれるクラスです。
	/// 本クラスをIpcChannelで待ち受けて，呼び出されたら，
	/// StartServiceCtrlに引数を渡します。
	/// </summary>
	public class StartService : MarshalByRefObject, IStartService
	{
		/// <summary>
		/// 起動プロセスから呼び出される関数
		/// </summary>
		/// <param name="args">起動時の引数</param>
		public void Start(string[] args)
		{
			// Each call arrives on a remoting worker thread, because the type is registered as
			// SingleCall and a fresh instance serves every call. Any state shared between calls
			// lives in the StartServiceCtrl singleton.
			StartServiceCtrl.GetInstance().Send(args);
		}
	}

	/// <summary>
	/// 第２プロセス側から受け取った引数を
	/// StartServiceEventで通知するクラスです。
	/// </summary>
	/// <remarks>
	/// 本クラスは Singleton pattern で作られています。
	/// </remarks>
	public class StartServiceCtrl
	{
		private StartServiceCtrl()
		{
		}

		static StartServiceCtrl _startServiceCtrl;
		static Object _ancker = new Object();
		public static StartServiceCtrl GetInstance()
		{
			// Double-checked lock. The first check skips the lock after setup, and the second
			// stops two racing threads from each creating an instance.
			if (_startServiceCtrl == null)
			{
				lock (_ancker)
				{
					if (_startServiceCtrl == null)
					{
						_startServiceCtrl = new StartServiceCtrl();
					}
				}
			}
			return _startServiceCtrl;
		}

		Control _ctrl;
		public void SetControl( Control ctrl )
		{
			this._ctrl = ctrl;
		}

		internal void Send(string[] args)
		{
			// An empty argument list becomes one empty string, so handlers always see at least one
			// element.
			if (args.Length == 0)
			{
				args = new string[1];
				args[0] = string.Empty;
			}

			if (StartServiceEvent != null)
			{
				if( this._ctrl != null )
				{
					// Invoke blocks the remoting thread until the handler finishes on the
					// control's UI thread. The control's handle must already exist, or Invoke
					// throws back to the sender.
					this._ctrl.Invoke(
						new StartServiceHandler(
							delegate( Object sender, StartServiceEventArgs e )
							{
								this.StartServiceEvent( sender, e );
							}
						),
						this,
						new StartServiceEventArgs( args )
						);
				}
				else
				{
					StartServiceEvent( this, new StartServiceEventArgs( args ) );
				}
			}
		}

		public event StartServiceHandler StartServiceEvent;
	}

	/// <summary>
	/// StartServiceCtrl.StartServiceEvent用
	/// </summary>
	public class StartServiceEventArgs : EventArgs
	{
		private String[] _args;
		public StartServiceEventArgs()
		{
			this._args = new String[0];
		}
		public StartServiceEventArgs(String[] args)
		{
			this._args = (String[])args.Clone();
		}
		public String[] Args
		{
			get
			{
				return _args;
			}
			set
			{
				_args = (String[])value.Clone();
			}
		}
	}

	/// <summary>
	/// 最初に起動したプロセスがサーバとなり、
	/// 後から起動したプロセスが引数を送信する場合の共通処理
	/// </summary>
	public class StartServiceUtil
	{
		private String _portName;
		private String _objectUri;
		private String[] _args;
		private Type _remoteClass;

		public StartServiceUtil(String portName, String objectUri, Type remoteClass)
		{
			_portName = portName;
			_objectUri = objectUri;
			_args = new String[0];
			_remoteClass = remoteClass;
		}

		/// <summary>
		/// プロセス間通信用のポート名、プロセス間通信オブジェクトのURIを受け取るコンストラクタ。
		/// </summary>
		/// <param name="portName">プロセス間通信用のポート名</param>
		/// <param name="objectUri">プロセス間通信オブジェクトのURI</param>
		public StartServiceUtil(String portName, String objectUri)
			: this(portName, objectUri, typeof( StartService ) )
		{
		}

		/// <summary>
		/// ポート名、URIを生成するコンストラクタ
		/// </summary>
		/// <param name="wts">WTS(Windows Terminal Service)対応するかどうか。trueで対応する。</param>
		/// <remarks>
		/// WTSに対応しない場合
		/// URIは.exe名 + ".rem"になります。
		/// WTSに対応する場合
		/// URIは.exe名 + "-" + ユーザー名 + "-" + [セション識別ID] + ".rem"になります。
		/// The port name is the URI without ".rem", so with WTS support each user and session
		/// has a port of its own.
		/// </remarks>
		public StartServiceUtil(Boolean wts)
		{
			string processName = Process.GetCurrentProcess().ProcessName;
			string objectUri;
			if (wts)
			{
				int sessionId = 0;
				try
				{
					int processId = Process.GetCurrentProcess().Id;
					win32api.ProcessIdToSessionId(processId, out sessionId);
				}
				catch( Exception )
				{
				}
				// If the session lookup throws, the session id stays 0. Two sessions of the same
				// user and exe then share this URI.
				objectUri = processName + "-" + System.Environment.UserName + "-" + sessionId.ToString() + ".rem";
			}
			else
			{
				objectUri = processName + ".rem";
			}
			// The port name is the URI without ".rem": with WTS support another user's or session's
			// copy holds a port of its own, and this launch can open its own.
			_portName = objectUri.Substring(0, objectUri.Length - ".rem".Length);
			_objectUri = objectUri;
			_args = new string[0];
			_remoteClass = typeof( StartService );
		}

		public string[] Args
		{
			get
			{
				return (String[])_args.Clone();
			}
			set
			{
				_args = (String[])value.Clone();
			}
		}

		public bool Start()
		{
			try
			{
				// Opening the port with exclusiveAddressUse throws if another instance already
				// owns it. That throw is what makes this launch act as a client.
				StartServer();
				return true;
			}
			catch (Exception)
			{
				try
				{
					StartClient();
				}
				catch (Exception)
				{
				}
				// False means another instance exists, or may exist. Sending to it is best effort,
				// and any failure is swallowed.
				return false;
			}
		}

		/// <summary>
		/// プロセス間通信の基本処理
		/// ・サーバを公開する
		/// </summary>
		public void StartServer()
		{
			IDictionary props = new Hashtable();
			props["portName"] = this._portName;
			// Only callers running as the current Windows account may connect to the port.
			props["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
			props["exclusiveAddressUse"] = true;
			BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
			// Low filter level limits deserialization to the basic types, which is enough for a
			// string array.
			provider.TypeFilterLevel = TypeFilterLevel.Low;
			IpcServerChannel channel = new IpcServerChannel( props, provider );
			ChannelServices.RegisterChannel( channel, false );
			RemotingConfiguration.RegisterWellKnownServiceType( this._remoteClass, this._objectUri, WellKnownObjectMode.SingleCall );
		}

		/// <summary>
		/// プロセス間通信クライアント処理
		/// ・サーバを検索しメソッドの呼び出しを行う。
		/// </summary>
		public void StartClient()
		{
			IStartService o = (IStartService)Activator.GetObject( this._remoteClass, "ipc://" + this._portName + "/" + _objectUri );

			SendArg sendArg = new SendArg( o.Start );
			IAsyncResult iar = sendArg.BeginInvoke( this._args, new AsyncCallback( SendArg_complete ), sendArg );
			// Waits at most 1000 ms so the launching process does not hang on an unresponsive
			// server. After a timeout, the callback still ends the call.
			if( iar.AsyncWaitHandle.WaitOne( 1000, true ) )
			{
				sendArg.EndInvoke( iar );
			}
		}

		private delegate void SendArg( String[] args );
		private static void SendArg_complete(IAsyncResult ar)
		{
			SendArg sendcmd = (SendArg)ar.AsyncState;
			try
			{
				sendcmd.EndInvoke(ar);
			}
			catch (InvalidOperationException)
			{
				// StartClient already ended this call after the wait succeeded.
			}
		}
	}

	public delegate void StartServiceHandler( Object sender, StartServiceEventArgs e );
}
