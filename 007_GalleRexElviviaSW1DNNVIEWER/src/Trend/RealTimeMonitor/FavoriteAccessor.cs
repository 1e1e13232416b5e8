/*
 * Restores a real-time monitor window from a saved monitor shortcut XML node. IsMath reports
 * whether the node's first child is a "Trend" element that leads through GroupSetting and
 * GroupConfig to a RealTimeMonitorSetting node. RecoverWindow reads the first saved file location,
 * test-connects to the logger unit for its CPU type and records that connection in the registry.
 * It then reads the group and real-time settings, builds the trend window and applies the saved
 * bounds, all through one WindowSettingReader. It returns null wherever the XML, the connection or
 * the settings cannot be used, and isCancel is always false.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor
{
    /// <summary>
    /// RealTimeMonitorのFavoriteAccessorクラス
    /// </summary>
    public class FavoriteAccessor : AbsFavoriteAccessor
    {
        /// <summary>
        /// 対象MonitorShortcutがRealTimeMonitorとして復元可能かを判定する
        /// </summary>
        /// <param name="monitorNode">復元対象xmlノード</param>
        /// <returns>復元可能か</returns>
        public override bool IsMath(XmlNode monitorNode)
        {
            // The result stays false unless the full node chain is found, so any missing level
            // gives false.
            bool ret = false;
            // Any exception thrown during the lookups is swallowed and reported as false; for
            // example, a null monitorNode gives false instead of throwing.
            try
            {
                // Monitor直下は、一つのXmlNodeである
                XmlNode xnc = monitorNode.FirstChild;
                // Only the first child is examined, so a "Trend" element in any later position
                // does not match.
                if (xnc != null && xnc.Name.Equals("Trend"))
                {
                    // GroupSetting属性のXmlNodeを取得
                    XmlNode xn = AbsFavoriteAccessor.GetXmlChildNode(xnc,
                                    "GroupSetting");

                    // GroupConfig属性のXmlNodeを取得
					xn = AbsFavoriteAccessor.GetXmlChildNode(xn, "GroupConfig");

                    // RealTimeMonitorSetting属性のXmlNodeを取得
					xn = AbsFavoriteAccessor.GetXmlChildNode(xn, "RealTimeMonitorSetting");
                    // True only when the third lookup, RealTimeMonitorSetting, returns a node.
                    if (xn != null)
                    {
                        //リアルタイムモニタ
                        ret = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// MonitorNode(Trend)から画面要素を生成する
        /// </summary>
        /// <param name="ownerForm">復元子画面のオーナーフォーム</param>
        /// <param name="monitorNode">復元対象Xmlノード</param>
        /// <param name="isCancel">【引数属性:out】【型:bool】処理継続フラグ（true：取消、false：続行）</param>
        /// <returns>復元画面(復元不可→null)</returns>
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            isCancel = false;

            // There is no try block here, unlike IsMath, so a null monitorNode throws to the
            // caller.
            XmlNode xn = monitorNode.FirstChild;
            //【XMLチェック】
            //※連携要素対象でない場合は、復元対象外とする
            if (xn == null || !xn.Name.Equals("Trend"))
            {
                return null;
            }

            WindowSettingReader wsr = new WindowSettingReader();

            //①ファイルの位置/名称項目取り出し
            List<LocationOfFile> locationOfFileList = new List<LocationOfFile>();
            // Only the first location read is used below, and indexing it needs the list to be
            // non-empty.
            wsr.ReadLocation(xn, locationOfFileList);

            //ログファイルに格納されている接続先情報
            LocationOfFile loc = locationOfFileList[0];

            //ログユニットの情報を格納
            LoggerUnit.LoggerUnitInfo unInfo = new LoggerUnit.LoggerUnitInfo();

            // The saved location's connection fields are copied into the unit info used both for
            // the connection test and for the registry update.
            unInfo.HostName = loc.HostName;
            unInfo.IPAddress = loc.ServerAddress;
            unInfo.ConnectionType = loc.ConnectionType;
            unInfo.SelectObject = loc.SelectObject;
            unInfo.DzConnectData = loc.DzConnectData;
            unInfo.DzConnectString = loc.ConnectString;
            unInfo.ConnectCommonData = loc.ConnectCommonData;

            //接続
            bool isConnect = false;
            // Each client is disposed by its using block right after Connect, so only the boolean
            // result is kept.
            switch (unInfo.SelectObject)
            {
                case Define.LOGGING_OBJECT.LCPU:
                    {
                        LoggerUnit.LCPUClient lcpuClient = new LoggerUnit.LCPUClient(Program.ThisApplication, unInfo);
                        using (lcpuClient)
                        {
                            isConnect = lcpuClient.Connect();
                        }
                    }
                    break;
                case Define.LOGGING_OBJECT.RCPU:
                    {
						// DZクライアントオブジェクト取得
						if (LoggerUnit.DZClientManager2.getInstance() == null)
						{
							// The break leaves isConnect false, so the method returns null below
							// without touching the registry.
							MessageUtil.ShowInformationMessage(Program.ThisApplication, Resources.VIEWER_MSG_NOT_SUPPORTED_OS_RECOVER_WINDOW);
							break;
						}

                        LoggerUnit.RCPUClient rcpuClient = new LoggerUnit.RCPUClient(Program.ThisApplication, unInfo);
                        using (rcpuClient)
                        {
                            isConnect = rcpuClient.Connect();
                        }
                    }
                    break;
                case Define.LOGGING_OBJECT.FX5CPU:
					{
						// DZクライアントオブジェクト取得
						if( LoggerUnit.DZClientManager2.getInstance() == null) {
							// Same handling as RCPU: with no DZ client manager, the message is
							// shown and restoring stops with null.
							MessageUtil.ShowInformationMessage(Program.ThisApplication, Resources.VIEWER_MSG_NOT_SUPPORTED_OS_RECOVER_WINDOW);
							break;
						}

						LoggerUnit.FX5CPUClient fx5cpuClient = new LoggerUnit.FX5CPUClient(Program.ThisApplication, unInfo, true);
						using( fx5cpuClient ) {
							isConnect = fx5cpuClient.Connect();
						}
					}
                    break;
                // Any unknown logging object returns null before the registry is written.
                default:
                    //MonitorShortcutファイルの参照対象ファイル要素判定が不正と判定する
                    return null;
            }

            if (isConnect == false)
            {
                return null;
            }

            //レジストリに接続情報を反映
            ConnectDataUtil.SetRegPreviousUnit(unInfo);
            // Previous-unit registry values are written only after a successful connection.
            RegistryAccessor.SetConnectCommonDataPreviousUnit(unInfo.ConnectCommonData);

            //②グループ設定項目から取出し
            Trend.Common.GroupSetting gs = null;
            wsr.ReadGroupSetting(xn, out gs);
            // The logging object is set to the connected type, so settings reading and module
            // lookup below use it.
            gs.Config.LoggingObject = unInfo.SelectObject;
			// The connect string is copied only when Config is a LoggingConfig; otherwise the as
			// cast gives null and the step is skipped.
			LoggingConfig tmp_config = gs.Config as LoggingConfig;
			if (tmp_config != null) {
				tmp_config.ConnectString = loc.ConnectString;
			}
            //Combine CPU ---------------------------------------->
            gs.IsApplyUTF16LE = unInfo.SelectObject == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RCPU;
            //<---------------------------------------- Combine CPU

            //③リアルタイムモニタ設定項目から取出し
            DisplayRealTimeData data = new DisplayRealTimeData();
            // A false result from reading the real-time settings aborts the restore with null; the
            // saved file name is passed along.
            if (wsr.ReadRealTimeMonitorSettingInfo(gs.Config.LoggingObject, xn, data, loc.FileName) == false)
            {
                return null;
            }

            if (data != null)
            {
                // The settings just read are copied into the group configuration's real-time
                // settings.
                gs.Config.RealTimeMonitorSettingInfo.Copy(data);
            }

            // Update GroupGloup.ShowSignals
            gs.UpdateShowSignals();

            // TrendWindowを作成
			RealTimeMonitorTrendWindow tw = new RealTimeMonitorTrendWindow(gs.Config.LoggingObject, data);

            //復元対象画面の生成状態の妥当性判定
            if(!tw.IsDisposed)
            {
                // Module info can only be set on a LoggingConfig, so any other config type ends
                // the restore with null.
                Common.LoggingConfig config = gs.Config as Common.LoggingConfig;
                if (config == null)
                {
                    return null;
                }

                // Real-time module info is looked up with the CPU name and index 0.
                switch (gs.Config.LoggingObject)
                {
                    case Define.LOGGING_OBJECT.LCPU:
                        {
                            config.ModuleInfo = ModuleInfoManagement.GetModuleInfoRealtime("LCPU", 0);
                        }
                        break;
                    case Define.LOGGING_OBJECT.RCPU:
                        {
                            config.ModuleInfo = ModuleInfoManagement.GetModuleInfoRealtime("RCPU", 0);
                        }
                        break;
                    case Define.LOGGING_OBJECT.FX5CPU:
                        {
                            config.ModuleInfo = ModuleInfoManagement.GetModuleInfoRealtime("FX5CPU", 0);
                        }
                        break;
                    default:
                        // An unknown logging object fails here as well, mirroring the connection
                        // switch.
                        return null;
                }

                // グラフ情報を作る
                GraphInfo gi = new GraphInfo();

                // グループ設定をセット
                gi.Setting = gs;

                // グラフを追加する
                tw.AddNext(loc, gi);
            }

            // 復元子画面の起動位置を開始位置から保存位置に変更する。
            try
            {
				Rectangle xnPos = tw.Bounds;
				// The window's current bounds serve as defaults, and ReadPositon overwrites them
				// from the XML; if it throws, the catch leaves the window where it was created.
				Rectangle r = new Rectangle(xnPos.X, tw.Bounds.Y, tw.Width, tw.Height);
				wsr.ReadPositon(xn, ref r);
                // The Manual start position set below keeps Windows Forms from moving the window
                // away from these bounds when it is shown.
                tw.SetBounds(r.X, r.Y, r.Width, r.Height);
            }
            catch (Exception)
            {
            }

            //起動位置を手動指定とする
            tw.StartPosition = FormStartPosition.Manual;

            return tw;
        }
    }
}
