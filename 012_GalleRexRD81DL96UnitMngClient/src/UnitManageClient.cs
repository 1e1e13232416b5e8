namespace GalleRex.RD81DL96.UnitMngClient
{
	using System;
	using System.Threading;
	using System.Net;
	using System.IO;
	using System.Collections.Generic;
	using System.Globalization;

	/// <summary>
	/// Class for communicating with the unit.<br/>
	/// Provides a means to execute request/response/file transfers with the unit.
	/// </summary>
	public class UnitManageClient : IDisposable
	{
		/// <summary>
		/// Default port number for TCP/IP connection by IP address (49900).<br/>
		/// see <see cref="Port"/> property.
		/// </summary>
		public const int DEFAULT_PORT_ON_IP_ADDRESS = 49900;

		/// <summary>
		/// Default timeout period for TCP/IP connection by IP address (5 minutes).<br/>
		/// see <see cref="Timeout"/> property.
		/// </summary>
		public const int DEFAULT_TIMEOUT_ON_IP_ADDRESS = 300000;

		/// <summary>
		/// Default timeout period of connection for TCP/IP connection by IP address (10 minutes).<br/>
		/// see <see cref="ConnectTimeout"/> property.
		/// </summary>
		public const int DEFAULT_CONNECT_TIMEOUT_ON_IP_ADDRESS = 600000;

		/// <summary>
		/// Default port number for Ethernet direct connection (49900).<br/>
		/// see <see cref="Port"/> property.
		/// </summary>
		public const int DEFAULT_PORT_ON_ETHER_DIRECT = 49900;

		/// <summary>
		/// Default timeout period for Ethernet direct connection (5 minutes).<br/>
		/// see <see cref="Timeout"/> property.
		/// </summary>
		public const int DEFAULT_TIMEOUT_ON_ETHER_DIRECT = 300000;

		/// <summary>
		/// Default timeout period of connection for Ethernet direct connection (1 minutes).<br/>
		/// see <see cref="ConnectTimeout"/> property.
		/// </summary>
		public const int DEFAULT_CONNECT_TIMEOUT_ON_ETHER_DIRECT = 60000;

		/// <summary>
		/// Default timeout period of disconnection for Ethernet direct connection (10 seconds).<br/>
		/// see <see cref="DisconnectTimeout"/> property.
		/// </summary>
		public const int DEFAULT_DISCONNECT_TIMEOUT_ON_ETHER_DIRECT = 10000;

		/// <summary>
		/// Default timeout period of lookup for Ethernet direct connection (5 seconds).<br/>
		/// see <see cref="LookupTimeout"/> property.
		/// </summary>
		public const int DEFAULT_LOOKUP_TIMEOUT_ON_ETHER_DIRECT = 5000;

		/// <summary>
		/// Minimum value of user-defined request code (0).
		/// </summary>
		public const ushort MIN_USR_REQ_CODE = 0;

		/// <summary>
		/// Maximum value of user-defined request code (59999).
		/// </summary>
		public const ushort MAX_USR_REQ_CODE = 59999;

		/// <summary>
		/// Minimum value of request code for built-in file service (60000).
		/// </summary>
		public const ushort MIN_FILE_REQ_CODE = 60000;

		/// <summary>
		/// Maximum value of request code for built-in file service (65535).
		/// </summary>
		public const ushort MAX_FILE_REQ_CODE = 65535;

		/// <summary>
		/// Maximum size of user name in byte (32).
		/// </summary>
		public const int MAX_USERNAME_SIZE = 32;

		/// <summary>
		/// Maximum size of password in byte (32).
		/// </summary>
		public const int MAX_PASSWORD_SIZE = 32;

		/// <summary>
		/// Maximum size of pathname of the file on the unit (255).
		/// </summary>
		public const int MAX_UNIT_PATH_SIZE = 255;

		//----------------------
		// Client status values
		//----------------------

		/// <summary>
		/// Value of Status property when not connected to a unit.<br/>
		/// see <see cref="Status"/> property.
		/// </summary>
		public const int STATUS_NOT_CONNECT = 0;

		/// <summary>
		/// Value of Status property when disposed.<br/>
		/// see <see cref="Status"/> property.
		/// </summary>
		public const int STATUS_DISPOSED = 1;

		/// <summary>
		/// Value of Status property when connected to a unit.<br/>
		/// see <see cref="Status"/> property.
		/// </summary>
		public const int STATUS_CONNECTED = 2;

		/// <summary>
		/// Value of Status property when sending the next request to a unit.<br/>
		/// see <see cref="Status"/> property.
		/// </summary>
		public const int STATUS_SEND_NEXT_REQ = 3;

		/// <summary>
		/// Value of Status property when receiving the next response from a unit.<br/>
		/// see <see cref="Status"/> property.
		/// </summary>
		public const int STATUS_RECV_NEXT_RSP = 4;

		//---------------------------
		// Executing status type
		//--------------------------

		/// <summary>
		/// Value of ExeStatus property and GetExeStatus method when command is ready.<br/>
		/// see <see cref="ExeStatus"/> property, <see cref="GetExeStatus"/> method.
		/// </summary>
		public const int EXE_STATUS_READY = 0;

		/// <summary>
		/// Value of ExeStatus property and GetExeStatus method when synchronous command is executing.<br/>
		/// see <see cref="ExeStatus"/> property, <see cref="GetExeStatus"/> method.
		/// </summary>
		public const int EXE_STATUS_BUSY = 1;

		/// <summary>
		/// Value of ExeStatus property and GetExeStatus method when asynchronous command is executing.<br/>
		/// see <see cref="ExeStatus"/> property, <see cref="GetExeStatus"/> method.
		/// </summary>
		public const int EXE_STATUS_BUSY_ASYNC = 2;

		//---------------------------
		// Asynchronous operation type
		//--------------------------

		/// <summary>
		/// Value of the operation type of the asynchronous operation Connect.
		/// </summary>
		public const int ASYNC_CONNECT = 1;

		/// <summary>
		/// Value of the operation type of the asynchronous operation ExecRequest.
		/// </summary>
		public const int ASYNC_EXEC_REQ = 2;

		/// <summary>
		/// Value of the operation type of the asynchronous operation PutFile.
		/// </summary>
		public const int ASYNC_PUT_FILE = 3;

		/// <summary>
		/// Value of the operation type of the asynchronous operation PutFile with memory buffer.
		/// </summary>
		public const int ASYNC_PUT_FILE_MEM = 4;

		/// <summary>
		/// Value of the operation type of the asynchronous operation GetFile.
		/// </summary>
		public const int ASYNC_GET_FILE = 5;

		/// <summary>
		/// Value of the operation type of the asynchronous operation GetFile with memory buffer.
		/// </summary>
		public const int ASYNC_GET_FILE_MEM = 6;

		/// <summary>
		/// Value of the operation type of the asynchronous operation GetFileList.
		/// </summary>
		public const int ASYNC_GET_FILE_LIST = 7;

		/// <summary>
		/// Value of the operation type of the asynchronous operation DeleteFile.
		/// </summary>
		public const int ASYNC_DELETE_FILE = 8;

		/// <summary>
		/// Lower bound of the error codes whose message is replaced by the file operations.
		/// </summary>
		private const int MIN_COMM_ERROR_CODE = 100;

		/// <summary>
		/// Upper bound of the error codes whose message is replaced by the file operations.
		/// </summary>
		private const int MAX_COMM_ERROR_CODE = 199;

		//----------
		// Fields
		//----------

		//-----------------------------------
		// Private

		/// <summary>
		/// connect type
		/// </summary>
		private UnitConnectType PropConnectType;

		/// <summary>
		/// IP address (IP_ADDRESS only)
		/// </summary>
		private IPAddress IPAddr;

		/// <summary>
		/// port number (IP_ADDRESS only)
		/// </summary>
		private int PropPort;

		/// <summary>
		/// timeout period in millisecond (IP_ADDRESS only)
		/// </summary>
		private int PropTimeout;

		/// <summary>
		/// timeout period of asynchronous communication in millisecond (IP_ADDRESS only)
		/// </summary>
		private int PropAsyncTimeout;

		/// <summary>
		/// timeout period of connection in millisecond (IP_ADDRESS only)
		/// </summary>
		private int PropConnectTimeout;

		/// <summary>
		/// timeout period of disconnection in millisecond (ETHER_DIRECT only)
		/// </summary>
		private int PropDisconnectTimeout;

		/// <summary>
		/// timeout period of lookup in millisecond (ETHER_DIRECT only)
		/// </summary>
		private int PropLookupTimeout;

		/// <summary>
		/// mutex object for Status and ExeStatus
		/// </summary>
		private object StatusMutex;

		/// <summary>
		/// mutex object for Dispose method
		/// </summary>
		private object DisposeMutex;

		/// <summary>
		/// internal status of this object
		/// </summary>
		private int Status;

		/// <summary>
		/// executing status of this instance
		/// </summary>
		private int ExeStatus;

		/// <summary>
		/// communicator with the unit
		/// </summary>
		private BaseCommunicator Communicator;

		/// <summary>
		/// buffer for sending file sevice request/response
		/// </summary>
		private byte[] TxFileBuf;

		/// <summary>
		/// buffer for receiving file sevice request/response
		/// </summary>
		private byte[] RxFileBuf;

		/// <summary>
		/// event handler for ExecRequest to raise ExecRequestProgressChanged
		/// </summary>
		private UnitExecRequestProgressChangedEventHandler ExecReqPrgrssHandler;

		/// <summary>
		/// event handler for DeleteFile to raise DeleteFileProgressChanged
		/// </summary>
		private UnitExecRequestProgressChangedEventHandler DelFilePrgrssHandler;

		/// <summary>
		/// thread to send keep alive packet
		/// </summary>
		private Thread KeepAliveThrd;

		/// <summary>
		/// flag to indicate keep alive thread has to be end
		/// </summary>
		private bool KeepAliveThrdEndFlag;

		/// <summary>
		/// event handle for keepalive thread start
		/// </summary>
		private AutoResetEvent KeepAliveRstEvt;

		/// <summary>
		/// thread to receive distribute data request and status change option
		/// </summary>
		private Thread DstrbRecvThrd;

		/// <summary>
		/// thread to invoke 2 events DistributeDataReceived and UnitStatusChanged
		/// </summary>
		private Thread DstrbCallThrd;

		/// <summary>
		/// flag to indicate call distribute data event thread has to be end
		/// </summary>
		private bool DstrbCallThrdEndFlag;

		/// <summary>
		/// mutex object for distribute data queue
		/// </summary>
		private object DstrbDataMutex;

		/// <summary>
		/// event handle for distirbute data and status change option
		/// </summary>
		private AutoResetEvent DstrbRstEvt;

		/// <summary>
		/// distribute data and status change option queue
		/// </summary>
		private Queue<DistributeData> DstrbDataQueue;

		/// <summary>
		/// type of operation to be executed asynchronously
		/// </summary>
		private int AsyncType;

		/// <summary>
		/// flag for cancel request of asyncrhonous operation
		/// </summary>
		private bool CancelAsyncFlag;

		/// <summary>
		/// flag for end of asyncrhonous operation
		/// </summary>
		private bool IsAsyncCompleted;

		/// <summary>
		/// event handler to execute the operation asynchronously
		/// </summary>
		private WaitCallback ExecAsyncHandler;

		/// <summary>
		/// argument of event handler to be passed to the completion event handler
		/// </summary>
		private object AsyncArgSender;

		/// <summary>
		/// argument of asynchronous operation Connect to pass user name
		/// </summary>
		private string AsyncArgUserName;

		/// <summary>
		/// argument of asynchronous operation Connect to pass password
		/// </summary>
		private string AsyncArgPassword;

		/// <summary>
		/// argument of asynchronous operation ExecRequest to pass request code
		/// </summary>
		private ushort AsyncArgReqCode;

		/// <summary>
		/// argument of asynchronous operation ExecRequest to pass request buffer
		/// </summary>
		private byte[] AsyncArgReqBuf;

		/// <summary>
		/// argument of asynchronous operation ExecRequest to pass request size
		/// </summary>
		private int AsyncArgReqSize;

		/// <summary>
		/// argument of asynchronous operation ExecRequest to pass response buffer
		/// </summary>
		private byte[] AsyncArgRspBuf;

		/// <summary>
		/// argument of asynchronous operation PutFile and GetFile to pass destination pathname
		/// </summary>
		private string AsyncArgDstPathName;

		/// <summary>
		/// argument of asynchronous operation PutFile and GetFile to pass source pathname
		/// </summary>
		private string AsyncArgSrcPathName;

		/// <summary>
		/// argument of asynchronous operation PutFile, GetFile, GetFileList and DeleteFile to pass config folder flag
		/// </summary>
		private bool AsyncArgIsConfig;

		/// <summary>
		/// argument of asynchronous operation PutFile to pass force writing flag
		/// </summary>
		private bool AsyncArgWriteForce;

		//----------------------------------------------------------------------------------------------

		// Event-raising members
		private UnitConnectCompletedEventHandler ConnectCompletedHandler;
		private UnitExecRequestCompletedEventHandler ExecRequestCompletedHandler;
		private UnitExecRequestProgressChangedEventHandler ExecRequestProgressChangedHandler;
		private UnitPutFileCompletedEventHandler PutFileCompletedHandler;
		private UnitPutFileProgressChangedEventHandler PutFileProgressChangedHandler;
		private UnitGetFileCompletedEventHandler GetFileCompletedHandler;
		private UnitGetFileProgressChangedEventHandler GetFileProgressChangedHandler;
		private UnitGetFileListCompletedEventHandler GetFileListCompletedHandler;
		private UnitGetFileListProgressChangedEventHandler GetFileListProgressChangedHandler;
		private UnitDeleteFileCompletedEventHandler DeleteFileCompletedHandler;
		private UnitDeleteFileProgressChangedEventHandler DeleteFileProgressChangedHandler;
		private UnitDistributeDataReceivedEventHandler DistributeDataReceivedHandler;
		/// <summary>
		/// These are the backing delegates for the public events. They are never changed in place:
		/// the accessors below replace them as a whole with a compare-and-swap.
		/// </summary>
		private UnitStatusChangedEventHandler UnitStatusChangedHandler;

		// Events exposed to the client
		public event UnitConnectCompletedEventHandler ConnectCompleted
		{
			add
			{
				UnitConnectCompletedEventHandler eventHandlers;
				UnitConnectCompletedEventHandler before;
				UnitConnectCompletedEventHandler after;

				// This is a lock-free update. The combined delegate is built from the value read,
				// and stored only if the field still holds that value. If another thread changed
				// the field in between, the loop retries with the newer value. Delegates are
				// immutable, so a failed attempt leaves nothing to undo.
				eventHandlers = this.ConnectCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitConnectCompletedEventHandler)Delegate.Combine(before, value);
					// CompareExchange returns what the field held. A value other than before means
					// another thread won the race.
					eventHandlers = Interlocked.CompareExchange<UnitConnectCompletedEventHandler>(ref this.ConnectCompletedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitConnectCompletedEventHandler eventHandlers;
				UnitConnectCompletedEventHandler before;
				UnitConnectCompletedEventHandler after;

				// Same loop for removal. Removing a handler that is not subscribed leaves the list
				// unchanged.
				eventHandlers = this.ConnectCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitConnectCompletedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitConnectCompletedEventHandler>(ref this.ConnectCompletedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		/// <summary>
		/// The remaining event accessors use the same compare-and-swap loop.
		/// </summary>
		public event UnitExecRequestCompletedEventHandler ExecRequestCompleted
		{
			add
			{
				UnitExecRequestCompletedEventHandler eventHandlers;
				UnitExecRequestCompletedEventHandler before;
				UnitExecRequestCompletedEventHandler after;

				eventHandlers = this.ExecRequestCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitExecRequestCompletedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitExecRequestCompletedEventHandler>(ref this.ExecRequestCompletedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitExecRequestCompletedEventHandler eventHandlers;
				UnitExecRequestCompletedEventHandler before;
				UnitExecRequestCompletedEventHandler after;

				eventHandlers = this.ExecRequestCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitExecRequestCompletedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitExecRequestCompletedEventHandler>(ref this.ExecRequestCompletedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitExecRequestProgressChangedEventHandler ExecRequestProgressChanged
		{
			add
			{
				UnitExecRequestProgressChangedEventHandler eventHandlers;
				UnitExecRequestProgressChangedEventHandler before;
				UnitExecRequestProgressChangedEventHandler after;

				eventHandlers = this.ExecRequestProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitExecRequestProgressChangedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitExecRequestProgressChangedEventHandler>(ref this.ExecRequestProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitExecRequestProgressChangedEventHandler eventHandlers;
				UnitExecRequestProgressChangedEventHandler before;
				UnitExecRequestProgressChangedEventHandler after;

				eventHandlers = this.ExecRequestProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitExecRequestProgressChangedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitExecRequestProgressChangedEventHandler>(ref this.ExecRequestProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitPutFileCompletedEventHandler PutFileCompleted
		{
			add
			{
				UnitPutFileCompletedEventHandler eventHandlers;
				UnitPutFileCompletedEventHandler before;
				UnitPutFileCompletedEventHandler after;

				eventHandlers = this.PutFileCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitPutFileCompletedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitPutFileCompletedEventHandler>(ref this.PutFileCompletedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitPutFileCompletedEventHandler eventHandlers;
				UnitPutFileCompletedEventHandler before;
				UnitPutFileCompletedEventHandler after;

				eventHandlers = this.PutFileCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitPutFileCompletedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitPutFileCompletedEventHandler>(ref this.PutFileCompletedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitPutFileProgressChangedEventHandler PutFileProgressChanged
		{
			add
			{
				UnitPutFileProgressChangedEventHandler eventHandlers;
				UnitPutFileProgressChangedEventHandler before;
				UnitPutFileProgressChangedEventHandler after;

				eventHandlers = this.PutFileProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitPutFileProgressChangedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitPutFileProgressChangedEventHandler>(ref this.PutFileProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitPutFileProgressChangedEventHandler eventHandlers;
				UnitPutFileProgressChangedEventHandler before;
				UnitPutFileProgressChangedEventHandler after;

				eventHandlers = this.PutFileProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitPutFileProgressChangedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitPutFileProgressChangedEventHandler>(ref this.PutFileProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitGetFileCompletedEventHandler GetFileCompleted
		{
			add
			{
				UnitGetFileCompletedEventHandler eventHandlers;
				UnitGetFileCompletedEventHandler before;
				UnitGetFileCompletedEventHandler after;

				eventHandlers = this.GetFileCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileCompletedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileCompletedEventHandler>(ref this.GetFileCompletedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitGetFileCompletedEventHandler eventHandlers;
				UnitGetFileCompletedEventHandler before;
				UnitGetFileCompletedEventHandler after;

				eventHandlers = this.GetFileCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileCompletedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileCompletedEventHandler>(ref this.GetFileCompletedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitGetFileProgressChangedEventHandler GetFileProgressChanged
		{
			add
			{
				UnitGetFileProgressChangedEventHandler eventHandlers;
				UnitGetFileProgressChangedEventHandler before;
				UnitGetFileProgressChangedEventHandler after;

				eventHandlers = this.GetFileProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileProgressChangedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileProgressChangedEventHandler>(ref this.GetFileProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitGetFileProgressChangedEventHandler eventHandlers;
				UnitGetFileProgressChangedEventHandler before;
				UnitGetFileProgressChangedEventHandler after;

				eventHandlers = this.GetFileProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileProgressChangedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileProgressChangedEventHandler>(ref this.GetFileProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitGetFileListCompletedEventHandler GetFileListCompleted
		{
			add
			{
				UnitGetFileListCompletedEventHandler eventHandlers;
				UnitGetFileListCompletedEventHandler before;
				UnitGetFileListCompletedEventHandler after;

				eventHandlers = this.GetFileListCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileListCompletedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileListCompletedEventHandler>(ref this.GetFileListCompletedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitGetFileListCompletedEventHandler eventHandlers;
				UnitGetFileListCompletedEventHandler before;
				UnitGetFileListCompletedEventHandler after;

				eventHandlers = this.GetFileListCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileListCompletedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileListCompletedEventHandler>(ref this.GetFileListCompletedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitGetFileListProgressChangedEventHandler GetFileListProgressChanged
		{
			add
			{
				UnitGetFileListProgressChangedEventHandler eventHandlers;
				UnitGetFileListProgressChangedEventHandler before;
				UnitGetFileListProgressChangedEventHandler after;

				eventHandlers = this.GetFileListProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileListProgressChangedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileListProgressChangedEventHandler>(ref this.GetFileListProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitGetFileListProgressChangedEventHandler eventHandlers;
				UnitGetFileListProgressChangedEventHandler before;
				UnitGetFileListProgressChangedEventHandler after;

				eventHandlers = this.GetFileListProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitGetFileListProgressChangedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitGetFileListProgressChangedEventHandler>(ref this.GetFileListProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitDeleteFileCompletedEventHandler DeleteFileCompleted
		{
			add
			{
				UnitDeleteFileCompletedEventHandler eventHandlers;
				UnitDeleteFileCompletedEventHandler before;
				UnitDeleteFileCompletedEventHandler after;

				eventHandlers = this.DeleteFileCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitDeleteFileCompletedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitDeleteFileCompletedEventHandler>(ref this.DeleteFileCompletedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitDeleteFileCompletedEventHandler eventHandlers;
				UnitDeleteFileCompletedEventHandler before;
				UnitDeleteFileCompletedEventHandler after;

				eventHandlers = this.DeleteFileCompletedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitDeleteFileCompletedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitDeleteFileCompletedEventHandler>(ref this.DeleteFileCompletedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitDeleteFileProgressChangedEventHandler DeleteFileProgressChanged
		{
			add
			{
				UnitDeleteFileProgressChangedEventHandler eventHandlers;
				UnitDeleteFileProgressChangedEventHandler before;
				UnitDeleteFileProgressChangedEventHandler after;

				eventHandlers = this.DeleteFileProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitDeleteFileProgressChangedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitDeleteFileProgressChangedEventHandler>(ref this.DeleteFileProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitDeleteFileProgressChangedEventHandler eventHandlers;
				UnitDeleteFileProgressChangedEventHandler before;
				UnitDeleteFileProgressChangedEventHandler after;

				eventHandlers = this.DeleteFileProgressChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitDeleteFileProgressChangedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitDeleteFileProgressChangedEventHandler>(ref this.DeleteFileProgressChangedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitDistributeDataReceivedEventHandler DistributeDataReceived
		{
			add
			{
				UnitDistributeDataReceivedEventHandler eventHandlers;
				UnitDistributeDataReceivedEventHandler before;
				UnitDistributeDataReceivedEventHandler after;

				eventHandlers = this.DistributeDataReceivedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitDistributeDataReceivedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitDistributeDataReceivedEventHandler>(ref this.DistributeDataReceivedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitDistributeDataReceivedEventHandler eventHandlers;
				UnitDistributeDataReceivedEventHandler before;
				UnitDistributeDataReceivedEventHandler after;

				eventHandlers = this.DistributeDataReceivedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitDistributeDataReceivedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitDistributeDataReceivedEventHandler>(ref this.DistributeDataReceivedHandler, after, before);
				} while (eventHandlers != before);
			}
		}
		public event UnitStatusChangedEventHandler UnitStatusChanged
		{
			add
			{
				UnitStatusChangedEventHandler eventHandlers;
				UnitStatusChangedEventHandler before;
				UnitStatusChangedEventHandler after;

				eventHandlers = this.UnitStatusChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitStatusChangedEventHandler)Delegate.Combine(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitStatusChangedEventHandler>(ref this.UnitStatusChangedHandler, after, before);
				} while (eventHandlers != before);
			}

			remove
			{
				UnitStatusChangedEventHandler eventHandlers;
				UnitStatusChangedEventHandler before;
				UnitStatusChangedEventHandler after;

				eventHandlers = this.UnitStatusChangedHandler;
				do
				{
					before = eventHandlers;
					after = (UnitStatusChangedEventHandler)Delegate.Remove(before, value);
					eventHandlers = Interlocked.CompareExchange<UnitStatusChangedEventHandler>(ref this.UnitStatusChangedHandler, after, before);
				} while (eventHandlers != before);
			}
		}

		//------------------
		// Constructors
		//------------------

		/// <summary>
		/// Creates an instance of UnitManageClient between the host and the unit which has the specified IP address.<br/>
		/// When the property ConnectType is TCP/IP connection, the other default values are set to the properties as follows.<br/>
		///   <br/>
		///   (1) Port property is set to <see cref="DEFAULT_PORT_ON_IP_ADDRESS">DEFAULT_PORT_ON_IP_ADDRESS</see>.<br/>
		///   (2) Timeout property is set to <see cref="DEFAULT_TIMEOUT_ON_IP_ADDRESS">DEFAULT_TIMEOUT_ON_IP_ADDRESS.</see><br/>
		///   (3) ConnectTimeout property is set to <see cref="DEFAULT_CONNECT_TIMEOUT_ON_IP_ADDRESS">DEFAULT_CONNECT_TIMEOUT_ON_IP_ADDRESS.</see><br/>
		///   (4) DisconnectTimeout property is set to 0, but the value is not used.<br/>
		///   (5) LookupTimeout property is set to 0, but the value is not used.<br/>
		/// </summary>
		/// <remarks>
		/// Constructs a new UnitManageClient.UnitManageClient instance with IP address.
		/// </remarks>
		/// <param name="connectType">
		///   connect type.<br/>
		///   must be set to UnitConnectType.UnitConnectType.IP_ADDRESS.<br/>
		/// </param>
		/// <param name="ipAddr">IP address of the unit to connect.</param>
		/// <exception cref="ArgumentNullException">raised when ipAddr is null.</exception>
		/// <exception cref="ArgumentException">raised when connectType is not UnitConnectType.UnitConnectType.IP_ADDRESS or ipAddr is not IP v4 address.</exception>
		/// <permission cref="System.Net.Sockets.TcpClient.TcpClient()">Demand for Internal call.</permission>
		public UnitManageClient(UnitConnectType connectType, IPAddress ipAddr)
			: this()
		{
			// Only an IP_ADDRESS connect type is accepted here.
			if (connectType != UnitConnectType.IP_ADDRESS)
				throw new ArgumentException();
			if (ipAddr == null)
				throw new ArgumentNullException();

			// set params
			this.PropConnectType = connectType;
			// Copied from the address bytes, so this instance keeps an IPAddress object of its own
			// rather than the caller's.
			this.IPAddr = new IPAddress(ipAddr.GetAddressBytes());
			this.PropPort = DEFAULT_PORT_ON_IP_ADDRESS;
			this.PropTimeout = DEFAULT_TIMEOUT_ON_IP_ADDRESS;
			this.PropConnectTimeout = DEFAULT_CONNECT_TIMEOUT_ON_IP_ADDRESS;
			this.PropDisconnectTimeout = 0;
			this.PropLookupTimeout = 0;
		}

		/// <summary>
		/// Creates an instance of UnitManageClient between the host and the unit which has the PLC number specified at the unit.<br/>
		/// When the property ConnectType is Ethernet direct connection, the other default values are set to the properties as follows.<br/>
		///   <br/>
		///   (1) Port property is set to <see cref="DEFAULT_PORT_ON_ETHER_DIRECT">DEFAULT_PORT_ON_ETHER_DIRECT.</see><br/>
		///   (2) Timeout property is set to <see cref="DEFAULT_TIMEOUT_ON_ETHER_DIRECT">DEFAULT_TIMEOUT_ON_ETHER_DIRECT.</see><br/>
		///   (3) ConnectTimeout property is set to <see cref="DEFAULT_CONNECT_TIMEOUT_ON_ETHER_DIRECT">DEFAULT_CONNECT_TIMEOUT_ON_ETHER_DIRECT.</see><br/>
		///   (4) DisconnectTimeout property is set to <see cref="DEFAULT_DISCONNECT_TIMEOUT_ON_ETHER_DIRECT">DEFAULT_DISCONNECT_TIMEOUT_ON_ETHER_DIRECT.</see><br/>
		///   (5) LookupTimeout property is set to <see cref="DEFAULT_LOOKUP_TIMEOUT_ON_ETHER_DIRECT">DEFAULT_LOOKUP_TIMEOUT_ON_ETHER_DIRECT.</see><br/>
		/// </summary>
		/// <remarks>
		/// Constructs a new UnitManageClient.UnitManageClient instance with PLC number.
		/// </remarks>
		/// <param name="connectType">
		///   connect type.<br/>
		///   must be set to UnitConnectType.ETHER_DIRECT.<br/>
		/// </param>
		/// <exception cref="ArgumentException">raised when connectType is not UnitConnectType.ETHER_DIRECT.</exception>
		/// <permission cref="System.Net.Sockets.TcpClient.TcpClient()">Demand for Internal call.</permission>
		public UnitManageClient(UnitConnectType connectType)
			: this()
		{
			// Only IP_ADDRESS is rejected; any other connect type value gets the Ethernet direct
			// defaults.
			if (connectType == UnitConnectType.IP_ADDRESS)
				throw new ArgumentException();

			// set params
			this.PropConnectType = connectType;
			this.PropPort = DEFAULT_PORT_ON_ETHER_DIRECT;
			this.PropTimeout = DEFAULT_TIMEOUT_ON_ETHER_DIRECT;
			this.PropConnectTimeout = DEFAULT_CONNECT_TIMEOUT_ON_ETHER_DIRECT;
			this.PropDisconnectTimeout = DEFAULT_DISCONNECT_TIMEOUT_ON_ETHER_DIRECT;
			this.PropLookupTimeout = DEFAULT_LOOKUP_TIMEOUT_ON_ETHER_DIRECT;
		}

		/// <summary>
		/// Common set-up. Both public constructors run it first through this(), then set the
		/// connection parameters.
		/// </summary>
		protected UnitManageClient()
		{
			// initialize params
			this.IPAddr = null;

			this.StatusMutex = new object();
			this.DisposeMutex = new object();
			this.Status = STATUS_NOT_CONNECT;
			this.ExeStatus = EXE_STATUS_READY;
			this.Communicator = null;
			this.TxFileBuf = null;
			this.RxFileBuf = null;
			// -1 is the only negative value the AsyncTimeout setter accepts.
			this.PropAsyncTimeout = -1;
			// The progress adapters are created once and handed to the communicator on each call
			// that uses them. The delete adapter passes on only the current value.
			this.ExecReqPrgrssHandler = new UnitExecRequestProgressChangedEventHandler(this.NotifyExecRequestProgress);
			this.DelFilePrgrssHandler = new UnitExecRequestProgressChangedEventHandler(this.NotifyDeleteFileProgress);
			this.KeepAliveThrd = null;
			this.KeepAliveThrdEndFlag = false;
			this.KeepAliveRstEvt = null;
			this.DstrbRecvThrd = null;
			this.DstrbCallThrd = null;
			this.DstrbCallThrdEndFlag = false;
			this.DstrbDataMutex = new object();
			this.DstrbRstEvt = null;
			this.DstrbDataQueue = null;

			// One WaitCallback serves every asynchronous operation; ExecAsyncOperation picks the
			// work from AsyncType.
			this.ExecAsyncHandler = new WaitCallback(this.ExecAsyncOperation);
			this.AsyncType = 0;
			this.CancelAsyncFlag = false;
			this.IsAsyncCompleted = false;
		}

		//-----------------------
		// Connection
		//-----------------------

		/// <summary>
		/// Connects between the host and the unit which has the specified IP address.
		/// </summary>
		/// <remarks>
		/// Make TCP connection between host and unit.<br/>
		/// when reconnecting, all the parameters to be pass to the unit BFM such as the refresh cycles may be reset.
		/// </remarks>
		/// <exception cref="ArgumentNullException">raised when userName or password is null.</exception>
		/// <exception cref="ArgumentException">raised when the size of userName or password is over.</exception>
		/// <exception cref="UnitManageClientException">raised when error is occured on connecting.<br/>
		///   <br/>
		///   When destination IP address is not the unit address assigned by Ethernet board, the error code is NOT_FOUND_UNIT.<br/>
		///   When the unit is other than standard CPU or error occurs on connection between CPU and the Etherenet board, the error code is CONNECT_UNIT_ERROR.<br/>
		///   When TCP connection is refused by the unit, the error code is CONNECT_REFUSED.<br/>
		///   When TCP connection to the unit is overflow, the error code is CONNECT_OVER.<br/>
		///   When TCP connection by UnitMngClient is existed, the error code is CONNECT_ALREADY.<br/>
		///   When receiving error response code 0x2101, the error code is TIMEOUT.<br/>
		///   When receiving error response code 0x2102, the error code is NOT_FOUND_UNIT.<br/>
		///   When receiving error response code 0x2103, the error code is MANY_UNIT_FOUND.<br/>
		///   When receiving error response code 0x2104, the error code is UNKNOWN_ERROR.<br/>
		///   When receiving error response code 0x2105, the error code is MANY_UNIT_FOUND.<br/>
		///   Error code 0x2201 means that other packet for the unit is received in communication the unit and the host,
		///   the flag "Retry execution at the error" specified in GX Developer does not need to be checked.<br/>
		///   <br/>
		///   When error response code 0x2121 is received, the error code is INVALID_USER.<br/>
		///   When error response code 0x2122 is received, the error code is INVALID_PASSWORD.<br/>
		///   When error response code 0x2123is received, the error code is CONNECT_OVER.<br/>
		///   <br/>
		///   When received response other than the response code 0x2105 with the subheader 5054H as described above
		///   (including TCP disconnection before response received), an error occurs on connecting between CPU and
		///   the Ethernet board, the error code is CONNECT_UNIT_ERROR.
		/// </exception>
		/// <permission cref="System.Net.Sockets.TcpClient.TcpClient()">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.TcpClient.Connect(IPAddress address, Int32 port)">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.NetworkStream.Write(byte[] buffer, Int32 offset, Int32 size)">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.NetworkStream.Read(Byte[] buffer, Int32 offset, Int32 size)">Demand for Internal call.</permission>
		public void Connect(string userName, string password)
		{
			// Checked before any lock, so invalid credentials fail without changing state.
			this.CheckConnectArgs(userName, password);

			// A null user name means connecting without credentials. The password is then ignored,
			// and both are sent as empty strings.
			if (userName == null)
			{
				userName = "";
				password = "";
			}

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfDisposed();
					this.ThrowExceptionIfBusy();
					// A client connects only once. While it is connected this check refuses a
					// second Connect, and after Disconnect the disposed check does.
					if (this.Status != UnitManageClient.STATUS_NOT_CONNECT)
						throw new InvalidOperationException();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// try connection
				bool connectFlg = false;
				int prmSize;
				try
				{
					// new comunicator
					if (this.PropConnectType == UnitConnectType.IP_ADDRESS)
						this.Communicator = new TcpCommunicator(this.IPAddr, this.Port);
					else
						this.Communicator = new EtherCommunicator(this.Port, this.LookupTimeout);

					// connection
					this.Communicator.Connect(userName, password, this.ConnectTimeout, false);
					// Set right after the communicator connects. The finally block keeps the
					// communicator and marks the client connected only when this flag is true;
					// otherwise the communicator is dropped.
					connectFlg = true;

					// alloc buffers
					prmSize = this.Communicator.GetParmBufSize();
					// Both buffers are sized from the communicator's parameter buffer size. Every
					// file operation builds its requests in TxFileBuf and receives into RxFileBuf,
					// which is one reason only one operation may run at a time.
					this.TxFileBuf = new byte[prmSize];
					this.RxFileBuf = new byte[prmSize];

					// start keep alive thread
					this.KeepAliveRstEvt = new AutoResetEvent(true);
					// KeepAliveRstEvt was created signalled, so the thread's first WaitOne returns
					// at once and the first keep-alive goes out without delay. Later rounds wait
					// up to 3000 ms, or until Disconnect sets the event.
					this.KeepAliveThrd = new Thread(new ThreadStart(this.KeepAliveThreadMain));
					// The worker threads copy the caller's UI culture, so resource messages
					// produced on them use the caller's language.
					this.KeepAliveThrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					// Background threads do not keep the process alive when Disconnect is never
					// called.
					this.KeepAliveThrd.IsBackground = true;
					this.KeepAliveThrd.Start();

					// start distribution thread
					this.DstrbRstEvt = new AutoResetEvent(false);
					this.DstrbDataQueue = new Queue<DistributeData>();
					this.DstrbRecvThrd = new Thread(new ThreadStart(this.DstrbRecvThreadMain));
					this.DstrbCallThrd = new Thread(new ThreadStart(this.DstrbCallThreadMain));
					this.DstrbRecvThrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					this.DstrbCallThrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					this.DstrbRecvThrd.IsBackground = true;
					this.DstrbCallThrd.IsBackground = true;
					// The dispatch thread starts before the receive thread, so the consumer exists
					// before anything can be queued. DstrbRstEvt starts unsignalled, so the
					// dispatch thread blocks until the first entry arrives.
					this.DstrbCallThrd.Start();
					this.DstrbRecvThrd.Start();
				}
				catch (UnitManageClientException e)
				{
					// The error code is kept, and only the message is replaced by a
					// connect-specific one.
					throw this.SetErrorMessageForConnect(e);
				}
				catch (Exception e)
				{
					// Any other failure is wrapped as UNKNOWN_ERROR, with the original exception
					// as the inner exception.
					throw new UnitManageClientException(Properties.Resources.MSG_CONNECT_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(1), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						// set new status
						if (connectFlg)
							this.Status = UnitManageClient.STATUS_CONNECTED;
						else
							this.Communicator = null;
						// ExeStatus returns to ready on success and on failure.
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		private void CheckConnectArgs(string userName, string password)
		{
			// These rules apply only when a user name is given. The user name and password are
			// limited by their String.Length, and the password must then be non-null.
			if (userName != null)
			{
				if (userName.Length > UnitManageClient.MAX_USERNAME_SIZE)
					throw new ArgumentException();

				if (password == null)
					throw new ArgumentNullException();
				if (password.Length > UnitManageClient.MAX_PASSWORD_SIZE)
					throw new ArgumentException();
			}
		}

		//--------------------------------------
		// connection exceptions
		//--------------------------------------
		private UnitManageClientException SetErrorMessageForConnect(UnitManageClientException e)
		{
			if (e == null)
				return null;

			string msg;
			// The error code maps to a connect-specific message while the code itself stays
			// unchanged. Codes not listed get the I/O error message.
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_CONNECT_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_CONNECT_IO_ERROR;
				break;

			case UnitManageClientError.INVALID_USER:
				msg = Properties.Resources.MSG_CONNECT_INVALID_USER;
				break;

			case UnitManageClientError.INVALID_PASSWORD:
				msg = Properties.Resources.MSG_CONNECT_INVALID_PSWD;
				break;

			case UnitManageClientError.CONNECT_OVER:
				msg = Properties.Resources.MSG_CONNECT_OVER;
				break;

			case UnitManageClientError.UNIT_NOT_FOUND:
				msg = Properties.Resources.MSG_CONNECT_NO_UNIT;
				break;

			case UnitManageClientError.MANY_UNIT_FOUND:
				msg = Properties.Resources.MSG_CONNECT_MANY_UNIT;
				break;

			case UnitManageClientError.CONNECT_ALREADY:
				msg = Properties.Resources.MSG_CONNECT_ALREADY;
				break;

			case UnitManageClientError.CONNECT_REFUSED:
				msg = Properties.Resources.MSG_CONNECT_PORT_NOT_OPENED;
				break;

			case UnitManageClientError.CONNECT_UNIT_ERROR:
				msg = Properties.Resources.MSG_CONNECT_UNIT_ERROR;
				break;

			// A DISCONNECTED code during connect is given the connection-refused message.
			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_CONNECT_REFUSED;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_CONNECT_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_CONNECT_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_CONNECT_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		/// <summary>
		/// Connects to the unit asynchronously.
		/// </summary>
		/// <remarks>
		/// Operates exactly as same as Connect method but executes asynchronously.
		/// The result of operation is notified by the ConnectCompleted event with the UnitConnectCompletedEventArgs.UnitConnectCompletedEventArgs object.
		/// </remarks>
		/// <exception cref="ArgumentNullException">raised when userName or password is null.</exception>
		/// <exception cref="ArgumentException">raised when the size of userName or password is over.</exception>
		/// <permission cref="System.Net.Sockets.TcpClient.TcpClient()">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.TcpClient.Connect(IPAddress address, Int32 port)">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.NetworkStream.Write(byte[] buffer, Int32 offset, Int32 size)">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.NetworkStream.Read(Byte[] buffer, Int32 offset, Int32 size)">Demand for Internal call.</permission>
		public void ConnectAsync(string userName, string password, object sender)
		{
			this.CheckConnectArgs(userName, password);

			if (userName == null)
			{
				userName = "";
				password = "";
			}

			lock (this)
			{
				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfDisposed();
					this.ThrowExceptionIfBusy();
					if (this.Status != UnitManageClient.STATUS_NOT_CONNECT)
						throw new InvalidOperationException();
					// ConnectCompleted is the only way the result is delivered, so starting
					// without a handler is refused.
					if (this.ConnectCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgUserName = userName;
					this.AsyncArgPassword = password;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_CONNECT;
					// The cancel and completion flags are reset before queuing, so a cancel or
					// completion left over from an earlier operation does not carry over.
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		protected void ConnectAsyncSub()
		{
			// connectFlg is the first flag passed to ConnectCompletedHandler, the position the
			// other operations use for their error flag. It starts true and is cleared when
			// Communicator.Connect returns or when the connect is canceled. In the finally block a
			// false value without a cancel marks the client as connected.
			bool connectFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			try
			{
				// new comunicator
				lock (this.StatusMutex)
				{
					// Read under StatusMutex so that a CancelAsync which arrived before this point
					// is seen. In that case no communicator is created and the connect step below
					// is skipped. A cancel that comes later reaches the communicator through
					// SetCancelStatus in CancelAsyncSub.
					if (!this.CancelAsyncFlag)
					{
						if (this.PropConnectType == UnitConnectType.IP_ADDRESS)
							this.Communicator = new TcpCommunicator(this.IPAddr, this.Port);
						else
							this.Communicator = new EtherCommunicator(this.Port, this.LookupTimeout);
					}
				}

				if (this.Communicator != null)
				{
					// connection
					this.Communicator.Connect(this.AsyncArgUserName, this.AsyncArgPassword, this.PropAsyncTimeout, true);
					connectFlg = false;

					// alloc buffers
					int prmSize = this.Communicator.GetParmBufSize();
					this.TxFileBuf = new byte[prmSize];
					this.RxFileBuf = new byte[prmSize];

					// start keep alive thread
					this.KeepAliveRstEvt = new AutoResetEvent(true);
					this.KeepAliveThrd = new Thread(new ThreadStart(this.KeepAliveThreadMain));
					this.KeepAliveThrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					this.KeepAliveThrd.IsBackground = true;
					this.KeepAliveThrd.Start();

					// start distribution thread
					this.DstrbRstEvt = new AutoResetEvent(false);
					this.DstrbDataQueue = new Queue<DistributeData>();
					this.DstrbRecvThrd = new Thread(new ThreadStart(this.DstrbRecvThreadMain));
					this.DstrbCallThrd = new Thread(new ThreadStart(this.DstrbCallThreadMain));
					this.DstrbRecvThrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					this.DstrbCallThrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					this.DstrbRecvThrd.IsBackground = true;
					this.DstrbCallThrd.IsBackground = true;
					this.DstrbCallThrd.Start();
					this.DstrbRecvThrd.Start();
				}
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForConnect(e);
			}
			catch (CanceledException)
			{
				connectFlg = false;
				cancelFlg = true;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_CONNECT_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(2), e);
			}
			finally
			{
				// As in the other asynchronous workers, status and cancel flags are reset before
				// ConnectCompletedHandler is raised.
				lock (this.StatusMutex)
				{
					// set new status
					if (!connectFlg && !cancelFlg)
						this.Status = UnitManageClient.STATUS_CONNECTED;
					else
						this.Communicator = null;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			try
			{
				if (this.ConnectCompletedHandler != null)
					this.ConnectCompletedHandler(this.AsyncArgSender, connectFlg, cancelFlg, retException);
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Disconnects a connection to the unit.
		/// </summary>
		/// <remarks>
		/// Close the TCP connection with the unit.
		/// When an asynchronous operation is executing, the method cancels it and waits for its end before closing the connection.<br/>
		/// After calling this method, you should create a new UnitManageClient instance if you need to connect to the unit again.
		/// </remarks>
		/// <permission cref="System.Net.Sockets.TcpClient.TcpClient()">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.TcpClient.Connect(IPAddress address, Int32 port)">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.NetworkStream.Write(byte[] buffer, Int32 offset, Int32 size)">Demand for Internal call.</permission>
		/// <permission cref="System.Net.Sockets.NetworkStream.Read(Byte[] buffer, Int32 offset, Int32 size)">Demand for Internal call.</permission>
		public void Disconnect()
		{
			// synchronization
			lock (this)
			{
				// check status
				bool cancelFlg = false;
				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfDisposed();
					// An asynchronous operation is canceled here and waited for below. No
					// synchronous operation can be running at this point, because every
					// synchronous call holds lock(this) for its whole duration, as this method
					// does.
					if (this.ExeStatus == UnitManageClient.EXE_STATUS_BUSY_ASYNC)
					{
						cancelFlg = true;
						this.CancelAsyncSub();
					}
					else if (this.Status == UnitManageClient.STATUS_NOT_CONNECT)
					{
						// The client never connected, so there is no communicator or thread to
						// stop; it is simply marked disposed.
						this.Status = UnitManageClient.STATUS_DISPOSED;
						return;
					}
				}

				// cancel asynchronous operation
				if (cancelFlg)
				{
					// CancelAsyncSub only raises flags, and the worker thread ends on its own
					// schedule. The worker sets IsAsyncCompleted in its finally block, under
					// StatusMutex and before it raises its completion handler. This loop therefore
					// ends once the status is reset, even if the user's completion handler is
					// still running. It polls every 100 ms.
					while (!this.IsAsyncCompleted)
					{
						Thread.Sleep(100);
					}
				}

				// disconnection
				try
				{
					// stop thread
					if (this.KeepAliveThrd != null)
					{
						// The stop flags are raised before the communicator disconnects. The
						// threads are woken but never joined: the keep-alive thread closes its own
						// event, and the dispatch thread closes DstrbRstEvt when it leaves.
						this.KeepAliveThrdEndFlag = true;
						this.KeepAliveRstEvt.Set();
					}
					if (this.DstrbCallThrd != null)
					{
						// Setting the end flag and signalling the event under DstrbDataMutex pairs
						// with two other places. The receive thread checks the same flag under the
						// same mutex before it enqueues or signals. The dispatch thread closes the
						// event under it. Once the flag is set, no thread signals DstrbRstEvt
						// again, so the event is never touched after it is closed.
						lock (this.DstrbDataMutex)
						{
							this.DstrbCallThrdEndFlag = true;
							this.DstrbRstEvt.Set();
						}
					}

					// disconnect
					if (this.Communicator != null)
						this.Communicator.Disconnect(this.DisconnectTimeout);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForDisconnect(e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						// The status becomes STATUS_DISPOSED on every path, even when the
						// disconnect throws, so the instance can never connect again.
						// ThrowExceptionIfDisposed then refuses every later operation.
						this.Status = UnitManageClient.STATUS_DISPOSED;
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		//--------------------------------------
		// disconnection exceptions
		//--------------------------------------
		private UnitManageClientException SetErrorMessageForDisconnect(UnitManageClientException e)
		{
			if (e == null)
				return null;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_DISCONNECT_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_DISCONNECT_IO_ERROR;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_DISCONNECT_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_DISCONNECT_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_DISCONNECT_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		/// <summary>
		/// Disconnects a connection as same as Disconnect method.
		/// </summary>
		/// <remarks>
		/// After calling this method, you should create a new UnitManageClient instance if you need to connect to the unit again.
		/// </remarks>
		public void Dispose()
		{
			try
			{
				// Disconnect throws ObjectDisposedException on a second call. Swallowing it lets
				// repeated Dispose calls return quietly.
				this.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		//-----------
		// request
		//-----------

		/// <summary>
		/// Sends a user-defined request to the unit.
		/// </summary>
		/// <remarks>
		/// Sends the specified request packet to the unit and receives the response packet from the unit.
		/// <br/>
		/// <br/>
		///   SEND REQUEST.<br/>
		///   #01 Packet arrangement<br/>
		///     Only the parameters corresponding to processing contents are added to the Programming unit
		///     communication service request packet, and the request packet is sent.<br/>
		///   #02 Data type and arrangement of added parameters.<br/>
		///   <br/>
		///   RECEIVE RESPONSE.<br/>
		///   #01 The received response packet is retained in registered buffer.<br/>
		///   #02 The storage start address of response packet data is set for return parameter "Response storage start position".<br/>
		///   #03 Read the response code from the response packet data and use the code as return value.
		///     "0" is set as return value of the normal response.
		///     The error code is set as return value of the error completion response.<br/>
		///   #04 Response packet data size excluding the response code is set for the return parameter "Response data size".
		/// </remarks>
		/// <param name="requestCode">
		///   request code.<br/>
		///   the value of minimum is MIN_USR_REQ_CODE.<br/>
		///   the value of maximum is MAX_USR_REQ_CODE.<br/>
		/// </param>
		/// <param name="requestBuffer">
		///   request data buffer address.<br/>
		///   <br/>
		///   when requestSize is 0, this value is ignored and the response data is not sent<br/>
		/// </param>
		/// <param name="requestSize">
		///   request data size (number of bytes)<br/>
		///   must be greater than or equal to 0.<br/>
		///   the additional data when the request is sent from CPU.<br/>
		/// </param>
		/// <param name="responseBuffer">response data buffer address.</param>
		/// <param name="responseSize">response data size.</param>
		/// <returns>
		/// response code of response packet.<br/>
		///   0: normal response<br/>
		///   Not 0: error code (load failure response)<br/>
		/// </returns>
		/// <exception cref="ArgumentException">raised when the argument is out of range.</exception>
		/// <exception cref="ArgumentNullException">raised when the argument is null.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public ushort ExecRequest(ushort requestCode, byte[] requestBuffer, int requestSize, byte[] responseBuffer, out int responseSize)
		{
			return this.ExecRequest(requestCode, requestBuffer, requestSize, responseBuffer, out responseSize, null);
		}

		public ushort ExecRequest(ushort requestCode, byte[] requestBuffer, int requestSize, byte[] responseBuffer, out int responseSize, object sender)
		{
			responseSize = 0;

			// Arguments are checked before any lock is taken, so bad input fails without touching
			// state. Codes above MAX_USR_REQ_CODE belong to the built-in file service and are
			// rejected, which keeps user requests apart from the file operations.
			this.CheckExecRequestArgs(requestCode, requestBuffer, requestSize, responseBuffer);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					// Only StatusMutex guards Status and ExeStatus, and it is held briefly. The
					// exchange itself runs outside it but inside lock(this). Other public
					// operations queue on lock(this). Property setters take only StatusMutex, see
					// EXE_STATUS_BUSY, and refuse to change settings mid-call.
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				ushort retCode = (ushort)0;
				bool lastFlg = true;
				try
				{
					// communication
					this.Communicator.ProgressChanged = this.ExecReqPrgrssHandler;
					this.Communicator.ExecUserDefRequest(requestCode, requestBuffer, requestSize, true, out retCode, responseBuffer, out responseSize, out lastFlg, this.Timeout, false, sender);

					return retCode;
				}
				catch (UnitManageClientException e)
				{
					// The error code is kept, and the message is replaced by one specific to
					// ExecRequest.
					throw this.SetErrorMessageForExecRequest(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_EXECREQ_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(3), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						// ExeStatus returns to ready on every exit: normal return, unit error or
						// wrapped system error.
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		//------------------------------------
		// execute request exceptions
		//------------------------------------
		private UnitManageClientException SetErrorMessageForExecRequest(UnitManageClientException e)
		{
			if (e == null)
				return null;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_EXECREQ_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_EXECREQ_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_EXECREQ_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_EXECREQ_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_EXECREQ_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_EXECREQ_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_EXECREQ_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		/// <summary>
		/// Checks arguments.
		/// </summary>
		/// <exception cref="ArgumentException">arguments are out of range</exception>
		/// <exception cref="ArgumentNullException">arguments are null</exception>
		private void CheckExecRequestArgs(ushort requestCode, byte[] requestBuffer, int requestSize, byte[] responseBuffer)
		{
			// request request
			if (requestCode < UnitManageClient.MIN_USR_REQ_CODE || requestCode > UnitManageClient.MAX_USR_REQ_CODE)
				throw new ArgumentException();
			if (requestSize < 0)
				throw new ArgumentException();
			// With requestSize 0, requestBuffer may be null and nothing is read from it.
			if (requestSize > 0)
			{
				if (requestBuffer == null)
					throw new ArgumentNullException();
				if (requestSize > requestBuffer.Length)
					throw new ArgumentException();
			}
			else
			{
				if (responseBuffer == null)
					throw new ArgumentNullException();
			}
		}

		private void NotifyExecRequestProgress(object sender, int currentValue, int totalValue)
		{
			// Handler exceptions are swallowed, so a failing subscriber cannot break the exchange
			// in progress.
			if (this.ExecRequestProgressChangedHandler != null)
			{
				try
				{
					this.ExecRequestProgressChangedHandler(sender, currentValue, totalValue);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Sends a user-defined request to the unit asynchronously.
		/// </summary>
		/// <remarks>
		/// Operates exactly as same as ExecRequest method but executes asynchronously.
		/// The result of operation is notified by the ExecRequestCompleted event with the UnitExecRequestCompletedEventArgs.UnitExecRequestCompletedEventArgs object.
		/// </remarks>
		/// <exception cref="ArgumentException">raised when the argument is out of range.</exception>
		/// <exception cref="ArgumentNullException">raised when the argument is null.</exception>
		/// <exception cref="InvalidOperationException">raised when the UnitExecRequestCompletedEventHandler is null.</exception>
		public void ExecRequestAsync(ushort requestCode, byte[] requestBuffer, int requestSize, byte[] responseBuffer, object sender)
		{
			this.CheckExecRequestArgs(requestCode, requestBuffer, requestSize, responseBuffer);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					// lock(this) is released as soon as the work item is queued. During an
					// asynchronous operation, it is EXE_STATUS_BUSY_ASYNC, checked by CheckStatus,
					// that keeps other calls from reusing the shared buffers and the AsyncArg
					// fields.
					this.CheckStatus();
					// The result is delivered only through ExecRequestCompleted, so starting
					// without a handler is refused.
					if (this.ExecRequestCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgReqCode = requestCode;
					// Only the array references are stored. The caller must leave both buffers
					// alone until ExecRequestCompleted is raised.
					this.AsyncArgReqBuf = requestBuffer;
					this.AsyncArgReqSize = requestSize;
					this.AsyncArgRspBuf = responseBuffer;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_EXEC_REQ;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		public void ExecRequestAsync(ushort requestCode, byte[] requestBuffer, int requestSize, byte[] responseBuffer)
		{
			this.ExecRequestAsync(requestCode, requestBuffer, requestSize, responseBuffer, null);
		}

		protected void ExecRequestAsyncSub()
		{
			bool errFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			ushort retCode = (ushort)0;
			int responseSize = 0;
			bool lastFlg = true;
			try
			{
				// communication
				this.Communicator.ProgressChanged = this.ExecReqPrgrssHandler;
				// Runs on the pool thread with AsyncTimeout and with cancel checks enabled.
				this.Communicator.ExecUserDefRequest(this.AsyncArgReqCode, this.AsyncArgReqBuf, this.AsyncArgReqSize, true, out retCode, this.AsyncArgRspBuf, out responseSize, out lastFlg, this.PropAsyncTimeout, true, this.AsyncArgSender);
				errFlg = false;
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForExecRequest(e);
			}
			catch (CanceledException)
			{
				cancelFlg = true;
				errFlg = false;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_EXECREQ_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(4), e);
			}
			finally
			{
				// Status is reset under StatusMutex before the completion handler runs. The
				// handler can therefore start another operation on this client from inside the
				// callback. Disconnect, which polls IsAsyncCompleted, is also released at this
				// point.
				lock (this.StatusMutex)
				{
					// set new status
					this.Communicator.SetCancelStatus(false);
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			// User handler exceptions are swallowed so they never escape onto the thread pool
			// thread. The handler receives the AsyncArgSender stored when the operation was
			// started.
			if (this.ExecRequestCompletedHandler != null)
			{
				try
				{
					this.ExecRequestCompletedHandler(this.AsyncArgSender, errFlg, cancelFlg, retException, retCode, responseSize);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Cancels the operation that is executing asynchronosly.<br/>
		/// When there is no operation that is executing, this method does nothing.
		/// </summary>
		public void CancelAsync()
		{
			// A synchronous call in progress holds lock(this), so a cancel waits for it to end. If
			// no asynchronous operation is running, nothing happens.
			lock (this)
			{
				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfDisposed();
					if (this.ExeStatus == UnitManageClient.EXE_STATUS_BUSY_ASYNC)
						this.CancelAsyncSub();
				}
			}
		}

		protected void CancelAsyncSub()
		{
			// Called with StatusMutex held. The flag covers the stretch before a communicator
			// exists, during an asynchronous connect. The communicator's cancel status covers an
			// exchange already in progress. The worker clears both when it finishes.
			this.CancelAsyncFlag = true;
			if (this.Communicator != null)
				this.Communicator.SetCancelStatus(true);
		}

		//-------------------
		// put file
		//------------------

		/// <summary>
		/// Puts a file to the unit.
		/// </summary>
		/// <remarks>
		/// Puts a file of the host specified at the argument srcPathName to the destination of the unit specified at
		/// the argument dstPathName.
		/// If the file specified at dstPathName exists on the unit, the file will be overwritten according to
		/// the argument writeForce.<br/>
		/// writeForce: true, file: hide or read-only, the file will be rewritten.<br/>
		/// writeForce: false, file: hide or read-only, the file will not be rewritten and an error will occur.
		///   (Error: Unit Readonly File)<br/>
		/// writeForce: true, file: neither hide nor read-only, the file will be rewritten.<br/>
		/// writeForce: false, file: neither hide nor read-only, the file will be rewritten.<br/>
		/// </remarks>
		/// <param name="dstPathName">UnitFileName.UnitFileName: pathname of the file on the unit</param>
		/// <param name="srcPathName">UnitFileName.UnitFileName: pathname of the file on the host</param>
		/// <param name="writeForce">
		///   whether force writing on the hide file or not.<br/>
		///   <br/>
		///   TRUE: force writing.<br/>
		///   FALSE: not force writing.<br/>
		/// </param>
		/// <param name="isConfig">
		///   whether file placing folder is builtin service specific folder (_Config) or not.<br/>
		///   <br/>
		///   TRUE : the file placing folder is builtin service specific folder (_Config).<br/>
		///   FALSE: the file placing folder is not builtin service specific folder (_Config).<br/>
		/// </param>
		/// <returns>file size in byte is completed file transfer.</returns>
		/// <exception cref="ArgumentNullException">raised when dstPathName or srcPathName is null.</exception>
		/// <exception cref="ArgumentException">raised when dstPathName or srcPathName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public long PutFile(string dstFileName, string srcFileName, bool writeForce, bool isConfig)
		{
			return this.PutFile(dstFileName, srcFileName, writeForce, isConfig, null);
		}

		public long PutFile(string dstFileName, string srcFileName, bool writeForce, bool isConfig, object sender)
		{
			this.CheckPutFileArgs(dstFileName, srcFileName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// communication
					return this.PutFileSub(dstFileName, srcFileName, writeForce, isConfig, this.Timeout, false, sender);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForPutFile(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(5), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// asynchronous subroutine of PutFile
		/// </summary>
		/// <param name="timeout">timeout period in millisecond</param>
		/// <param name="cancelCheck">whether cancelling asynchronous operation is requested or not</param>
		/// <param name="sender">sender object</param>
		/// <returns>file size in byte is completed file transfer.</returns>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public long PutFileSub(string dstFileName, string srcFileName, bool writeForce, bool isConfig, int timeout, bool cancelCheck, object sender)
		{
			// The unit path is checked before the host file is opened, so an overlong destination
			// fails without touching the host file.
			if (dstFileName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(6));

			// open file
			FileStream fs = null;
			long totalLen = 0;
			try
			{
				// open file
				fs = new FileStream(srcFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				// totalLen is read once, at open, and sent in the first request. If the file
				// changes size afterwards, the loop still ends: either the sent count reaches
				// totalLen or a read returns 0.
				totalLen = fs.Length;
			}
			catch (FileNotFoundException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_FILE_NOT_FOUND, UnitManageClientError.HOST_FILE_NOT_FOUND, (ushort)1, LibErrorInfo.UNIQUE_CODE(7), e);
			}
			catch (DirectoryNotFoundException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_FILE_NOT_FOUND, UnitManageClientError.HOST_FILE_NOT_FOUND, (ushort)1, LibErrorInfo.UNIQUE_CODE(8), e);
			}
			catch (PathTooLongException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_PATH_TOO_LONG, UnitManageClientError.HOST_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(9), e);
			}
			catch (IOException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_FILE_IO_ERROR, UnitManageClientError.HOST_FILE_IO_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(10), e);
			}
			catch (System.Security.SecurityException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_FILE_ACCESS_DENIED, UnitManageClientError.HOST_FILE_ACCESS_DENIED, (ushort)1, LibErrorInfo.UNIQUE_CODE(11), e);
			}
			catch (ArgumentException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_BAD_PATHNAME, UnitManageClientError.HOST_BAD_PATHNAME, (ushort)1, LibErrorInfo.UNIQUE_CODE(12), e);
			}
			catch (Exception e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_FILE_IO_ERROR, UnitManageClientError.HOST_FILE_IO_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(13), e);
			}

			// Progress steps are derived from the size taken when the file was opened.
			long progressLen = this.CalcPrgrssFileSize(totalLen);
			long prevProgress = (long)0;

			// crate packet request param
			int requestSize = FilePacket.MakePutFileReqParm(
				this.TxFileBuf,
				dstFileName,
				totalLen,
				writeForce,
				isConfig
				);
			long currentSize = (long)0;
			bool lastFlg = false;
			int dataSize = 0;
			// An empty file goes out as a single first request marked last, with no data packets
			// after it.
			if (totalLen == 0)
				lastFlg = true;

			// communication
			ushort responseCode = (ushort)0;
			int responseSize = 0;
			bool sendCompFlg = true;
			bool isLastRsp = true;
			// The communicator is shared by every operation and keeps whatever ProgressChanged
			// handler the previous call set, so each operation sets it explicitly. File transfers
			// clear it and report progress themselves, from byte counts.
			try
			{
				// send first request
				this.Communicator.ProgressChanged = null;
				// The first request carries only the put-file parameters built into TxFileBuf by
				// MakePutFileReqParm. File data follows in the SendNextUserDefRequest packets,
				// which overwrite the same buffer. 60001 lies in the built-in file service range
				// starting at MIN_FILE_REQ_CODE, which ExecRequest refuses for user requests.
				sendCompFlg = this.Communicator.ExecUserDefRequest(
					60001,
					this.TxFileBuf,
					requestSize,
					lastFlg,
					out responseCode,
					this.RxFileBuf,
					out responseSize,
					out isLastRsp,
					timeout,
					cancelCheck,
					sender);
			}
			catch (Exception e)
			{
				// close file
				this.CloseFileStream(fs);

				// abort communication
				throw e;
			}

			// Each pass first reports progress if currentSize has entered a new multiple of
			// progressLen since the last report. With a step of 123, moving from 120 to 250 bytes
			// reports once (0 steps to 2 steps), and moving from 250 to 300 does not. A final
			// report after the loop always gives the end count.
			while (!sendCompFlg)
			{
				// progress notification
				if ((currentSize / progressLen) > (prevProgress / progressLen))
				{
					this.NotifyPutFileProgress(sender, currentSize, totalLen);
					prevProgress = currentSize;
				}

				try
				{
					// read file
					dataSize = fs.Read(this.TxFileBuf, 0, this.TxFileBuf.Length);
					// A read of 0 bytes means the file ended early. That empty packet is still
					// sent, marked last, so the transfer is closed rather than left waiting for
					// bytes that will not come.
					currentSize += dataSize;
					if (currentSize >= totalLen || dataSize == 0)
						lastFlg = true;
				}
				catch (Exception e)
				{
					// abort communication
					try
					{
						// The unit has already accepted part of the transfer, so after a host read
						// failure the unfinished request is aborted before the error is raised.
						// Failures of the abort itself are ignored, so the read error is the one
						// reported.
						this.Communicator.AbortSendUserDefRequest(timeout, cancelCheck);
					}
					catch (Exception)
					{
					}

					// close file
					this.CloseFileStream(fs);

					// throw exception
					throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_HOST_FILE_IO_ERROR, UnitManageClientError.HOST_FILE_IO_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(14), e);
				}

				try
				{
					// execute next request
					sendCompFlg = this.Communicator.SendNextUserDefRequest(
						60001,
						this.TxFileBuf,
						dataSize,
						lastFlg,
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out isLastRsp,
						timeout,
						cancelCheck,
						sender
						);
				}
				catch (Exception e)
				{
					// close file
					this.CloseFileStream(fs);

					// throw exception
					throw e;
				}
			}

			// progress notification
			this.NotifyPutFileProgress(sender, currentSize, totalLen);

			// close file
			this.CloseFileStream(fs);

			// retrun value
			if (responseCode == 0)
				return currentSize;
			else
				throw this.TranslateRspCodeForPutFile(responseCode);
		}

		/// <summary>
		/// Puts a file to the unit asynchronously.
		/// </summary>
		/// <remarks>
		/// Operates exactly as same as PutFile method but executes asynchronously.
		/// The result of operation is notified by the PutFileCompleted event with the UnitPutFileCompletedEventArgs.UnitPutFileCompletedEventArgs object.
		/// </remarks>
		/// <exception cref="InvalidOperationException">raised when no PutFileCompleted event handler is registered or the client is not ready.</exception>
		public void PutFileAsync(string dstFileName, string srcFileName, bool writeForce, bool isConfig, object sender)
		{
			this.CheckPutFileArgs(dstFileName, srcFileName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					if (this.PutFileCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgDstPathName = dstFileName;
					this.AsyncArgSrcPathName = srcFileName;
					this.AsyncArgIsConfig = isConfig;
					this.AsyncArgWriteForce = writeForce;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_PUT_FILE;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		public void PutFileAsync(string dstFileName, string srcFileName, bool writeForce, bool isConfig)
		{
			this.PutFileAsync(dstFileName, srcFileName, writeForce, isConfig, null);
		}

		protected void PutFileAsyncSub()
		{
			bool errFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			long responseSize = 0;
			try
			{
				// The asynchronous put uses AsyncTimeout and enables cancel checks, unlike the
				// synchronous call, which uses Timeout.
				responseSize = this.PutFileSub(this.AsyncArgDstPathName, this.AsyncArgSrcPathName, this.AsyncArgWriteForce, this.AsyncArgIsConfig, this.PropAsyncTimeout, true, this.AsyncArgSender);
				errFlg = false;
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForPutFile(e);
			}
			catch (CanceledException)
			{
				cancelFlg = true;
				errFlg = false;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_PUTFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(15), e);
			}
			finally
			{
				lock (this.StatusMutex)
				{
					// set new status
					this.Communicator.SetCancelStatus(false);
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			if (this.PutFileCompletedHandler != null)
			{
				try
				{
					this.PutFileCompletedHandler(this.AsyncArgSender, errFlg, cancelFlg, retException, responseSize);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Checks arguments.
		/// </summary>
		/// <exception cref="ArgumentException">arguments are empty.</exception>
		/// <exception cref="ArgumentNullException">arguments are null</exception>
		private void CheckPutFileArgs(string dstFileName, string srcFileName)
		{
			if (dstFileName == null || srcFileName == null)
				throw new ArgumentNullException();
			if (dstFileName.Length == 0 || srcFileName.Length == 0)
				throw new ArgumentException();
		}

		/// <summary>
		/// Closes the FileStream.<br/>
		/// When failured with this method, the method does nothing.<br/>
		/// </summary>
		private void CloseFileStream(FileStream fs)
		{
			if (fs != null)
			{
				try
				{
					fs.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Calculates the progress report value of file transfer.
		/// </summary>
		private long CalcPrgrssFileSize(long fileSize)
		{
			// Gives a step of about 1% of the size, rounded to the nearest byte. For example,
			// 12,345 bytes gives (12,345 + 50) / 100 = 123. Sizes under 50 bytes, and negative
			// sizes, give 0 or less. The result is raised to 1 so callers can always divide by it.
			long ProgressLen = (fileSize + 50) / 100;
			if (ProgressLen <= 0)
			{
				ProgressLen = 1;
			}
			return ProgressLen;
		}

		private void NotifyPutFileProgress(object sender, long currentSize, long totalSize)
		{
			if (this.PutFileProgressChangedHandler != null)
			{
				try
				{
					this.PutFileProgressChangedHandler(sender, currentSize, totalSize);
				}
				catch (Exception)
				{

				}
			}
		}


		private UnitManageClientException SetErrorMessageForPutFile(UnitManageClientException e)
		{
			if (e == null)
				return null;

			// Only codes from 100 to 199 get a put-file message. Any other code keeps the message
			// it was created with.
			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_PUTFILE_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_PUTFILE_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_PUTFILE_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_PUTFILE_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_PUTFILE_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_PUTFILE_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_PUTFILE_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// put file response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForPutFile(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			UInt16 xmpid = 0;
			// Turns a non-zero response code from the unit into an exception. 0 returns null, and
			// callers call this only for non-zero codes. Codes not listed become
			// UNIT_FILE_IO_ERROR.
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(16);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(17);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(18);
				break;

			case 0x3ED:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_FILE_NOT_OPENED;
				errCode = UnitManageClientError.UNIT_FILE_NOT_OPENED;
				xmpid = LibErrorInfo.UNIQUE_CODE(19);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(20);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(21);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_FILE_NOT_OPENED;
				errCode = UnitManageClientError.UNIT_FILE_NOT_OPENED;
				xmpid = LibErrorInfo.UNIQUE_CODE(22);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(23);
				break;

			case 0x3F2:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_IS_NOT_FILE;
				errCode = UnitManageClientError.UNIT_IS_NOT_FILE;
				xmpid = LibErrorInfo.UNIQUE_CODE(24);
				break;

			case 0x3F5:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_READONLY_FILE;
				errCode = UnitManageClientError.UNIT_READONLY_FILE;
				xmpid = LibErrorInfo.UNIQUE_CODE(25);
				break;

			case 0x3F6:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_DISK_FULL;
				errCode = UnitManageClientError.UNIT_DISK_FULL;
				xmpid = LibErrorInfo.UNIQUE_CODE(26);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(27);
				break;

			default:
				msg = Properties.Resources.MSG_PUTFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(28);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		/// <summary>
		/// Puts a file in buffer to the unit.
		/// </summary>
		/// <remarks>
		/// Puts the first length bytes data in buffer of the host to the destination of the unit specified at the argument dstPathName.
		/// If the file specified at dstPathName exists on the unit, the file will be overwritten according to the argument writeForce.<br/>
		/// writeForce: true, file: hide or read-only, the file will be rewritten.<br/>
		/// writeForce: false, file: hide or read-only, the file will not be rewritten and an error will occur (Error: Unit Readonly File).<br/>
		/// writeForce: true, file: neither hide nor read-only, the file will be rewritten.<br/>
		/// writeForce: false, file: neither hide nor read-only, the file will be rewritten.<br/>
		/// </remarks>
		/// <param name="dstFileName">pathname of the file on the unit</param>
		/// <param name="buffer">address of data to be written</param>
		/// <param name="length">data length</param>
		/// <param name="writeForce">
		///   whether force writing on the hide file or not.<br/>
		///   <br/>
		///   TRUE: force writing.<br/>
		///   FALSE: not force writing.<br/>
		/// </param>
		/// <param name="isConfig">
		///   whether file placing folder is builtin service specific folder (_Config) or not.<br/>
		///   <br/>
		///   TRUE : the file placing folder is builtin service specific folder (_Config).<br/>
		///   FALSE: the file placing folder is not builtin service specific folder (_Config).<br/>
		/// </param>
		/// <exception cref="ArgumentNullException">raised when dstPathName or buffer is null.</exception>
		/// <exception cref="ArgumentException">raised when dstPathName is empty or length is negative.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public long PutFile(string dstFileName, byte[] buffer, int length, bool writeForce, bool isConfig)
		{
			return this.PutFile(dstFileName, buffer, length, writeForce, isConfig, null);
		}

		public long PutFile(string dstFileName, byte[] buffer, int length, bool writeForce, bool isConfig, object sender)
		{
			this.CheckPutFileArgs(dstFileName, buffer, length);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// communication
					return this.PutFileSub(dstFileName, buffer, length, writeForce, isConfig, this.Timeout, false, sender);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForPutFile(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(29), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// asynchronous subroutine of PutFile in buffer
		/// </summary>
		/// <param name="buffer">address of data to be written</param>
		/// <param name="length">data length</param>
		/// <param name="timeout">timeout period in millisecond</param>
		/// <param name="cancelCheck">whether cancelling asynchronous operation is requested or not</param>
		/// <param name="sender">sender object</param>
		/// <returns>data size in byte is completed file transfer.</returns>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public long PutFileSub(string dstFileName, byte[] buffer, int length, bool writeForce, bool isConfig, int timeout, bool cancelCheck, object sender)
		{
			// The unit path limit is checked before anything is sent.
			if (dstFileName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
				throw new UnitManageClientException(Properties.Resources.MSG_PUTFILE_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(30));

			// Calc progress length
			long progressLen = this.CalcPrgrssFileSize(length);
			long prevProgress = (long)0;

			// crate packet request param
			int requestSize = FilePacket.MakePutFileReqParm(
				this.TxFileBuf,
				dstFileName,
				(long)length,
				writeForce,
				isConfig
				);
			long currentSize = (long)0;
			bool lastFlg = false;
			int dataSize = 0;
			// A zero length sends only the first request, marked last, and buffer is never read.
			if (length == 0)
				lastFlg = true;

			// communication
			ushort responseCode = (ushort)0;
			int responseSize = 0;
			bool sendCompFlg = true;
			bool isLastRsp = true;

			// send first request
			this.Communicator.ProgressChanged = null;
			// Unlike the file-based overload, exceptions from the communicator pass straight to
			// the caller here, since there is no host file to close.
			sendCompFlg = this.Communicator.ExecUserDefRequest(
				60001,
				this.TxFileBuf,
				requestSize,
				lastFlg,
				out responseCode,
				this.RxFileBuf,
				out responseSize,
				out isLastRsp,
				timeout,
				cancelCheck,
				sender);

			while (!sendCompFlg)
			{
				// progress notification
				if ((currentSize / progressLen) > (prevProgress / progressLen))
				{
					this.NotifyPutFileProgress(sender, currentSize, length);
					prevProgress = currentSize;
				}

				// Each packet carries at most TxFileBuf.Length bytes. With length 10,000 and a
				// 4,096-byte buffer, the packets carry 4,096, 4,096 and 1,808 bytes, and the third
				// one is marked last.
				dataSize = length - (int)currentSize;
				if (dataSize > this.TxFileBuf.Length)
					dataSize = this.TxFileBuf.Length;

				// data copy
				Buffer.BlockCopy(buffer, (int)currentSize, this.TxFileBuf, 0, dataSize);
				currentSize += dataSize;
				if (currentSize >= length)
					lastFlg = true;

				// execute next request
				sendCompFlg = this.Communicator.SendNextUserDefRequest(
					60001,
					this.TxFileBuf,
					dataSize,
					lastFlg,
					out responseCode,
					this.RxFileBuf,
					out responseSize,
					out isLastRsp,
					timeout,
					cancelCheck,
					sender
					);
			}

			// progress notification
			this.NotifyPutFileProgress(sender, currentSize, length);

			// retrun value
			if (responseCode == 0)
				return currentSize;
			else
				throw this.TranslateRspCodeForPutFile(responseCode);
		}

		/// <summary>
		/// Puts a file in buffer to the unit asynchronously.
		/// </summary>
		/// <remarks>
		/// Operates exactly as same as PutFile method but executes asynchronously.
		/// The result of operation is notified by the PutFileCompleted event with the UnitPutFileCompletedEventArgs.UnitPutFileCompletedEventArgs object.
		/// </remarks>
		/// <exception cref="InvalidOperationException">raised when no PutFileCompleted event handler is registered or the client is not ready.</exception>
		public void PutFileAsync(string dstFileName, byte[] buffer, int length, bool writeForce, bool isConfig, object sender)
		{
			this.CheckPutFileArgs(dstFileName, buffer, length);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					if (this.PutFileCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgDstPathName = dstFileName;
					// The in-memory put reuses the ExecRequest argument fields for buffer and
					// length. Only one asynchronous operation runs at a time, so they do not
					// clash.
					this.AsyncArgReqBuf = buffer;
					this.AsyncArgReqSize = length;
					this.AsyncArgIsConfig = isConfig;
					this.AsyncArgWriteForce = writeForce;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_PUT_FILE_MEM;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		public void PutFileAsync(string dstFileName, byte[] buffer, int length, bool writeForce, bool isConfig)
		{
			this.PutFileAsync(dstFileName, buffer, length, writeForce, isConfig, null);
		}

		protected void PutFileMemAsyncSub()
		{
			bool errFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			long responseSize = 0;
			try
			{
				responseSize = this.PutFileSub(this.AsyncArgDstPathName, this.AsyncArgReqBuf, this.AsyncArgReqSize, this.AsyncArgWriteForce, this.AsyncArgIsConfig, this.PropAsyncTimeout, true, this.AsyncArgSender);
				errFlg = false;
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForPutFile(e);
			}
			catch (CanceledException)
			{
				cancelFlg = true;
				errFlg = false;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_PUTFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(31), e);
			}
			finally
			{
				lock (this.StatusMutex)
				{
					// set new status
					this.Communicator.SetCancelStatus(false);
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			if (this.PutFileCompletedHandler != null)
			{
				try
				{
					this.PutFileCompletedHandler(this.AsyncArgSender, errFlg, cancelFlg, retException, responseSize);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Checks arguments.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when dstPathName or buffer is null.</exception>
		/// <exception cref="ArgumentException">raised when dstPathName is empty or length is negative.</exception>
		private void CheckPutFileArgs(string dstFileName, byte[] buffer, int length)
		{
			if (dstFileName == null)
				throw new ArgumentNullException();
			if (dstFileName.Length == 0)
				throw new ArgumentException();
			// buffer may be null only when length is 0.
			if (length > 0)
			{
				if (buffer == null)
					throw new ArgumentNullException();
			}
			else if (length < 0)
			{
				throw new ArgumentException();
			}
		}

		//-------------------
		// get file
		//------------------

		/// <summary>
		/// Gets a file from the unit.
		/// </summary>
		/// <remarks>
		/// Gets a file of the unit specified at the argument srcPathName from the source of the unit to the destination of the host specified at the argument dstPathName.
		/// If the file specified at dstPathName exists on the host, the file will be overwritten.
		/// </remarks>
		/// <param name="dstPathName">pathname of the file on the host</param>
		/// <param name="srcPathName">pathname of the file on the unit</param>
		/// <param name="isConfig">
		///   whether file placing folder is builtin service specific folder (_Config) or not.<br/>
		///   <br/>
		///   TRUE : the file placing folder is builtin service specific folder (_Config).<br/>
		///   FALSE: the file placing folder is not builtin service specific folder (_Config).<br/>
		/// </param>
		/// <returns>length of received data without response code in byte.</returns>
		/// <exception cref="ArgumentNullException">raised when dstPathName or srcPathName is null.</exception>
		/// <exception cref="ArgumentException">raised when dstPathName or srcPathName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public long GetFile(string dstFileName, string srcFileName, bool isConfig)
		{
			return this.GetFile(dstFileName, srcFileName, isConfig, null);
		}

		public long GetFile(string dstFileName, string srcFileName, bool isConfig, object sender)
		{
			this.CheckGetFileArgs(dstFileName, srcFileName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// communication
					return this.GetFileSub(dstFileName, srcFileName, isConfig, this.Timeout, false, sender);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForGetFile(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(32), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// asynchronous subroutine of GetFile
		/// </summary>
		/// <param name="timeout">timeout period in millisecond</param>
		/// <param name="cancelCheck">whether cancelling asynchronous operation is requested or not</param>
		/// <param name="sender">sender object</param>
		/// <returns>length of received data without response code in byte.</returns>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public long GetFileSub(string dstFileName, string srcFileName, bool isConfig, int timeout, bool cancelCheck, object sender)
		{
			// Only the unit-side source path has a length limit; the host path is checked by
			// FileStream.
			if (srcFileName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(33));

			// crate and send packet request param
			int requestSize = FilePacket.MakeGetFileReqParm(
				this.TxFileBuf,
				srcFileName,
				isConfig
				);
			long totalLen = (long)0;
			int dataOfs = 0;
			ushort responseCode = (ushort)0;
			int responseSize = 0;
			bool lastFlg = true;

			// communication
			try
			{
				this.Communicator.ProgressChanged = null;
				this.Communicator.ExecUserDefRequest(
					60002,
					this.TxFileBuf,
					requestSize,
					true,						// last flag
					out responseCode,
					this.RxFileBuf,
					out responseSize,
					out lastFlg,
					timeout,
					cancelCheck,
					null);
			}
			catch (Exception e)
			{
				throw e;
			}

			// parse response
			try
			{
				// The first response begins with the get-file parameters: totalLen is the size the
				// unit announces, and file data starts at dataOfs in RxFileBuf.
				FilePacket.ParseGetFileRspParm(
					this.RxFileBuf,
					responseSize,
					out totalLen,
					out dataOfs
					);
			}
			catch (Exception)
			{
				// abort receiving response
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

				throw new UnitManageClientException(UnitManageClientError.INVALID_RESPONSE, (ushort)1, LibErrorInfo.UNIQUE_CODE(34));
			}

			// A response code counts only on the last response. While more responses follow, the
			// packet is handled as data.
			if (lastFlg && responseCode != 0)
			{
				// abort receiving response
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

				// get error message
				throw this.TranslateRspCodeForGetFile(responseCode);
			}

			// receive file
			FileStream fs = null;
			long currentSize = 0;
			long progressLen = this.CalcPrgrssFileSize(totalLen);
			long prevProgress = (long)0;
			// The host file is created only after the unit's first response has passed its checks,
			// so an error from the unit leaves an existing host file as it was. From here on,
			// FileMode.Create truncates any existing file.
			try
			{
				// open file
				fs = new FileStream(dstFileName, FileMode.Create, FileAccess.Write, FileShare.None);
			}
			catch (FileNotFoundException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_FILE_NOT_FOUND, UnitManageClientError.HOST_FILE_NOT_FOUND, (ushort)1, LibErrorInfo.UNIQUE_CODE(35), e);
			}
			catch (DirectoryNotFoundException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_FILE_NOT_FOUND, UnitManageClientError.HOST_FILE_NOT_FOUND, (ushort)1, LibErrorInfo.UNIQUE_CODE(36), e);
			}
			catch (PathTooLongException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_PATH_TOO_LONG, UnitManageClientError.HOST_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(37), e);
			}
			catch (IOException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_FILE_IO_ERROR, UnitManageClientError.HOST_FILE_IO_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(38), e);
			}
			catch (UnauthorizedAccessException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_READONLY_FILE, UnitManageClientError.HOST_READONLY_FILE, (ushort)1, LibErrorInfo.UNIQUE_CODE(39), e);
			}
			catch (System.Security.SecurityException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_FILE_ACCESS_DENIED, UnitManageClientError.HOST_FILE_ACCESS_DENIED, (ushort)1, LibErrorInfo.UNIQUE_CODE(40), e);
			}
			catch (ArgumentException e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_BAD_PATHNAME, UnitManageClientError.HOST_BAD_PATHNAME, (ushort)1, LibErrorInfo.UNIQUE_CODE(41), e);
			}
			catch (Exception e)
			{
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_HOST_FILE_IO_ERROR, UnitManageClientError.HOST_FILE_IO_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(42), e);
			}
			finally
			{
				// If the host file could not be opened, the rest of the unit's response is aborted
				// before the exception leaves. The connection is then not left in the middle of a
				// multi-packet response.
				if (fs == null)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);
				}
			}
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			UInt16 xmpid = 0;

			// write first response data
			try
			{
				// In the first packet, only the bytes after dataOfs are file data.
				fs.Write(
					this.RxFileBuf,
					dataOfs,
					responseSize - dataOfs
					);
				currentSize += responseSize - dataOfs;
			}
			catch (Exception e)
			{
				// abort receiving response
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

				// close file when write error is occurred
				if (this.CheckDiskFull(dstFileName, responseSize - dataOfs))
				{
					// A full disk is reported apart from other write errors. CheckDiskFull decides
					// this from the drive's free space and the bytes still to be written.
					msg = Properties.Resources.MSG_GETFILE_HOST_DISK_FULL;
					errCode = UnitManageClientError.HOST_DISK_FULL;
					xmpid = LibErrorInfo.UNIQUE_CODE(43);
				}
				else
				{
					msg = Properties.Resources.MSG_GETFILE_HOST_FILE_IO_ERROR;
					errCode = UnitManageClientError.HOST_FILE_IO_ERROR;
					xmpid = LibErrorInfo.UNIQUE_CODE(44);
				}
				// Whatever the cause, the partial host file is closed and deleted, so no truncated
				// copy remains.
				this.CloseAndDeleteFile(fs);

				// throw exception
				throw new UnitManageClientException(msg, errCode, (ushort)1, xmpid, e);
			}

			while (!lastFlg)
			{
				// progress notification
				if ((currentSize / progressLen) > (prevProgress / progressLen))
				{
					this.NotifyGetFileProgress(sender, currentSize, totalLen);
					prevProgress = currentSize;
				}

				// receive next response
				try
				{
					// If this receive throws, the abort below is forced by passing false, since
					// lastFlg cannot be relied on after a failed receive.
					this.Communicator.RecvNextUserDefResponse(
						out responseCode, this.RxFileBuf,
						out responseSize,
						out lastFlg,
						timeout,
						cancelCheck
						);
				}
				catch (Exception e)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(false, timeout, cancelCheck);

					// close file
					this.CloseAndDeleteFile(fs);

					// throw excaption
					throw e;
				}

				// An error at the end discards everything written so far: the host file is closed
				// and deleted.
				if (lastFlg && responseCode != 0)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

					// close file when error incompleted
					this.CloseAndDeleteFile(fs);

					// get error message
					throw this.TranslateRspCodeForGetFile(responseCode);
				}

				// write file
				try
				{
					// Packets after the first carry file data from offset 0.
					fs.Write(this.RxFileBuf, 0, responseSize);
					currentSize += responseSize;
				}
				catch (Exception e)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

					// close file when write error is occurred
					if (this.CheckDiskFull(dstFileName, currentSize + responseSize))
					{
						msg = Properties.Resources.MSG_GETFILE_HOST_DISK_FULL;
						errCode = UnitManageClientError.HOST_DISK_FULL;
						xmpid = LibErrorInfo.UNIQUE_CODE(45);
					}
					else
					{
						msg = Properties.Resources.MSG_GETFILE_HOST_FILE_IO_ERROR;
						errCode = UnitManageClientError.HOST_FILE_IO_ERROR;
						xmpid = LibErrorInfo.UNIQUE_CODE(46);
					}
					this.CloseAndDeleteFile(fs);

					// throw exception
					throw new UnitManageClientException(msg, errCode, (ushort)1, xmpid, e);
				}
			}

			// close file
			try
			{
				// Close flushes buffered writes, so a full disk may only show up here. The check
				// uses currentSize, the full size the file should reach. The stream cannot be used
				// at this point, so the file is deleted by name.
				fs.Close();
			}
			catch (Exception e)
			{
				if (this.CheckDiskFull(dstFileName, currentSize))
				{
					msg = Properties.Resources.MSG_GETFILE_HOST_DISK_FULL;
					errCode = UnitManageClientError.HOST_DISK_FULL;
					xmpid = LibErrorInfo.UNIQUE_CODE(47);
				}
				else
				{
					msg = Properties.Resources.MSG_GETFILE_HOST_FILE_IO_ERROR;
					errCode = UnitManageClientError.HOST_FILE_IO_ERROR;
					xmpid = LibErrorInfo.UNIQUE_CODE(48);
				}
				try
				{
					System.IO.File.Delete(dstFileName);
				}
				catch (Exception)
				{
				}

				// throw exception
				throw new UnitManageClientException(msg, errCode, (ushort)1, xmpid, e);
			}

			// notification
			this.NotifyGetFileProgress(sender, currentSize, totalLen);

			// The result is the number of bytes written to the host file, which may differ from
			// the totalLen the unit announced.
			return currentSize;
		}

		/// <summary>
		/// Gets a file from the unit asynchronously.
		/// </summary>
		/// <remarks>
		/// Operates exactly as same as GetFile method but executes asynchronously.
		/// The result of operation is notified by the GetFileCompleted event with the UnitGetFileCompletedEventArgs.UnitGetFileCompletedEventArgs object.
		/// </remarks>
		/// <exception cref="InvalidOperationException">raised when no GetFileCompleted event handler is registered or the client is not ready.</exception>
		public void GetFileAsync(string dstFileName, string srcFileName, bool isConfig, object sender)
		{
			this.CheckGetFileArgs(dstFileName, srcFileName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					if (this.GetFileCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgDstPathName = dstFileName;
					this.AsyncArgSrcPathName = srcFileName;
					this.AsyncArgIsConfig = isConfig;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_GET_FILE;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		public void GetFileAsync(string dstFileName, string srcFileName, bool isConfig)
		{
			this.GetFileAsync(dstFileName, srcFileName, isConfig, null);
		}

		protected void GetFileAsyncSub()
		{
			bool errFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			long responseSize = 0;
			try
			{
				responseSize = this.GetFileSub(this.AsyncArgDstPathName, this.AsyncArgSrcPathName, this.AsyncArgIsConfig, this.PropAsyncTimeout, true, this.AsyncArgSender);
				errFlg = false;
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForGetFile(e);
			}
			catch (CanceledException)
			{
				cancelFlg = true;
				errFlg = false;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_GETFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(49), e);
			}
			finally
			{
				lock (this.StatusMutex)
				{
					// set new status
					this.Communicator.SetCancelStatus(false);
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			if (this.GetFileCompletedHandler != null)
			{
				try
				{
					// The file variant passes null for the buffer; GetFileMemAsyncSub passes the
					// received array.
					this.GetFileCompletedHandler(this.AsyncArgSender, errFlg, cancelFlg, retException, responseSize, null);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Checks arguments.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when dstPathName or srcPathName is null.</exception>
		/// <exception cref="ArgumentException">raised when dstPathName or srcPathName is empty.</exception>
		private void CheckGetFileArgs(string dstFileName, string srcFileName)
		{
			if (dstFileName == null || srcFileName == null)
				throw new ArgumentNullException();
			if (dstFileName.Length == 0 || srcFileName.Length == 0)
				throw new ArgumentException();
		}

		private void NotifyGetFileProgress(object sender, long currentSize, long totalSize)
		{
			if (this.GetFileProgressChangedHandler != null)
			{
				try
				{
					this.GetFileProgressChangedHandler(sender, currentSize, totalSize);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// close and delete the file associated with FileStream
		/// </summary>
		private void CloseAndDeleteFile(FileStream fs)
		{
			if (fs != null)
			{
				// The file is closed before it is deleted. Both steps ignore failures, so cleanup
				// never replaces the error being reported.
				string fileName = fs.Name;
				try
				{
					fs.Close();
				}
				catch (Exception)
				{
				}

				try
				{
					System.IO.File.Delete(fileName);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Check disk full
		/// </summary>
		public bool CheckDiskFull(string dstFileName, long totalLen)
		{
			try
			{
				// check available free space
				DriveInfo di = new DriveInfo(Path.GetFullPath(dstFileName));
				// A drive with no free space counts as full whatever the size. Otherwise the file
				// fails to fit when free space is below the part still missing. For example, with
				// totalLen 10,000 and 6,000 bytes already in the file, 4,000 more are needed, so
				// 3,000 free bytes report full. Any exception while checking gives false, and the
				// caller then reports a plain I/O error.
				if (di.AvailableFreeSpace == 0)
				{
					return true;
				}

				// check length
				FileInfo fi = new FileInfo(dstFileName);
				if (di.AvailableFreeSpace < totalLen - fi.Length)
				{
					return true;
				}
			}
			catch (Exception)
			{
			}

			return false;
		}

		/// <summary>
		/// abort receiving response
		/// </summary>
		private void AbortRecvRspIfNeed(bool isLastRsp, int timeout, bool cancelCheck)
		{
			// Once the last response has arrived there is nothing left to drain; otherwise the
			// remaining responses are aborted. Failures are ignored, so the caller's own error is
			// the one reported.
			if (!isLastRsp)
			{
				try
				{
					this.Communicator.AbortRecvUserDefResponse(timeout, cancelCheck);
				}
				catch (Exception)
				{
				}
			}
		}

		private UnitManageClientException SetErrorMessageForGetFile(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_GETFILE_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_GETFILE_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_GETFILE_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_GETFILE_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_GETFILE_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_GETFILE_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_GETFILE_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// get file response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForGetFile(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(50);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_GETFILE_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(51);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_GETFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(52);
				break;

			case 0x3ED:
				msg = Properties.Resources.MSG_GETFILE_UNIT_FILE_NOT_OPENED;
				errCode = UnitManageClientError.UNIT_FILE_NOT_OPENED;
				xmpid = LibErrorInfo.UNIQUE_CODE(53);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_GETFILE_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(54);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_GETFILE_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(55);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_GETFILE_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(56);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_GETFILE_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(57);
				break;

			case 0x3F2:
				msg = Properties.Resources.MSG_GETFILE_UNIT_IS_NOT_FILE;
				errCode = UnitManageClientError.UNIT_IS_NOT_FILE;
				xmpid = LibErrorInfo.UNIQUE_CODE(58);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_GETFILE_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(59);
				break;

			default:
				msg = Properties.Resources.MSG_GETFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(60);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		/// <summary>
		/// Gets a file to buffer from the unit.
		/// </summary>
		/// <remarks>
		/// Gets a file of the unit specified at the argument srcPathName to buffer of the host.
		/// The buffer for receiving the file is allocated inside the method.
		/// </remarks>
		/// <param name="srcPathName">pathname of the file on the unit</param>
		/// <param name="isConfig">
		///   whether file placing folder is builtin service specific folder (_Config) or not.<br/>
		///   <br/>
		///   TRUE : the file placing folder is builtin service specific folder (_Config).<br/>
		///   FALSE: the file placing folder is not builtin service specific folder (_Config).<br/>
		/// </param>
		/// <returns>buffer filled with the transfered file.</returns>
		/// <exception cref="ArgumentNullException">raised when srcPathName is null.</exception>
		/// <exception cref="ArgumentException">raised when srcPathName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public byte[] GetFile(string srcFileName, bool isConfig)
		{
			return this.GetFile(srcFileName, isConfig, null);
		}

		public byte[] GetFile(string srcFileName, bool isConfig, object sender)
		{
			this.CheckGetFileArgs(srcFileName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// communication
					return this.GetFileSub(srcFileName, isConfig, this.Timeout, false, sender);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForGetFile(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(61), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// asynchronous subroutine of GetFile in buffer
		/// </summary>
		/// <param name="timeout">timeout period in millisecond</param>
		/// <param name="cancelCheck">whether cancelling asynchronous operation is requested or not</param>
		/// <param name="sender">sender object</param>
		/// <returns>buffer filled with the transfered file.</returns>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public byte[] GetFileSub(string srcFileName, bool isConfig, int timeout, bool cancelCheck, object sender)
		{
			if (srcFileName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(62));

			// create and send packet request param
			int requestSize = FilePacket.MakeGetFileReqParm(
				this.TxFileBuf,
				srcFileName,
				isConfig
				);
			long totalLen = (long)0;
			int dataOfs = 0;
			ushort responseCode = (ushort)0;
			int responseSize = 0;
			bool lastFlg = true;

			// communication
			try
			{
				this.Communicator.ProgressChanged = null;
				this.Communicator.ExecUserDefRequest(
					60002,
					this.TxFileBuf,
					requestSize,
					true,						// last flag
					out responseCode,
					this.RxFileBuf,
					out responseSize,
					out lastFlg,
					timeout,
					cancelCheck,
					null);
			}
			catch (Exception e)
			{
				throw e;
			}

			// parse response
			try
			{
				FilePacket.ParseGetFileRspParm(
					this.RxFileBuf,
					responseSize,
					out totalLen,
					out dataOfs
					);
			}
			catch (Exception)
			{
				// abort receiving response
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

				throw new UnitManageClientException(UnitManageClientError.INVALID_RESPONSE, (ushort)1, LibErrorInfo.UNIQUE_CODE(63));
			}

			if (lastFlg && responseCode != 0)
			{
				// abort receiving response
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

				throw this.TranslateRspCodeForGetFile(responseCode);
			}

			// create buffer (it grows with the data actually received)
			if (totalLen < 0 || totalLen > int.MaxValue)
			{
				// abort receiving response
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

				// A size outside 0 to int.MaxValue cannot be held in one array, and the int casts
				// below depend on this bound. The unread rest of the response is aborted before
				// the exception leaves.
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILE_NOT_ALLOC_MEMORY, UnitManageClientError.NOT_ALLOC_MEMORY, (ushort)1, LibErrorInfo.UNIQUE_CODE(64));
			}
			// The stream starts empty and grows as data arrives, so no memory is reserved on the
			// strength of the announced size alone.
			MemoryStream buffer = new MemoryStream();

			long currentSize = (long)0;
			long progressLen = this.CalcPrgrssFileSize(totalLen);
			long prevProgress = (long)0;

			// store first response data in buffer
			int firstSize = responseSize - dataOfs;
			// Bytes are stored only up to totalLen. currentSize, by contrast, counts every data
			// byte received and drives progress, so it can pass totalLen.
			if (firstSize > totalLen)
				firstSize = (int)totalLen;
			buffer.Write(this.RxFileBuf, dataOfs, firstSize);
			currentSize += responseSize - dataOfs;

			while (!lastFlg)
			{
				// progress notification
				if ((currentSize / progressLen) > (prevProgress / progressLen))
				{
					this.NotifyGetFileProgress(sender, currentSize, totalLen);
					prevProgress = currentSize;
				}

				// receive next response packet
				try
				{
					this.Communicator.RecvNextUserDefResponse(
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out lastFlg,
						timeout,
						cancelCheck
						);
				}
				catch (Exception e)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(false, timeout, cancelCheck);

					throw e;
				}
				if (lastFlg && responseCode != 0)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

					throw this.TranslateRspCodeForGetFile(responseCode);
				}

				// storing response data
				if (currentSize < totalLen)
				{
					// For example, with totalLen 1,000 and 600 data bytes per packet, the packets
					// store 600 and then 400. currentSize reaches 1,200, and any later packet
					// stores nothing.
					long storeSize = responseSize;
					if (storeSize >= totalLen - currentSize)
						storeSize = totalLen - currentSize;
					buffer.Write(this.RxFileBuf, 0, (int)storeSize);
				}

				currentSize += responseSize;
			}

			// progress notification
			this.NotifyGetFileProgress(sender, currentSize, totalLen);

			// The array length is the number of bytes stored, never more than totalLen.
			return buffer.ToArray();
		}

		/// <summary>
		/// Gets a file to buffer from the unit asynchronously.
		/// </summary>
		/// <remarks>
		/// Operates exactly as same as GetFile method but executes asynchronously.
		/// The result of operation is notified by the GetFileCompleted event with the UnitGetFileCompletedEventArgs.UnitGetFileCompletedEventArgs object.
		/// </remarks>
		/// <exception cref="InvalidOperationException">raised when no GetFileCompleted event handler is registered or the client is not ready.</exception>
		public void GetFileAsync(string srcFileName, bool isConfig, object sender)
		{
			this.CheckGetFileArgs(srcFileName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					if (this.GetFileCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgSrcPathName = srcFileName;
					this.AsyncArgIsConfig = isConfig;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_GET_FILE_MEM;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		public void GetFileAsync(string srcFileName, bool isConfig)
		{
			this.GetFileAsync(srcFileName, isConfig, null);
		}

		protected void GetFileMemAsyncSub()
		{
			bool errFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			byte[] buffer = null;
			long responseSize = 0;
			try
			{
				buffer = this.GetFileSub(this.AsyncArgSrcPathName, this.AsyncArgIsConfig, this.PropAsyncTimeout, true, this.AsyncArgSender);
				// The size reported to GetFileCompleted is the length of the returned array.
				responseSize = (long)buffer.Length;
				errFlg = false;
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForGetFile(e);
			}
			catch (CanceledException)
			{
				cancelFlg = true;
				errFlg = false;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_GETFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(65), e);
			}
			finally
			{
				lock (this.StatusMutex)
				{
					// set new status
					this.Communicator.SetCancelStatus(false);
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			if (this.GetFileCompletedHandler != null)
			{
				try
				{
					this.GetFileCompletedHandler(this.AsyncArgSender, errFlg, cancelFlg, retException, responseSize, buffer);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when srcPathName is null.</exception>
		/// <exception cref="ArgumentException">raised when srcPathName is empty.</exception>
		private void CheckGetFileArgs(string srcFileName)
		{
			if (srcFileName == null)
				throw new ArgumentNullException();
			if (srcFileName.Length == 0)
				throw new ArgumentException();
		}

		//-------------------
		// get file list
		//------------------

		/// <summary>
		/// Retrieves the list of all the files under the specified folder.
		/// </summary>
		/// <remarks>
		/// Retrieves the list of the files under the folder specified by the pathname.
		/// The filename and datetime information ("Date modified" of Windows) is stored at each element of the returned array.
		/// </remarks>
		/// <param name="dirName">path under the src folder of the target unit</param>
		/// <param name="isConfig">
		///   whether the search path is the builtin service specific folder (_config) or not.<br/>
		///   <br/>
		///   TRUE : the search path is the builtin service specific folder (_config).<br/>
		///   FALSE: the search path is not builtin service specific folder (_config).<br/>
		/// </param>
		/// <param name="sender">sender object</param>
		/// <returns>
		/// Array containing files which was retrieved successfully, or null when no file was retrieved.<br/>
		/// <br/>
		/// The subdirectory which is accessed when the authority is off and the subdirectory include no file
		/// are not contained in the array.
		/// </returns>
		/// <exception cref="ArgumentNullException">raised when dirName is null.</exception>
		/// <exception cref="ArgumentException">raised when dirName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public UnitFileInfo[] GetFileList(string dirName, bool isConfig, object sender)
		{
			this.CheckGetFileListArgs(dirName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// communication
					return this.GetFileListSub(dirName, isConfig, this.Timeout, false, sender);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForGetFileList(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_GETFILELIST_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(66), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		public UnitFileInfo[] GetFileList(string dirName, bool isConfig)
		{
			return this.GetFileList(dirName, isConfig, null);
		}

		/// <summary>
		/// asynchronous subroutine of GetFileList
		/// </summary>
		/// <param name="timeout">timeout period in millisecond</param>
		/// <param name="cancelCheck">whether cancelling asynchronous operation is requested or not</param>
		/// <param name="sender">sender object</param>
		/// <returns>
		/// Array containing files which was retrieved successfully, or null when no file was retrieved.<br/>
		/// <br/>
		/// The subdirectory which is accessed when the authority is off and the subdirectory include no file
		/// are not contained in the array.
		/// </returns>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public UnitFileInfo[] GetFileListSub(string dirName, bool isConfig, int timeout, bool cancelCheck, object sender)
		{
			if (dirName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
				throw new UnitManageClientException(Properties.Resources.MSG_GETFILELIST_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(67));

			// crate and send packet request param
			int requestSize = FilePacket.MakeGetFileListReqParm(
				this.TxFileBuf,
				dirName,
				isConfig
				);

			ushort responseCode = (ushort)0;
			int responseSize = 0;
			bool lastFlg = true;

			// communication
			try
			{
				this.Communicator.ProgressChanged = null;
				this.Communicator.ExecUserDefRequest(
					60003,
					this.TxFileBuf,
					requestSize,
					true,						// last flag
					out responseCode,
					this.RxFileBuf,
					out responseSize,
					out lastFlg,
					timeout,
					cancelCheck,
					null);
			}
			catch (Exception e)
			{
				throw e;
			}

			List<UnitFileInfo> fileInfoList = new List<UnitFileInfo>();
			// As with GetFile, an error code counts only on the last response.
			if (lastFlg && responseCode != 0)
			{
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);
				throw this.TranslateRspCodeForGetFileList(responseCode);
			}

			// A '?' in the directory name is refused with the bad-pathname result mapped from
			// 0x3EF. The check runs after the request was sent, so the rest of the response is
			// aborted first.
			if (dirName.Contains("?"))
			{
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);
				throw this.TranslateRspCodeForGetFileList(0x3EF);
			}

			// parse response
			try
			{
				// Every response packet adds its entries to the same list, starting with this
				// first one.
				FilePacket.ParseGetFileListRspParm(
					this.RxFileBuf,
					responseSize,
					fileInfoList
					);
			}
			catch (Exception)
			{
				// abort receiving response
				this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

				throw new UnitManageClientException(UnitManageClientError.INVALID_RESPONSE, (ushort)1, LibErrorInfo.UNIQUE_CODE(68));
			}

			// receive data
			int count = 0;
			// Progress is reported each time the count passes a multiple of 100 entries, and once
			// more with the final count.
			int step = 100;
			int prevCount = 0;
			while (!lastFlg)
			{
				// For example, a jump from 95 to 230 entries reports once (step 0 to step 2).
				count = fileInfoList.Count;
				// notify complete when reach next step
				if (count / step > prevCount / step)
				{
					this.NotifyGetFileListProgress(sender, count);
					prevCount = count;
				}

				// receive next response
				try
				{
					this.Communicator.RecvNextUserDefResponse(
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out lastFlg,
						timeout,
						cancelCheck
						);
				}
				catch (Exception e)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(false, timeout, cancelCheck);

					// throw excaption
					throw e;
				}
				if (lastFlg && responseCode != 0)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

					// get error message
					throw this.TranslateRspCodeForGetFileList(responseCode);
				}

				// parse response
				try
				{
					FilePacket.ParseGetFileListRspParm(
						this.RxFileBuf,
						responseSize,
						fileInfoList
						);
				}
				catch (Exception)
				{
					// abort receiving response
					this.AbortRecvRspIfNeed(lastFlg, timeout, cancelCheck);

					throw new UnitManageClientException(UnitManageClientError.INVALID_RESPONSE, (ushort)1, LibErrorInfo.UNIQUE_CODE(69));
				}
			}

			// notify complete
			this.NotifyGetFileListProgress(sender, fileInfoList.Count);

			// return file list
			if (fileInfoList.Count > 0)
				return fileInfoList.ToArray();
			else
				return null;
		}

		/// <summary>
		/// Gets a list of files under the specified folder asynchronously.
		/// </summary>
		/// <remarks>
		/// Operates exactly as same as GetFileList method but executes asynchronously.
		/// The result of operation is notified by the GetFileListCompleted event with the UnitGetFileListCompletedEventArgs.UnitGetFileListCompletedEventArgs object.
		/// </remarks>
		/// <exception cref="InvalidOperationException">raised when no GetFileListCompleted event handler is registered or the client is not ready.</exception>
		public void GetFileListAsync(string dirName, bool isConfig, object sender)
		{
			this.CheckGetFileListArgs(dirName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					if (this.GetFileListCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgDstPathName = dirName;
					this.AsyncArgIsConfig = isConfig;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_GET_FILE_LIST;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		public void GetFileListAsync(string dirName, bool isConfig)
		{
			this.GetFileListAsync(dirName, isConfig, null);
		}

		protected void GetFileListAsyncSub()
		{
			bool errFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			UnitFileInfo[] retFileInfo = null;
			try
			{
				retFileInfo = this.GetFileListSub(this.AsyncArgDstPathName, this.AsyncArgIsConfig, this.PropAsyncTimeout, true, this.AsyncArgSender);
				errFlg = false;
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForGetFileList(e);
			}
			catch (CanceledException)
			{
				cancelFlg = true;
				errFlg = false;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_GETFILELIST_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(70), e);
			}
			finally
			{
				lock (this.StatusMutex)
				{
					// set new status
					this.Communicator.SetCancelStatus(false);
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			if (this.GetFileListCompletedHandler != null)
			{
				try
				{
					this.GetFileListCompletedHandler(this.AsyncArgSender, errFlg, cancelFlg, retException, retFileInfo);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when dirName is null.</exception>
		/// <exception cref="ArgumentException">raised when dirName is empty.</exception>
		private void CheckGetFileListArgs(string dirName)
		{
			if (dirName == null)
				throw new ArgumentNullException();
			if (dirName.Length == 0)
				throw new ArgumentException();
		}

		private void NotifyGetFileListProgress(object sender, int fileCount)
		{
			if (this.GetFileListProgressChangedHandler != null)
			{
				try
				{
					this.GetFileListProgressChangedHandler(sender, fileCount);
				}
				catch (Exception)
				{
				}
			}
		}

		private UnitManageClientException SetErrorMessageForGetFileList(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_GETFILELIST_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_GETFILELIST_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_GETFILELIST_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_GETFILELIST_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_GETFILELIST_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_GETFILELIST_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_GETFILELIST_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// get file list response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForGetFileList(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(71);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(72);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(73);
				break;

			case 0x3ED:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_FILE_NOT_OPENED;
				errCode = UnitManageClientError.UNIT_FILE_NOT_OPENED;
				xmpid = LibErrorInfo.UNIQUE_CODE(74);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(75);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(76);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(77);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(78);
				break;

			case 0x3F3:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_IS_NOT_DIR;
				errCode = UnitManageClientError.UNIT_IS_NOT_DIR;
				xmpid = LibErrorInfo.UNIQUE_CODE(79);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(80);
				break;

			default:
				msg = Properties.Resources.MSG_GETFILELIST_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(81);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		//-------------------
		// delete file
		//-------------------

		/// <summary>
		/// Deletes the file on the unit.
		/// </summary>
		/// <remarks>
		/// Deletes the file specified by the pathname under the src folder.
		/// </remarks>
		/// <param name="pathName">pathname of the file would like to delete name src folder</param>
		/// <param name="isConfig">
		///   whether search path is builtin service specific folder (_config) or not.<br/>
		///   <br/>
		///   TRUE : search path is builtin service specific folder (_config).<br/>
		///   FALSE: search path is not builtin service specific folder (_config).<br/>
		/// </param>
		/// <param name="sender">sender object</param>
		/// <exception cref="ArgumentNullException">raised when pathName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public void DeleteFile(string pathName, bool isConfig, object sender)
		{
			this.CheckDeleteFileArgs(pathName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// communication
					this.DeleteFileSub(pathName, isConfig, this.Timeout, false, sender);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForDeleteFile(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_DELFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(82), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		public void DeleteFile(string pathName, bool isConfig)
		{
			this.DeleteFile(pathName, isConfig, null);
		}

		/// <summary>
		/// asynchronous subroutine of DeleteFile
		/// </summary>
		/// <param name="timeout">timeout period in millisecond</param>
		/// <param name="cancelCheck">whether cancelling asynchronous operation is requested or not</param>
		/// <param name="sender">sender object</param>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public void DeleteFileSub(string pathName, bool isConfig, int timeout, bool cancelCheck, object sender)
		{
			if (pathName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
				throw new UnitManageClientException(Properties.Resources.MSG_DELFILE_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(83));

			// crate packet request param
			int requestSize = FilePacket.MakeDeleteFileReqParm(
				this.TxFileBuf,
				pathName,
				isConfig
				);

			// communication
			ushort responseCode = (ushort)0;
			int responseSize = 0;
			bool lastFlg = true;
			try
			{
				// Delete is the one file operation that forwards communicator progress, through
				// DelFilePrgrssHandler, which passes on only the current value.
				this.Communicator.ProgressChanged = this.DelFilePrgrssHandler;
				this.Communicator.ExecUserDefRequest(
					60005,
					this.TxFileBuf,
					requestSize,
					true,						// last flag
					out responseCode,
					this.RxFileBuf,
					out responseSize,
					out lastFlg,
					timeout,
					cancelCheck,
					null);
			}
			catch (Exception e)
			{
				throw e;
			}

			// parse response
			if (responseCode != 0)
				throw this.TranslateRspCodeForDeleteFile(responseCode);
		}

		public void DeleteFileAsync(string pathName, bool isConfig, object sender)
		{
			this.CheckDeleteFileArgs(pathName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					if (this.DeleteFileCompletedHandler == null)
						throw new InvalidOperationException();

					// set params
					this.AsyncArgDstPathName = pathName;
					this.AsyncArgIsConfig = isConfig;
					this.AsyncArgSender = sender;
					this.AsyncType = UnitManageClient.ASYNC_DELETE_FILE;
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = false;
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY_ASYNC;
				}
				this.StartAsyncOperation();
			}
		}

		public void DeleteFileAsync(string pathName, bool isConfig)
		{
			this.DeleteFileAsync(pathName, isConfig, null);
		}

		protected void DeleteFileAsyncSub()
		{
			bool errFlg = true;
			bool cancelFlg = false;
			UnitManageClientException retException = null;
			try
			{
				this.DeleteFileSub(this.AsyncArgDstPathName, this.AsyncArgIsConfig, this.PropAsyncTimeout, true, this.AsyncArgSender);
				errFlg = false;
			}
			catch (UnitManageClientException e)
			{
				retException = this.SetErrorMessageForDeleteFile(e);
			}
			catch (CanceledException)
			{
				cancelFlg = true;
				errFlg = false;
			}
			catch (Exception e)
			{
				retException = new UnitManageClientException(Properties.Resources.MSG_DELFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(84), e);
			}
			finally
			{
				lock (this.StatusMutex)
				{
					// set new status
					this.Communicator.SetCancelStatus(false);
					this.CancelAsyncFlag = false;
					this.IsAsyncCompleted = true;
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
			}

			if (this.DeleteFileCompletedHandler != null)
			{
				try
				{
					this.DeleteFileCompletedHandler(this.AsyncArgSender, errFlg, cancelFlg, retException);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when pathName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName is empty.</exception>
		private void CheckDeleteFileArgs(string dirName)
		{
			if (dirName == null)
				throw new ArgumentNullException();
			if (dirName.Length == 0)
				throw new ArgumentException();
		}

		private void NotifyDeleteFileProgress(object sender, int currentValue, int totalValue)
		{
			if (this.DeleteFileProgressChangedHandler != null)
			{
				try
				{
					this.DeleteFileProgressChangedHandler(sender, currentValue);
				}
				catch (Exception)
				{
				}
			}
		}

		private UnitManageClientException SetErrorMessageForDeleteFile(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_DELFILE_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_DELFILE_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_DELFILE_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_DELFILE_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_DELFILE_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_DELFILE_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_DELFILE_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// delete file response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForDeleteFile(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(85);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_DELFILE_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(86);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_DELFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(87);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_DELFILE_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(88);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_DELFILE_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(89);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_DELFILE_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(90);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_DELFILE_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(91);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_DELFILE_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(92);
				break;

			default:
				msg = Properties.Resources.MSG_DELFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(93);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		/// <summary>
		/// Make a directory.
		/// </summary>
		/// <param name="dirName">pathname of the folder would like to make name src folder</param>
		/// <param name="isConfig">
		///   whether search path is builtin service specific folder (_config) or not.<br/>
		///   <br/>
		///   TRUE : search path is builtin service specific folder (_config).<br/>
		///   FALSE: search path is not builtin service specific folder (_config).<br/>
		/// </param>
		/// <exception cref="ArgumentNullException">raised when dirName is null.</exception>
		/// <exception cref="ArgumentException">raised when dirName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public void MakeDir(string dirName, bool isConfig)
		{
			this.CheckMakeDirArgs(dirName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// The length check sits inside the try, so it passes through
					// SetErrorMessageForMakeDir like communication errors do.
					if (dirName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
						throw new UnitManageClientException(Properties.Resources.MSG_MKDIR_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(94));

					// crate packet request param
					int requestSize = FilePacket.MakeMkDirReqParm(
						this.TxFileBuf,
						dirName,
						isConfig
						);

					// communication
					ushort responseCode = (ushort)0;
					int responseSize = 0;
					bool lastFlg = true;
					this.Communicator.ProgressChanged = null;
					this.Communicator.ExecUserDefRequest(
						60004,
						this.TxFileBuf,
						requestSize,
						true,						// last flag
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out lastFlg,
						this.Timeout,
						false,
						null);

					// parse response
					if (responseCode != 0)
						throw this.TranslateRspCodeForMakeDir(responseCode);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForMakeDir(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_MKDIR_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(95), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when dirName is null.</exception>
		/// <exception cref="ArgumentException">raised when dirName is empty.</exception>
		private void CheckMakeDirArgs(string dirName)
		{
			if (dirName == null)
				throw new ArgumentNullException();
			if (dirName.Length == 0)
				throw new ArgumentException();
		}

		private UnitManageClientException SetErrorMessageForMakeDir(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_MKDIR_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_MKDIR_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_MKDIR_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_MKDIR_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_MKDIR_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_MKDIR_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_MKDIR_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// make dir response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForMakeDir(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(96);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_MKDIR_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(97);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_MKDIR_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(98);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_MKDIR_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(99);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_MKDIR_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(100);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_MKDIR_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(101);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_MKDIR_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(102);
				break;

			case 0x3F3:
				msg = Properties.Resources.MSG_MKDIR_UNIT_IS_NOT_DIR;
				errCode = UnitManageClientError.UNIT_IS_NOT_DIR;
				xmpid = LibErrorInfo.UNIQUE_CODE(103);
				break;

			case 0x3F4:
				msg = Properties.Resources.MSG_MKDIR_UNIT_FILE_EXIST;
				errCode = UnitManageClientError.UNIT_DIR_EXIST;
				xmpid = LibErrorInfo.UNIQUE_CODE(104);
				break;

			case 0x3F6:
				msg = Properties.Resources.MSG_MKDIR_UNIT_DISK_FULL;
				errCode = UnitManageClientError.UNIT_DISK_FULL;
				xmpid = LibErrorInfo.UNIQUE_CODE(105);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_MKDIR_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(106);
				break;

			default:
				msg = Properties.Resources.MSG_MKDIR_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(107);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		/// <summary>
		/// Renames a file.
		/// </summary>
		/// <param name="pathName">current pathname of the file in the src folder</param>
		/// <param name="newName">new pathname of the file in the src folder</param>
		/// <param name="isConfig">
		///   whether search path is builtin service specific folder (_config) or not.<br/>
		///   <br/>
		///   TRUE : search path is builtin service specific folder (_config).<br/>
		///   FALSE: search path is not builtin service specific folder (_config).<br/>
		/// </param>
		/// <exception cref="ArgumentNullException">raised when pathName or newName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName or newName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public void RenameFile(string pathName, string newName, bool isConfig)
		{
			this.CheckRenameFileArgs(pathName, newName);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// Both the current and the new name are limited to MAX_UNIT_PATH_SIZE
					// characters.
					if (pathName.Length > MAX_UNIT_PATH_SIZE || newName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
						throw new UnitManageClientException(Properties.Resources.MSG_RENFILE_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(108));

					// crate packet request param
					int requestSize = FilePacket.MakeRenameFileReqParm(
						this.TxFileBuf,
						pathName,
						newName,
						isConfig
						);

					// communication
					ushort responseCode = (ushort)0;
					int responseSize = 0;
					bool lastFlg = true;
					this.Communicator.ProgressChanged = null;
					this.Communicator.ExecUserDefRequest(
						60006,
						this.TxFileBuf,
						requestSize,
						true,						// last flag
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out lastFlg,
						this.Timeout,
						false,
						null);

					// parse response
					if (responseCode != 0)
						throw this.TranslateRspCodeForRenameFile(responseCode);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForRenameFile(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_RENFILE_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(109), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when pathName or newName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName or newName is empty.</exception>
		private void CheckRenameFileArgs(string pathName, string newName)
		{
			if (pathName == null || newName == null)
				throw new ArgumentNullException();
			if (pathName.Length == 0 || newName.Length == 0)
				throw new ArgumentException();
		}

		private UnitManageClientException SetErrorMessageForRenameFile(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_RENFILE_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_RENFILE_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_RENFILE_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_RENFILE_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_RENFILE_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_RENFILE_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_RENFILE_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// rename file response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForRenameFile(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(110);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_RENFILE_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(111);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_RENFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(112);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_RENFILE_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(113);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_RENFILE_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(114);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_RENFILE_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(115);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_RENFILE_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(116);
				break;

			case 0x3F4:
				msg = Properties.Resources.MSG_RENFILE_UNIT_FILE_EXIST;
				errCode = UnitManageClientError.UNIT_FILE_EXIST;
				xmpid = LibErrorInfo.UNIQUE_CODE(117);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_RENFILE_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(118);
				break;

			default:
				msg = Properties.Resources.MSG_RENFILE_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(119);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		/// <summary>
		/// Gets attributes and file size of a file.
		/// </summary>
		/// <param name="pathName">pathname of the file in the src folder</param>
		/// <param name="isConfig">
		///   whether search path is builtin service specific folder (_config) or not.<br/>
		///   <br/>
		///   TRUE : search path is builtin service specific folder (_config).<br/>
		///   FALSE: search path is not builtin service specific folder (_config).<br/>
		/// </param>
		/// <param name="attributes">the attributes of the file</param>
		/// <param name="length">the length of the file</param>
		/// <exception cref="ArgumentNullException">raised when pathName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public void GetFileAttributes(string pathName, bool isConfig, out UnitFileAttributes attributes, out long length)
		{
			this.CheckGetFileAttrArgs(pathName);
			attributes = UnitFileAttributes.NORMAL;
			length = (long)0;

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					if (pathName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
						throw new UnitManageClientException(Properties.Resources.MSG_GETFILEATTR_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(120));

					// crate packet request param
					int requestSize = FilePacket.MakeGetFileAttrReqParm(
						this.TxFileBuf,
						pathName,
						isConfig
						);

					// communication
					ushort responseCode = (ushort)0;
					int responseSize = 0;
					bool lastFlg = true;
					this.Communicator.ProgressChanged = null;
					this.Communicator.ExecUserDefRequest(
						60007,
						this.TxFileBuf,
						requestSize,
						true,						// last flag
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out lastFlg,
						this.Timeout,
						false,
						null);

					// parse response
					if (responseCode != 0)
						throw this.TranslateRspCodeForGetFileAttr(responseCode);

					// A response the parser cannot read is reported as INVALID_RESPONSE rather
					// than as the parser's own exception.
					try
					{
						FilePacket.ParseGetFileAttrRspParm(
							this.RxFileBuf,
							responseSize,
							out attributes,
							out length
							);
					}
					catch (Exception)
					{
						throw new UnitManageClientException(UnitManageClientError.INVALID_RESPONSE, (ushort)1, LibErrorInfo.UNIQUE_CODE(121));
					}
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForGetFileAttr(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_GETFILEATTR_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(122), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when pathName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName is empty.</exception>
		private void CheckGetFileAttrArgs(string pathName)
		{
			if (pathName == null)
				throw new ArgumentNullException();
			if (pathName.Length == 0)
				throw new ArgumentException();
		}

		private UnitManageClientException SetErrorMessageForGetFileAttr(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_GETFILEATTR_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_GETFILEATTR_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_GETFILEATTR_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_GETFILEATTR_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_GETFILEATTR_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_GETFILEATTR_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_GETFILEATTR_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// get file attribute response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForGetFileAttr(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(123);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(124);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(125);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(126);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(127);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(128);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(129);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(130);
				break;

			default:
				msg = Properties.Resources.MSG_GETFILEATTR_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(131);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		/// <summary>
		/// Changes attributes of a file.
		/// </summary>
		/// <param name="pathName">pathname of the file in the src folder</param>
		/// <param name="attributes">the attributes of the file</param>
		/// <param name="isConfig">
		///   whether search path is builtin service specific folder (_config) or not.<br/>
		///   <br/>
		///   TRUE : search path is builtin service specific folder (_config).<br/>
		///   FALSE: search path is not builtin service specific folder (_config).<br/>
		/// </param>
		/// <exception cref="ArgumentNullException">raised when pathName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName is empty or attributes includes DIRECTORY attribute.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public void SetFileAttributes(string pathName, UnitFileAttributes attributes, bool isConfig)
		{
			this.CheckSetFileAttrArgs(pathName, attributes);

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					if (pathName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
						throw new UnitManageClientException(Properties.Resources.MSG_SETFILEATTR_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(132));

					// crate packet request param
					int requestSize = FilePacket.MakeSetFileAttrReqParm(
						this.TxFileBuf,
						pathName,
						attributes,
						isConfig
						);

					// communication
					ushort responseCode = (ushort)0;
					int responseSize = 0;
					bool lastFlg = true;
					this.Communicator.ProgressChanged = null;
					this.Communicator.ExecUserDefRequest(
						60008,
						this.TxFileBuf,
						requestSize,
						true,						// last flag
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out lastFlg,
						this.Timeout,
						false,
						null);

					// parse response
					if (responseCode != 0)
						throw this.TranslateRspCodeForSetFileAttr(responseCode);
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForSetFileAttr(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_SETFILEATTR_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(133), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when pathName is null.</exception>
		/// <exception cref="ArgumentException">raised when pathName is empty or attributes includes DIRECTORY attribute.</exception>
		private void CheckSetFileAttrArgs(string pathName, UnitFileAttributes attributes)
		{
			if (pathName == null)
				throw new ArgumentNullException();
			if (pathName.Length == 0)
				throw new ArgumentException();
			// The directory flag cannot be set or cleared through this call. Any value that
			// contains it is rejected before the unit is contacted.
			if ((attributes & UnitFileAttributes.DIRECTORY) != 0)
				throw new ArgumentException();
		}

		private UnitManageClientException SetErrorMessageForSetFileAttr(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_SETFILEATTR_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_SETFILEATTR_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_SETFILEATTR_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_SETFILEATTR_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_SETFILEATTR_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_SETFILEATTR_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_SETFILEATTR_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// set file attribute response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForSetFileAttr(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(134);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(135);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(136);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(137);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(138);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(139);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(140);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(141);
				break;

			default:
				msg = Properties.Resources.MSG_SETFILEATTR_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(142);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}

		/// <summary>
		/// Gets the total size of a drive and the free size of the drive.
		/// </summary>
		/// <param name="drvName">the name or ID of the drive</param>
		/// <param name="totalSize">the total size of all files in the drive</param>
		/// <param name="freeSize">the free size of the drive</param>
		/// <param name="isConfig">
		///   whether file placing folder is builtin service specific folder (config) or not.<br/>
		///   <br/>
		///   TRUE : file placing folder is builtin service specific folder (_config).<br/>
		///   FALSE: file placing folder is not builtin service specific folder (_config).<br/>
		/// </param>
		/// <exception cref="ArgumentNullException">raised when drvName is null.</exception>
		/// <exception cref="ArgumentException">raised when drvName is empty.</exception>
		/// <exception cref="UnitManageClientException">raised when error occurs on sending or receiving the packet.</exception>
		public void GetDiskSpace(string drvName, out long totalSize, out long freeSize, bool isConfig)
		{
			this.CheckGetDiskSpaceArgs(drvName);
			totalSize = (long)0;
			freeSize = (long)0;

			// synchronization
			lock (this)
			{
				// check status
				lock (this.StatusMutex)
				{
					this.CheckStatus();
					this.ExeStatus = UnitManageClient.EXE_STATUS_BUSY;
				}

				// change exestatus on syncronizasiton scope during communication
				try
				{
					// The drive name shares the unit path length limit.
					if (drvName.Length > UnitManageClient.MAX_UNIT_PATH_SIZE)
						throw new UnitManageClientException(Properties.Resources.MSG_GETDISKSPC_UNIT_PATH_TOO_LONG, UnitManageClientError.UNIT_PATH_TOO_LONG, (ushort)1, LibErrorInfo.UNIQUE_CODE(143));

					// crate packet request param
					int requestSize = FilePacket.MakeGetDiskSpcReqParm(
						this.TxFileBuf,
						drvName,
						isConfig
						);

					// communication
					ushort responseCode = (ushort)0;
					int responseSize = 0;
					bool lastFlg = true;
					this.Communicator.ProgressChanged = null;
					this.Communicator.ExecUserDefRequest(
						60009,
						this.TxFileBuf,
						requestSize,
						true,						// last flag
						out responseCode,
						this.RxFileBuf,
						out responseSize,
						out lastFlg,
						this.Timeout,
						false,
						null);

					// parse response
					if (responseCode != 0)
						throw this.TranslateRspCodeForGetDiskSpace(responseCode);
					try
					{
						FilePacket.ParseGetDiskSpcRspParm(
							this.RxFileBuf,
							responseSize,
							out totalSize,
							out freeSize
							);
					}
					catch (Exception)
					{
						throw new UnitManageClientException(UnitManageClientError.INVALID_RESPONSE, (ushort)1, LibErrorInfo.UNIQUE_CODE(144));
					}
				}
				catch (UnitManageClientException e)
				{
					throw this.SetErrorMessageForGetDiskSpace(e);
				}
				catch (Exception e)
				{
					throw new UnitManageClientException(Properties.Resources.MSG_GETDISKSPC_SYSTEM_ERROR, UnitManageClientError.UNKNOWN_ERROR, (ushort)1, LibErrorInfo.UNIQUE_CODE(145), e);
				}
				finally
				{
					// update status
					lock (this.StatusMutex)
					{
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
				}
			}
		}

		/// <summary>
		/// Checks the argument.
		/// </summary>
		/// <exception cref="ArgumentNullException">raised when drvName is null.</exception>
		/// <exception cref="ArgumentException">raised when drvName is empty.</exception>
		private void CheckGetDiskSpaceArgs(string drvName)
		{
			if (drvName == null)
				throw new ArgumentNullException();
			if (drvName.Length == 0)
				throw new ArgumentException();
		}

		private UnitManageClientException SetErrorMessageForGetDiskSpace(UnitManageClientException e)
		{
			if (e == null)
				return null;

			if ((int)e.ErrorCode < UnitManageClient.MIN_COMM_ERROR_CODE || (int)e.ErrorCode > UnitManageClient.MAX_COMM_ERROR_CODE)
				return e;

			string msg;
			switch (e.ErrorCode)
			{
			case UnitManageClientError.TIMEOUT:
				msg = Properties.Resources.MSG_GETDISKSPC_TIMEOUT;
				break;

			case UnitManageClientError.IO_ERROR:
				msg = Properties.Resources.MSG_GETDISKSPC_IO_ERROR;
				break;

			case UnitManageClientError.DISCONNECTED:
				msg = Properties.Resources.MSG_GETDISKSPC_DISCONNECTED;
				break;

			case UnitManageClientError.ABORTED_BY_PEER:
				msg = Properties.Resources.MSG_GETDISKSPC_ABORTED_BY_PEER;
				break;

			case UnitManageClientError.INVALID_REQUEST:
				msg = Properties.Resources.MSG_GETDISKSPC_INVALID_REQ;
				break;

			case UnitManageClientError.INVALID_RESPONSE:
				msg = Properties.Resources.MSG_GETDISKSPC_INVALID_RSP;
				break;

			default:
				msg = Properties.Resources.MSG_GETDISKSPC_IO_ERROR;
				break;
			}

			e.SetMessage(msg);

			return e;
		}

		//--------------------------------------
		// get disk space response code
		//--------------------------------------
		private UnitManageClientException TranslateRspCodeForGetDiskSpace(ushort rspCode)
		{
			string msg = "";
			UnitManageClientError errCode = UnitManageClientError.GENERAL_ERROR;
			ushort xmpid = 0;
			switch (rspCode)
			{
			case 0:
				return null;

			case 0x3E9:
			case 0x3EA:
				errCode = UnitManageClientError.INVALID_REQUEST;
				xmpid = LibErrorInfo.UNIQUE_CODE(146);
				break;

			case 0x3EB:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_NO_MEMORY;
				errCode = UnitManageClientError.UNIT_NO_MEMORY;
				xmpid = LibErrorInfo.UNIQUE_CODE(147);
				break;

			case 0x3EC:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(148);
				break;

			case 0x3EE:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_PATH_TOO_LONG;
				errCode = UnitManageClientError.UNIT_PATH_TOO_LONG;
				xmpid = LibErrorInfo.UNIQUE_CODE(149);
				break;

			case 0x3EF:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_BAD_PATHNAME;
				errCode = UnitManageClientError.UNIT_BAD_PATHNAME;
				xmpid = LibErrorInfo.UNIQUE_CODE(150);
				break;

			case 0x3F0:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_FILE_NOT_FOUND;
				errCode = UnitManageClientError.UNIT_FILE_NOT_FOUND;
				xmpid = LibErrorInfo.UNIQUE_CODE(151);
				break;

			case 0x3F1:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_FILE_ACCESS_DENIED;
				errCode = UnitManageClientError.UNIT_FILE_ACCESS_DENIED;
				xmpid = LibErrorInfo.UNIQUE_CODE(152);
				break;

			case 0x3F7:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_DISK_DISABLE;
				errCode = UnitManageClientError.UNIT_DISK_DISABLE;
				xmpid = LibErrorInfo.UNIQUE_CODE(153);
				break;

			default:
				msg = Properties.Resources.MSG_GETDISKSPC_UNIT_FILE_IO_ERROR;
				errCode = UnitManageClientError.UNIT_FILE_IO_ERROR;
				xmpid = LibErrorInfo.UNIQUE_CODE(154);
				break;
			}

			return new UnitManageClientException(msg, errCode, (ushort)1, xmpid);
		}
		//-------------------
		// others private
		//------------------

		/// <summary>
		/// asynchronous execution entry point
		/// </summary>
		/// <param name="arg">CultureInfo object</param>
		public void ExecAsyncOperation(object arg)
		{
			// The caller's UI culture arrives as the work item state, so messages built on the
			// pool thread use the caller's language.
			if (arg is CultureInfo)
				Thread.CurrentThread.CurrentUICulture = (CultureInfo)arg;

			// Every exception is caught here, because an unhandled exception on a thread pool
			// thread ends the process.
			try
			{
				// AsyncType was set under StatusMutex by the starting method before this work item
				// was queued.
				switch (this.AsyncType)
				{
				case UnitManageClient.ASYNC_CONNECT:
					this.ConnectAsyncSub();
					break;
				case UnitManageClient.ASYNC_EXEC_REQ:
					this.ExecRequestAsyncSub();
					break;
				case UnitManageClient.ASYNC_PUT_FILE:
					this.PutFileAsyncSub();
					break;
				case UnitManageClient.ASYNC_PUT_FILE_MEM:
					this.PutFileMemAsyncSub();
					break;
				case UnitManageClient.ASYNC_GET_FILE:
					this.GetFileAsyncSub();
					break;
				case UnitManageClient.ASYNC_GET_FILE_MEM:
					this.GetFileMemAsyncSub();
					break;
				case UnitManageClient.ASYNC_GET_FILE_LIST:
					this.GetFileListAsyncSub();
					break;
				case UnitManageClient.ASYNC_DELETE_FILE:
					this.DeleteFileAsyncSub();
					break;
				default:
					// An unknown type still resets the status, so the client does not stay busy.
					lock (this.StatusMutex)
					{
						this.Communicator.SetCancelStatus(false);
						this.CancelAsyncFlag = false;
						this.IsAsyncCompleted = true;
						this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
					}
					break;
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// start asynchronous operation
		/// </summary>
		private void StartAsyncOperation()
		{
			try
			{
				// Called inside lock(this) after ExeStatus was set to EXE_STATUS_BUSY_ASYNC. If
				// the work item cannot be queued, the status goes back to ready so the client is
				// not left busy, and the error goes to the caller.
				ThreadPool.QueueUserWorkItem(this.ExecAsyncHandler, Thread.CurrentThread.CurrentUICulture);
			}
			catch (Exception e)
			{
				lock (this.StatusMutex)
				{
					this.ExeStatus = UnitManageClient.EXE_STATUS_READY;
				}
				throw e;
			}
		}

		//---------------
		// check status

		/// <summary>
		/// Checks status.
		/// </summary>
		/// <remarks>This method check disposed.</remarks>
		/// <exception cref="ObjectDisposedException">raised when the object is disposed.</exception>
		private void ThrowExceptionIfDisposed()
		{
			if (this.Status == UnitManageClient.STATUS_DISPOSED)
				throw new ObjectDisposedException(this.ToString());
		}

		protected void ThrowExceptionIfBusy()
		{
			// Synchronous and asynchronous work both count as busy.
			if (this.ExeStatus != UnitManageClient.EXE_STATUS_READY)
				throw new InvalidOperationException();
		}

		/// <summary>
		/// check object status
		/// </summary>
		/// <exception cref="ObjectDisposedException">raised when the object is disposed.</exception>
		/// <exception cref="InvalidOperationException">raised when not connected or another operation is executing.</exception>
		protected void CheckStatus()
		{
			// The order matters: a disposed client reports ObjectDisposedException even though it
			// is also not connected. Only then are a missing connection and a running operation
			// reported.
			if (this.Status == UnitManageClient.STATUS_DISPOSED)
				throw new ObjectDisposedException(this.ToString());
			if (this.Status == UnitManageClient.STATUS_NOT_CONNECT)
				throw new InvalidOperationException();
			if (this.ExeStatus != UnitManageClient.EXE_STATUS_READY)
				throw new InvalidOperationException();
		}

		/// <summary>
		/// keep alive thread
		/// </summary>
		protected void KeepAliveThreadMain()
		{
			int evtWaitTime = 3000;
			while (true)
			{
				// The return value is ignored because a timeout and a Set both lead to the
				// end-flag check. Disconnect uses Set only to wake the thread early, so it exits
				// without waiting out the 3000 ms.
				this.KeepAliveRstEvt.WaitOne(evtWaitTime, false);

				// check end flag before keep alive
				if (this.KeepAliveThrdEndFlag)
					break;

				// Reached only while the end flag is clear, so no keep-alive is sent after
				// Disconnect has asked the thread to stop.
				this.Communicator.KeepAliveRoutine();
			}
			// This thread owns KeepAliveRstEvt and closes it after leaving the loop; Disconnect
			// only sets it.
			this.KeepAliveRstEvt.Close();
		}

		/// <summary>
		/// distribution receive thread
		/// </summary>
		protected void DstrbRecvThreadMain()
		{
			DistributeData retData = null;
			for (; ; )
			{
				// receive
				try
				{
					// A null result queues nothing, and the loop keeps receiving.
					retData = this.Communicator.DstrbRecvPacket();
				}
				catch (UnitManageClientException)
				{
					// On a UnitManageClientException, one final entry built from (0, 0) is queued,
					// unless the client is stopping, and the loop ends. CanceledException and any
					// other exception end the loop without queuing anything.
					retData = new DistributeData((ushort)0, 0);
					lock (this.DstrbDataMutex)
					{
						if (!this.DstrbCallThrdEndFlag)
						{
							// Same rule as the normal path below: the final entry is queued and
							// signalled only while the dispatch thread has not been told to stop.
							this.DstrbDataQueue.Enqueue(retData);
							this.DstrbRstEvt.Set();
						}
					}
					retData = null;
					break;
				}
				catch (CanceledException)
				{
					break;
				}
				catch (Exception)
				{
					break;
				}

				// add data to queue
				if (retData != null)
				{
					lock (this.DstrbDataMutex)
					{
						// Checked under DstrbDataMutex. Once Disconnect has set the end flag, the
						// dispatch thread may already have closed DstrbRstEvt, so nothing is
						// queued or signalled after that point.
						if (!this.DstrbCallThrdEndFlag)
						{
							this.DstrbDataQueue.Enqueue(retData);
							this.DstrbRstEvt.Set();
						}
					}
					retData = null;
				}
			}

			// disconnect with synchronizing disconnect in main thread about status flag
			try
			{
				// Every exit from the receive loop reaches this call. Its failures are ignored
				// because nothing waits on this thread to report them.
				this.Communicator.DstrbDisconnect(this.PropDisconnectTimeout);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// distribution dispatch thread
		/// </summary>
		protected void DstrbCallThreadMain()
		{
			DistributeData data = null;
			do
			{
				// DstrbRstEvt is auto-reset, so several enqueues can collapse into one signal. The
				// inner loop therefore drains the queue until it is empty, rather than handling
				// one entry per wake-up.
				this.DstrbRstEvt.WaitOne();
				// The end flag is tested before each entry, so entries still queued when
				// Disconnect sets it are dropped.
				while (!this.DstrbCallThrdEndFlag)
				{
					// dequeue
					data = null;
					// Only the dequeue runs under the mutex. Handlers run outside it, so a slow
					// subscriber does not block the receive thread from queuing new data.
					lock (this.DstrbDataMutex)
					{
						if (this.DstrbDataQueue.Count > 0)
						{
							data = this.DstrbDataQueue.Dequeue();
						}
					}
					if (data == null)
						break;

					// invoke event
					try
					{
						// Type 1 raises DistributeDataReceived and type 2 raises
						// UnitStatusChanged. Entries of any other type are dequeued and dropped.
						// Handler exceptions are swallowed so one failing subscriber does not end
						// the dispatch thread.
						if (data.Type == 1)
						{
							if (this.DistributeDataReceivedHandler != null)
								this.DistributeDataReceivedHandler(data.Data);
						}
						else if (data.Type == 2)
						{
							if (this.UnitStatusChangedHandler != null)
								this.UnitStatusChangedHandler(data.UnitStatus, data.StatusOption);
						}
					}
					catch (Exception)
					{
					}

					// initialize
					data = null;
				}
			} while (!this.DstrbCallThrdEndFlag);

			// close handle
			lock (this.DstrbDataMutex)
			{
				// Closed while holding DstrbDataMutex. A receive thread that is about to signal
				// either does so before the close, or sees the end flag under the mutex and skips
				// the signal.
				this.DstrbRstEvt.Close();
			}
		}

		//-------------------
		// property
		//------------------

		/// <summary>
		/// Connect type (TCP/IP connection or Ethernet direct connection).<br/>
		/// <br/>
		/// When the value is UnitConnectType.IP_ADDRESS, the default value of PortNo property is DEFAULT_PORT_ON_IP_ADDRESS, the default value of Timeout property is DEFAULT_TIMEOUT_ON_IP_ADDRESS, the default value of ConnectTimeout property is DEFAULT_CONNECT_TIMEOUT_ON_IP_ADDRESS and DisconnectTimeout property and LookupTimeout property should not be used.<br/>
		/// When the value is UnitConnectType.ETHER_DIRECT, the default value of PortNo property is DEFAULT_PORT_ON_ETHER_DIRECT, the default value of Timeout property is DEFAULT_TIMEOUT_ON_ETHER_DIRECT, the default value of ConnectTimeout property is DEFAULT_CONNECT_TIMEOUT_ON_ETHER_DIRECT, the default value of DisconnectTimeout property is DEFAULT_DISCONNECT_TIMEOUT_ON_ETHER_DIRECT and the default value of LookupTimeout property is DEFAULT_LOOKUP_TIMEOUT_ON_ETHER_DIRECT.
		/// <br/>
		/// </summary>
		public UnitConnectType ConnectType
		{
			get
			{
				return this.PropConnectType;
			}
		}

		/// <summary>
		/// Destination port number. <br/>
		/// The unit BFM manages 10 ports for the Ethernet connection.<br/>
		/// The port number available for the request message depends on the setting to the unit side in advance.<br/>
		/// Specifing the port of 10 setting parameter(*1) in the connection setting(45H of E8F0BFH) of CPU memory image is possible.<br/>
		/// When setting "0", 5001 port is specified in the direct connection setting.<br/>
		/// When setting "0", 500 - 509 ports are tried in the network module configuration of GX Developer.<br/>
		/// When the value other than "0" which cannot be set (parameter error) is set, the TCP ULINIT function of the unit BFM returns ER_SOC_EINVAL as error code, and UnitMngClientException exception is raised with
		/// EXTERNAL_ERROR as error code.<br/>
		/// Specify a port for the request message from MT Developer 2 (*2).<br/>
		/// 
		/// <br/>
		///   *1:  When settings 1 to 9 are made, it is also necessary to make the same
		///   setting for Ethernet equipment setting of the programming tool
		///   (GX Developer) and for the CPU side.
		///   <br/>
		///   *2:  For connection from MT Developer 1, port 5000 is chosen
		///   automatically.
		/// </summary>
		public int Port
		{
			get
			{
				return this.PropPort;
			}
			set
			{
				// The value must lie in the TCP port range 0 to 65535.
				if (value < 0 || value > 65535)
					throw new ArgumentOutOfRangeException();

				lock (this.StatusMutex)
				{
					// The port is read only when Connect creates the communicator, so it can
					// change only before connecting and while idle.
					if (this.Status != UnitManageClient.STATUS_NOT_CONNECT)
						throw new InvalidOperationException();
					this.ThrowExceptionIfBusy();
					this.PropPort = value;
				}
			}
		}

		/// <summary>
		/// Timeout period in millisecond between a request message sent from the host and the response message is received.<br/>
		/// <br/>
		/// The unit returns response message until the time configured in this property elapses.<br/>
		/// <br/>
		/// When the set value is too small the timeout period is not enough for the execution time of command, a time-out error may be returned as the response.<br/>
		/// Also the time from a request is sent to a response is received is not guanranteed to be near the value configured in this property.<br/>
		/// In this case, you should assure that the requsest was completed by the other method in the application program.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">raised when is set with out of range value.</exception>
		public int Timeout
		{
			get
			{
				return this.PropTimeout;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException();

				lock (this.StatusMutex)
				{
					// Timeout may change while connected, but not during an operation. Each
					// synchronous call reads it when it starts.
					this.ThrowExceptionIfBusy();
					this.PropTimeout = value;
				}
			}
		}

		/// <summary>
		/// Timeout period in millisecond between the first request message sent from the host and the last response message is received.<br/>
		/// <br/>
		/// available values are -1 and more.<br/>
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">raised when is set with out of range value.</exception>
		public int AsyncTimeout
		{
			get
			{
				return this.PropAsyncTimeout;
			}
			set
			{
				// -1 is the only negative value accepted, and it is the default set in the
				// constructor.
				if (value < -1)
					throw new ArgumentOutOfRangeException();

				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfBusy();
					this.PropAsyncTimeout = value;
				}
			}
		}

		/// <summary>
		/// Timeout period of connection in millisecond.<br/>
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">raised when is set with out of range value.</exception>
		public int ConnectTimeout
		{
			get
			{
				return this.PropConnectTimeout;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException();

				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfBusy();
					this.PropConnectTimeout = value;
				}
			}
		}

		/// <summary>
		/// Timeout of disconnection period in millisecond for Ethernet direct connection unit connect types.<br/>
		/// <br/>
		/// During the timeout period, disconnection processing is performed.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">raised when is set with out of range value.</exception>
		public int DisconnectTimeout
		{
			get
			{
				return this.PropDisconnectTimeout;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException();

				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfBusy();
					this.PropDisconnectTimeout = value;
				}
			}
		}

		/// <summary>
		/// Timeout of destination searching in millisecond for Ethernet direct connection unit connect types.<br/>
		/// <br/>
		/// During the timeout period, destination search processing is performed.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">raised when is set with out of range value.</exception>
		public int LookupTimeout
		{
			get
			{
				return this.PropLookupTimeout;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException();

				lock (this.StatusMutex)
				{
					this.ThrowExceptionIfBusy();
					this.PropLookupTimeout = value;
				}
			}
		}
	}
}
