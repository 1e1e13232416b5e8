/*
 * Connects to a QCPU logger target and chooses how files are listed and received by
 * installableMemoryCardType: SD goes to the LCPUClient base, ATA calls the dz library directly,
 * and any other value gets no result. Connect and OpenConnectDlg ask the unit through
 * dz.IsQnUDVCPU which card it uses and rebuild the dz project for SD or ATA. The card type changes
 * only when that rebuild succeeds, so GetFileList and GetFile follow the last successful choice.
 * Errors pass through lastError, which is reset before each operation and read back with
 * GetLastError and GetErrorMessage to build the text that is shown or thrown.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;


	using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
	using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
	using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
	using GalleRex.HsDataLoggerUnit;

	using C1.Win.C1FlexGrid;

	/// <summary>
	/// QCPUのコネクションクライアントを表します。
	/// </summary>
	public class QCPUClient : LCPUClient
	{
		#region コンストラクタ
		/// <summary>
		/// QCPUコネクションクライアントのコンストラクタ
		/// </summary>
		public QCPUClient(MainFrame mainFrame, LoggerUnitInfo loggerUnitInfo)
			: base(mainFrame, loggerUnitInfo)
		{
			// The client targets the QCPU object, and the card type starts as ATA until Connect or
			// OpenConnectDlg sets it from the unit's answer.
			this.dz.selectObject(Define.LOGGING_OBJECT.QCPU);
			this.installableMemoryCardType = AbstractDZClientManager.MemoryCardType.ATA;
		}
		#endregion

		#region 指定したフォルダ配下のユニットファイル情報の配列取得
		/// <summary>
		/// 指定したフォルダ配下のユニットファイル情報の配列を取得します。
		/// </summary>
		/// <param name="dirName">フォルダ名</param>
		/// <param name="fileInfos">ユニットファイル情報の配列</param>
		/// <returns></returns>
		public override bool GetFileList(string dirName, out UnitFileInfo[] fileInfos, int errorFilter)
		{
			//リターンコードが失敗とする。
			bool retCode = false;
			string errorMsg = string.Empty;
			int Allcount = 0;

			// An SD card uses the base listing and an ATA card is listed here. For any other type,
			// fileInfos is null and false is returned.
			if (this.installableMemoryCardType == AbstractDZClientManager.MemoryCardType.SD)
			{
				retCode = base.GetFileList(dirName, out fileInfos, errorFilter);
			}
			else if (this.installableMemoryCardType == AbstractDZClientManager.MemoryCardType.ATA)
			{
				// On ATA only the root can be listed. Any other folder, after the ATA prefix is
				// removed, is reported as not found without contacting the unit. An errorFilter of
				// -1 turns that message into an exception, and any other value shows it.
				if( UnitClientMessage.GetPathWithoutATA( dirName ) != "/" ){
					//フォルダの存在確認
					string dstPath = UnitClientMessage.GetDestinationPathString(this.loggerUnitInfo, dirName);
					errorMsg = string.Format(Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT, dstPath);
					if( -1 == errorFilter )
					{						
						throw new Exception(errorMsg);
					}
					else
					{
						MessageUtil.ShowInformationMessage(Program.ThisApplication, errorMsg);					
					}

					fileInfos = null;
					retCode = false;
					return retCode;	
				}

				// ファイル情報リスト
				List<UnitFileInfo> fileInfoList = new List<UnitFileInfo>();
				// fileInfos starts as an empty array, so if a DzException is thrown before
				// GetAllPlcFileList fills it, the caller gets an empty, non-null array with false.
				fileInfos = fileInfoList.ToArray();

				try
				{
					//エラーコード初期化
					this.lastError = CDZClientlib.Success;
					//マウスカーソルをwaitにする。
					Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;

					//ユニット内に居るかチェック
					if (!this.dz.WhoAreYou())
					{
						throw new DzException(DzException.CAUSE_TYPE.NOT_CONNECT);
					}

					//エラーを初期化
					this.lastError = CDZClientlib.Success;
					//ファイル情報リストを作成
					if (!this.dz.GetAllPlcFileList((int)CDZClientlib.extendRom, ref fileInfos, ref Allcount))
					{
						throw new DzException(DzException.CAUSE_TYPE.DIRECTORY_NOT_READ);
					}

					//正常終了
					retCode = true;

				}
				catch (DzException ex)
				{
					// The handlers only decide the error text: they refresh lastError from the
					// library, and the text is then shown or thrown below.
					switch (ex.Cause)
					{
						case DzException.CAUSE_TYPE.NOT_CONNECT:
							this.dz.GetLastError(ref this.lastError);
							if (CDZClientlib.Success != this.lastError)
							{
								this.dz.GetErrorMessage(this.lastError, ref errorMsg);
							}
							break;
						case DzException.CAUSE_TYPE.DIRECTORY_NOT_READ:
							//エラーコードを取得
							this.dz.GetLastError(ref this.lastError);

							// An errorFilter of 1 makes an unreadable directory silent: errorMsg
							// stays empty, so nothing is shown or thrown and false is returned.
							if (1 != errorFilter)
							{
								//接続しているかチェック
								if (!this.dz.WhoAreYou())
								{
									this.dz.GetLastError(ref this.lastError);
									if (CDZClientlib.Success != this.lastError)
									{
										this.dz.GetErrorMessage(this.lastError, ref errorMsg);
									}
								}
								// 対象が見つからない
								else if (0x41FE == (this.lastError & 0x80FFFF) || 0x41C5 == (this.lastError & 0x80FFFF) || 0x41C7 == (this.lastError & 0x80FFFF))
								{
									// The mask 0x80FFFF keeps bit 23 and the low 16 bits. For
									// example, 0x123441FE & 0x80FFFF = 0x41FE, which gets the
									// folder-not-found message, as do 0x41C5 and 0x41C7.
									string dstPath = UnitClientMessage.GetDestinationPathString(this.loggerUnitInfo, dirName);
									errorMsg = string.Format(Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT,
										dstPath);
								}
								else
								{
									this.dz.GetErrorMessage(this.lastError, ref errorMsg);
								}
							}
							break;
						default:
							break;
					}
					// errorMsg stays empty when the NOT_CONNECT code read back is Success, when
					// errorFilter is 1, or for an unexpected cause. The failure is then silent
					// apart from the false result.
					if (string.Empty != errorMsg)
					{
						//エラーフィルタ指定が-1なら
						if (-1 == errorFilter)
						{
							//例外ハンドラーにそのまま引き渡し
							throw new Exception(errorMsg);
						}
						else
						{
							//エラーメッセージを表示
							MessageUtil.ShowInformationMessage(Program.ThisApplication, errorMsg);
						}
					}
				}
				finally
				{
					//マウスカーソルを標準に戻す。
					Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;
				}

			}
			else
			{
				// The card type is neither SD nor ATA, so nothing is listed and retCode is still
				// false.
				fileInfos = null;
			}

			return retCode;
		}

		#endregion

		#region 指定したフルパス(ファイル名を含む)のファイルを受信
		/// <summary>
		/// 指定したフルパス(ファイル名を含む)のファイルを受信します。
		/// </summary>
		/// <param name="dstFileName">保存先のフルパス</param>
		/// <param name="srcFileName">指定するフルパス</param>
		public override void GetFile(string dstFileName, string srcFileName)
		{
			bool	dzResult;
			byte[]	binaryData	= null;
			int		nTransCount	= 0;
			string	errorMsg	= string.Empty;
			int iRdSize			= 0;
			string sPassword	= "";

			//SDカードの場合
			if (this.installableMemoryCardType == AbstractDZClientManager.MemoryCardType.SD)
			{
				// SD transfers run entirely in the base class, and the ATA path below uses the dz
				// file API directly.
				base.GetFile(dstFileName, srcFileName);
			}
			else if (this.installableMemoryCardType == AbstractDZClientManager.MemoryCardType.ATA)
			{
				// The library takes the path without the ATA prefix and without leading slashes;
				// for example, a stripped path "/LOG/A.CSV" becomes "LOG/A.CSV".
				string sPath = UnitClientMessage.GetPathWithoutATA(srcFileName).TrimStart(new char[] { '/' });
				try
				{
					//エラーコード初期化
					this.lastError = CDZClientlib.Success;
					//マウスカーソルをwaitにする。
					Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;

					// ユニットにつながっているかチェック
					dzResult = NeoWhoAreYou(false);
					// NeoWhoAreYou(false) clears lastError and shows nothing itself. The error
					// dialog for this case comes from the NOT_CONNECT handler below.
					if (!dzResult)
					{
						throw new DzException(DzException.CAUSE_TYPE.NOT_CONNECT);
					}

					// ドライブの初期化を行う
					dzResult = dz.SetDriveData(CDZClientlib.extendRom);

					if (!dzResult)
					{
						throw new DzException(DzException.CAUSE_TYPE.DRIVE_NOT_READY);
					}
					
					//パスワードなしでファイルを開く
					dzResult = dz.Open(ref iRdSize, CDZClientlib.modeRead, sPath, CDZClientlib.sysFilePcGroupGen, sPassword, CDZClientlib.filePcGroupPc);
					if (!dzResult)
					{
						throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_OPEN);
					}

					//進行状況取得ループ
					int nProgress = 0;
					// While the library transfers the file, this loop polls progress on a 0 to 100
					// scale and passes it to GetFileProgressChangedFunc. DoEvents lets the UI
					// repaint and lets a cancel request set CancelFlag. The loop exits only once
					// progress reaches 100 or an exception is thrown.
					do
					{
						dzResult = this.dz.GetProgress(ref nProgress);
						if (!dzResult)
						{
							throw new DzException(DzException.CAUSE_TYPE.FILE_PROCESS_ERROR);
						}

						//進捗ｲﾍﾞﾝﾄﾊﾝﾄﾞﾗを実行
						GetFileProgressChangedFunc(nProgress, 100);

						// 強制的に描画処理を実行する
						Application.DoEvents();

						// 中断指示があるかどうか
						if (CancelFlag == true)
						{
							throw new DzException(DzException.CAUSE_TYPE.ABORT);
						}
					}while (100 > nProgress);

					// The size is read again after the transfer ends, and it overwrites the value
					// that Open wrote into iRdSize.
					dzResult = dz.GetSize(ref iRdSize);
					if (!dzResult)
					{
						throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_READ);
					}

					// A size of zero or less counts as a broken file. The handle is closed,
					// failure is reported, and a plain Exception rather than a DzException is
					// thrown, so it passes the handlers below and reaches the caller after the
					// cursor is reset.
					if (0 >= iRdSize)
					{
						errorMsg = string.Format(Resources.VIEWER_MSG_FILE_IS_BROKEN, sPath);
						dz.Close();
						GetFileCompletedFunc(true, false, null, 0, binaryData);
						throw new Exception(errorMsg);
					}
					
					binaryData = new byte[iRdSize];
					dzResult = dz.Read(ref binaryData, iRdSize, ref nTransCount);
					if (!dzResult)
					{
						throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_READ);
					}

					// 強制的に描画処理を実行する
					Application.DoEvents();

					// 中断指示があるかどうか
					if (CancelFlag == true)
					{
						// A cancel that arrives during the read is still honoured, and the ABORT
						// handler closes the open handle.
						throw new DzException(DzException.CAUSE_TYPE.ABORT);
					}

					dzResult = dz.Close();
					if (!dzResult)
					{
						throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_CLOSE);
					}
					
					// 読み込んだデータを書き出し
					if (!string.IsNullOrEmpty(dstFileName))
					{
						System.IO.FileStream fs = null;
						try
						{
							// FileMode.Create replaces any existing file of that name, and
							// FileShare.None keeps other handles out until it is closed.
							fs = new System.IO.FileStream(dstFileName,
														  System.IO.FileMode.Create,
														  System.IO.FileAccess.Write,
														  System.IO.FileShare.None);
						}
						catch (Exception ex)
						{
							throw ex;
						}

						try
						{
							// A failure in Write or Close deletes the partial file and ends the transfer as failed.
							fs.Write(binaryData, 0, iRdSize);
						}
						catch
						{
							try
							{
								fs.Close();
							}
							catch { }
							try
							{
								System.IO.File.Delete(dstFileName);
							}
							catch { }
							GetFileCompletedFunc(true, false, null, 0, binaryData);
							// A bare throw rethrows the original exception unchanged, after the
							// partial file is removed and the failure is reported.
							throw;
						}
						try
						{
							fs.Close();
						}
						catch
						{
							// 保存途中で失敗した場合はファイルを削除する
							try
							{
								System.IO.File.Delete(dstFileName);
							}
							catch { }
							GetFileCompletedFunc(true, false, null, 0, binaryData);
							throw;
						}
					}
					//受信完了を通知
					GetFileCompletedFunc(false, false, null, 0, binaryData);
				}
				catch (DzException ex)
				{
					// FILE_NOT_READ and ABORT happen after Open, so their handlers also close the
					// file. NOT_CONNECT, DRIVE_NOT_READY and FILE_NOT_OPEN are thrown before Open
					// succeeds.
					switch (ex.Cause)
					{
						case DzException.CAUSE_TYPE.NOT_CONNECT:
						case DzException.CAUSE_TYPE.DRIVE_NOT_READY:
						case DzException.CAUSE_TYPE.FILE_NOT_OPEN:
						case DzException.CAUSE_TYPE.FILE_NOT_CLOSE:
							ShowNaviErrorMessage(null);
							GetFileCompletedFunc(true, false, null, 0, binaryData);
							break;
						case DzException.CAUSE_TYPE.FILE_NOT_READ:
							ShowNaviErrorMessage(null);
							GetFileCompletedFunc(true, false, null, 0, binaryData);
							dz.Close();
							break;
						case DzException.CAUSE_TYPE.ABORT:
							// CancelFlag is cleared so the next transfer does not start already
							// cancelled.
							this.CancelFlag = false;
							GetFileCompletedFunc(false, true, null, 0, binaryData);
							dz.Close();
							break;
						case DzException.CAUSE_TYPE.FILE_PROCESS_ERROR:
							// bNotDispErrorFlag suppresses this one report and is then cleared. In
							// that case no message is shown and no completion callback is made
							// here.
							if (bNotDispErrorFlag)
							{
								bNotDispErrorFlag = false;
							}
							else
							{
								dz.GetLastError(ref lastError);
								if (!dz.WhoAreYou())
								{
									errorMsg = GetErrorMessage();
								}
								else if (0x17 == (lastError & 0x80FFFF))
								{
									// After masking with 0x80FFFF, code 0x17 is reported as a
									// broken file and 0x413A with the library's own text. Any
									// other code while the unit still answers is reported as file
									// not found for srcFileName.
									errorMsg = string.Format(Resources.VIEWER_MSG_FILE_IS_BROKEN, sPath);
								}
								else if (0x413A == (lastError & 0x80FFFF))
								{
									dz.GetErrorMessage(lastError, ref errorMsg);
								}
								//対象が見つからない
								else
								{
									errorMsg = string.Format(Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT,
													  UnitClientMessage.GetDestinationPathString( this.loggerUnitInfo, srcFileName )
													  );
								}
								MessageUtil.ShowInformationMessage(Program.ThisApplication, errorMsg);
								GetFileCompletedFunc(true, false, null, 0, binaryData);
							}
							break;

						default:
							GetFileCompletedFunc(true, false, null, 0, binaryData);
							break;
					}
				}
				finally
				{
					//マウスカーソルを標準に戻す。
					Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
		}
		#endregion

		#region WhoAreYouを表示せず行いエラーを取得
		/// <summary>
		/// WhoAreYouを表示せず行う。失敗した場合はエラーを取得する
		/// </summary>
		/// <param name="verbose">エラーを画面に表示するかどうか</param>
		/// <returns>処理結果（成功：true　失敗：false）</returns>
		public bool NeoWhoAreYou(bool verbose)
		{
			bool retCode = false;
			//エラーコードを初期化
			lastError = CDZClientlib.Success;

			//ユニット内に居るかチェック
			retCode = dz.WhoAreYou();
			// verbose only decides whether the failure is shown. The error code stays with the
			// library, where GetErrorMessage reads it.
			if (!retCode)
			{
				if (verbose)
				{
					ShowNaviErrorMessage(null);
				}
			}
			return retCode;
		}
		#endregion

		#region エラーメッセージを表示
		/// <summary>
		/// エラーメッセージを表示する。
		/// </summary>
		/// <param name="owner">親ウィンドウ</param>
		/// <returns></returns>
		public bool ShowNaviErrorMessage(Control owner)
		{
			string errorMsg = "";
			// retCode is never changed, so this method returns true whether or not a message was
			// shown.
			bool retCode = true;

			//先頭にもってくる。モーダルになっている場合は親を動かす。
			Program.ThisApplication.Select();

			if (owner == null)
			{
				// With no owner given, the message box belongs to the main application window.
				owner = Program.ThisApplication;
			}

			//エラーメッセージを取得・表示
			errorMsg = GetErrorMessage();

			// Nothing is shown when the library reports Success or gives no text for the code.
			if (!string.IsNullOrEmpty(errorMsg))
			{
				MessageUtil.ShowInformationMessage(owner, errorMsg);
			}

			return retCode;
		}

		/// <summary>
		/// エラーメッセージを取得する
		/// </summary>
		/// <returns>取得したエラーメッセージ</returns>
		public string GetErrorMessage()
		{
			string errorMsg = "";
			uint errorCode = 0;
			bool retCode = false;

			// The code is read into a local variable, and lastError is left unchanged.
			retCode = dz.GetLastError(ref errorCode);
			// If the code cannot be read, the failure is only logged through ExceptionCatcher, and
			// the method carries on with whatever errorCode holds.
			if (!retCode)
			{
				// 取得に失敗した場合のエラーは送出しても仕方がないのでログ送出のみ行う
				Exception ex = new Exception("UnKnown ErrorCode : 0x" + Convert.ToString(errorCode, 16));
				ExceptionCatcher handrer = new ExceptionCatcher();
				handrer.DoException(ex);
			}
			// For example, code 0x41FE with no text would be logged as "UnKnown ErrorCode :
			// 0x41fe"; Convert.ToString with base 16 gives lowercase digits. On Success the method
			// returns an empty message.
			if (CDZClientlib.Success != errorCode)
			{
				retCode = dz.GetErrorMessage(errorCode, ref errorMsg);
				if (!retCode || string.IsNullOrEmpty(errorMsg))
				{
					// 取得に失敗した場合のエラーは送出しても仕方がないのでログ送出のみ行う
					Exception ex = new Exception("UnKnown ErrorCode : 0x" + Convert.ToString(errorCode, 16));
					ExceptionCatcher handrer = new ExceptionCatcher();
					handrer.DoException(ex);
				}
			}
			return errorMsg;
		}
		#endregion

		#region 接続情報訂正
		/// <summary>
		/// 接続情報訂正
		/// </summary>
		/// <param name="loggerUnitInfo">ロガーユニット情報オブジェクトの参照</param>
		protected override void correctUnitInfo(ref LoggerUnitInfo loggerUnitInfo)
		{
			// SelectObject is forced to QCPU so the saved connection always names this client's
			// target.
			if (loggerUnitInfo.SelectObject != Define.LOGGING_OBJECT.QCPU)
			{
				loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.QCPU;
			}
			// lUnitType decides the connection type: 19 to 23 and 45 map to QCPU_DIRECT, 44 to
			// QCPU_IP_ADDRESS, and any other value to QCPU_OTHER_STATION. Every case except 44
			// clears IPAddress and HostName.
			switch (loggerUnitInfo.DzConnectData.lUnitType)
			{
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
					loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.QCPU_DIRECT;
					loggerUnitInfo.IPAddress = null;
					loggerUnitInfo.HostName = string.Empty;
					break;
				case 44:
					loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS;
					System.Net.IPAddress ipAddress;
					// szHostAddress goes into IPAddress when it parses as an IP address literal,
					// and into HostName otherwise. The field that is not assigned keeps its
					// previous value.
					if (!string.IsNullOrEmpty(loggerUnitInfo.DzConnectData.szHostAddress) &&
						System.Net.IPAddress.TryParse(loggerUnitInfo.DzConnectData.szHostAddress, out ipAddress))
					{
						loggerUnitInfo.IPAddress = ipAddress;
					}
					else
					{
						loggerUnitInfo.HostName = loggerUnitInfo.DzConnectData.szHostAddress;
					}
					break;
				case 45:
					loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.QCPU_DIRECT;
					loggerUnitInfo.IPAddress = null;
					loggerUnitInfo.HostName = string.Empty;
					break;
				default:
					loggerUnitInfo.ConnectionType = UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION;
					loggerUnitInfo.IPAddress = null;
					loggerUnitInfo.HostName = string.Empty;
					break;
			}
		}
		#endregion

		#region DZクライアント接続メソッド
		/// <summary>
		/// DZクライアントを使用してユニットに接続を行う
		/// </summary>
		/// <returns>true:接続成功、false:接続失敗</returns>
		public override bool Connect()
		{
			bool	retCode			= base.Connect();
			bool	isNZCPU			= false;

			// If the base connect fails, the card type is left unchanged. Otherwise IsQnUDVCPU
			// picks SD or ATA, the project is rebuilt, and installableMemoryCardType is set only
			// when the rebuild succeeds.
			if (retCode)
			{
				isNZCPU = dz.IsQnUDVCPU();
				if (isNZCPU)
				{
					retCode = ReCreateProject(AbstractDZClientManager.MemoryCardType.SD);
					if(retCode)
					{
						installableMemoryCardType = AbstractDZClientManager.MemoryCardType.SD;
					}
				}
				else
				{
					retCode = ReCreateProject(AbstractDZClientManager.MemoryCardType.ATA);
					if(retCode)
					{
						installableMemoryCardType = AbstractDZClientManager.MemoryCardType.ATA;
					}
				}
			}
			return retCode;
		}
		#endregion

		#region ユニット接続設定画面呼び出しメソッド
		/// <summary>
		/// ユニット接続設定画面を呼び出す
		/// </summary>
		/// <returns>true:OK、false:キャンセルボタン押下など</returns>
		public override bool OpenConnectDlg()
		{
			bool	retCode		= base.OpenConnectDlg();
			bool	isNZCPU		= false;
			
			// This uses the same card selection as Connect and runs only when the connection
			// dialog returns true.
			if (retCode)
			{
				isNZCPU = dz.IsQnUDVCPU();
				if (isNZCPU)
				{
					retCode = ReCreateProject(AbstractDZClientManager.MemoryCardType.SD);
					if(retCode)
					{
						installableMemoryCardType = AbstractDZClientManager.MemoryCardType.SD;
					}
				}
				else
				{
					retCode = ReCreateProject(AbstractDZClientManager.MemoryCardType.ATA);
					if(retCode)
					{
						installableMemoryCardType = AbstractDZClientManager.MemoryCardType.ATA;
					}
				}
			}
			return retCode;
		}
		#endregion

		#region メモリーカードタイプ取得関数
		/// <summary>
		/// メモリーカードタイプを取得する。
		/// </summary>
		/// <param name="memoryCardType">メモリーカードタイプの引数の参照アドレス</param>
		/// <returns>true:成功、false:失敗</returns>
		public override bool GetInstallableMemoryCardType(out AbstractDZClientManager.MemoryCardType memoryCardType)
		{
			bool retCode = false;

			//ユニット接続確認
			if (NeoWhoAreYou(false))
			{
				//ユニットタイプをチェックしてメモリーカードタイプを取得
				if (dz.IsQnUDVCPU())
				{
					memoryCardType = AbstractDZClientManager.MemoryCardType.SD;
				}
				else
				{
					memoryCardType = AbstractDZClientManager.MemoryCardType.ATA;
				}
				retCode = true;
			}
			else
			{
				memoryCardType = AbstractDZClientManager.MemoryCardType.UnKnown;
				retCode = false;
			}
			return retCode;
		}
		#endregion

		#region DZプロジェクト関数
		/// <summary>
		/// DZプロジェクトを作成する
		/// </summary>
		/// <returns>true:成功、false:失敗</returns>
		private bool ReCreateProject(AbstractDZClientManager.MemoryCardType memoryCardType)
		{
			bool retCode;
			string remotePasswordString = string.Empty;
			
			// The remote password is read before the rebuild and set again afterwards when it is
			// not blank, so the rebuilt project carries it. If the password cannot be read, no
			// rebuild happens.
			retCode = dz.GetRemotePassword(ref remotePasswordString);
			if (!retCode)
			{
				ShowNaviErrorMessage(null);
				return retCode;
			}
			
			dz.ReCreateQCPUProject(memoryCardType);
			if(remotePasswordString.Trim() != string.Empty)
			{
				dz.SetRemotePassword(remotePasswordString);
				if (!retCode)
				{
					ShowNaviErrorMessage(null);
					return retCode;
				}
			}
			
			return retCode;
		}
		#endregion
	}
}
