/*
 * Wraps the shared DZClientManager2 instance for RCPU logger units. It edits and applies
 * connection settings, lists and downloads files from a memory-card drive, and runs real-time
 * monitor sessions. A connection first records the configured IO number in the static
 * beforeIONumber. ChangeConnectSettingIONumber then bridges to the no-system IO number and, for
 * multi-CPU setups, reads work device 104 to reach the requested A/B or control/standby system,
 * storing the detected system in afterIONumber. File reads run CheckPLCType, SetDriveData, then a
 * DataLogging open/read/progress/get/close sequence, and report through GetFileCompletedFunc.
 * Real-time monitoring converts RealTimeMonitorSettingInfo into ESAdapter structures, registers
 * them, polls results on a BackgroundWorker under lock(dz2), and closes the session when it stops
 * or fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net;

using RtemStruct=GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter.ESAdapterStruct;
using GalleRex.Elvivia.SW1DNN_LLUTL.ESAdapter;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib;
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct;
using GalleRex.HsDataLoggerUnit;
using SystemException = System.SystemException;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common ;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit ;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data ;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
  /// <summary>
  /// DZ2をラップするRCPU用のクライアントクラスです。
  /// </summary>
  public class RCPUClient: LCPUClient
  {
     //Error判定で使用するErrorCode(RCPUID_READER_NO_SUPPORT_FUNCTION)
    private const int NO_SUPPORT_FUNCTION_ERRORCODE = 25174102;

    //エラーコード判定用マスク値
    private const uint NAVI_ERROR_MASK = 0x0080FFFF;
    //フォルダが存在しない場合のエラーコード
    private const uint NAVI_ERROR_DIR_DATA = 0x41FE;
    /// <summary>
    /// NO_DATA and END_VALUE join DIR_DATA as the codes GetFileList reports as a missing folder.
    /// Each is compared with lastError &amp; NAVI_ERROR_MASK, so high bits outside the mask are
    /// ignored: 0x1F0041FE masked gives 0x41FE and matches DIR_DATA. Bit 23 is kept by the mask, so
    /// 0x008041FE stays 0x008041FE and matches none of these codes.
    /// </summary>
    private const uint NAVI_ERROR_NO_DATA = 0x41C5;
    private const uint NAVI_ERROR_END_VALUE = 0x41C7;
    //ファイル読み込み時のエラーコード
    private const uint NAVI_ERROR_NO_SPACE = 0x17;
    /// <summary>
    /// GetFile's FILE_PROCESS_ERROR branch compares the masked code with these values. A match on
    /// NO_SPACE gives the broken-file message. A match on INVALID_CHECKSUM, CONNECT_OVER or
    /// TCP_DATA_END_RECEIVE gives the library's own message text. Any other code gives the
    /// file-not-found message.
    /// </summary>
    private const uint NAVI_ERROR_INVALID_CHECKSUM = 0x413A;
    private const uint NAVI_ERROR_CONNECT_OVER = 0x431D;
    private const uint NAVI_ERROR_TCP_DATA_END_RECEIVE = 0x430D;

    //接続先ユニットタイプ
    private const int UNIT_TYPE_RCPU_ETHERNET = 0x1002;
    /// <summary>
    /// correctUnitInfo switches on DzConnectData.lUnitType against these three values. Ethernet
    /// becomes RCPU_IP_ADDRESS, USB and serial both become RCPU_DIRECT, and any other value becomes
    /// Unknown.
    /// </summary>
    private const int UNIT_TYPE_RCPU_USB = 0x1003;
    private const int UNIT_TYPE_RCPU_SERIAL = 0x1004;

    //接続先IO番号
    private const int IO_NUMBER_CONTROL_SYSTEM = 0x3D0;
    /// <summary>
    /// ChangeConnectSettingIONumber switches on these values when the multi-CPU setting is 1, and
    /// sends each one to its own SettingIONumberFor... routine. An IO number that is not listed
    /// here is handled like IO_NUMBER_NOT_USE_MULTI_CPU.
    /// </summary>
    private const int IO_NUMBER_STANDBY_SYSTEM = 0x3D1;
    private const int IO_NUMBER_A_SYSTEM = 0x3D2;
    private const int IO_NUMBER_B_SYSTEM = 0x3D3;
    /// <summary>
    /// 0x3FF is 1023, the same initial IONumber used in OpenConnectDlg and GetConnectionData.
    /// ChangeConnectSettingIONumber and SetPathDirect write it before anything else, so later path
    /// changes start from the no-system setting.
    /// </summary>
    private const int IO_NUMBER_NOT_USE_MULTI_CPU = 0x3FF;

    //デバイスNo104番の状態フラグ
    private const int WORK_DEVICE_SEPARATE_MODE = 0x01;
    /// <summary>
    /// These bits are tested in wDirectStateFlg of work device 104. For example, 0x0B is
    /// SEPARATE|A|CONTROL and gives SEPARATE_A_CONTROL, and 0x14 is B|STANDBY and gives
    /// BACKUP_B_STANDBY. The A bit is tested before B, and CONTROL before STANDBY, so 0x1E
    /// (A|B|CONTROL|STANDBY) resolves to BACKUP_A_CONTROL.
    /// </summary>
    private const int WORK_DEVICE_A_SYSTEM = 0x02;
    private const int WORK_DEVICE_B_SYSTEM = 0x04;
    private const int WORK_DEVICE_CONTROL_SYSTEM = 0x08;
    private const int WORK_DEVICE_STANDBY_SYSTEM = 0x10;

    /// <summary>
    /// realTimeMonitorWorker_DoWork asks for one result per RealTimeMonRun call. With the interval
    /// of 0, Thread.Sleep(0) only gives up the rest of the time slice between polls.
    /// </summary>
    private static readonly ushort REALTIME_MONITOR_REQUEST_COUNT_RCPU = 1;
    private static readonly int    REALTIME_MONITOR_INTERVAL_MILI_SEC_RCPU = 0;

    /// <summary>
    /// GetProgramFileNameWithExtension appends this suffix without checking the existing name, so
    /// "MAIN" becomes "MAIN.PRG" and "MAIN.PRG" becomes "MAIN.PRG.PRG".
    /// </summary>
    private static readonly string REALTIME_MONITOR_PROGRAM_FILENAME_EXTENSION_RCPU = ".PRG"; //プログラム名の付くべき拡張子

      /// <summary>
      /// 変更前のIO情報
      /// </summary>
    private static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber beforeIONumber = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber.PATH_DIRECT;

      /// <summary>
      /// 変更後のIO情報
      /// </summary>
    private static CommunicationEnum.SelectCPUIONumber afterIONumber  = CommunicationEnum.SelectCPUIONumber.NOTHING;

    /// <summary>
    /// 変更前のIO情報
    /// </summary>
    public static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber BeforeIONumber
    {
      // The backing field is static, so every RCPUClient instance shares it. SetBeforeIONumber and
      // SetPathDirect write it. RollBackConnectSetting, IsChangedSelectCPUIONumber, and the
      // DzConnectData built in OpenConnectDlg and GetConnectionData read it.
      get
      {
        return beforeIONumber;
      }
      set
      {
        beforeIONumber = value;
      }
    }

    /// <summary>
    /// 変更後のIO情報
    /// </summary>
    public static CommunicationEnum.SelectCPUIONumber AfterIONumber
    {
      // Also static and shared. ChangeConnectSettingIONumber sets it to the system detected from
      // work device 104 on a multi-CPU connection, or to NOTHING on a plain CPU.
      // IsChangedSelectCPUIONumber compares it with a fresh probe.
      get
      {
        return afterIONumber;
      }
      set
      {
        afterIONumber = value;
      }
    }

    /// <summary>
    /// ドライブ番号
    /// </summary>
    public int DriveNo { get; set; }    

    /// <summary>
    /// DZClientManager2（Dll）と連携するためのハンドシェーク要素
    /// </summary>
    protected DZClientManager2 dz2 = DZClientManager2.getInstance();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="mainFrame">メインフォームハンドル</param>
    /// <param name="loggerUnitInfo">対象のユニット情報 </param>
    public RCPUClient(MainFrame mainFrame, LoggerUnitInfo loggerUnitInfo):
      base( mainFrame, loggerUnitInfo)
    {
      // getInstance may yield null, so every public entry that opens a connection checks dz2
      // first. When an instance exists, it is told which logging object this unit targets before
      // any connection call is made.
      if ( dz2 != null )
      {
        dz2.selectObject( loggerUnitInfo.SelectObject );
      }
      // RCPU units are fixed to SD cards, and DriveNo 2 is the drive that GetFileList and GetFile
      // pass to SetDriveData. IsInstalledSDMemoryCard uses its own constant 2 and does not read
      // DriveNo.
      this.installableMemoryCardType = AbstractDZClientManager.MemoryCardType.SD;

      DriveNo = 2;
    }

    /// <summary>
    /// 「接続設定」ダイアログを表示するメソッドです。
    /// </summary>
    /// <returns>表示された場合は true を返す。表示されなかった場合は false を返す。</returns>
    public override bool OpenConnectDlg()
    {
      // Without a DZ2 instance, the dialog is never shown and the caller gets false after the
      // not-supported message.
      if ( dz2 == null )
      {
        // 未対応環境で使用
        MessageUtil.ShowInformationMessage( mainFrame,
          Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_CONNECTING_RCPU);
        return false;
      }

      bool bRet = false;
      string connectString = string.Empty;
      int unitType = 0;
      int protcolType = 0;
      string hostAddress = string.Empty;
      // 1023 equals IO_NUMBER_NOT_USE_MULTI_CPU. If GetCnctInfo fails, this value and the other
      // zero defaults are what the dialog opens with.
      int IONumber = 1023;  // 初期値：制御システム、待機システム選択なし
      int timeout = 0;
      ushort retryConut = 0;
      int multiSetting = 0;
      int portNumber = 0;
      int baudRate = 0;

      try
      {
        // 接続設定情報を取得
        if (dz2.GetCnctInfo(
          // 接続パス情報
          ref unitType, ref protcolType, ref hostAddress, ref IONumber,
          ref timeout, ref retryConut, ref multiSetting, ref portNumber, ref baudRate)
          != CDZClientlib.Success)
        {
          bRet = false;
        }
        else
        {
          bRet = true;
        }

        // A failed read only shows the error. The dialog still opens so the user can enter
        // settings from scratch.
        if (false == bRet)
        {
          this.lastError = dz2.GetNaviErrorCode();
          ShowNaviErrorMessage2( lastError );
        }

        // 接続設定ダイアログを作成
        using (
          RCPUConnectionSettingForm form = new RCPUConnectionSettingForm(
          unitType, protcolType, hostAddress, IONumber, timeout, retryConut, multiSetting))
        {
          // 画面中央に表示
          form.StartPosition = FormStartPosition.CenterParent;
          // ShowDialog blocks until the form closes. Only DialogResult.OK continues, and any other
          // result returns false without touching DZ2 or the registry.
          form.ShowDialog(mainFrame);

          // OKボタン以外は処理キャンセル
          if (form.DialogResult != System.Windows.Forms.DialogResult.OK)
          {
            return false;
          }

          // The wait cursor is reset in the inner finally, including the early return when the IO
          // change fails.
          Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;
          try
          {
            // Port number and baud rate are not edited by this form. They keep the values
            // GetCnctInfo returned and are passed on unchanged to SetCnctInfo and the registry.
            unitType = form.UnitType;
            protcolType = form.ProtcolType;
            hostAddress = form.HostAddress;
            IONumber = form.IONumber;
            timeout = form.Timeout;
            retryConut = form.RetryCount;
            multiSetting = form.MultiSetting;

            // 接続設定ダイアログで設定された情報を元に、接続設定を行う。
            dz2.SetCnctInfo(unitType, protcolType, hostAddress, IONumber,
                    timeout, retryConut, multiSetting, portNumber, baudRate);

                // 接続対象情報をステータスバー用に取得する。
            uint iRet = dz2.GetStatusBarCnctString( ref connectString);
            // A failure to get the status-bar string only shows a message. DzConnectString is
            // still set, possibly to the empty string it started as.
            if (CDZClientlib.Success != iRet)
            {
              ShowNaviErrorMessage2( iRet );
            }
            loggerUnitInfo.DzConnectString = connectString;                                 

            // SetBeforeIONumber must run after SetCnctInfo and before
            // ChangeConnectSettingIONumber. It captures the IO number the user chose, which
            // ChangeConnectSettingIONumber then overwrites with the bridged or detected path.
            SetBeforeIONumber();
            // 接続設定IO設定を変更する
            bRet = this.ChangeConnectSettingIONumber(true);
            // When the IO change fails, ChangeConnectSettingIONumber has already shown its own
            // message. The method returns without saving to the registry.
            if (!bRet)
            {
              return false;
            }

            // CPUに接続確認します 
            if (dz2.CheckPLCType() == CDZClientlib.Success)
            {
              bRet = true;                        
            }
            else
            {
              bRet = false;
            }

            // 接続設定を保存
            RegistryAccessor.SetUnitType(form.UnitType, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetProtcolType(form.ProtcolType, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetHostAddress(form.HostAddress, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetTimeout(form.Timeout, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetRetryCount(form.RetryCount, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetIONumber(form.IONumber, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetMultiSetting(form.MultiSetting, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetPortNumber(portNumber, Common.Define.LOGGING_OBJECT.RCPU);
            RegistryAccessor.SetBaudRate(baudRate, Common.Define.LOGGING_OBJECT.RCPU);

          }
          finally
          {
            // Resetting the cursor here covers both the normal path and the return on a failed IO
            // change.
            Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;
          }
        }

        
      }
      catch (System.Exception cException)
      {
        // Any exception from the dialog, the DZ2 calls or the registry writes ends here. Its
        // message is shown when it has one, and the result is false.
        if (!string.IsNullOrEmpty(cException.Message))
        {
          MessageUtil.ShowInformationMessage(mainFrame, cException.Message);
        }

        return false;
      }

      // 初回設定範囲の確認
      if (false == bRet)
      {
        // A false bRet here means CheckPLCType failed. The navi error is shown and DzConnectData
        // is left unchanged.
        lastError = dz2.GetNaviErrorCode();

        ShowNaviErrorMessage2( lastError );
        return false;
      }
      // The settings are read again because ChangeConnectSettingIONumber may have rewritten the IO
      // number. The values read here feed the UDP check and DzConnectData.
      if (dz2.GetCnctInfo(
        // 接続パス情報
      ref unitType, ref protcolType, ref hostAddress, ref IONumber,
                 ref timeout, ref retryConut, ref multiSetting, ref portNumber, ref baudRate)
           != CDZClientlib.Success)
      {
        bRet = false;
      }
      else
      {
        bRet = true;
      }

      // 初回設定範囲の確認
      if (false == bRet)
      {
        // A failed re-read only shows the error. The method goes on with whatever values the
        // earlier calls left in the locals.
        lastError = dz2.GetNaviErrorCode();

        ShowNaviErrorMessage2( lastError );
      }

                //接続に失敗したとしても、設定情報を反映させる
          if (8 == protcolType && null != mainFrame)
          {
              // When the protocol type is 8, the VIEWER_MSG_UDP_WARNING resource text is shown
              // before the settings are stored.
              string message = string.Format( Properties.Resources.VIEWER_MSG_UDP_WARNING ) ;
              MessageUtil.ShowInformationMessage( mainFrame, message ) ;
          }
          // The stored IO number is beforeIONumber, the user's selection, not the bridged value
          // now in DZ2. A later Connect replays this value, so ChangeConnectSettingIONumber
          // switches systems again from the same starting choice.
          loggerUnitInfo.DzConnectData = GetCDZCnctData(unitType, protcolType, hostAddress, 
                                    (int)beforeIONumber, timeout, retryConut, multiSetting);
          // This syncs SelectObject, ConnectionType and the address fields with the data just
          // stored, and the method reports success.
          correctUnitInfo(ref loggerUnitInfo);
          return true;
        
    }

    /// <summary>
    /// 接続設定情報を作成します。
    /// </summary>
    /// <param name="unitType">ユニットタイプ</param>
    /// <param name="protcolType">通信形態</param>
    /// <param name="hostAddress">接続先情報</param>
    /// <param name="IONumber">IO番号</param>
    /// <param name="timeout">応答待ち時間</param>
    /// <param name="retryConut">リトライ回数</param>
    /// <param name="multiSetting">マルチCPU設定</param>
    /// <returns>接続設定情報</returns>
    private CDZCnctData GetCDZCnctData(int unitType, int protcolType, string hostAddress, 
        int IONumber, int timeout, int retryConut, int multiSetting)
    {
      // Port number and baud rate are not part of CDZCnctData here. Connect later passes 0 for
      // both.
      CDZCnctData cnctData = new CDZCnctData(){
        lProtocolType = protcolType,
        lTimeOut = timeout,
        lUnitType = unitType,
        szHostAddress = hostAddress,
        lIONumber = IONumber,
        lMultiSetting = multiSetting,
        lRetryCount = retryConut,
      };

      return cnctData;
    }

    /// <summary>
    /// CPUに接続します。
    /// </summary>
    /// <returns>接続成功=true / 接続失敗=false</returns>
    public override bool Connect()
    {
      // Same guard as OpenConnectDlg: without DZ2, there is a message and false.
      if ( dz2 == null )
      {
        // 未対応環境で使用
        MessageUtil.ShowInformationMessage( mainFrame,
          Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_CONNECTING_RCPU);
        return false;
      }

      bool bRet = false;
      // lastError is cleared so that the check below can tell whether a failure left a navi error
      // code.
      lastError = 0;
      
      // 接続
      if (dz2.SetCnctInfo(
      loggerUnitInfo.DzConnectData.lUnitType,
      loggerUnitInfo.DzConnectData.lProtocolType,
      loggerUnitInfo.DzConnectData.szHostAddress,
      loggerUnitInfo.DzConnectData.lIONumber,
      loggerUnitInfo.DzConnectData.lTimeOut,
      (ushort)loggerUnitInfo.DzConnectData.lRetryCount,
      loggerUnitInfo.DzConnectData.lMultiSetting, 0,0) != CDZClientlib.Success)
      {
        bRet = false;
      }
      else
      {
        bRet = true;
      }

      // The IO number is recorded and the path change is attempted even when SetCnctInfo failed. A
      // failure of ChangeConnectSettingIONumber returns first, with its own message.
      SetBeforeIONumber();
      // 接続設定IO設定を変更する
      bool bChange = this.ChangeConnectSettingIONumber(false);
      if (!bChange)
      {
        return false;
      }

      if (false == bRet)
      {
        this.lastError = dz2.GetNaviErrorCode();

        // A zero error code means nothing to show, so the method returns false silently.
        if ( lastError != 0 )
        {
          ShowNaviErrorMessage2(lastError);
        }
        return false;
      }

      //CPUに接続確認します 
      if (dz2.CheckPLCType() == CDZClientlib.Success)
      {
        bRet = true;                        
      }
      else
      {
        bRet = false;
      }
      if (false == bRet)
      {
        this.lastError = dz2.GetNaviErrorCode();

        if ( lastError != 0 )
        {
          ShowNaviErrorMessage2(lastError);
        }
        return false;
      }
      // A connection only counts when CheckPLCType succeeds. After that, the unit info fields are
      // aligned with DzConnectData.
      correctUnitInfo(ref loggerUnitInfo);
      return true;
    }

    /// <summary>
    /// ファイル一覧を取得します。
    /// </summary>
    /// <param name="dirName">ディレクトリ名</param>
    /// <param name="fileInfos">対象のファイル情報を返却する</param>
    /// <param name="errorFilter">指定したエラーはメッセージを抑止する場合に指定する。</param>
    /// <returns>true=取得成功 / false=取得失敗</returns>
    public override bool GetFileList(string dirName, out UnitFileInfo[] fileInfos, int errorFilter)
    {
      // The empty array gives GetAllFileListForLFN a non-null starting value for its ref
      // parameter.
      STFILELIST_LLUTIL[] cPcFileList = new STFILELIST_LLUTIL[0];
      string message = String.Empty;
      bool bRet = false;
      string filePath = String.Empty;

      try
      {
        // lastError is cleared so that a leftover code is not reported for this call.
        this.lastError = 0;

        Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;

        // CPU存在チェック有効化
        if (dz2.CheckPLCType() != CDZClientlib.Success)
        {
          // DzException causes pick the branch in the catch below. NOT_CONNECT, DIRECTORY_NOT_READ
          // and DRIVE_NOT_READY are the causes raised here.
          throw new DzException(DzException.CAUSE_TYPE.NOT_CONNECT);
        }

        // An empty or null dirName keeps filePath as String.Empty, which lists the drive root.
        // Otherwise the viewer path is converted by ReplaceDZPath with the directory flag set.
        bool dirSwtich = false;
        if (string.IsNullOrEmpty(dirName))
        {
          dirSwtich = false;
        }
        else
        {
          dirSwtich = true;
          filePath = ReplaceDZPath(dirName, dirSwtich);
        }

        //対象ドライブNO設定
        this.lastError = 0;

        // A DRIVE_NOT_READY cause has no case in the catch switch. message stays empty, so nothing
        // is shown and the method just returns false.
        if (dz2.SetDriveData((ushort)DriveNo) != CDZClientlib.Success)
        {
          throw new DzException(DzException.CAUSE_TYPE.DRIVE_NOT_READY);
        }

        // 取得件数の指定（MAX65535とする）
        int ilen = 65535;

        // ilen asks for at most 65535 entries and is passed by ref, so the library can change it.
        if (dz2.GetAllFileListForLFN(filePath, ref cPcFileList, ref ilen) != CDZClientlib.Success)
        {
          throw new DzException(DzException.CAUSE_TYPE.DIRECTORY_NOT_READ);
        }

        // ファイルリスト取得
        List<UnitFileInfo> fileInfoList = new List<UnitFileInfo>();
        // The raw attribute byte is mapped only when it equals one of the listed values. For
        // example, 0x21 (read-only plus archive) matches no case and the entry is dropped.
        foreach(STFILELIST_LLUTIL cPcFileRcpu in  cPcFileList)
        {
            UnitFileAttributes attribute;
            switch(cPcFileRcpu.cAttribute)
            {
            case 0x00:
                attribute = UnitFileAttributes.None;
                break;
            case 0x01:
                attribute = UnitFileAttributes.ReadOnlyFile;
                break;
            case 0x02:
                attribute = UnitFileAttributes.HiddenFile;
                break;
            case 0x04:
                attribute = UnitFileAttributes.SystemFile;
                break;
            case 0x10:
                attribute = UnitFileAttributes.DirectoryFile;
                break;
            case 0x20:
                attribute = UnitFileAttributes.ArchiveFile;
                break;
            case 0x30:
                attribute = UnitFileAttributes.DirectoryFile | UnitFileAttributes.ArchiveFile;
                break;
            // Unlisted attribute values skip the entry entirely, so it never appears in fileInfos.
            default:
                // 無視
                continue;
            }

            // 隠しファイル、システムファイル以外について
            // Windowsの表記(XXX.PRG)で余分な空白がないものにしてUnitFileInfoを生成。
            if((attribute & UnitFileAttributes.HiddenFile) != UnitFileAttributes.HiddenFile &&
                (attribute & UnitFileAttributes.SystemFile) != UnitFileAttributes.SystemFile)
            {
                // Hidden and system entries never reach this point. A name is built only for
                // visible files and directories.
                string filename = null;
                // An empty long name means the entry carries only the padded short name. That name
                // has to be rebuilt into the usual NAME.EXT form.
                if(cPcFileRcpu.szLongFileName.Length == 0)
                {
                    // 短いファイル名の場合
                    if((attribute & UnitFileAttributes.DirectoryFile) == UnitFileAttributes.DirectoryFile)
                    {
                        // "."で始まるディレクトリは対象外
                        char[] chars = cPcFileRcpu.szFileName.ToCharArray();
                        // Directory entries starting with '.' are skipped, which removes "." and
                        // "..".
                        if(chars[0] == '.')
                            continue;

                        // 末尾の空白と'.'は除去しておく。
                        char[] trimChrs = {' ', '.'};
                        // For example, "LOGS    .   " loses its trailing spaces and dots and
                        // becomes "LOGS".
                        filename = cPcFileRcpu.szFileName.TrimEnd(trimChrs);
                    }
                    else
                    {
                        // The short name is split at its last '.'. For example, "DATA    .CSV"
                        // splits into "DATA    " and ".CSV", which gives "DATA.CSV". "README  .
                        // " has an extension part of ".   ", which trims to "." and gives just
                        // "README".
                        int index = cPcFileRcpu.szFileName.LastIndexOf('.');
                        string filename1 = cPcFileRcpu.szFileName.Remove(index);
                        string filename2 = cPcFileRcpu.szFileName.Substring(index);

                        // 拡張子がない場合は"."を付けない
                        if(filename2.TrimEnd(new char[]{' '}) == ".")
                        {
                            filename = filename1.TrimEnd(new char[]{' '});
                        }
                        else
                        {
                            filename = filename1.TrimEnd(new char[]{' '}) + cPcFileRcpu.szFileName.Substring(index);
                        }

                    }
                }
                else
                {
                    // ロングファイル名の場合はそのまま使用
                    filename = cPcFileRcpu.szLongFileName;
                }


                // The entry's date and time are packed in the FAT bit layout. wLastDay holds the
                // year offset from 1980 in bits 9-15, the month in bits 5-8 and the day in bits
                // 0-4. wLastTime holds the hour in bits 11-15, the minute in bits 5-10 and the
                // seconds divided by two in bits 0-4. For example, wLastTime 0x6C2F decodes to
                // hour 13, minute 33 and second 15*2 = 30. A month or day field of 0 makes the
                // DateTime constructor throw ArgumentOutOfRangeException, and such an entry is
                // given DateTime.MinValue instead.
                DateTime lastEditTime;
                try
                {
                    lastEditTime = new DateTime(
                            (cPcFileRcpu.wLastDay >> 9) + 1980,
                            (cPcFileRcpu.wLastDay >> 5) & 0xf,
                            cPcFileRcpu.wLastDay & 0x1f,
                            cPcFileRcpu.wLastTime >> 11,
                            (cPcFileRcpu.wLastTime >> 5) & 0x3f,
                            (cPcFileRcpu.wLastTime & 0x1f) * 2);
                }
                catch (ArgumentOutOfRangeException)
                {
                    lastEditTime = DateTime.MinValue;
                }

                // lFileSize is passed through as reported, and lastEditTime may be
                // DateTime.MinValue when the packed date was invalid.
                UnitFileInfo fileInfo =
                    new UnitFileInfo(filename, cPcFileRcpu.lFileSize, lastEditTime, attribute);


                fileInfoList.Add(fileInfo);
            }
        }
        // The list holds only visible entries that matched an attribute value. It can be empty
        // when the directory has no such entries.
        fileInfos = fileInfoList.ToArray();
        bRet = true;
      }
      catch (DzException ex)
      {
        // Only NOT_CONNECT and DIRECTORY_NOT_READ build a message. Other causes fall through with
        // an empty message, so nothing is shown.
        switch (ex.Cause)
        {
          case DzException.CAUSE_TYPE.NOT_CONNECT:
            // The message text comes from the library for the current navi error code. A code of 0
            // leaves message empty, so nothing is shown.
            lastError = dz2.GetNaviErrorCode();
            if (lastError != 0)
            {
                dz2.GetErrorMessageFromErrCode(lastError, ref message);
            }
        	break;        	        	
          case DzException.CAUSE_TYPE.DIRECTORY_NOT_READ:
            // The navi error is read before errorFilter is checked, so lastError holds the code
            // even when the message is suppressed.
            lastError = dz2.GetNaviErrorCode();

            // ErrorFilterが指定したエラーの場合はメッセージの通知を行わない
            if (1 != errorFilter)
            {

              // CheckPLCType is repeated to tell a lost connection apart from a missing folder. If
              // the CPU no longer answers, the connection error is reported instead of the folder
              // error.
              if (dz2.CheckPLCType() != CDZClientlib.Success)
              {
                lastError = dz2.GetNaviErrorCode();
                if (lastError != 0)
                {
                    dz2.GetErrorMessageFromErrCode(lastError, ref message);
                }          
              }
              else
              {
                // フォルダが存在しない場合
                if ((lastError & NAVI_ERROR_MASK) == NAVI_ERROR_DIR_DATA ||
                   (lastError & NAVI_ERROR_MASK) == NAVI_ERROR_NO_DATA ||
                   (lastError & NAVI_ERROR_MASK) == NAVI_ERROR_END_VALUE)
                {
                  // The three masked codes are reported as a missing folder, using the destination
                  // path built from dirName. Any other code uses the library's text.
                  string filePath1 = UnitClientMessage.GetDestinationPathString(loggerUnitInfo, dirName);
                  message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FOLDER_NOT_FOUND_FMT, filePath1);
                }
                else
                {
                  dz2.GetErrorMessageFromErrCode(lastError, ref message); 
                }
              } 
            }
        	break;
        }

        // 通知する
        if (string.Empty != message)
        {
          // errorFilter -1 turns the message into a thrown System.Exception for the caller to
          // handle. Any other value shows the message box. A value of 1 has already left message
          // empty for DIRECTORY_NOT_READ.
          if (-1 == errorFilter)
          {            
            throw new System.Exception(message);
          }
          else
          {
            MessageUtil.ShowInformationMessage(Program.ThisApplication, message);
          }
        }
        // On any DzException, fileInfos is null. Callers must check the return value before using
        // the array.
        fileInfos = null;
        return false;
      }
      finally
      {
        // The cursor is reset whether the method succeeds, catches a DzException, or lets another
        // exception through.
        Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;
      }      
      return bRet;
    }
    
    /// <summary>
    /// ファイルを取得し、指定アドレスに保存する
    /// </summary>
    /// <param name="dstFileName">書き出す先のファイル名</param>
    /// <param name="srcFileName">読み込み元のファイル名</param>
    public override void GetFile(string dstFileName, string srcFileName)
    {
      //処理結果
      long iRes = 0;
      //byteデータ
      byte[] byFileData = null;
      //取得した進行度
      int iProgress = 0;

      string filePath = String.Empty;
      string message = String.Empty;

      try
      {
          // Call order matters: CheckPLCType, SetDriveData, DataLoggingOpen, DataLoggingRead,
          // progress polling, then size/data reads and DataLoggingClose. Each failure raises a
          // DzException whose cause decides the cleanup below.
          this.lastError = 0;

        Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;

        // CPU存在チェック有効化
        if (dz2.CheckPLCType() != CDZClientlib.Success)
        {
          // 接続がされていません
          throw new DzException(DzException.CAUSE_TYPE.NOT_CONNECT);
        }

        //対象ドライブNO設定
        if (dz2.SetDriveData((ushort) DriveNo) != CDZClientlib.Success)
        {
          throw new DzException(DzException.CAUSE_TYPE.DRIVE_NOT_READY);
        }

        //ファイル読み込み領域オープン
        if (dz2.DataLoggingOpen() != CDZClientlib.Success)
        {
          // From here on, the failure paths in the catch call DataLoggingClose, so the open read
          // area is released.
          throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_OPEN);
        }

        // false makes ReplaceDZPath treat the source as a file path rather than a directory.
        filePath = ReplaceDZPath(srcFileName, false);


        //指定ファイルを読み出す
        if (dz2.DataLoggingRead(filePath) != CDZClientlib.Success)
        {
          throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_READ);
        }


        //読み込み進行状況取得
        while(true)
        {
          // Progress is polled until it equals exactly 100. A value that never reaches 100 keeps
          // the loop running until the user cancels or the call fails.
          if (dz2.DataLoggingGetProgress(ref iProgress) != CDZClientlib.Success)
          {
            throw new DzException(DzException.CAUSE_TYPE.FILE_PROCESS_ERROR);
          }

          // Progress is reported as a value out of a total of 100 on each poll.
          GetFileProgressChangedFunc(iProgress, 100);
          //処理が完了したら抜ける
          if (iProgress == 100)
          {
        	break;
          }

          // DoEvents pumps the UI queue so that a cancel action can set CancelFlag while the loop
          // runs on the UI thread.
          Application.DoEvents();
                    //キャンセルが入ったら、抜ける
          if (this.CancelFlag)
          {
            // The flag is cleared before the exception so that the next transfer does not start
            // out cancelled.
            this.CancelFlag = false;
            throw new DzException(DzException.CAUSE_TYPE.ABORT);                
          }
        }

        //ファイルサイズ取得・読込領域にあるデータをbyteで取得し、
        //引数の[書き出し先]、[読み込み元]にてファイル作成
        if(string.IsNullOrEmpty( dstFileName ))
        {
          // With no destination name, the bytes come back in byFileData and go to
          // GetFileCompletedFunc. With a destination, GetFileSub writes the file and byFileData
          // stays null.
          iRes = GetFileSub(srcFileName, ref byFileData);
        }
        else
        {
          iRes = GetFileSub(dstFileName, srcFileName);
        }
        // GetFileSub has already closed the read area, shown its message and reported completion
        // before returning -1. The OTHER cause therefore does nothing more in the catch.
        if (iRes == -1)
        {
          throw new DzException(DzException.CAUSE_TYPE.OTHER);
        }

        //ファイル読み込み領域クローズ
        if (dz2.DataLoggingClose() != CDZClientlib.Success)
        {
          throw new DzException(DzException.CAUSE_TYPE.FILE_NOT_CLOSE);                                
        }

        //完了を通知する
        this.GetFileCompletedFunc(false, false, null, 0 , byFileData);
      }
      catch (DzException ex)
      {
        // In every error case the first flag of GetFileCompletedFunc is true. The ABORT case sets
        // the second flag instead.
        switch (ex.Cause)
        {
          case DzException.CAUSE_TYPE.NOT_CONNECT:
          case DzException.CAUSE_TYPE.DRIVE_NOT_READY:
          case DzException.CAUSE_TYPE.FILE_NOT_OPEN:
          case DzException.CAUSE_TYPE.FILE_NOT_CLOSE:

            // These four causes share one path: show the navi error when there is one, report
            // failure, and close the read area even if it was never opened.
            lastError = dz2.GetNaviErrorCode(); 

            if (lastError != 0)
            {
              ShowNaviErrorMessage2(lastError);
            }
            this.GetFileCompletedFunc(true, false, null, 0 , byFileData);

            dz2.DataLoggingClose();                                        

            break;
          case DzException.CAUSE_TYPE.FILE_NOT_READ:
            lastError = dz2.GetNaviErrorCode();

            if (lastError != 0)
            {
              ShowNaviErrorMessage2(lastError);
            }

            this.GetFileCompletedFunc(true, false, null, 0 , byFileData);

            dz2.DataLoggingClose();
            
            break;            
          case DzException.CAUSE_TYPE.ABORT:
            // A cancel shows no message and passes no data.
            this.GetFileCompletedFunc(false, true, null, 0, null);
            
            dz2.DataLoggingClose();
            break;
          // bNotDispErrorFlag suppresses the message once and is then reset. Completion and close
          // still run either way.
          case DzException.CAUSE_TYPE.FILE_PROCESS_ERROR:
            //エラー処理
            if (bNotDispErrorFlag)
            {
              //エラー表示抑止時はメッセージを表示せず、フラグを戻す。
              bNotDispErrorFlag = false;
            }
            else
            {
              lastError = dz2.GetNaviErrorCode();

              // As in GetFileList, CheckPLCType is repeated first, so a lost connection is
              // reported in place of a file-specific error.
              if (dz2.CheckPLCType() != CDZClientlib.Success)
              {
                lastError = dz2.GetNaviErrorCode();
                if (lastError != 0)
                {
                  dz2.GetErrorMessageFromErrCode(lastError, ref message);
                }
              }
              else

              // ファイルが壊れている
              if ((lastError & NAVI_ERROR_MASK) == NAVI_ERROR_NO_SPACE)
              {
                // The masked NO_SPACE code is shown as a broken file, naming the source path
                // without its SD prefix.
                message = string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, UnitClientMessage.GetPathWithoutSD(srcFileName));
              }
              else if ((lastError & NAVI_ERROR_MASK) == NAVI_ERROR_INVALID_CHECKSUM)
              {
                dz2.GetErrorMessageFromErrCode(lastError, ref message);
              }
              else if ((lastError & NAVI_ERROR_MASK) == NAVI_ERROR_CONNECT_OVER)
              {
                dz2.GetErrorMessageFromErrCode(lastError, ref message);
              }
              else if((lastError & NAVI_ERROR_MASK) == NAVI_ERROR_TCP_DATA_END_RECEIVE)
              {
                  dz2.GetErrorMessageFromErrCode(lastError, ref message);
              }
              else
              {
                 // Any other masked code is shown as file-not-found, with the destination-style
                 // path built from srcFileName.
                 string filePath2 = UnitClientMessage.GetDestinationPathString(loggerUnitInfo, srcFileName);

                 message = string.Format(Properties.Resources.VIEWER_MSG_UNIT_FILE_NOT_FOUND_FMT, filePath2);
              }

              MessageUtil.ShowInformationMessage(Program.ThisApplication, message);
            }

            this.GetFileCompletedFunc(true, false, null, 0 , null);                        

            dz2.DataLoggingClose();
            
            break;
          case DzException.CAUSE_TYPE.OTHER:
            // The OTHER cause comes only from GetFileSub returning -1, and it has already done its
            // own cleanup and notification.
            break;
        }

      }
      finally
      {
        Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;
      }
    }

    /// <summary>
    /// ファイルを取得し、指定したパスのファイルに保存する。
    /// </summary>
    /// <param name="dstFileName">書き出し先のファイル名</param>
    /// <param name="srcFileName">読み込み元ファイル名</param>
    /// <returns>失敗したら-1を返す</returns>
    private long GetFileSub(string dstFileName, string srcFileName)
    {
      // Reads the file prepared by DataLoggingRead and writes it to dstFileName. Returns 0 on
      // success and -1 on any failure, after closing the read area and reporting completion
      // itself. On success the read area stays open for GetFile to close.
      bool bRet = false;
      int iRes = 0;
      int iFileSize = 0;
      byte[] byFileData = null;
      UInt32 uiError = 0;
      FileStream fileStream = null;

      //デバイスからファイルサイズを取得
      if (dz2.DataLoggingGetSize(ref iFileSize) != CDZClientlib.Success)
      {
        bRet = false;
      }
      else
      {
        bRet = true;
      }

      // The size-zero check comes before the success check. A failed size call that leaves the
      // size at 0 shows the broken-file message, not the navi error.
      if(iFileSize == 0)
      {
          // ファイルサイズ0 == ファイルが読めない
          string sPath = UnitClientMessage.GetPathWithoutSD(srcFileName);
          string message = String.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, sPath);
          MessageUtil.ShowInformationMessage(mainFrame, message);

          dz2.DataLoggingClose();
          this.GetFileCompletedFunc(true, false, null, 0 , null);
          return -1;
      }

      //デバイスからファイルサイズ取得の成否確認
      if (bRet == false)
      {
        uiError = dz2.GetNaviErrorCode();

            if (uiError != 0)
            {
              ShowNaviErrorMessage2(uiError);
            }
            dz2.DataLoggingClose();
            this.GetFileCompletedFunc(true, false, null, 0 , null);
            return -1;
      }



      // The buffer is sized from the reported size, and iFileSize is also passed by ref to
      // DataLoggingGetData.
      byFileData = new byte[iFileSize];

      //デバイスからファイル取得
      if (dz2.DataLoggingGetData(ref iRes, ref iFileSize, byFileData) != CDZClientlib.Success)
      {
        bRet = false;
      }
      else
      {
        bRet = true;
      }



      //デバイスからファイル取得の成否確認
      if (bRet == false)
      {
        uiError = dz2.GetNaviErrorCode();
        if (uiError != 0)
        {
          ShowNaviErrorMessage2(uiError);
        }
        dz2.DataLoggingClose();
        this.GetFileCompletedFunc(true, false, null, 0 , null);
        return -1;
      }

      // Cancel is checked only after the data has been read and before anything is written. A
      // cancelled transfer leaves no file behind.
      Application.DoEvents();
      //キャンセルが入ったら、抜ける
      if (this.CancelFlag)
      {
        dz2.DataLoggingClose();
        this.CancelFlag = false;
        this.GetFileCompletedFunc(false, true, null, 0 , null);
        return -1;
      }

      //ファイル書き込み
      try
      {
        // A destination that cannot be created ends the transfer as failed.
        fileStream = new FileStream(dstFileName, FileMode.Create, FileAccess.Write, FileShare.None);
      }
      catch (System.Exception ex)
      {
        // FileMode.Create overwrites an existing file, and FileShare.None makes the call fail if
        // another handle has it open.
        MessageUtil.ShowInformationMessage(mainFrame, ex.Message);
        dz2.DataLoggingClose();
        this.GetFileCompletedFunc(true, false, null, 0 , null);
        return -1;
      }

      try
      {
        // Writes iFileSize bytes, using the value DataLoggingGetData left in iFileSize.
        fileStream.Write(byFileData, 0, iFileSize);
      }
      catch (System.Exception ex)
      {
        MessageUtil.ShowInformationMessage(mainFrame, ex.Message);
        bRet = false;
      }
      
      // A write failure only sets bRet. The stream is still closed so the handle is released
      // before the file is deleted.
      try
      {
        // If the write or the close fails, the partly written file is deleted and -1 is returned.
        fileStream.Close();
      }
      catch (System.Exception ex)
      {
        // The close error is shown only if the write succeeded, so one failure produces one
        // message box.
        if (bRet)
        {
          MessageUtil.ShowInformationMessage(mainFrame, ex.Message);
        }
        bRet = false;
        try
        {
          //ファイルが書き込めないのであれば、ファイルを削除してしまう
          System.IO.File.Delete(dstFileName);
        }
        catch (System.Exception)
        {

        }
      }
      // The second delete repeats the one above when close failed. Errors from deletion are
      // ignored and the failure is still reported.
      if (!bRet)
      {
        try
        {
          System.IO.File.Delete(dstFileName);
        }
        catch (System.Exception)
        {
        }
        dz2.DataLoggingClose();
        this.GetFileCompletedFunc(true, false, null, 0 , null);
        return -1;
      }
      return 0;
    }
    
    /// <summary>
    /// ファイルを取得する
    /// </summary>
    /// <param name="srcFileName">読み込み元ファイル名</param>
    /// <param name="byFileData">ファイルデータ</param>
    /// <returns>成否</returns>
    private long GetFileSub(string srcFileName, ref byte[] byFileData)
    {
      // This variant returns the file bytes through byFileData and writes nothing to disk. It
      // closes the read area only on failure.
      bool bRet = false;
      int iRes = 0;
      int iFileSize = 0;
      UInt32 uiError = 0;

      //デバイスからファイルサイズを取得
      if (dz2.DataLoggingGetSize(ref iFileSize) != CDZClientlib.Success)
      {
        bRet = false;
      }
      else
      {
        bRet = true;
      }

      if(iFileSize == 0)
      {
          // ファイルサイズ0 == ファイルが読めない
          string sPath = UnitClientMessage.GetPathWithoutSD(srcFileName);
          string message = String.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, sPath);
          MessageUtil.ShowInformationMessage(mainFrame, message);

          dz2.DataLoggingClose();
          this.GetFileCompletedFunc(true, false, null, 0, null);
          return -1;
      }

      //デバイスからファイルサイズ取得の成否確認
      if (bRet == false)
      {
        uiError = dz2.GetNaviErrorCode();

        if (uiError != 0)
        {
          ShowNaviErrorMessage2(uiError);
        }

        dz2.DataLoggingClose();
        this.GetFileCompletedFunc(true, false, null, 0, null);
        return -1;
      }

      // Here cancel is checked before the data read, unlike the file-writing overload, so a
      // cancelled read never fetches the data.
      Application.DoEvents();

      //キャンセルが入ったら、抜ける
      if (this.CancelFlag)
      {
        dz2.DataLoggingClose();
        this.CancelFlag = false;
        this.GetFileCompletedFunc(false, true, null, 0, null);
        return -1;
      }

      // byFileData is replaced only here. On the earlier -1 returns, the caller's array is left as
      // it was.
      byFileData = new byte[iFileSize];

      //デバイスからファイル取得
      if (dz2.DataLoggingGetData(ref iRes, ref iFileSize, byFileData) != CDZClientlib.Success)
      {
        bRet = false;
      }
      else
      {
        bRet = true;
      }


      //デバイスからファイル取得の成否確認
      if (bRet == false)
      {
        uiError = dz2.GetNaviErrorCode();

        if (uiError != 0)
        {
          ShowNaviErrorMessage2(uiError);
        }

        dz2.DataLoggingClose();
        this.GetFileCompletedFunc(true, false, null, 0 , null);
        return -1;
      }

      // Success leaves the read area open. GetFile closes it and passes byFileData to
      // GetFileCompletedFunc.
      return 0;
    }

            /// <summary>
        /// 接続設定に応じてユニット情報を補正する
        /// </summary>
        /// <param name="loggerUnitInfo"></param>
        protected override void correctUnitInfo(ref LoggerUnitInfo loggerUnitInfo)
        {
            //ユニット情報が異なっていたら修正。
            if (loggerUnitInfo.SelectObject != SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RCPU)
            {
                // Any other SelectObject is overwritten, since this client only speaks to RCPU
                // targets.
                loggerUnitInfo.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RCPU;
            }

            IPAddress ip;
            // The connection type and address fields are derived from lUnitType. Unknown types
            // clear the address fields and set ConnectionType to Unknown.
            switch (loggerUnitInfo.DzConnectData.lUnitType)
            {
                case UNIT_TYPE_RCPU_ETHERNET :
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS;

                    // A host address that parses as an IP sets IPAddress. Otherwise, including an
                    // empty address, the raw string goes to HostName. The other field is left
                    // untouched in both cases.
                    if (!string.IsNullOrEmpty(loggerUnitInfo.DzConnectData.szHostAddress) &&
                        IPAddress.TryParse(loggerUnitInfo.DzConnectData.szHostAddress, out ip))
                    {
                        loggerUnitInfo.IPAddress = ip;
                    }
                    else
                    {
                        loggerUnitInfo.HostName = loggerUnitInfo.DzConnectData.szHostAddress;
                    }
                    break;
                // USB and serial connections carry no network address, so both address fields are
                // cleared.
                case UNIT_TYPE_RCPU_USB:
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT;
                    loggerUnitInfo.IPAddress = null;
                    loggerUnitInfo.HostName = String.Empty;
                    break;
                case UNIT_TYPE_RCPU_SERIAL:
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT;
                    loggerUnitInfo.IPAddress = null;
                    loggerUnitInfo.HostName = String.Empty;
                    break;
                default :
                    loggerUnitInfo.ConnectionType = Define.UNIT_CONNECTION_TYPE.Unknown;
                    loggerUnitInfo.IPAddress = null;
                    loggerUnitInfo.HostName = String.Empty;
                    break;
            }
        }

    /// <summary>
    /// インストールできるメモリカードの種類を取得します。
    /// </summary>
    /// <param name="memoryCardType">インストールできるメモリカードの種類</param>
    /// <returns>成功時はtrue、失敗時はfalseを返します。</returns>
    public override bool GetInstallableMemoryCardType(out AbstractDZClientManager.MemoryCardType memoryCardType)
    {
      // NeoWhoAreYou shows its own error message on failure, so this method adds none.
      bool ret = false;

      // RCPU使用時は常にSDカードに設定
      if ( NeoWhoAreYou() )
      {
        // SD is returned only when CheckPLCType succeeds. Otherwise the type is UnKnown and the
        // result is false.
        memoryCardType = AbstractDZClientManager.MemoryCardType.SD;
        ret = true;
      }
      else
      {
        memoryCardType = AbstractDZClientManager.MemoryCardType.UnKnown;
        ret = false;
      }

      return ret;
    }

    #region DZClientlibの戻り値やエラーコードをメッセージボックス表示するメソッド------------------------------

    /// <summary>
    /// DZClientlibのErrorCode値(UInt32)をメッセージボックス表示するメソッドです。
    /// </summary>
    /// <param name="error">ErrorCode値(UInt32)</param>
    /// <returns>キャンセル時またはメッセージを表示した場合はtrueを返す</returns>
    public virtual bool ShowNaviErrorMessage2(UInt32 error)
    {
      // A user cancel counts as handled and shows nothing.
      if (error == CDZClientlibErr.DNaviZERO_USERCANCEL)
      {
            return true;
      }

      // 別途の説明がない限り、ErrorCodeをErrorMessage化してメッセージ表示する
   
      if (CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU == error)
      {
        // An unsupported CPU shows the viewer's own mismatch message rather than the library text.
        MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CPU_TYPE_MISMATCH);
        return true;
      }

      // The main form is selected before the message box so the box appears over it.
      Program.ThisApplication.Select() ;
      string message = "";
      // The library supplies the text for the code. If it has none, the code falls through to the
      // unknown-code path.
      if (dz2.GetErrorMessageFromErrCode(error, ref message) == CDZClientlib.Success )
      {
         MessageUtil.ShowInformationMessage(mainFrame,  message);
         return true;
      }

      // Convert.ToString with base 16 gives lowercase hex, so 0x41FE is reported as "UnKnown
      // ErrorCode : 0x41fe". ExceptionCatcher handles it, and false tells the caller that no
      // message box was shown.
      Exception cException = new Exception(string.Format("UnKnown ErrorCode : 0x{0}", Convert.ToString((Int64)error, 16 )));

      ExceptionCatcher cErrInfo = new ExceptionCatcher();
      cErrInfo.DoException(cException);
      return false;
    }

    #endregion

    #region DZ2関して説明必要なし---------

    #region 共通系APIメソッド------------------------------------
    /// <summary>
    /// このメソッドはCPUの型名を確認し、接続できるかを判定する。
    /// </summary>
    /// <returns>確認に成功した場合はtrue、失敗した場合はfalse</returns>
    public override bool NeoWhoAreYou()
    {
      // lastError is cleared first, so after a success it reads 0.
      bool bRet = false;
      this.lastError = 0;

      Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;

      //CPUに接続確認します 
      if (dz2.CheckPLCType() == CDZClientlib.Success)
      {
        bRet = true;                        
      }
      else
      {
        bRet = false;
      }

      //前回関数の結果を判定してメッセージ表示
      if (false == bRet)
      {
        this.lastError = dz2.GetNaviErrorCode();

        // Success is the zero code, so a failure whose navi code is also 0 shows no message.
        if (CDZClientlib.Success != this.lastError)
        {
          ShowNaviErrorMessage2(this.lastError);
        }
        Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;

        return false;
      }

      // The cursor is reset on both return paths.
      Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;

      return true;
    }
    #endregion
    #region ドライブ系APIメソッド--------------------------------
    /// <summary>
    /// 指定ドライブにメモリカードが存在し、
    /// Melsecカードを認識した事を返します。
    /// </summary>
    /// <param name="driveNo">対象ドライブNO</param>
    /// <param name="ready">　接続状態を表す変数</param>
    /// <returns>成否</returns>
    public override bool CheckMemCardInstall(int driveNo, out bool ready)
    {           
       //戻り値を保管します
       bool bRet = false;
       //対象ドライブ準備状態
       ready = false;
       //戻す時用のカーソル格納領域
       Cursor cursor = Program.ThisApplication.Cursor;
       // The return value reports whether the CPU answered. ready reports whether the drive is
       // usable. The method returns true with ready false when the CPU answers but the drive or
       // its listing fails.
       try
       {
         //エラー値初期化
         this.lastError = CDZClientlib.Success;

         //MouseCursor変更
         Program.ThisApplication.Cursor = Cursors.WaitCursor;


         // Only a failed CPU check throws, which leads to the catch that shows the navi error and
         // returns false.
         if (dz2.CheckPLCType() == CDZClientlib.Success)
         {
           bRet = true;
         }
         else
         {
           bRet = false;
           throw new System.ApplicationException();
         }

         //先に指定ドライブNoを設定する
         if (dz2.SetDriveData((ushort)driveNo) == CDZClientlib.Success)
         {
           // A failed SetDriveData does not throw here. It sets bRet false, which skips the
           // listing and leaves ready false.
           bRet = true;
         }
         else
         {
           bRet = false;
         }
                  
         // Listing the drive root is the readiness test. If the list can be read, a card is
         // present and recognized.
         STFILELIST_LLUTIL[] cPcFileList = new STFILELIST_LLUTIL[0];
         int ilen = 65535;

         if (bRet && dz2.GetAllFileListForLFN(string.Empty, ref cPcFileList, ref ilen) == CDZClientlib.Success)
         {
           bRet = true;
         }
         else
         {
           bRet = false;
         }

         //設定した場所の存在を判定します
         if (bRet)
         {
           //TRUEの場合は、指定ドライブにメモリカードは存在し、
           //かつMelsecカードを認識できている場合
          ready = true;
         }
         else
         {
           //FALSEの場合は、存在しない
          ready = false;
         }

         // Reached whenever the CPU answered, whatever the value of ready.
         return true;
       }
       catch (System.Exception)
       {
         // Any exception, including the one thrown for a failed CPU check, is reported with the
         // navi error code.
         this.lastError = dz2.GetNaviErrorCode();
         ShowNaviErrorMessage2(this.lastError);
         return false;
       }
       finally
       {
         Program.ThisApplication.Cursor = cursor;
       }
    }
    #endregion
    #region リアルタイムモニタ系APIメソッド----------------------
    /// <summary>
    /// リアルタイムモニタの設定を行います。
    /// </summary>
    /// <param name="realTimeMonitorSettingInfo">リアルタイムモニタ設定情報</param>
    /// <param name="startTime">CPU時間</param>
    /// <returns>設定の成否</returns>
    public override bool SetRealTimeMonitorCondition(
        RealTimeMonitorSettingInfo realTimeMonitorSettingInfo, 
        out DateTime startTime)
    {
      // startTime stays MinValue unless every step succeeds.
      startTime = DateTime.MinValue;

      //成否判定用
      bool result = true;

      try
      {
        //リアルタイムモニタファイルオープン
        result = dz2.RealTimeMonOpen();
        // RealTimeMonOpen must succeed before anything is registered. Its failure returns
        // directly, and the finally then tries to close.
        if (!result)
        {
          this.lastError = dz2.GetNaviErrorCode();
          this.ShowNaviErrorMessage2(lastError);
          return result;
        }

        //リアルタイムモニタ情報格納用宣言
        ushort bufferSize = 0;
        byte monitorType = 0;
        byte scanTiming = 0;
        RtemStruct.STWREALTIMEMON_INFO_ESA realTimeMonInfo = null;

        //リアルタイムモニタ情報を作成
        result = this.GetRealTimeMonInfoForDZ2(
            realTimeMonitorSettingInfo,
            out bufferSize,
            out monitorType,
            out scanTiming,
            out realTimeMonInfo);

        // A false result means the settings could not be converted, such as no devices or an
        // unmapped enum value. A fixed request-data error is shown, not a navi code.
        if (!result)
        {
          MessageBoxEx.Show(Program.ThisApplication,
            Properties.Resources.VIEWER_MSG_RTM_REQUEST_DATA_ERROR,
            Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return result;
        }

        //CPUのリアルタイムモニタ開始情報格納用宣言
        RtemStruct.STWCPUTIME_ESA realTimeMonStartTime = new RtemStruct.STWCPUTIME_ESA();

        //リアルタイムモニタのセットアップ情報をCPUへ送信
        result = dz2.RealTimeMonRegistData(bufferSize, monitorType, scanTiming, realTimeMonInfo, ref realTimeMonStartTime);
         // RealTimeMonRegistData sends the built structures and fills realTimeMonStartTime with
         // the CPU's start time.
         if (!result)
        {
          this.lastError = dz2.GetNaviErrorCode();
          this.ShowNaviErrorMessage2(lastError);
          return result;
        }

        //リアルタイム開始日時取得
        result = GetStartTime(realTimeMonStartTime, out startTime);
        // A start time that cannot be converted is treated as a failed request, and the session is
        // closed in finally.
        if (!result)
        {
          MessageBoxEx.Show(Program.ThisApplication,
              Properties.Resources.VIEWER_MSG_RTM_REQUEST_DATA_ERROR,
              Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
          return result;
        }
      }
      catch (System.Exception)
      {
        // An exception is turned into false so that the finally closes the session.
        result = false;
      }
      finally
      {
        //リアルタイムモニタ設定に失敗した場合、リアルタイムモニタファイルクローズ
        if (!result && !dz2.RealTimeMonClose())
        {
          // Close is attempted only when setup failed, and a close failure adds its own error
          // message.
          this.lastError = dz2.GetNaviErrorCode();
          this.ShowNaviErrorMessage2(lastError);
        }
      }

      return result;
    }

    /// <summary>
    /// リアルタイムモニタ開始時刻を取得
    /// </summary>
    /// <param name="realTimeMonStartTime">CPUの開始時刻情報</param>
    /// <param name="startTime">開始時刻</param>
    /// <returns>処理の成否</returns>
    private bool GetStartTime(RtemStruct.STWCPUTIME_ESA realTimeMonStartTime,
        out DateTime startTime)
    {
      startTime = DateTime.MinValue;

      try
      {
        // Each field's hexadecimal digits are read as decimal digits. For example, 0x12 formats as
        // "12" and parses to 12. A digit above 9, as in 0x1A, makes int.Parse throw, and the
        // method returns false.
        int year = int.Parse(realTimeMonStartTime.usYear.ToString("X"));
        int month = int.Parse(realTimeMonStartTime.usMonth.ToString("X"));
        int day = int.Parse(realTimeMonStartTime.usDay.ToString("X"));
        int hour = int.Parse(realTimeMonStartTime.usHour.ToString("X"));
        int minute = int.Parse(realTimeMonStartTime.usMinute.ToString("X"));
        int second = int.Parse(realTimeMonStartTime.usSecond.ToString("X"));
        int millseconds = int.Parse(realTimeMonStartTime.usMilliseconds.ToString("X"));

        // An out-of-range result, such as month 13 or day 0, makes the DateTime constructor throw,
        // and the method returns false.
        startTime = new DateTime(year, month, day, hour, minute, second, millseconds);
      }
      catch (System.Exception)
      {
        // Any parse or range error leaves startTime at DateTime.MinValue.
        return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタ開始用情報を取得
    /// </summary>
    /// <param name="realTimeMonitorSettingInfo">リアルタイムモニタ設定情報</param>
    /// <param name="bufferSize">バッファサイズ</param>
    /// <param name="monitorType">モニタ方法</param>
    /// <param name="scanTiming">スキャンタイミング</param>
    /// <param name="realTimeMonInfo">リアルタイムモニタ情報</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonInfoForDZ2(
        RealTimeMonitorSettingInfo realTimeMonitorSettingInfo,
        out ushort bufferSize,
        out byte monitorType,
        out byte scanTiming,
        out RtemStruct.STWREALTIMEMON_INFO_ESA realTimeMonInfo)
    {
      bufferSize = 0;
      monitorType = 0;
      scanTiming = 0;
      realTimeMonInfo = null;

      // At least one device and a monitor condition setting are required. Otherwise the method
      // returns false with all outputs at their defaults and realTimeMonInfo null.
      if (realTimeMonitorSettingInfo == null
        || realTimeMonitorSettingInfo.DeviceSetting == null 
        || realTimeMonitorSettingInfo.DeviceSetting.Devices == null
        || realTimeMonitorSettingInfo.DeviceSetting.Devices.Count <= 0
        || realTimeMonitorSettingInfo.MonitorConditionSetting == null)
      {
        return false;
      }

      realTimeMonInfo = new RtemStruct.STWREALTIMEMON_INFO_ESA();

      //---------
      // デバイス設定
      //---------
      RtemStruct.STWREALTIMEMON_DEVICE_ESA realTimeMonDeviceList = new RtemStruct.STWREALTIMEMON_DEVICE_ESA();
      List<RtemStruct.STREALTIMEMON_DEV_SET_ESA> devSettinglist = new List<RtemStruct.STREALTIMEMON_DEV_SET_ESA>();
      // Device numbers start at 1 and rise by one per device, including devices with an empty
      // name.
      ushort devNo = 1;
      ushort deviceCount = 0;
      realTimeMonDeviceList.hszDeviceList = string.Empty;

      //デバイス設定情報
      foreach (Trend.RealTimeMonitor.Setting.Data.Device device in realTimeMonitorSettingInfo.DeviceSetting.Devices)
      {
        // The device list is one string with names separated by '\0'. An empty name adds nothing
        // to the string but still adds a settings entry. For example, devices "D0" and "M10" give
        // "D0\0M10".
        RtemStruct.STREALTIMEMON_DEV_SET_ESA devSetting = new RtemStruct.STREALTIMEMON_DEV_SET_ESA();

        //デバイス設定情報リスト作成
        realTimeMonDeviceList.hszDeviceList += string.IsNullOrEmpty(device.DeviceName) ? string.Empty
            : string.IsNullOrEmpty(realTimeMonDeviceList.hszDeviceList) ? device.DeviceName :
                '\0' + device.DeviceName;

        // wDeviceNo matches the device's position in hstDevSetting, starting at 1.
        devSetting.wDeviceNo = devNo;

        ushort deviceType = 0;
        //デバイスタイプ情報設定
        if (!GetDeviceType(device.DeviceType, out deviceType))
        {
          // An unmapped device type makes the whole request fail. realTimeMonInfo is then already
          // allocated but only partly filled.
          return false;
        }
        devSetting.wDeviceType = deviceType;

        ushort deviceTypeSize = 0;
        //デバイスタイプサイズ情報設定
        if (!GetDeviceTypeSize(device.DeviceType, out deviceTypeSize))
        {
          return false;
        }
        devSetting.wDeviceTypeSize = deviceTypeSize;

        //データ表示形式設定
        devSetting.ucViewFormat = (byte)CDZClientlib2.Dev_Radix_10;

        // Every device is sent with decimal view format.
        devSettinglist.Add(devSetting);

        devNo += 1;
        deviceCount += 1;
      }

      // A final '\0' closes the list. "D0\0M10" becomes "D0\0M10\0", and wLength counts
      // characters, 7 here.
      realTimeMonDeviceList.hszDeviceList += '\0';
      realTimeMonDeviceList.wLength = (ushort)realTimeMonDeviceList.hszDeviceList.Length;
      realTimeMonDeviceList.wDeviceCount = deviceCount;
      realTimeMonDeviceList.hstDevSetting = devSettinglist.ToArray();
      realTimeMonInfo.hstRealTimeMonDevList = realTimeMonDeviceList;

      //---------
      // 書き込みデータ
      //---------
      // モニタ方法 (トリガ)
      // モニタ条件(走査ごとに実行時と、ある条件成立時）

      //書込みデータ(tRealTimeMonCondition)
      RtemStruct.STWREALTIMEMON_CONDITION_ESA condition = null;
      if (!GetTiminigSettingCondition(
        realTimeMonitorSettingInfo.MonitorConditionSetting.TimingSetting, out condition))
      {
        return false;
      }

      realTimeMonInfo.hstRealTimeMonCondition = condition;

      //停止条件を設定
      RtemStruct.STWREALTIMEMON_CONDITION_ESA monitorCondition = null;
      if (!GetTriggerMonitorCondition(
        realTimeMonitorSettingInfo.MonitorConditionSetting.TriggerSetting.TriggerCondition, out monitorCondition))
      {
        return false;
      }

      // The trigger stop condition is stored in the trigger log part, and the timing condition is
      // stored at the top level.
      realTimeMonInfo.hstRealTimeMonTrgLog.hstRealTimeMonCondition = monitorCondition;
      
      byte triggerType = 0;
      if (!GetTriggerType(
        realTimeMonitorSettingInfo.MonitorConditionSetting.TriggerSetting.TriggerType, 
        out triggerType))
      {
        return false;
      }

      // TriggerNothing leaves the trigger type 0 and still succeeds.
      realTimeMonInfo.hstRealTimeMonTrgLog.ucTrgType = triggerType;

      // The number of records after the trigger is copied unchanged into lMonitorPoints.
      realTimeMonInfo.hstRealTimeMonTrgLog.lMonitorPoints = 
        realTimeMonitorSettingInfo.MonitorConditionSetting.TriggerSetting.RecordCountAfterTrigger;

      // The cast keeps only the low 16 bits, so a buffer size of 70000 becomes 4464.
      bufferSize = (ushort)realTimeMonitorSettingInfo.MonitorConditionSetting.BufferSize;

      monitorType = 0;
      // The monitor type comes from the trigger type: no trigger means progression, and Once or
      // Series means trigger mode.
      if (!GetRealTimeMonitorTriggerMonitorType(
        realTimeMonitorSettingInfo.MonitorConditionSetting.TriggerSetting.TriggerType, out monitorType))
      {
        return false;
      }

      scanTiming = 0;
      // The scan timing comes from the timing type: per-scan or on-condition.
      if (!GetRealTimeMonitorScanTiming(
        realTimeMonitorSettingInfo.MonitorConditionSetting.TimingSetting.TimingType, out scanTiming))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// デバイスタイプから、リアルタイムモニタで扱うデバイスタイプを取得します。
    /// </summary>
    /// <param name="deviceType">デバイスタイプ。</param>
    /// <param name="monDeviceType">リアルタイムモニタで扱うデバイスのタイプ。</param>
    /// <returns>処理の成否</returns>
    private bool GetDeviceType(DeviceType deviceType, out ushort monDeviceType)
    {
      monDeviceType = 0;

      // Int maps to the Uword monitor type and Word maps to Word. DInt and DWord map the same way
      // to Udword and Dword. Any other type fails the whole request.
      switch (deviceType)
      {
        case DeviceType.BoolType:
          monDeviceType = CDZClientlib2.RealTime_Mon_Dev_Bit;
          break;
        case DeviceType.IntType:
          monDeviceType = CDZClientlib2.RealTime_Mon_Dev_Uword;
          break;
        case DeviceType.WordType:
          monDeviceType = CDZClientlib2.RealTime_Mon_Dev_Word;
          break;
        case DeviceType.DIntType:
          monDeviceType = CDZClientlib2.RealTime_Mon_Dev_Udword;
          break;
        case DeviceType.DWordType:
          monDeviceType = CDZClientlib2.RealTime_Mon_Dev_Dword;
          break;
        case DeviceType.FloatType:
          monDeviceType = CDZClientlib2.RealTime_Mon_Dev_Float;
          break;
        case DeviceType.DoubleType:
          monDeviceType = CDZClientlib2.RealTime_Mon_Dev_Double;
          break;
        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// デバイスタイプから、デバイスタイプサイズを取得します。
    /// </summary>
    /// <param name="deviceType">デバイスタイプ。</param>
    /// <param name="monDeviceSizeType">リアルタイムモニタで扱うデバイスのタイプのサイズ。</param>
    /// <returns>処理の成否</returns>
    private bool GetDeviceTypeSize(DeviceType deviceType, out ushort monDeviceSizeType)
    {
      monDeviceSizeType = 0;

      switch(deviceType)
      {
        case DeviceType.BoolType:
          monDeviceSizeType = CDZClientlib2.RealTime_Mon_DevSize_Bit;
          break;
        // Int and Word share the word size, and DInt and DWord share the double-word size.
        // GetDeviceType is what tells the two members of each pair apart.
        case DeviceType.IntType:
          monDeviceSizeType = CDZClientlib2.RealTime_Mon_DevSize_Word;
          break;
        case DeviceType.WordType:
          monDeviceSizeType = CDZClientlib2.RealTime_Mon_DevSize_Word;
          break;
        case DeviceType.DIntType:
          monDeviceSizeType = CDZClientlib2.RealTime_Mon_DevSize_DWord;
          break;
        case DeviceType.DWordType:
          monDeviceSizeType = CDZClientlib2.RealTime_Mon_DevSize_DWord;
          break;
        case DeviceType.FloatType:
          monDeviceSizeType = CDZClientlib2.RealTime_Mon_DevSize_Float;
          break;
        case DeviceType.DoubleType:
          monDeviceSizeType = CDZClientlib2.RealTime_Mon_DevSize_Double;
          break;
        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタスキャンタイミングを設定
    /// </summary>
    /// <param name="timingType">タイミング種別</param>
    /// <param name="scanTiming">スキャンタイミング</param>
    /// <returns>処理の成否</returns>
    protected virtual bool GetRealTimeMonitorScanTiming(TimingType timingType, out byte scanTiming)
    {
      scanTiming = 0;

      // Only Condition and Scan are accepted. Other timing types fail the request. The method is
      // virtual, so subclasses can supply their own mapping.
      switch (timingType)
      {
        case TimingType.Condition:
          scanTiming = (byte)CDZClientlib2.RealTime_Mon_Condition_Run;
          break;

        case TimingType.Scan:
          scanTiming = (byte)CDZClientlib2.RealTime_Mon_Scan_Run;
          break;

        default:
          return false;
      }
      return true;
    }

    /// <summary>
    /// リアルタイムモニタタイミング設定の条件を設定
    /// </summary>
    /// <param name="timingSetting">タイミング設定</param>
    /// <param name="monTimingCondition">タイミング条件</param>
    /// <returns>処理の成否</returns>
    protected virtual bool GetTiminigSettingCondition(
        TimingSetting timingSetting,
        out RtemStruct.STWREALTIMEMON_CONDITION_ESA monTimingCondition)
    {
        // The virtual overload passes on only the TimingCondition part of the timing setting to
        // the non-virtual overload.
        return this.GetTiminigSettingCondition(timingSetting.TimingCondition, out monTimingCondition);
    }

    /// <summary>
    /// タイミング設定読込処理
    /// </summary>
    /// <param name="timingCondition">タイミング条件設定</param>
    /// <param name="monTimingCondition">タイミング条件</param>
    /// <returns>処理の成否</returns>
    protected bool GetTiminigSettingCondition(
        TimingCondition timingCondition,
        out RtemStruct.STWREALTIMEMON_CONDITION_ESA monTimingCondition)
    {
      // A new structure is created on every call. Fields not set below keep their defaults.
      monTimingCondition = new RtemStruct.STWREALTIMEMON_CONDITION_ESA();

      //---------
      // デバイス指定がある場合、
      // 条件設定情報から条件情報を取得する
      //---------
      if (timingCondition.SpecifiedDevice)
      {
        byte bitMode = 0;
        byte mode = 0;
        uint maskValue = 0;
        // Up and Down set only wBitMode. Equal sets wMode, dwData, the radix and the mask. Change
        // sets the same fields except the radix.
        switch (timingCondition.ConditionFormula)
        {
          //Bit式の取得
          case TimingSetting.TimingConditionFormulaType.Up:
          case TimingSetting.TimingConditionFormulaType.Down:
            monTimingCondition.hszDevice = timingCondition.Device;

            if (!GetRealTimeMonitorTimingConditionMode(timingCondition.ConditionFormula, out bitMode))
            {
              return false;
            }
            monTimingCondition.wBitMode = bitMode;
            break;

          //Word式の取得
          case TimingSetting.TimingConditionFormulaType.Equal:
            // The comparison value is cast to uint, so -1 is sent as 0xFFFFFFFF.
            monTimingCondition.hszDevice = timingCondition.Device;

            if (!GetRealTimeMonitorTimingConditionMode(timingCondition.ConditionFormula, out mode))
            {
              return false;
            }
            monTimingCondition.wMode = mode;
            monTimingCondition.dwData = (uint)timingCondition.ConditionValue;

            byte radixType = 0;
            if (!GetRealTimeMonitorTimingRadixType(timingCondition.Radix, out radixType))
            {
              return false;
            }
            monTimingCondition.ucRadixType = radixType;

            // A mask is set only for word and double-word types. For other types GetMaskValue
            // returns false and dwMask keeps its default.
            if (this.GetMaskValue(timingCondition.DeviceType, out maskValue))
            {
              monTimingCondition.dwMask = maskValue;
            }
            break;

          //Word式の取得
          case TimingSetting.TimingConditionFormulaType.Change:
            monTimingCondition.hszDevice = timingCondition.Device;

            if (!GetRealTimeMonitorTimingConditionMode(timingCondition.ConditionFormula, out mode))
            {
              return false;
            }
            monTimingCondition.wMode = mode;
            monTimingCondition.dwData = (uint)timingCondition.ConditionValue;

            if (this.GetMaskValue(timingCondition.DeviceType, out maskValue))
            {
              monTimingCondition.dwMask = maskValue;
            }
            break;
          default:
            return false;
        
        }        
      }

      //---------
      // ステップNo指定がある場合、
      // 条件設定情報からステップ条件情報を取得する
      //---------
      if (timingCondition.SpecifiedStepNumber)
      {
        // The step number condition names a program file. The program name is sent with the
        // extension appended.
        monTimingCondition.hszFileName = GetProgramFileNameWithExtension(timingCondition.ProgramName);
    
        monTimingCondition.dwSequenceStepNumber = (uint)timingCondition.StepNumber;

        byte stepFlg = 0;
        if (!GetRealTimeMonitorTimingStepFlg(timingCondition.ExecuteCondition, out stepFlg))
        {
          return false;
        }
        monTimingCondition.ucStepFlag = stepFlg;
      }

      // The type flag combines the conditions chosen above. For example, a step number plus a Word
      // device gives StepNo|Word. With neither, the flag stays 0.
      byte typeFlg = 0;
      if (!GetRealTimeMonitorTimingTypeFlg(timingCondition, out typeFlg))
      {
        return false;
      }
      monTimingCondition.ucTypeFlag = typeFlg;

      return true;
    }

    /// <summary>
    /// リアルタイムモニタタイミング設定ラジオボタン選択状態読込処理
    /// </summary>
    /// <param name="radix">基数</param>
    /// <param name="radixType">基数種別</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTimingRadixType(
        TimingSetting.TimingRadix radix,
        out byte radixType)
    {
      radixType = 0;

      // Only decimal and hexadecimal are accepted. Any other radix fails the Equal condition.
      switch (radix)
      {
        case TimingSetting.TimingRadix.Decimal:
          radixType = (byte)CDZClientlib2.Radix_Dec;
          break;

        case TimingSetting.TimingRadix.Hex:
          radixType = (byte)CDZClientlib2.Radix_Hex;
          break;
        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタタイミング設定デバイス比較式読込処理
    /// </summary>
    /// <param name="formulaType">比較式</param>
    /// <param name="mode">比較モード</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTimingConditionMode(TimingSetting.TimingConditionFormulaType formulaType, out byte mode)
    {
      mode = 0;

      // Up and Down map to bit-device modes, and Equal and Change map to word-device modes. The
      // caller stores the bit modes in wBitMode and the word modes in wMode.
      switch (formulaType)
      {
        case TimingSetting.TimingConditionFormulaType.Up:
          mode = (byte)CDZClientlib2.BitDevice_Up;
          break;

        case TimingSetting.TimingConditionFormulaType.Down:
          mode = (byte)CDZClientlib2.BitDevice_Down;
          break;

        case TimingSetting.TimingConditionFormulaType.Equal:
          mode = (byte)CDZClientlib2.WordDevice_Match;
          break;

        case TimingSetting.TimingConditionFormulaType.Change:
          mode = (byte)CDZClientlib2.WordDevice_Change;
          break;

        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタタイミング設定ステップ実行状態読込処理
    /// </summary>
    /// <param name="executeCondition">実行条件</param>
    /// <param name="stepFlg">ステップフラグ</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTimingStepFlg(TimingSetting.TimingExecuteConditonType executeCondition, out byte stepFlg)
    {
      stepFlg = 0;

      // Each of the five execute conditions maps to one step flag. Any other value fails the
      // request.
      switch (executeCondition)
      {
        case TimingSetting.TimingExecuteConditonType.Always:
          stepFlg = (byte)CDZClientlib2.StepConditions_Full;
          break;

        case TimingSetting.TimingExecuteConditonType.On:
          stepFlg = (byte)CDZClientlib2.StepConditions_On;
          break;

        case TimingSetting.TimingExecuteConditonType.Off:
          stepFlg = (byte)CDZClientlib2.StepConditions_Off;
          break;

        case TimingSetting.TimingExecuteConditonType.Up:
          stepFlg = (byte)CDZClientlib2.StepConditions_Up;
          break;

        case TimingSetting.TimingExecuteConditonType.Down:
          stepFlg = (byte)CDZClientlib2.StepConditions_Down;
          break;

        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタタイミング設定モニタ条件設定状態読込処理
    /// </summary>
    /// <param name="timingCondition">タイミング条件設定</param>
    /// <param name="typeFlg">条件種別フラグ</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTimingTypeFlg(TimingCondition timingCondition, out byte typeFlg)
    {
      typeFlg = 0;

      //ステップNo指定がある場合
      if (timingCondition.SpecifiedStepNumber)
      {
        // The step bit is set independently of the device bits, so both can be present.
        typeFlg =  (byte)(typeFlg | CDZClientlib2.Detailedconditions_StepNo);
      }

      if (timingCondition.SpecifiedDevice)
      {
        // Word and Int set the word bit, Bool sets the bit flag, and DWord and DInt set the
        // double-word bit. Float and Double fail when a device is specified.
        switch (timingCondition.DeviceType)
        {
          case DeviceType.WordType:
          case DeviceType.IntType:
            typeFlg = (byte)(typeFlg | CDZClientlib2.Detailedconditions_Word);
            break;

          case DeviceType.BoolType:
            typeFlg = (byte)(typeFlg | CDZClientlib2.Detailedconditions_Bit);
            break;

          case DeviceType.DWordType:
          case DeviceType.DIntType:
            typeFlg = (byte)(typeFlg | CDZClientlib2.Detailedconditions_Dword);
            break;

          default:
            return false;
        }
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタトリガ種別読込処理
    /// </summary>
    /// <param name="triggerType">トリガ種別</param>
    /// <param name="monTriggerType">モニタのトリガ種別</param>
    /// <returns>処理の成否</returns>
    private bool GetTriggerType(TriggerType triggerType, out byte monTriggerType)
    {
      monTriggerType = 0;

      switch (triggerType)
      {
        case TriggerType.Once:
          monTriggerType = (byte)CDZClientlib2.RealTime_Mon_Trg_OneShot;
          break;
        case TriggerType.Series:
          monTriggerType = (byte)CDZClientlib2.RealTime_Mon_Trg_Progression;
          break;
        // TriggerNothing succeeds with a trigger type of 0. Only values outside the three listed
        // fail.
        case TriggerType.TriggerNothing:
          break;
        default:
          return false;
      }

      return true;
    }
    
    /// <summary>
    /// リアルタイムモニタトリガ設定停止条件設定読込処理
    /// </summary>
    /// <param name="triggerCondition">トリガ条件設定</param>
    /// <param name="monTriggerCondition">トリガ条件</param>
    /// <returns>処理の成否</returns>
    private bool GetTriggerMonitorCondition(
        TriggerCondition triggerCondition,
        out RtemStruct.STWREALTIMEMON_CONDITION_ESA monTriggerCondition)
    {
      // Mirrors the timing condition builder but reads the TriggerSetting enums and uses the
      // trigger-specific helper mappings.
      monTriggerCondition = new RtemStruct.STWREALTIMEMON_CONDITION_ESA();

      //---------
      // デバイス指定がある場合、
      // 条件設定情報から条件情報を取得する
      //---------
      if (triggerCondition.SpecifiedDevice)
      {
        byte bitMode = 0;
        byte mode = 0;
        uint maskValue = 0;
        // Up and Down set only wBitMode. Equal also sets data, radix and mask. Change sets data
        // and mask but no radix.
        switch (triggerCondition.ConditionFormula)
        {
          //Bit式の取得
          case TriggerSetting.TriggerConditionFormulaType.Up:
          case TriggerSetting.TriggerConditionFormulaType.Down:
            monTriggerCondition.hszDevice = triggerCondition.Device;

            if (!GetRealTimeMonitorTriggerConditionMode(triggerCondition.ConditionFormula, out bitMode))
            {
              return false;
            }
            monTriggerCondition.wBitMode = bitMode;
            break;

          //Word式の取得
          case TriggerSetting.TriggerConditionFormulaType.Equal:
            monTriggerCondition.hszDevice = triggerCondition.Device;

            if (!GetRealTimeMonitorTriggerConditionMode(triggerCondition.ConditionFormula, out mode))
            {
              return false;
            }
            monTriggerCondition.wMode = mode;
            monTriggerCondition.dwData = (uint)triggerCondition.ConditionValue;

            byte radixType = 0;
            if (!GetRealTimeMonitorTriggerRadixType(triggerCondition.Radix, out radixType))
            {
              return false;
            }
            monTriggerCondition.ucRadixType = radixType;

            if (this.GetMaskValue(triggerCondition.DeviceType, out maskValue))
            {
              monTriggerCondition.dwMask = maskValue;
            }
            break;

          //Word式の取得
          case TriggerSetting.TriggerConditionFormulaType.Change:
            monTriggerCondition.hszDevice = triggerCondition.Device;

            if (!GetRealTimeMonitorTriggerConditionMode(triggerCondition.ConditionFormula, out mode))
            {
              return false;
            }
            monTriggerCondition.wMode = mode;
            // As in the timing builder, a negative ConditionValue wraps when cast to uint.
            monTriggerCondition.dwData = (uint)triggerCondition.ConditionValue;

            if (this.GetMaskValue(triggerCondition.DeviceType, out maskValue))
            {
              monTriggerCondition.dwMask = maskValue;
            }
            break;
          default:
            return false;
        }
      }

      //---------
      // ステップNo指定がある場合、
      // 条件設定情報からステップ条件情報を取得する
      //---------
      if (triggerCondition.SpecifiedStepNumber)
      {
        // The trigger's program name also gets the extension appended before it is sent.
        monTriggerCondition.hszFileName = GetProgramFileNameWithExtension(triggerCondition.ProgramName);

        monTriggerCondition.dwSequenceStepNumber = (uint)triggerCondition.StepNumber;

        byte stepFlg = 0;
        if (!GetRealTimeMonitorTriggerStepFlg(triggerCondition.ExecuteCondition, out stepFlg))
        {
          return false;
        }
        monTriggerCondition.ucStepFlag = stepFlg;
      }

      byte typeFlg = 0;
      if (!GetRealTimeMonitorTriggerTypeFlg(triggerCondition, out typeFlg))
      {
          return false;
      }
      monTriggerCondition.ucTypeFlag = typeFlg;

      return true;
    }
    
    /// <summary>
    /// リアルタイムモニタトリガ設定ラジオボタン選択状態読込処理
    /// </summary>
    /// <param name="radix">基数</param>
    /// <param name="radixType">基数種別</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTriggerRadixType(
        TriggerSetting.TriggerRadix radix, 
        out byte radixType)
    {
      radixType = 0;

      // Same radix mapping as the timing version, using the trigger enum.
      switch (radix)
      {
        case TriggerSetting.TriggerRadix.Decimal:
          radixType = (byte)CDZClientlib2.Radix_Dec;
          break;

        case TriggerSetting.TriggerRadix.Hex:
          radixType = (byte)CDZClientlib2.Radix_Hex;
          break;
        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタトリガ設定デバイス比較式読込処理
    /// </summary>
    /// <param name="formulaType">比較式</param>
    /// <param name="mode">比較モード</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTriggerConditionMode(TriggerSetting.TriggerConditionFormulaType formulaType, out byte mode)
    {
      mode = 0;

      // Same mode mapping as the timing version. The caller chooses wBitMode or wMode by formula
      // type.
      switch (formulaType)
      {
        case TriggerSetting.TriggerConditionFormulaType.Up:
              mode = (byte)CDZClientlib2.BitDevice_Up;
          break;

        case TriggerSetting.TriggerConditionFormulaType.Down:
              mode = (byte)CDZClientlib2.BitDevice_Down;
          break;

        case TriggerSetting.TriggerConditionFormulaType.Equal:
              mode = (byte)CDZClientlib2.WordDevice_Match;
          break;

        case TriggerSetting.TriggerConditionFormulaType.Change:
              mode = (byte)CDZClientlib2.WordDevice_Change;
          break;

        default:
              return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタトリガ設定ステップ実行状態読込処理
    /// </summary>
    /// <param name="executeCondition">実行条件</param>
    /// <param name="stepFlg">ステップフラグ</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTriggerStepFlg(TriggerSetting.TriggerExecuteConditonType executeCondition, out byte stepFlg)
    {
      stepFlg = 0;
      // Same step flag mapping as the timing version, using the trigger's execute-condition enum.
      switch (executeCondition)
      {
        case TriggerSetting.TriggerExecuteConditonType.Always:
          stepFlg = (byte)CDZClientlib2.StepConditions_Full;
          break;

        case TriggerSetting.TriggerExecuteConditonType.On:
          stepFlg = (byte)CDZClientlib2.StepConditions_On;
          break;

        case TriggerSetting.TriggerExecuteConditonType.Off:
          stepFlg = (byte)CDZClientlib2.StepConditions_Off;
          break;

        case TriggerSetting.TriggerExecuteConditonType.Up:
          stepFlg = (byte)CDZClientlib2.StepConditions_Up;
          break;

        case TriggerSetting.TriggerExecuteConditonType.Down:
          stepFlg = (byte)CDZClientlib2.StepConditions_Down;
          break;

        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタトリガ設定モニタ方法読込処理
    /// </summary>
    /// <param name="triggerType">トリガ種別</param>
    /// <param name="monitorType">モニタ方法</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTriggerMonitorType(TriggerType triggerType, out byte monitorType)
    {
      monitorType = 0;

      switch (triggerType)
      {
        // Without a trigger, the monitor runs in progression mode. Either trigger type selects
        // trigger mode.
        case TriggerType.TriggerNothing:
          monitorType = (byte)CDZClientlib2.RealTime_Mon_Progression;
          break;

        case TriggerType.Once:
        case TriggerType.Series:
          monitorType = (byte)CDZClientlib2.RealTime_Mon_Trigger;
          break;

        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタトリガ設定モニタ条件設定状態読込処理
    /// </summary>
    /// <param name="triggerCondition">トリガ条件設定</param>
    /// <param name="typeFlg">条件種別フラグ</param>
    /// <returns>処理の成否</returns>
    private bool GetRealTimeMonitorTriggerTypeFlg(TriggerCondition triggerCondition, out byte typeFlg)
    {
      // Same flag building as GetRealTimeMonitorTimingTypeFlg, applied to the trigger condition.
      typeFlg = 0;

      //ステップNo指定がある場合
      if (triggerCondition.SpecifiedStepNumber)
      {
        typeFlg = (byte)(typeFlg | CDZClientlib2.Detailedconditions_StepNo);
      }

      if (triggerCondition.SpecifiedDevice)
      {
        // Float and Double device types make the trigger condition fail here when a device is
        // specified.
        switch (triggerCondition.DeviceType)
        {
          case DeviceType.WordType:
          case DeviceType.IntType:
            typeFlg = (byte)(typeFlg | CDZClientlib2.Detailedconditions_Word);
            break;

          case DeviceType.BoolType:
            typeFlg = (byte)(typeFlg | CDZClientlib2.Detailedconditions_Bit);
            break;

          case DeviceType.DWordType:
          case DeviceType.DIntType:
            typeFlg = (byte)(typeFlg | CDZClientlib2.Detailedconditions_Dword);
            break;

          default:
            return false;
        }
      }

      return true;
    }

    /// <summary>
    /// プログラムファイルに拡張子を付与して返します。
    /// </summary>
    /// <param name="programFileName">プログラムファイル名。</param>
    /// <returns>プログラムファイル名。</returns>
    private string GetProgramFileNameWithExtension(string programFileName)
    {
      // No check for an existing extension is made before appending.
      programFileName += REALTIME_MONITOR_PROGRAM_FILENAME_EXTENSION_RCPU;
      return programFileName;
    }

    /// <summary>
    /// マスク値を取得します。
    /// </summary>
    /// <param name="deviceType">デバイスタイプ。</param>
    /// <param name="maskValue">マスク値。</param>
    /// <returns>処理の成否。</returns>
    private bool GetMaskValue(DeviceType deviceType, out uint maskValue)
    {
      maskValue = 0;

      // Only integer word and double-word types get a mask. Bool, Float and Double return false,
      // and callers then leave dwMask as it is.
      switch (deviceType)
      {
        case DeviceType.WordType:
        case DeviceType.IntType:
          maskValue = CDZClientlib2.WordDevice_Mask_Value;
          break;

        case DeviceType.DWordType:
        case DeviceType.DIntType:
          maskValue = CDZClientlib2.DWordDevice_Mask_Value;
          break;

        default:
          return false;
      }

      return true;
    }

    /// <summary>
    /// リアルタイムモニタスレッド終了時の処理を記述します。
    /// </summary>
    /// <param name="sender">イベント元。</param>
    /// <param name="e">引数領域。</param>
    protected override void realTimeMonitorWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // The flag is cleared first so that any stop request sees that monitoring has ended.
      this.isRealTimeMonitoring = false;

      bool isRunnning;
      // e.Result holds the bool that DoWork set in its finally. Text that does not parse as a bool
      // reports completion as not running, without showing an error or closing.
      if (!bool.TryParse(e.Result.ToString(), out isRunnning))
      {
        this.OnRealTimeMonitorCompleted(false);
        return;
      }

      // DoWork returns true when its loop ended because isRealTimeMonitoring was cleared. It
      // returns false when a DZ2 call failed or threw.
      if (!isRunnning)
      {
        // The navi error is shown only when the worker did not end with an exception, and then the
        // session is closed.
        if (e.Error == null)
        {
          this.lastError = dz2.GetNaviErrorCode();
          this.ShowNaviErrorMessage2(lastError);
        }

        // On a true result the session is left open here. StopRealTimeMonitor or
        // StopRealTimeMonitorByForce closes it.
        if (!dz2.RealTimeMonClose())
        {
          this.lastError = dz2.GetNaviErrorCode();
          this.ShowNaviErrorMessage2(lastError);
        }
      }

      // Listeners get the parsed result: true for a requested stop, false for a failure.
      this.OnRealTimeMonitorCompleted(isRunnning);
    }

    /// <summary>
    /// リアルタイムモニタスレッドで行う処理を記述します。
    /// </summary>
    /// <param name="sender">イベント元。</param>
    /// <param name="e">引数領域。</param>
    protected override void realTimeMonitorWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // The loop runs until a stop method clears this flag, or a DZ2 call fails.
      this.isRealTimeMonitoring = true;

      bool ret = true;
      try
      {
        // Each pass runs one request, fetches its result and forwards any scans, then yields.
        while (isRealTimeMonitoring)
        {
          //リアルタイムモニタ要求回数
          ushort requestCount = REALTIME_MONITOR_REQUEST_COUNT_RCPU;

          //リアルタイムモニタ実行
          lock (dz2)
          {
            // dz2 is locked around each call because StopRealTimeMonitor and
            // StopRealTimeMonitorByForce use the same instance from another thread under the same
            // lock.
            ret = dz2.RealTimeMonRun( requestCount );
          }
          
          // Returning from inside try still runs the finally, so e.Result becomes false.
          if (!ret)
          {
            return;
          }

          RtemStruct.STREALTIMEMON_DATA_ESA realTimeMonResult = new RtemStruct.STREALTIMEMON_DATA_ESA();
          ushort actResultSize = 0;

          //モニタスレッドが中止だった場合終了
          if (!isRealTimeMonitoring)
          {
            // The flag is checked again between run and fetch, so a stop request that arrives in
            // between skips the result call.
            return;
          }

          //リアルタイムモニタ結果取得
          lock (dz2)
          {
            // The result structure is allocated fresh on each pass and filled by ref, along with
            // the actual result size.
            ret = dz2.RealTimeMonGetResult(ref actResultSize, ref realTimeMonResult);
          }

          if (!ret)
          {
            return;
          }

          // Data is forwarded only when the result exists, has a size and holds at least one scan.
          if (realTimeMonResult != null && actResultSize > 0
            && realTimeMonResult.wResultScanCount > 0)
          {
            this.OnRealTimeMonitorDataReceived(
              realTimeMonResult.wResultScanCount, realTimeMonResult.ucRealTimeMonResultData);
          }

          // REALTIME_MONITOR_INTERVAL_MILI_SEC_RCPU is 0, so this only yields the time slice.
          Thread.Sleep(REALTIME_MONITOR_INTERVAL_MILI_SEC_RCPU);
        }
      }
      catch (System.Exception)
      {
        // An exception ends the worker with false instead of setting e.Error.
        ret = false;
      }
      finally
      {
        // The finally sets e.Result on every exit path, which RunWorkerCompleted relies on.
        e.Result = ret;
      }
    }

    /// <summary>
    /// リアルタイムモニタを終了処理を行います。
    /// </summary>
    /// <returns>停止に成功した場合はtrue、停止に失敗した場合はfalseを返します。</returns>
    public override bool StopRealTimeMonitor(
        RealTimeMonitorSettingInfo registeredRealTimeMonitorSettingInfo)
    {
      // When monitoring is not active, ret stays false, but the finally still closes the session.
      bool ret = false;

      try
      {
        // Clearing the flag first makes the worker leave its loop at its next check.
        if (this.isRealTimeMonitoring)
        {
          //スレッド終了
          this.isRealTimeMonitoring = false;

          //リアルタイムモニタ情報格納用宣言
          ushort bufferSize = 0;
          byte monitorType = 0;
          byte scanTiming = 0;
          RtemStruct.STWREALTIMEMON_INFO_ESA realTimeMonInfo = null;

          // RealTimeMonStop takes the same parameters used at registration, so they are rebuilt
          // from the registered settings. If that fails, the session is closed without sending the
          // stop.
          ret = this.GetRealTimeMonInfoForDZ2(
            registeredRealTimeMonitorSettingInfo,
            out bufferSize,
            out monitorType,
            out scanTiming,
            out realTimeMonInfo);

          if (!ret)
          {
            return ret;
          }
          RtemStruct.STWCPUTIME_ESA endTime = new RtemStruct.STWCPUTIME_ESA();
          // The lock keeps the stop call from interleaving with a run or result call still in
          // progress on the worker.
          lock (dz2)
          {
            //リアルタイムモニタ終了
            ret = dz2.RealTimeMonStop(
              bufferSize, monitorType, scanTiming, realTimeMonInfo, ref endTime);

            //リアルタイムモニタ終了処理成功確認結果
            if (!ret)
            {
              this.lastError = dz2.GetNaviErrorCode();
              this.ShowNaviErrorMessage2(lastError);

              // A failed stop shows the navi error, returns false, and still closes the session in
              // the finally.
              return ret;
            }
          }
        }
      }
      catch (System.Exception)
      {
        ret = false;
      }
      finally
      {
        //リアルタイムモニタファイルクローズ
        lock (dz2)
        {
          // The session is closed on every exit path, under the same lock as the worker.
          dz2.RealTimeMonClose();
        }
      }

      return ret;
    }

    /// <summary>
    /// リアルタイムモニタを強制終了処理を行います。
    /// </summary>
    public override void StopRealTimeMonitorByForce(
        RealTimeMonitorSettingInfo registeredRealTimeMonitorSettingInfo)
    {
      try
      {
        // The flag is cleared so that the worker loop ends. Errors from the forced stop are
        // swallowed.
        this.isRealTimeMonitoring = false;

        if (registeredRealTimeMonitorSettingInfo == null)
        {
          // A null setting is replaced so that GetRealTimeMonInfoForDZ2 can be called at all. Its
          // result is not checked.
          registeredRealTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
        }

        ushort bufferSize = 0;
        byte monitorType = 0;
        byte scanTiming = 0;
        RtemStruct.STWREALTIMEMON_INFO_ESA realTimeMonInfo = null;

        // If the conversion fails, bufferSize, monitorType and scanTiming stay 0 and the forced
        // stop is sent with those values.
        this.GetRealTimeMonInfoForDZ2(registeredRealTimeMonitorSettingInfo,
          out bufferSize, out monitorType, out scanTiming, out realTimeMonInfo);

        // A null info structure is replaced with an empty one so that the forced stop always has
        // an object to send.
        if (realTimeMonInfo == null)
        {
          realTimeMonInfo = new RtemStruct.STWREALTIMEMON_INFO_ESA();
        }

        RtemStruct.STWCPUTIME_ESA endTime = new RtemStruct.STWCPUTIME_ESA();
        lock (dz2)
        {
          dz2.RealTimeMonStopByForced(bufferSize, monitorType, scanTiming,
            realTimeMonInfo, ref endTime);
        }
      }
      catch (System.Exception)
      {
      }
      finally
      {
        // Closing and rolling back happen even when the forced stop threw.
        lock (dz2)
        {
          dz2.RealTimeMonClose();
          if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.RCPU)
          {
            // For RCPU targets the DZ2 IO number is restored to beforeIONumber, undoing any system
            // switch made on connecting.
            RollBackConnectSetting();
          }
        }
      }
    }

    /// <summary>
    /// リアルタイムモニタ機能使用の可・不可を判定します。
    /// </summary>
    /// <param name="usableRealTimeMonitor">リアルタイムモニタ機能使用の可・不可。</param>
    /// <returns>処理の成否。</returns>
    public override bool IsUsableRealTimeMonitor(ref bool usableRealTimeMonitor)
    {
      // The library fills usableRealTimeMonitor. The return value reports only whether the query
      // itself worked.
      bool result = dz2.RealTimeMonUsable(ref usableRealTimeMonitor);

      if (!result)
      {
        this.lastError = dz2.GetNaviErrorCode();
        this.ShowNaviErrorMessage2(lastError);
      }

      return result;
    }
    #endregion

    /// <summary>
    /// 制御システムか判定します。
    /// </summary>
    /// <param name="selectCPUIONumber">選択システム</param>
    /// <returns>制御システムの場合はtrue、それ以外はfalseを返します。</returns>
    public bool IsControlMode(CommunicationEnum.SelectCPUIONumber selectCPUIONumber)
    {
      // Only the four *_CONTROL values count. Standby values and the *_NOTHING values return
      // false.
      switch (selectCPUIONumber)
      {
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// バックアップモードか判定します。
    /// </summary>
    /// <param name="selectCPUIONumber">選択システム</param>
    /// <returns>バックアップモードの場合はtrue、それ以外はfalseを返します。</returns>
    public bool IsBackUpMode(CommunicationEnum.SelectCPUIONumber selectCPUIONumber)
    {
      // Every BACKUP_* value counts, including BACKUP_NOTHING_NOTHING. SEPARATE_* values and
      // NOTHING return false.
      switch (selectCPUIONumber)
      {
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_NOTHING:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_NOTHING:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_NOTHING_NOTHING:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// 「A/B」のいずれかに属しているシステムを判定します。
    /// </summary>
    /// <param name="IONum">選択システム。</param>
    /// <returns>管理システム。</returns>
    public static CommunicationEnum.SelectCPUABIONumber GetABIONumber(
      CommunicationEnum.SelectCPUIONumber IONum)
    {
      // A value is A or B by its side of the pair, whatever its control/standby state.
      // BACKUP_NOTHING_NOTHING, SEPARATE_NOTHING_NOTHING and NOTHING fall through.
      switch (IONum)
      {
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_NOTHING:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_A_NOTHING:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY:
          return CommunicationEnum.SelectCPUABIONumber.A_SYSTEM;
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_NOTHING:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_B_NOTHING:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY:
          return CommunicationEnum.SelectCPUABIONumber.B_SYSTEM;
      }

      // Any value not listed above maps to NOTHING.
      return CommunicationEnum.SelectCPUABIONumber.NOTHING;
    }
    
    /// <summary>
    /// 「制御/待機」のいずれかに属しているシステムを判定します。
    /// </summary>
    /// <param name="IONum">選択システム。</param>
    /// <returns>制御システム。</returns>
    public static CommunicationEnum.SelectCPUCtrlIONumber GetCtrlIONumber(
      CommunicationEnum.SelectCPUIONumber IONum)
    {
      // Control values are checked first, then standby values. The *_NOTHING values and NOTHING
      // give NOTHING.
      switch (IONum)
      {
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL:
          return CommunicationEnum.SelectCPUCtrlIONumber.CTRL_SYSTEM;
      }

      switch (IONum)
      {
        case CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY:
        case CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY:
        case CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY:
          return CommunicationEnum.SelectCPUCtrlIONumber.SBY_SYSTEM;
      }

      return CommunicationEnum.SelectCPUCtrlIONumber.NOTHING;
    }
    
    /// <summary>
    /// 指定パスの情報を取得します。
    /// ユーザ指定の接続パスのIO番号を指定しています。
    /// </summary>
    /// <param name="selectIONumber" >選ばれたIO番号。</param>
    /// <returns>選ばれたIO番号情報</returns>
    public CommunicationEnum.SelectCPUIONumber GetSelectCPUIONumber(
      Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber selectIONumber)
    {
      int iUnitType = 0;
      int iProtcolType = 0;
      string stHostAddress = string.Empty;
      int ioNumber = 0;
      int iTimeout = 0;
      ushort usRetryCount = 0;
      int iMultiSetting = 0;

      // The method switches DZ2 to the requested IO number, reads work device 104 to see which
      // system answers, and puts the original settings back. It returns NOTHING if any step fails.
      CommunicationEnum.SelectCPUIONumber rtrnValue = CommunicationEnum.SelectCPUIONumber.NOTHING;
      bool bGotInfo = false;
      try
      {
        // 接続パス情報を取得します。
        bool bRet = GetConnectionInfo(
          ref iUnitType, ref iProtcolType, ref stHostAddress, ref ioNumber,
          ref iTimeout, ref usRetryCount, ref iMultiSetting);
        if (!bRet)
        {
          rtrnValue = CommunicationEnum.SelectCPUIONumber.NOTHING;
          return rtrnValue;
        }
        // bGotInfo records that the original settings were read, so the finally restores them only
        // when it has real values.
        bGotInfo = true;

        // 接続パスを変更します。
        bRet = SetConnectionInfo(
          iUnitType, iProtcolType, stHostAddress, (int)selectIONumber,
          iTimeout, usRetryCount, iMultiSetting);
        if (!bRet)
        {
          rtrnValue = CommunicationEnum.SelectCPUIONumber.NOTHING;
        }

        if (bRet)
        {
          // Only a successful read changes the result. A failed read leaves NOTHING and shows no
          // message.
          STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
          uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
          if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
          {
            rtrnValue = AnalysisWorkDevice104Value(stWorkDevice104);
          }
        }
      }
      finally
      {
        // This runs only when GetConnectionInfo succeeded, so the values read are written back.
        if (bGotInfo)
        {
          SetConnectionInfo(
            iUnitType, iProtcolType, stHostAddress, ioNumber,
            iTimeout, usRetryCount, iMultiSetting);
        }
      }

      return rtrnValue;
    }

    /// <summary>
    /// 選択パスの情報を取得します。
    /// </summary>
    /// <returns>選択パス情報。</returns>
    public Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber GetIONumber()
    {
      int iUnitType = 0;
      int iProtcolType = 0;
      string stHostAddress = string.Empty;
      int ioNumber = 0;
      int iTimeout = 0;
      ushort usRetryCount = 0;
      int iMultiSetting = 0;

      // The return value of GetConnectionInfo is not checked. If it fails, the ioNumber of 0 is
      // what gets cast.
      GetConnectionInfo(
        ref iUnitType, ref iProtcolType, ref stHostAddress, ref ioNumber,
        ref iTimeout, ref usRetryCount, ref iMultiSetting);

      // The raw DZ2 IO number is cast to the viewer's SelectIONumber enum.
      return (Define.SelectIONumber)ioNumber;
    }

    /// <summary>
    /// 現在CPUのIO番号情報を取得します。
    /// </summary>
    /// <returns>現在のIO番号</returns>
    public CommunicationEnum.SelectCPUABIONumber GetCuurentABIONumber()
    {
      // The current IO number is read, the system it reaches is probed through work device 104,
      // and the result is reduced to A, B or NOTHING.
      Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber selectABioNum = this.GetIONumber();

      CommunicationEnum.SelectCPUIONumber cpuNum = this.GetSelectCPUIONumber(selectABioNum);

      CommunicationEnum.SelectCPUABIONumber rtrnValue = GetABIONumber(cpuNum);

      return rtrnValue;
    }
    
    /// <summary>
    /// アクセスしているシステムのシステム文字列を取得します。
    /// </summary>
    /// <param name="IONumber">指定システム拡張情報。</param>
    /// <returns>指定システムを加工した情報。</returns>
    public static string GetCtrlString(CommunicationEnum.SelectCPUCtrlIONumber IONumber)
    {
      string rtrnValue = string.Empty;
      // Unlisted enum values, like NOTHING, return the empty string.
      switch (IONumber)
      {
        case CommunicationEnum.SelectCPUCtrlIONumber.CTRL_SYSTEM:
          rtrnValue = Properties.Resources.SYSTEMPATH_CTRL;
          break;
        case CommunicationEnum.SelectCPUCtrlIONumber.SBY_SYSTEM:
          rtrnValue = Properties.Resources.SYSTEMPATH_STANDBY;
          break;
        case CommunicationEnum.SelectCPUCtrlIONumber.NOTHING:
          rtrnValue = string.Empty;
          break;
      }

      return rtrnValue;
    }

    /// <summary>
    /// アクセスしているシステムのシステム文字列を取得します。
    /// </summary>
    /// <param name="IONumber">指定システム拡張情報。</param>
    /// <returns>指定システムを加工した情報。</returns>
    public static string GetSystemPathString(CommunicationEnum.SelectCPUABIONumber IONumber)
    {
      string rtrnValue = string.Empty;
      // Unlisted enum values, like NOTHING, return the empty string.
      switch (IONumber)
      {
        case CommunicationEnum.SelectCPUABIONumber.A_SYSTEM:
          rtrnValue = Properties.Resources.SYSTEMPATH_A;
          break;
        case CommunicationEnum.SelectCPUABIONumber.B_SYSTEM:
          rtrnValue = Properties.Resources.SYSTEMPATH_B;
          break;
        case CommunicationEnum.SelectCPUABIONumber.NOTHING:
          rtrnValue = string.Empty;
          break;
      }
      return rtrnValue;
    }

    /// <summary>
    /// ローカルインターフェイスに接続する
    /// </summary>
    /// <returns>CPUへのアクセスエラー情報を保持しています。</returns>
    public UInt32 SetPathDirect()
    {
      UInt32 rtrnValue = CDZClientlibErr.DZCLILIB_SUCCESS;

      // Cursor.Current is set here and is not reset in this method.
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

      int iUnitType = 0;
      int iProtcolType = 0;
      string stHostAddress = string.Empty;
      int ioNumber = 0;
      int iTimeout = 0;
      ushort usRetryCount = 0;
      int iMultiSetting = 0;
      GetConnectionInfo(
        ref iUnitType, ref iProtcolType, ref stHostAddress, ref ioNumber,
        ref iTimeout, ref usRetryCount, ref iMultiSetting);

      // The current IO number is saved to the shared beforeIONumber, so RollBackConnectSetting can
      // restore it later.
      beforeIONumber = (Define.SelectIONumber)ioNumber;

      // The result of SetConnectionInfo is not checked. Any failure is shown by SetConnectionInfo
      // itself.
      SetConnectionInfo(
        iUnitType, iProtcolType, stHostAddress, IO_NUMBER_NOT_USE_MULTI_CPU,
        iTimeout, usRetryCount, iMultiSetting);

      // The return value is DZCLILIB_SUCCESS on every path, whatever the get and set calls did.
      return rtrnValue;
    }

    /// <summary>
    /// 接続設定IO設定の送信値を制御系、系なしにブリッジを切り替える
    /// </summary>
    /// <param name="openCnctDialog">接続設定ダイアログを使用しているかどうか</param>
    /// <returns>処理の成否</returns>
    public bool ChangeConnectSettingIONumber(bool openCnctDialog)
    {
      // Callers run SetBeforeIONumber first. This method rewrites the DZ2 IO number, and the
      // user's original choice survives only in beforeIONumber.
      int iUnitType = 0;
      int iProtcolType = 0;
      string stHostAddress = string.Empty;
      int oldIoNumber = 0;
      int iTimeout = 0;
      ushort usRetryCount = 0;
      int iMultiSetting = 0;

      //記録用の経路情報を取得
      bool ret = GetConnectionInfo(
        ref iUnitType, ref iProtcolType, ref stHostAddress, ref oldIoNumber,
        ref iTimeout, ref usRetryCount, ref iMultiSetting);
      // If the current settings cannot be read, nothing is changed and GetConnectionInfo has
      // already shown the error.
      if (!ret)
      {
        return ret;
      }

	  //経路を変え直しするためにまず系なしに接続しないと、系に接続できない
      ret = SetConnectionInfo(
        iUnitType, iProtcolType, stHostAddress, IO_NUMBER_NOT_USE_MULTI_CPU,
        iTimeout, usRetryCount, iMultiSetting);
      // From this point DZ2 is on IO_NUMBER_NOT_USE_MULTI_CPU. The paths below either move it to
      // another system or leave it there.
      if (!ret)
      {
        return ret;
      }

      //マルチCPU設定の有無を調べて、マルチならば指定された系に合わせる
      if (iMultiSetting == 1)
      {
        // The requested system is taken from the IO number read before bridging. Each helper
        // checks that the CPU is a supported model and may switch to PATH_OTHER to reach the
        // requested side.
        switch (oldIoNumber)
        {
          case IO_NUMBER_A_SYSTEM:
            ret = SettingIONumberForASystemPath(openCnctDialog);
            break;
          case IO_NUMBER_B_SYSTEM:
            ret = SettingIONumberForBSystemPath(openCnctDialog);
            break;
          case IO_NUMBER_CONTROL_SYSTEM:
            ret = SettingIONumberForControlSystemPath(openCnctDialog);
            break;
          case IO_NUMBER_STANDBY_SYSTEM:
            ret = SettingIONumberForStandbySystemPath(openCnctDialog);
            break;
          // IO_NUMBER_NOT_USE_MULTI_CPU and any unlisted value are checked as "no system" on a
          // multi-CPU setup.
          case IO_NUMBER_NOT_USE_MULTI_CPU:
          default:
            ret = SettingIONumberForNoSystemPath(openCnctDialog);
            break;
        }

        //CPUが通信可能な状態かを調べる
        if (ret)
        {
          STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
          uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
          if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
          {
            // Work device 104 is read again after the helper, so afterIONumber reflects the system
            // actually reached, which PATH_OTHER may have changed.
            CommunicationEnum.SelectCPUIONumber cpuIONumber = AnalysisWorkDevice104Value(stWorkDevice104);

            //マルチCPU指定が存在しないCPU
            if (IsProcessCPUState(stWorkDevice104))
            {
              //一連のマルチCPUの指定エラーを共通化
              if (!openCnctDialog)
              {
                MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
              }
              else
              {
                MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
              }
              return false;
            }
            //系が特定できない状態は切替不能と判定
            else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.NOTHING ||
                     cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_NOTHING_NOTHING ||
                     cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_NOTHING_NOTHING)
            {
              // A reading that names no side, or names a mode with no side, cannot be used as a
              // target, so the connection is refused.
              MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSettingSystempathErrorMsg);
              return false;
            }
            // afterIONumber is set only on a multi-CPU connection that reached an identifiable
            // system.
            afterIONumber = cpuIONumber;
          }
          else
          {
            // The raw navi code is compared with NO_SUPPORT_FUNCTION_ERRORCODE to give the
            // multi-CPU message instead of the generic one.
            this.lastError = dz2.GetNaviErrorCode();
            if (this.lastError == NO_SUPPORT_FUNCTION_ERRORCODE)
            {
              //一連のマルチCPUの指定エラーを共通化
              if (!openCnctDialog)
              {
                MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
              }
              else
              {
                MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
              }
            }
            else
            {
              this.ShowNaviErrorMessage2(lastError);
            }
            return false;
          }
        }
        else
        {
          // Only this failure path puts back the original IO number. The earlier false returns in
          // this branch leave DZ2 on whatever IO number was set last.
          ret = SetConnectionInfo(
            iUnitType, iProtcolType, stHostAddress, oldIoNumber,
            iTimeout, usRetryCount, iMultiSetting);
          return false;
        }
      }
      else
      {
		 //通常CPUはそのまま接続する(入口で系なしで接続済み)
        ret = SettingIONumberForNoMultiSetting(openCnctDialog);
        // A plain CPU setting stays on the bridged IO number, and afterIONumber is reset to
        // NOTHING when it is accepted.
        if (ret)
        {
          afterIONumber = CommunicationEnum.SelectCPUIONumber.NOTHING;
        }
      }

      return ret;
    }

    /// <summary>
    /// 接続設定IO設定を取る
    /// </summary>
    public void SetBeforeIONumber()
    {
      int iUnitType = 0;
      int iProtcolType = 0;
      string stHostAddress = string.Empty;
      int ioNumber = 0;
      int iTimeout = 0;
      ushort usRetryCount = 0;
      int iMultiSetting = 0;

      // The result of GetConnectionInfo is not checked. If it fails, beforeIONumber becomes the
      // enum value for 0.
      GetConnectionInfo(
        ref iUnitType, ref iProtcolType, ref stHostAddress, ref ioNumber,
        ref iTimeout, ref usRetryCount, ref iMultiSetting);

      beforeIONumber = (Define.SelectIONumber)ioNumber;
    }

    /// <summary>
    /// 接続設定IO設定の送信値を変更前に戻す
    /// </summary>
    public void RollBackConnectSetting()
    {
      // The shared beforeIONumber is written back as the DZ2 IO number. ChangeSelectPath shows any
      // error itself.
      ChangeSelectPath(beforeIONumber);
    }

    /// <summary>
    /// A系システム指定時の処理です。
    /// </summary>
    /// <param name="openCnctDialog">接続設定ダイアログを使用しているかどうか</param>
    /// <returns>処理の成否</returns>
    private bool SettingIONumberForASystemPath(bool openCnctDialog)
    {
      string plcType = string.Empty;
      // The helpers read the CPU model first. Only the four models IsRnPCPU lists may use an A/B
      // or control/standby path.
      bool ret = GetConnectCPU(ref plcType);
      if (!ret)
      {
        return false;
      }

      // A model not in the list gets the multi-CPU message. The wording depends on whether the
      // connection dialog is in use.
      ret = IsRnPCPU(plcType);
      if (!ret)
      {
        //一連のマルチCPUの指定エラーを共通化
        if (!openCnctDialog)
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
        }
        else
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
        }
        return false;
      }

      // Work device 104 tells which side the bridged connection reached. A is wanted here, so a B
      // reading triggers a switch to PATH_OTHER.
      STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
      uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
      if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
      {
        // A CPU without multi-CPU flags (see IsProcessCPUState) is rejected, because an A system
        // was requested.
        CommunicationEnum.SelectCPUIONumber cpuIONumber = AnalysisWorkDevice104Value(stWorkDevice104);

        //マルチCPU指定が存在しないCPU
        if (IsProcessCPUState(stWorkDevice104))
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
          return false;
        }
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY)
        {
          // Already on an A side, as control or standby, so no switch is needed.
          return true;
        }
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY)
        {
          // On a B side, PATH_OTHER is selected to reach the other side.
          // ChangeConnectSettingIONumber then reads work device 104 again to record what was
          // reached.
          ret = ChangeSelectPath(Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber.PATH_OTHER);
          return ret;
        }
        // The *_NOTHING readings name no usable side, so the request is refused with the
        // system-path message.
        MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSettingSystempathErrorMsg);
        return false;
      }
      else
      {
        // As in ChangeConnectSettingIONumber, NO_SUPPORT_FUNCTION_ERRORCODE is reported with the
        // multi-CPU message rather than the navi message.
        this.lastError = dz2.GetNaviErrorCode();
        if (this.lastError == NO_SUPPORT_FUNCTION_ERRORCODE)
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
        }
        else
        {
          this.ShowNaviErrorMessage2(lastError);
        }
      }
      return false;
    }

    /// <summary>
    /// B系システム指定時の処理です。
    /// </summary>
    /// <param name="openCnctDialog">接続設定ダイアログを使用しているかどうか</param>
    /// <returns>処理の成否</returns>
    private bool SettingIONumberForBSystemPath(bool openCnctDialog)
    {
      string plcType = string.Empty;
      bool ret = GetConnectCPU(ref plcType);
      if (!ret)
      {
        return false;
      }

      ret = IsRnPCPU(plcType);
      if (!ret)
      {
        //一連のマルチCPUの指定エラーを共通化
        if (!openCnctDialog)
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
        }
        else
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
        }
        return false;
      }

      STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
      uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
      if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
      {
        CommunicationEnum.SelectCPUIONumber cpuIONumber = AnalysisWorkDevice104Value(stWorkDevice104);

        //マルチCPU指定が存在しないCPU
        if (IsProcessCPUState(stWorkDevice104))
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
          return false;
        }
        //A系に接続している場合は切替を行う
        if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY)
        {
          // This mirrors the A-system helper with the sides swapped: an A reading switches to
          // PATH_OTHER, and a B reading is accepted as it is.
          ret = ChangeSelectPath(Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber.PATH_OTHER);
          return ret;
        }
        //B系に接続している場合
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY)
        {
          return true;
        }
        MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSettingSystempathErrorMsg);
        return false;
      }
      else
      {
        this.lastError = dz2.GetNaviErrorCode();
        if (this.lastError == NO_SUPPORT_FUNCTION_ERRORCODE)
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
        }
        else
        {
          this.ShowNaviErrorMessage2(lastError);
        }
      }
      return false;
    }

    /// <summary>
    /// 制御システム指定時です。
    /// （制御系指定時は現在のシステムが制御系ならシステム切替は行いません）
    /// </summary>
    /// <param name="openCnctDialog">接続設定ダイアログを使用しているかどうか</param>
    /// <returns>処理の成否</returns>
    private bool SettingIONumberForControlSystemPath(bool openCnctDialog)
    {
      string plcType = string.Empty;
      bool ret = GetConnectCPU(ref plcType);
      if (!ret)
      {
        return false;
      }

      ret = IsRnPCPU(plcType);
      if (!ret)
      {
        //一連のマルチCPUの指定エラーを共通化
        if (!openCnctDialog)
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
        }
        else
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
        }
        return false;
      }

      STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
      uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
      if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
      {
        CommunicationEnum.SelectCPUIONumber cpuIONumber = AnalysisWorkDevice104Value(stWorkDevice104);

        //マルチCPU指定が存在しないCPU
        if (IsProcessCPUState(stWorkDevice104))
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
          return false;
        }
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL)
        {
          // Already on a control side, so no switch is needed.
          return true;
        }
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY)
        {
          // On a standby side, PATH_OTHER is selected to reach the control side.
          ret = ChangeSelectPath(Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber.PATH_OTHER);
          return ret;
        }
        MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSettingSystempathErrorMsg);
        return false;
      }
      else
      {
        this.lastError = dz2.GetNaviErrorCode();
        if (this.lastError == NO_SUPPORT_FUNCTION_ERRORCODE)
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
        }
        else
        {
          this.ShowNaviErrorMessage2(lastError);
        }
      }
      return false;
    }

    /// <summary>
    /// 待機システム指定時です。
    /// </summary>
    /// <param name="openCnctDialog">接続設定ダイアログを使用しているかどうか</param>
    /// <returns>処理の成否</returns>
    private bool SettingIONumberForStandbySystemPath(bool openCnctDialog)
    {
      string plcType = string.Empty;
      bool ret = GetConnectCPU(ref plcType);
      if (!ret)
      {
        return false;
      }

      ret = IsRnPCPU(plcType);
      if (!ret)
      {
        //一連のマルチCPUの指定エラーを共通化
        if (!openCnctDialog)
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
        }
        else
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
        }
        return false;
      }

      STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
      uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
      if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
      {
        CommunicationEnum.SelectCPUIONumber cpuIONumber =  AnalysisWorkDevice104Value(stWorkDevice104);

        //マルチCPU指定が存在しないCPU
        if (IsProcessCPUState(stWorkDevice104))
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
          return false;
        }
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL)
        {
          // This is the reverse of the control helper: on a control side, PATH_OTHER is selected
          // to reach the standby side.
          ret = ChangeSelectPath(Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber.PATH_OTHER);
          return ret;
        }
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY
          || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY)
        {
          return true;
        }
        MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSettingSystempathErrorMsg);
        return false;
      }
      else
      {
        this.lastError = dz2.GetNaviErrorCode();
        if (this.lastError == NO_SUPPORT_FUNCTION_ERRORCODE)
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
        }
        else
        {
          this.ShowNaviErrorMessage2(lastError);
        }
      }
      return false;
    }

    /// <summary>
    /// [なし]選択時です。
    /// </summary>
    /// <param name="openCnctDialog">接続設定ダイアログを使用しているかどうか</param>
    /// <returns>処理の成否</returns>
    private bool SettingIONumberForNoSystemPath(bool openCnctDialog)
    {
      string plcType = string.Empty;
      bool ret = GetConnectCPU(ref plcType);
      if (!ret)
      {
        return false;
      }

      ret = IsRnPCPU(plcType);
      if (!ret)
      {
        //一連のマルチCPUの指定エラーを共通化
        if (!openCnctDialog)
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
        }
        else
        {
          MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
        }
        return false;
      }

      STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
      uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
      if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
      {
        CommunicationEnum.SelectCPUIONumber cpuIONumber = AnalysisWorkDevice104Value(stWorkDevice104);

        //マルチCPU指定が存在しないCPU
        if (IsProcessCPUState(stWorkDevice104))
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
          return false;
        }
        else if (cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL
        || cpuIONumber == CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY)
        {
          // With no system requested, any reading that names both a side and a role is accepted
          // without switching. The *_NOTHING readings are refused.
          return true;
        }
        MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSettingSystempathErrorMsg);
        return false;
      }
      else
      {
        this.lastError = dz2.GetNaviErrorCode();
        if (this.lastError == NO_SUPPORT_FUNCTION_ERRORCODE)
        {
          //一連のマルチCPUの指定エラーを共通化
          if (!openCnctDialog)
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_MULTICPU_ERROR);
          }
          else
          {
            MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.NoSupportMultiCPUErrorMsg);
          }
        }
        else
        {
          this.ShowNaviErrorMessage2(lastError);
        }
      }
      return false;
    }

    /// <summary>
    /// 通常CPU時の処理です。
    /// </summary>
    /// <param name="openCnctDialog">接続設定ダイアログを使用しているかどうか</param>
    /// <returns>処理の成否</returns>
    private bool SettingIONumberForNoMultiSetting(bool openCnctDialog)
    {
      string plcType = string.Empty;
      bool ret = GetConnectCPU(ref plcType);
      if (!ret)
      {
        return false;
      }

      ret = IsRnPCPU(plcType);
      // A CPU model not in IsRnPCPU's list is accepted right away as a plain CPU, without reading
      // work device 104.
      if (!ret)
      {
        return true;
      }

      STWORKDEVICE_NO104 stWorkDevice104 = new STWORKDEVICE_NO104();
      uint iRet = dz2.WorkDevice104Read(ref stWorkDevice104);
      if (iRet == CDZClientlibErr.DZCLILIB_SUCCESS)
      {
         //マルチCPU指定が存在しないCPUであれば、そのまま接続する
         if (IsProcessCPUState(stWorkDevice104))
         {
           // For a listed model, only the "no multi-CPU flags" pattern from work device 104 is
           // accepted when the multi-CPU setting is off.
           return true;
         }
         else
         {           
           // A listed model that reports multi-CPU flags while the setting is off is refused. The
           // message depends on whether the dialog is in use.
           if (!openCnctDialog)
           {
             MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.VIEWER_MSG_CONNECT_NORMALCPU_ERROR);
           }
           else
           {
             MessageUtil.ShowInformationMessage(mainFrame, Properties.Resources.TargetMultiCPUErrorMsg);
           }
           return false;
         }
      }
      else
      {
        lastError = dz2.GetNaviErrorCode();
        if (lastError == NO_SUPPORT_FUNCTION_ERRORCODE)
        {
          // If the CPU does not support the work device 104 read, it is treated as a plain CPU and
          // accepted.
          return true;
        }
        else
        {
          this.ShowNaviErrorMessage2(lastError);
        }
      }
      return false;
    }

    /// <summary>
    /// RnPCPUかを判定します。
    /// </summary>
    /// <param name="plcType">PLC型番情報。</param>
    /// <returns>RnPCPUの場合はtrue。</returns>
    private bool IsRnPCPU(string plcType)
    {
      // The match is exact and case-sensitive on the model string returned by GetCnctCPU.
      if (plcType == "R08PCPU"
        || plcType == "R16PCPU"
        || plcType == "R32PCPU"
        || plcType == "R120PCPU")
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// デバイスNo104番のデータを基に、接続しているシステムを判別する。
    /// </summary>
    /// <param name="stWorkDevice104">0x104番のデバイスデータ。</param>
    /// <returns>統合した値。</returns>
    private CommunicationEnum.SelectCPUIONumber AnalysisWorkDevice104Value(STWORKDEVICE_NO104 stWorkDevice104)
    {
      //CPUがマルチCPU指定を持っていない場合
      if (IsProcessCPUState(stWorkDevice104))
      {
        // A CPU showing the no-multi-CPU pattern gives NOTHING before any mode bit is examined.
        return CommunicationEnum.SelectCPUIONumber.NOTHING;
      }

      // 0x104番が両系データ分離モードの情報の場合
      if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_SEPARATE_MODE) != 0)
      {
        // The SEPARATE bit selects the separate-mode analysis. Without it, the flags are read as
        // backup mode.
        return AnalysisSeparateModeValue(stWorkDevice104);
      }

      // 0x104番がバックアップモードの情報の場合
      return AnalysisBackUpModeValue(stWorkDevice104);
    }
    
    /// <summary>
    /// デバイスNo104番のデータを基に、バックアップモードでのシステムを判別する。
    /// </summary>
    /// <param name="stWorkDevice104">0x104番のデバイスデータ。</param>
    /// <returns>統合した値。</returns>
    private CommunicationEnum.SelectCPUIONumber AnalysisBackUpModeValue(STWORKDEVICE_NO104 stWorkDevice104)
    {
      //A系で「制御 / 待機 / なし」か
      if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_A_SYSTEM) != 0)
      {
        // A takes precedence over B, and CONTROL over STANDBY. For example, 0x02 alone gives
        // BACKUP_A_NOTHING, and 0x0A gives BACKUP_A_CONTROL.
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_CONTROL_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.BACKUP_A_CONTROL;
        }
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_STANDBY_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.BACKUP_A_STANDBY;
        }
        return CommunicationEnum.SelectCPUIONumber.BACKUP_A_NOTHING;
      }
      //B系で「制御 / 待機 / なし」か
      else if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_B_SYSTEM) != 0)
      {
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_CONTROL_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.BACKUP_B_CONTROL;
        }
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_STANDBY_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.BACKUP_B_STANDBY;
        }
        return CommunicationEnum.SelectCPUIONumber.BACKUP_B_NOTHING;
      }
      // With neither side bit set, for example 0x08, the result is BACKUP_NOTHING_NOTHING.
      return CommunicationEnum.SelectCPUIONumber.BACKUP_NOTHING_NOTHING;
    }
    
    /// <summary>
    /// デバイスNo104番のデータを基に、両系データ分離モードでのシステムを判別する。
    /// </summary>
    /// <param name="stWorkDevice104">0x104番のデバイスデータ。</param>
    /// <returns>統合した値</returns>
    private CommunicationEnum.SelectCPUIONumber AnalysisSeparateModeValue(STWORKDEVICE_NO104 stWorkDevice104)
    {
      //A系で「制御 / 待機 / なし」か
      if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_A_SYSTEM) != 0)
      {
        // The same precedence applies as in backup mode. For example, 0x13 (SEPARATE|A|STANDBY)
        // gives SEPARATE_A_STANDBY.
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_CONTROL_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.SEPARATE_A_CONTROL;
        }
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_STANDBY_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.SEPARATE_A_STANDBY;
        }
        return CommunicationEnum.SelectCPUIONumber.SEPARATE_A_NOTHING;
      }
      //B系で「制御 / 待機 / なし」か
      else if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_B_SYSTEM) != 0)
      {
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_CONTROL_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.SEPARATE_B_CONTROL;
        }
        if ((stWorkDevice104.wDirectStateFlg & WORK_DEVICE_STANDBY_SYSTEM) != 0)
        {
          return CommunicationEnum.SelectCPUIONumber.SEPARATE_B_STANDBY;
        }
        return CommunicationEnum.SelectCPUIONumber.SEPARATE_B_NOTHING;
      }
      // SEPARATE set without A or B, for example 0x01, gives SEPARATE_NOTHING_NOTHING.
      return CommunicationEnum.SelectCPUIONumber.SEPARATE_NOTHING_NOTHING;
    }
    
    /// <summary>
    /// パスを変更します。
    /// </summary>
    /// <param name="path">識別対象</param>
    /// <returns>処理の成否</returns>
    public bool ChangeSelectPath(
      Elvivia.SW1DNN_VIEWER.Common.Define.SelectIONumber path)
    {
      int iUnitType = 0;
      int iProtcolType = 0;
      string stHostAddress = string.Empty;
      int ioNumber = 0;
      int iTimeout = 0;
      ushort usRetryCount = 0;
      int iMultiSetting = 0;

      // The current settings are read and written back with only the IO number changed. Both
      // helpers show their own error message on failure.
      bool ret = GetConnectionInfo(
        ref iUnitType, ref iProtcolType, ref stHostAddress, ref ioNumber,
        ref iTimeout, ref usRetryCount, ref iMultiSetting);
      if (!ret)
      {
        return ret;
      }

      // The enum value is passed directly as the DZ2 IO number.
      ret = SetConnectionInfo(
        iUnitType, iProtcolType, stHostAddress, (int)path,
        iTimeout, usRetryCount, iMultiSetting);
      if (!ret)
      {
        return ret;
      }

      return true;
    }
    
    /// <summary>
    /// マルチCPU接続であるかを判定します。
    /// </summary>
    /// <returns>マルチCPU接続：true / その他：false</returns>
    public bool IsMultiSetting()
    {
      int iUnitType = 0;
      int iProtcolType = 0;
      string stHostAddress = string.Empty;
      int ioNumber = 0;
      int iTimeout = 0;
      ushort usRetryCount = 0;
      int iMultiSetting = 0;

      GetConnectionInfo(
        ref iUnitType, ref iProtcolType, ref stHostAddress, ref ioNumber,
        ref iTimeout, ref usRetryCount, ref iMultiSetting);

      // Only the value 1 counts as multi-CPU. If the settings cannot be read, multiSetting stays 0
      // and the result is false.
      if (iMultiSetting == 1)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// RCPUの接続情報を取得します 。
    /// </summary>
    /// <param name="unitType">DZ2に渡す引数のUnitType。</param>
    /// <param name="protcolType">通信形態。</param>
    /// <param name="hostAddress">接続先情報。</param>
    /// <param name="ioNumber">IO番号。</param>
    /// <param name="timeout">応答待ち時間。</param>
    /// <param name="retryCount">リトライ回数。</param>
    /// <param name="multiSetting">マルチCPU設定。</param>
    /// <returns>処理の成否。</returns>
    private bool GetConnectionInfo(
      ref int unitType, ref int protcolType, ref string hostAddress, ref int ioNumber,
      ref int timeout, ref ushort retryCount, ref int multiSetting)
    {
      // Serial port and baud rate are read into locals and discarded. Callers of this helper see
      // only the seven values in its signature.
      int sPort = 0;
      int bRate = 0;

      uint iRet = dz2.GetCnctInfo(
        ref unitType, ref protcolType, ref hostAddress, ref ioNumber,
        ref timeout, ref retryCount, ref multiSetting, ref sPort, ref bRate);

      // On failure the navi error is shown here, so callers only need to check the bool.
      if (iRet != CDZClientlibErr.DZCLILIB_SUCCESS)
      {
        this.lastError = dz2.GetNaviErrorCode();
        this.ShowNaviErrorMessage2(lastError);
        return false;
      }

      return true;
    }
    
    /// <summary>
    /// RCPUへ指定した接続情報を設定します 。
    /// </summary>
    /// <param name="unitType">DZ2に渡す引数のUnitType。</param>
    /// <param name="protcolType">通信形態。</param>
    /// <param name="hostAddress">接続先情報。</param>
    /// <param name="ioNumber">IO番号。</param>
    /// <param name="timeout">応答待ち時間。</param>
    /// <param name="retryCount">リトライ回数。</param>
    /// <param name="multiSetting">マルチCPU設定。</param>
    /// <returns>処理の成否。</returns>
    private bool SetConnectionInfo(
      int unitType, int protcolType, string hostAddress, int ioNumber,
      int timeout, ushort retryCount, int multiSetting)
    {
      // Port and baud rate are always sent as 0 through this helper.
      int sPort = 0;
      int bRate = 0;

      uint iRet = dz2.SetCnctInfo(
        unitType, protcolType, hostAddress, ioNumber,
        timeout, retryCount, multiSetting, sPort, bRate);

      // On failure the navi error is shown here before false is returned.
      if (iRet != CDZClientlibErr.DZCLILIB_SUCCESS)
      {
        lastError = dz2.GetNaviErrorCode();
        ShowNaviErrorMessage2(lastError);
        return false;
      }
      return true;
    }

    /// <summary>
    ///  接続先CPUのPLC型番を取得します。
    /// </summary>
    /// <param name="plcType">PLC型番情報。</param>
    /// <returns>処理の成否。</returns>
    private bool GetConnectCPU(ref string plcType)
    {
      // The model string is filled by ref. On failure it keeps the caller's initial value, and the
      // error is shown here.
      uint iRet = dz2.GetCnctCPU(ref plcType);
      if ( iRet != CDZClientlibErr.DZCLILIB_SUCCESS )
      {
          lastError = dz2.GetNaviErrorCode();
          ShowNaviErrorMessage2(lastError);
        return false;
      }
      return true;
    }

    /// <summary>
    /// デバイスNo104番のデータを基に、マルチCPU指定を持たないCPUかを判定する。
    /// </summary>
    /// <param name="stWorkDevice104">0x104番のデバイスデータ。</param>
    /// <returns>マルチCPU指定を持たないCPU：true / その他：false。</returns>
    private bool IsProcessCPUState(STWORKDEVICE_NO104 stWorkDevice104)
    {
      //動作フラグが「255」、その他のフラグが「0」の場合。
      if (stWorkDevice104.wDirectMoveFlg == 0xFF
        && stWorkDevice104.wOtherMoveFlg == 0xFF
        && stWorkDevice104.wDirectErrFlg == 0x00
        && stWorkDevice104.wDirectStateFlg == 0x00
        && stWorkDevice104.wOtherStateFlg == 0x00
        && stWorkDevice104.wOtherErrFlg == 0x00)
      {
        // Both move flags equal to 0xFF and all state and error flags equal to 0 are read as a CPU
        // without multi-CPU flags. AnalysisWorkDevice104Value then reports NOTHING.
        return true;
      }
      return false;
    }

    /// <summary>
    /// これまでの操作で、CPUIONumber情報が変わったか判定します。
    /// </summary>
    /// <returns>選択したIONumber情報と変更後のIONumber情報が異なっていればtrue</returns>
    public bool IsChangedSelectCPUIONumber()
    {
      // Only control or standby selections are compared. A/B, direct and other selections always
      // report no change.
      if (beforeIONumber == Define.SelectIONumber.PATH_CONTROL || beforeIONumber == Define.SelectIONumber.PATH_STANDBY)
      {
        // GetSelectCPUIONumber switches DZ2 to the earlier selection, reads work device 104 and
        // restores the settings. The probe result is compared with the stored afterIONumber.
        CommunicationEnum.SelectCPUIONumber before = GetSelectCPUIONumber(beforeIONumber);
        if (before != afterIONumber)
        {
          return true;
        }
      }
      return false;
    }
    
    /// <summary>
    /// レポート作成用の接続先情報を取得する(RCPU用）。
    /// </summary>
    /// <returns>成功か</returns>
    public override bool GetConnectionData(Define.LOGGING_OBJECT selectObject, ref LoggerUnitInfo info)
    {
      // This follows OpenConnectDlg without the dialog. The stored DZ2 settings are read,
      // re-applied, checked and saved, and the instance's own loggerUnitInfo is then refreshed.
      if (dz2 == null)
      {
        // 未対応環境で使用
        MessageUtil.ShowInformationMessage(mainFrame,
                                           Properties.Resources.VIEWER_MSG_NOT_SUPPORTED_OS_CONNECTING_RCPU);
        return false;
      }

      bool bRet = false;
      string connectString = string.Empty;
      int unitType = 0;
      int protcolType = 0;
      string hostAddress = string.Empty;
      int IONumber = 1023; // 初期値：制御システム、待機システム選択なし
      int timeout = 0;
      ushort retryConut = 0;
      int portNumber = 0;
      int baudRate = 0;
      int multiSetting = 0;

      try
      {
        // 接続設定情報を取得
          if (dz2.GetCnctInfo(
              // 接続パス情報
              ref unitType, ref protcolType, ref hostAddress, ref IONumber,
              ref timeout, ref retryConut, ref multiSetting, ref portNumber, ref baudRate)
              != CDZClientlib.Success)
          {
              bRet = false;
          }
          else
          {
              bRet = true;
          }
          // A failed read shows the error and the method goes on with the initial defaults,
          // including IONumber 1023.
          if (false == bRet)
          {
              this.lastError = dz2.GetNaviErrorCode();
              ShowNaviErrorMessage2(lastError);
          }

        // The wait cursor is reset in the inner finally, including the return on a failed IO
        // change.
        Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        try
        {
          // 取得した情報を元に、接続設定を行う。
            dz2.SetCnctInfo(unitType, protcolType, hostAddress, IONumber,
                    timeout, retryConut, multiSetting, portNumber, baudRate);

            // 接続対象情報をステータスバー用に取得する。
            uint iRet = dz2.GetStatusBarCnctString(ref connectString);
            if (CDZClientlib.Success != iRet)
            {
                ShowNaviErrorMessage2(iRet);
            }
            loggerUnitInfo.DzConnectString = connectString;                                 

          // The IO number is recorded before ChangeConnectSettingIONumber rewrites it, so
          // beforeIONumber keeps the stored choice.
          SetBeforeIONumber();
          // 接続設定IO設定を変更する
          bRet = this.ChangeConnectSettingIONumber(false);
          // false selects the connect-time wording for any multi-CPU message shown while
          // switching.
          if (!bRet)
          {
            return false;
          }

          // CPUに接続確認します 
          if (dz2.CheckPLCType() == CDZClientlib.Success)
          {
            bRet = true;                        
          }
          else
          {
            bRet = false;
          }
          
          // 接続設定を保存
          RegistryAccessor.SetUnitType(unitType,         Common.Define.LOGGING_OBJECT.RCPU);
          // As in OpenConnectDlg, the values are saved whether or not CheckPLCType succeeded. Here
          // they are the values read from DZ2, not dialog input.
          RegistryAccessor.SetProtcolType(protcolType,   Common.Define.LOGGING_OBJECT.RCPU);
          RegistryAccessor.SetHostAddress(hostAddress,   Common.Define.LOGGING_OBJECT.RCPU);
          RegistryAccessor.SetTimeout(timeout,           Common.Define.LOGGING_OBJECT.RCPU);
          RegistryAccessor.SetRetryCount(retryConut,     Common.Define.LOGGING_OBJECT.RCPU);
          RegistryAccessor.SetIONumber(IONumber,         Common.Define.LOGGING_OBJECT.RCPU);
          RegistryAccessor.SetMultiSetting(multiSetting, Common.Define.LOGGING_OBJECT.RCPU);
          RegistryAccessor.SetPortNumber(portNumber,                         Common.Define.LOGGING_OBJECT.RCPU);
          RegistryAccessor.SetBaudRate(baudRate,                         Common.Define.LOGGING_OBJECT.RCPU);

        }
        finally
        {
          Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.Default;
        }
      }
      catch (System.Exception cException)
      {
        if (!string.IsNullOrEmpty(cException.Message))
        {
          MessageUtil.ShowInformationMessage(mainFrame, cException.Message);
        }

        return false;
      }

      // 初回設定範囲の確認
      if (false == bRet)
      {
        // A failed CPU check shows the navi error, and loggerUnitInfo is left unchanged.
        lastError = dz2.GetNaviErrorCode();

        ShowNaviErrorMessage2(lastError);
        return false;
      }
      // The settings are read again so that the protocol check and DzConnectData use what DZ2 now
      // holds after any path switch.
      if (dz2.GetCnctInfo(
        // 接続パス情報
        ref unitType, ref protcolType, ref hostAddress, ref IONumber,
        ref timeout, ref retryConut, ref multiSetting, ref portNumber, ref baudRate)
        != CDZClientlib.Success)
      {
        bRet = false;
      }
      else
      {
        bRet = true;
      }

      // 初回設定範囲の確認
      if (false == bRet)
      {
        lastError = dz2.GetNaviErrorCode();

        ShowNaviErrorMessage2(lastError);
      }

          //接続に失敗したとしても、設定情報を反映させる
        if (8 == protcolType && null != mainFrame)
        {
          string message = string.Format(Properties.Resources.VIEWER_MSG_UDP_WARNING);
          MessageUtil.ShowInformationMessage(mainFrame, message);
        }
        // As in OpenConnectDlg, the stored IO number is beforeIONumber, not the bridged value now
        // in DZ2.
        loggerUnitInfo.DzConnectData = GetCDZCnctData(unitType, protcolType, hostAddress,
                                  (int)beforeIONumber, timeout, retryConut, multiSetting);
        correctUnitInfo(ref loggerUnitInfo);
        return true;
      
    }

    /// <summary>
    /// SDメモリカードが挿入されているか確認する
    /// </summary>
    /// <param name="isReady">メモリパスが有効であるかどうか</param>
    /// <returns>成否</returns>
    public bool IsInstalledSDMemoryCard(out bool isReady)
    {
      // The return value reports whether the CPU and drive calls worked. isReady reports whether a
      // root listing of the SD drive could be read.
      bool bRet = false;
      isReady = false;
      Cursor cursor = Program.ThisApplication.Cursor;
      try
      {
        Program.ThisApplication.Cursor = System.Windows.Forms.Cursors.WaitCursor;

        //エラー値初期化
        lastError = CDZClientlib.Success;

        // A failed CPU check throws to the shared catch, which shows the navi error and returns
        // false.
        if (dz2.CheckPLCType() == CDZClientlib.Success)
        {
          bRet = true;
        }
        else
        {
          bRet = false;
          throw new ApplicationException();
        }

        // The SD drive number is fixed here and does not follow the DriveNo property.
        const int DRIVE_NO_RCPU_SD = 2;
        // Unlike CheckMemCardInstall, a failed drive selection throws here, so the method returns
        // false rather than true with isReady false.
        if (dz2.SetDriveData(DRIVE_NO_RCPU_SD) == CDZClientlib.Success)
        {
          bRet = true;
        }
        else
        {
          bRet = false;
          throw new ApplicationException();
        }

        STFILELIST_LLUTIL[] cPcFileList = new STFILELIST_LLUTIL[0];
        int ilen = 65535;

        //ルートの情報を得る
        if (dz2.GetAllFileListForLFN(string.Empty, ref cPcFileList, ref ilen) == CDZClientlib.Success)
        {
          // A successful root listing means the card is present and readable, and the listed
          // entries are not used.
          bRet = true;
        }
        else
        {
          bRet = false;
        }

        //設定した場所の存在を判定します
        if (bRet)
        {
          //TRUEの場合は、指定ドライブにメモリカードは存在し、
          //かつMelsecカードを認識できている場合
          isReady = true;
        }
        else
        {
          //FALSEの場合は、存在しない
          isReady = false;
        }

        // Reached when the CPU and drive calls worked, whether or not the root listing could be
        // read.
        return true;
      }
      catch (System.Exception)
      {
        // Reports the navi error for the failed CPU check or drive selection.
        lastError = dz2.GetNaviErrorCode();
        ShowNaviErrorMessage2(lastError);
        return false;
      }
      finally
      {
        // The cursor saved on entry is restored, rather than forced to Default.
        Program.ThisApplication.Cursor = cursor;
      }
    }
    #endregion
  }
}
