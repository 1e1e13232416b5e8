/*
 * Drives the path from choosing a connection to picking a logging setting on a unit. The public
 * OpenLoggingSetting shows a connection dialog whose callback, SelectLoggerUnit, connects to the
 * chosen unit family, checks the model name the unit reports and then shows a modal setting list.
 * That list calls back into LookupLoggingSetting (and GetLabelNumber for the HSDC label list) to
 * read settings over the open client. It also calls the private OpenLoggingSetting, which closes
 * the client and raises LoggingSettingSelected so the next screen can open. Client status events
 * are moved onto the dialog's thread and may release the client and close the dialog; the client
 * and form fields are shared by all these paths and set to null once disposed, so later callbacks
 * can tell they are gone.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
	public class LoggingSettingSelectController
	{
		//	次画面の設定表示イベントハンドラ
		public delegate void LoggingSettingSelectedEventHandler(Object sender, LoggerUnitInfo loggerUnitInfo, LoggingSettingInfo loggingSettingInfo);
		/// <summary>
		/// Backing delegate for LoggingSettingSelected; it stays null until a handler is added, so
		/// the private OpenLoggingSetting checks it before raising it.
		/// </summary>
		private LoggingSettingSelectedEventHandler LoggingSettingSelectedEvent = null;
		public event LoggingSettingSelectedEventHandler LoggingSettingSelected
		{
			add { LoggingSettingSelectedEvent += value; }
			remove { LoggingSettingSelectedEvent -= value; }
		}

		//	構成情報
		private MainFrame mainFrame;
		/// <summary>
		/// Kind fixed at construction; SelectLoggerUnit passes this field to the setting list, not
		/// the argument given to the public OpenLoggingSetting, whose parameter of the same name
		/// only chooses the connection type.
		/// </summary>
		private Define.LOGGING_SETTING_KIND loggingSettingKind;
		/// <summary>
		/// Non-null only while a logging setting list is being set up or shown, and reset to null
		/// in a finally block; the status handlers use null to drop events that arrive when no list
		/// is open.
		/// </summary>
		private LoggingSettingSelectForm loggingSettingSelectForm;
		private LabelGroupSettingSelectForm labelGroupSettingSelectForm;
		/// <summary>
		/// One client field per unit family; SelectLoggerUnit fills the one matching the selected
		/// object. It is disconnected, disposed and nulled on a wrong model name, a cancelled list,
		/// a status event that ends the session, a failed lookup or a chosen setting.
		/// </summary>
		private UnitClient unitClient;
		private HSDCUnitClient hsdcUnitClient;
		private UnitClient_nz unitClient_nz;
		private UnitClientRDL unitClientRDL;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LoggingSettingSelectController(MainFrame mainFrame, Define.LOGGING_SETTING_KIND loggingSettingKind)
		{
			this.mainFrame = mainFrame;
			this.loggingSettingKind = loggingSettingKind;
		}

		/// <summary>
		/// ロギング設定一覧画面（通常）を表示する
		/// </summary>
        public bool OpenLoggingSetting(Define.LOGGING_SETTING_KIND loggingSettingKind)
        {
            ConnectionSettingForm.CONNECTION_TYPE connectionType = ConnectionSettingForm.CONNECTION_TYPE.REALTIME;
            // Event settings use the realtime-event connection type; every other kind uses plain
            // realtime.
            switch (loggingSettingKind)
            {
                case Define.LOGGING_SETTING_KIND.EVENT_SETTING:
                    connectionType = ConnectionSettingForm.CONNECTION_TYPE.REALTIME_EVENT;
                    break;
                default:
                    connectionType = ConnectionSettingForm.CONNECTION_TYPE.REALTIME;
                    break;
            }

            // SelectLoggerUnit runs as this dialog's callback, so connecting, the model check and
            // the whole setting list session happen inside this ShowDialog; the using block
            // disposes the dialog on every exit path.
            using (ConnectionSettingForm connectionSettingForm = new ConnectionSettingForm(SelectLoggerUnit, connectionType))
            {
                DialogResult dialogResult = connectionSettingForm.ShowDialog();

                // True comes back only when the connection dialog closes with OK; any other result
                // gives false.
                if (DialogResult.OK != dialogResult)
                {
                    return false;
                }
            }

            return true;
        }

		/// <summary>
		/// ロガーユニットを選択する
		/// </summary>
		private bool SelectLoggerUnit(Control owner, LoggerUnitInfo loggerUnitInfo)
		{
			// Each branch follows the same order: create the client and hook its status event,
			// connect, confirm the model name, then show the setting list modally. A SelectObject
			// outside the four handled values returns false with nothing created.
			String unitName = String.Empty;

			if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.LOGGER_UNIT)
			{
				// The handler is attached before Connect, so any status the client reports from
				// then on reaches UnitStatusChanged, which drops it until the list form exists.
				this.unitClient = new UnitClient(loggerUnitInfo);
				this.unitClient.UnitStatusChanged += new UnitClient.UnitStatusChangedEventHandler(this.UnitStatusChanged);

				try
				{
					bool connected = this.unitClient.Connect();

					// A false result returns false without a message; the new client stays in the
					// field.
					if (!connected)
					{
						return false;
					}
				}
				catch (Exception e)
				{
					// A connect exception is reported to the user by this family's message helper
					// and becomes a false result instead of being passed up.
					UnitClientMessage.ShowConnectMessage(owner, e, loggerUnitInfo);
					return false;
				}

				try
				{
					unitName = this.unitClient.GetUnitName();
				}
				catch
				{
					// Any failure to read the name becomes "Unknown", which can never equal the
					// expected model, so it takes the mismatch path below.
					unitName = "Unknown";
				}

				// Only a unit reporting exactly this model name may go on; any other name shows
				// the different-unit message and releases the client before returning false.
				if (unitName != "QD81DL96")
				{
					MessageBoxEx.Show(owner, Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.unitClient.Disconnect();
					this.unitClient.Dispose();
					this.unitClient = null;
					return false;
				}

				try
				{
					// The form receives the private OpenLoggingSetting and LookupLoggingSetting as
					// callbacks, so listing and choosing settings inside the dialog run through
					// this controller against the still-open client.
					this.loggingSettingSelectForm = new LoggingSettingSelectForm(new LoggingSettingSelectForm.OpenLoggingSettingDelegate(this.OpenLoggingSetting), new LoggingSettingSelectForm.LookupLoggingSettingDelegate(this.LookupLoggingSetting), loggerUnitInfo);
					this.loggingSettingSelectForm.Destination = UnitClientMessage.GetDestinationString(loggerUnitInfo);
					this.loggingSettingSelectForm.LoggingSettingKind = loggingSettingKind;
					DialogResult dialogResult = this.loggingSettingSelectForm.ShowDialog();
					// After the dialog closes, whatever its result, the unit is stored as the
					// previous unit in the application, through ConnectDataUtil and in the
					// registry.
					Program.ThisApplication.PreviousUnit = loggerUnitInfo;
					ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
					RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);

					if (DialogResult.OK != dialogResult)
					{
						// The client may already be null here, because a status handler or the
						// private OpenLoggingSetting can release it while the dialog is open; the
						// check avoids touching a released client.
						if (this.unitClient != null)
						{
							this.unitClient.Disconnect();
							this.unitClient.Dispose();
							this.unitClient = null;
						}
						return false;
					}
				}
				finally
				{
					// Disposing and clearing the form on every exit tells the status handlers that
					// no list is open any more.
					this.loggingSettingSelectForm.Dispose();
					this.loggingSettingSelectForm = null;
				}
			}
			else if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.HSDC_UNIT)
			{
				// HSDC units take the same steps with their own client, message helper and
				// expected model, but show the label group list, which also gets GetLabelNumber
				// and is not given a setting kind.
				this.hsdcUnitClient = new HSDCUnitClient(loggerUnitInfo);
				this.hsdcUnitClient.HSDCUnitStatusChanged += new HSDCUnitClient.HSDCUnitStatusChangedEventHandler(this.HSDCUnitStatusChanged);

				try
				{
					bool connected = this.hsdcUnitClient.Connect();

					if (!connected)
					{
						return false;
					}
				}
				catch (Exception e)
				{
					HSDCUnitClientMessage.ShowConnectMessage(owner, e, loggerUnitInfo);
					return false;
				}

				try
				{
					unitName = this.hsdcUnitClient.GetUnitName();
				}
				catch
				{
					unitName = "Unknown";
				}

				if (unitName != "QJ71DC96")
				{
					MessageBoxEx.Show(owner, Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.hsdcUnitClient.Disconnect();
					this.hsdcUnitClient.Dispose();
					this.hsdcUnitClient = null;
					return false;
				}

				try
				{
					this.labelGroupSettingSelectForm = new LabelGroupSettingSelectForm(new LabelGroupSettingSelectForm.OpenLoggingSettingDelegate(this.OpenLoggingSetting), new LabelGroupSettingSelectForm.LookupLoggingSettingDelegate(this.LookupLoggingSetting), new LabelGroupSettingSelectForm.GetLabelNumberDelegate(this.GetLabelNumber));
					this.labelGroupSettingSelectForm.Destination = HSDCUnitClientMessage.GetDestinationString(loggerUnitInfo);
					DialogResult dialogResult = this.labelGroupSettingSelectForm.ShowDialog();
					Program.ThisApplication.PreviousUnit = loggerUnitInfo;
					ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
					RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);

					if (DialogResult.OK != dialogResult)
					{
						if (this.hsdcUnitClient != null)
						{
							this.hsdcUnitClient.Disconnect();
							this.hsdcUnitClient.Dispose();
							this.hsdcUnitClient = null;
						}
						return false;
					}
				}
				finally
				{
					this.labelGroupSettingSelectForm.Dispose();
					this.labelGroupSettingSelectForm = null;
				}
			}
			else if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT)
			{
				// NZ2DL units reuse the logging setting list of the logger unit branch, with their
				// own client type, expected model and message helper.
				this.unitClient_nz = new UnitClient_nz(loggerUnitInfo);
				this.unitClient_nz.UnitStatusChanged_nz += new UnitClient_nz.UnitStatusChangedEventHandler(this.UnitStatusChanged_nz);

				try
				{
					bool connected = this.unitClient_nz.Connect();

					if (!connected)
					{
						return false;
					}
				}
				catch (Exception e)
				{
					UnitClientMessage_nz.ShowConnectMessage(owner, e, loggerUnitInfo);
					return false;
				}

				try
				{
					unitName = this.unitClient_nz.GetUnitName();
				}
				catch
				{
					unitName = "Unknown";
				}

				if (unitName != "NZ2DL")
				{
					MessageBoxEx.Show(owner, Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.unitClient_nz.Disconnect();
					this.unitClient_nz.Dispose();
					this.unitClient_nz = null;
					return false;
				}
				try
				{
					this.loggingSettingSelectForm = new LoggingSettingSelectForm(new LoggingSettingSelectForm.OpenLoggingSettingDelegate(this.OpenLoggingSetting), new LoggingSettingSelectForm.LookupLoggingSettingDelegate(this.LookupLoggingSetting), loggerUnitInfo);
					this.loggingSettingSelectForm.Destination = UnitClientMessage_nz.GetDestinationString(loggerUnitInfo);
					this.loggingSettingSelectForm.LoggingSettingKind = loggingSettingKind;
					DialogResult dialogResult = this.loggingSettingSelectForm.ShowDialog();
					Program.ThisApplication.PreviousUnit = loggerUnitInfo;
					ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
					RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);

					if (DialogResult.OK != dialogResult)
					{
						if (this.unitClient_nz != null)
						{
							this.unitClient_nz.Disconnect();
							this.unitClient_nz.Dispose();
							this.unitClient_nz = null;
						}
						return false;
					}
				}
				finally
				{
					this.loggingSettingSelectForm.Dispose();
					this.loggingSettingSelectForm = null;
				}
			}
			else if (loggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.RDL)
			{
				// RDL units mirror the logger unit branch with their own client type, expected
				// model and message helper.
				this.unitClientRDL = new UnitClientRDL(loggerUnitInfo);
				this.unitClientRDL.UnitStatusChanged += new UnitClientRDL.UnitStatusChangedEventHandler(this.UnitStatusChangedRDL);

				try
				{
					bool connected = this.unitClientRDL.Connect();

					if (!connected)
					{
						return false;
					}
				}
				catch (Exception e)
				{
					UnitClientMessageRDL.ShowConnectMessage(owner, e, loggerUnitInfo);
					return false;
				}

				try
				{
					unitName = unitClientRDL.GetUnitName();
				}
				catch
				{
					unitName = "Unknown";
				}

				if (unitName != "RD81DL96")
				{
					MessageBoxEx.Show(owner, Resources.VIEWER_MSG_CONNECTION_TEST_DIFFERENT, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.unitClientRDL.Disconnect();
					this.unitClientRDL.Dispose();
					this.unitClientRDL = null;
					return false;
				}

				try
				{
					this.loggingSettingSelectForm = new LoggingSettingSelectForm(new LoggingSettingSelectForm.OpenLoggingSettingDelegate(this.OpenLoggingSetting), new LoggingSettingSelectForm.LookupLoggingSettingDelegate(this.LookupLoggingSetting), loggerUnitInfo);
					this.loggingSettingSelectForm.Destination = UnitClientMessageRDL.GetDestinationString(loggerUnitInfo);
					this.loggingSettingSelectForm.LoggingSettingKind = loggingSettingKind;
					DialogResult dialogResult = this.loggingSettingSelectForm.ShowDialog();
					Program.ThisApplication.PreviousUnit = loggerUnitInfo;
					ConnectDataUtil.SetRegPreviousUnit(loggerUnitInfo);
					RegistryAccessor.SetConnectCommonDataPreviousUnit(loggerUnitInfo.ConnectCommonData);

					if (DialogResult.OK != dialogResult)
					{
						if (this.unitClientRDL != null)
						{
							this.unitClientRDL.Disconnect();
							this.unitClientRDL.Dispose();
							this.unitClientRDL = null;
						}
						return false;
					}
				}
				finally
				{
					this.loggingSettingSelectForm.Dispose();
					this.loggingSettingSelectForm = null;
				}
			}
			else
			{
				// Unknown selection objects fail without connecting anything.
				return false;
			}

			// True is reached only when the setting list closed with OK; this method then leaves
			// the client field as the dialog's callbacks left it.
			return true;
		}

		/// <summary>
		/// ユニットの状態が変更された時によばれる
		/// </summary>
		private void UnitStatusChanged(UInt16 status, Int32 optionValue)
		{
			// With no logging setting list open there is nothing to update, so the status is
			// dropped.
			if (this.loggingSettingSelectForm == null)
			{
				return;
			}

			// When called off the form's thread, Invoke re-runs this handler synchronously on the
			// form's UI thread with the same boxed arguments, where InvokeRequired is then false.
			if (this.loggingSettingSelectForm.InvokeRequired)
			{
				this.loggingSettingSelectForm.Invoke(new UnitClient.UnitStatusChangedEventHandler(this.UnitStatusChanged), new Object[] { status, optionValue });
			}
			else
			{
				// Status 0 and 1 end the session: the client is released before the message is
				// shown, then the form is closed, which lets its ShowDialog in SelectLoggerUnit
				// return. Status 3 keeps the connection and reloads the list; any other value is
				// ignored.
				if (status == 0)
				{
					this.unitClient.Disconnect();
					this.unitClient.Dispose();
					this.unitClient = null;

					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_DISCONNECTED);
					this.loggingSettingSelectForm.Close();
				}
				else if (status == 1)
				{
					this.unitClient.Disconnect();
					this.unitClient.Dispose();
					this.unitClient = null;

					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_STOP_ERR);
					this.loggingSettingSelectForm.Close();
				}
				else if (status == 3)
				{
					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_STATUS_CHANGED);
					this.loggingSettingSelectForm.RefreshList();
				}
			}
		}

		/// <summary>
		/// HSDCユニットの状態が変更された時によばれる
		/// </summary>
		private void HSDCUnitStatusChanged(UInt16 status, Int32 optionValue)
		{
			// Routed like UnitStatusChanged, but tied to the label group form and the HSDC client.
			if (this.labelGroupSettingSelectForm == null)
			{
				return;
			}

			if (this.labelGroupSettingSelectForm.InvokeRequired)
			{
				this.labelGroupSettingSelectForm.Invoke(new HSDCUnitClient.HSDCUnitStatusChangedEventHandler(this.HSDCUnitStatusChanged), new Object[] { status, optionValue });
			}
			else
			{
				if (status == 0)
				{
					this.hsdcUnitClient.Disconnect();
					this.hsdcUnitClient.Dispose();
					this.hsdcUnitClient = null;

					MessageUtil.ShowInformationMessage(this.labelGroupSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_DISCONNECTED);
					this.labelGroupSettingSelectForm.Close();
				}
				else if (status == 1)
				{
					this.hsdcUnitClient.Disconnect();
					this.hsdcUnitClient.Dispose();
					this.hsdcUnitClient = null;

					MessageUtil.ShowInformationMessage(this.labelGroupSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_STOP_ERR);
					this.labelGroupSettingSelectForm.Close();
				}
				else if (status == 3)
				{
					// Unlike the other families, status 3 here also releases the HSDC client and
					// closes the label group list instead of refreshing it.
					this.hsdcUnitClient.Disconnect();
					this.hsdcUnitClient.Dispose();
					this.hsdcUnitClient = null;

					MessageUtil.ShowInformationMessage(this.labelGroupSettingSelectForm, Resources.VIEWER_MSG_LABEL_SETTING_UNIT_STATUS_CHANGED);
					this.labelGroupSettingSelectForm.Close();
				}
			}
		}


		/// <summary>
		/// ユニットの状態が変更された時によばれる
		/// </summary>
		private void UnitStatusChanged_nz(UInt16 status, Int32 optionValue)
		{
			// Same handling as UnitStatusChanged, applied to the NZ2DL client and the logging
			// setting list form.
			if (this.loggingSettingSelectForm == null)
			{
				return;
			}

			if (this.loggingSettingSelectForm.InvokeRequired)
			{
				this.loggingSettingSelectForm.Invoke(new UnitClient_nz.UnitStatusChangedEventHandler(this.UnitStatusChanged_nz), new Object[] { status, optionValue });
			}
			else
			{
				if (status == 0)
				{
					this.unitClient_nz.Disconnect();
					this.unitClient_nz.Dispose();
					this.unitClient_nz = null;

					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_DISCONNECTED);
					this.loggingSettingSelectForm.Close();
				}
				else if (status == 1)
				{
					this.unitClient_nz.Disconnect();
					this.unitClient_nz.Dispose();
					this.unitClient_nz = null;

					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_STOP_ERR);
					this.loggingSettingSelectForm.Close();
				}
				else if (status == 3)
				{
					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_STATUS_CHANGED);
					this.loggingSettingSelectForm.RefreshList();
				}
			}
		}

		/// <summary>
		/// ユニットの状態が変更された時によばれる
		/// </summary>
		private void UnitStatusChangedRDL(UInt16 status, Int32 optionValue)
		{
			// Same handling as UnitStatusChanged, applied to the RDL client and the logging
			// setting list form.
			if (this.loggingSettingSelectForm == null)
			{
				return;
			}

			if (this.loggingSettingSelectForm.InvokeRequired)
			{
				this.loggingSettingSelectForm.Invoke(new UnitClientRDL.UnitStatusChangedEventHandler(this.UnitStatusChangedRDL), new Object[] { status, optionValue });
			}
			else
			{
				if (status == 0)
				{
					this.unitClientRDL.Disconnect();
					this.unitClientRDL.Dispose();
					this.unitClientRDL = null;

					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_DISCONNECTED);
					this.loggingSettingSelectForm.Close();
				}
				else if (status == 1)
				{
					this.unitClientRDL.Disconnect();
					this.unitClientRDL.Dispose();
					this.unitClientRDL = null;

					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_STOP_ERR);
					this.loggingSettingSelectForm.Close();
				}
				else if (status == 3)
				{
					MessageUtil.ShowInformationMessage(this.loggingSettingSelectForm, Resources.VIEWER_MSG_LOGGING_SETTING_UNIT_STATUS_CHANGED);
					this.loggingSettingSelectForm.RefreshList();
				}
			}
		}

		/// <summary>
		/// 次画面を開く
		/// </summary>
		private bool OpenLoggingSetting(LoggingSettingInfo loggingSettingInfo, Define.LOGGING_OBJECT loggingObject)
		{
			// A disabled setting is refused with false and the client stays connected.
			if (loggingSettingInfo.Enabled == false)
			{
				return false;
			}

			// For each family the unit info is read from the client before it is disconnected and
			// disposed, so the connection is closed before any next screen opens. SelectObject is
			// stamped and the event raised only when a handler is attached, but the client is
			// released and true returned either way.
			LoggerUnitInfo loggerUnitInfo = null;

			if (loggingObject == Define.LOGGING_OBJECT.LOGGER_UNIT)
			{
				loggerUnitInfo = this.unitClient.LoggerUnitInfo;
				this.unitClient.Disconnect();
				this.unitClient.Dispose();
				this.unitClient = null;

				if (this.LoggingSettingSelectedEvent != null)
				{
					loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.LOGGER_UNIT;
					this.LoggingSettingSelectedEvent(this, loggerUnitInfo, loggingSettingInfo);
				}
			}
			else if (loggingObject == Define.LOGGING_OBJECT.HSDC_UNIT)
			{
				loggerUnitInfo = this.hsdcUnitClient.LoggerUnitInfo;
				this.hsdcUnitClient.Disconnect();
				this.hsdcUnitClient.Dispose();
				this.hsdcUnitClient = null;
				if (this.LoggingSettingSelectedEvent != null)
				{
					loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.HSDC_UNIT;
					this.LoggingSettingSelectedEvent(this, loggerUnitInfo, loggingSettingInfo);
				}
			}
			else if (loggingObject == Define.LOGGING_OBJECT.NZ2DL_UNIT)
			{
				loggerUnitInfo = this.unitClient_nz.LoggerUnitInfo;
				this.unitClient_nz.Disconnect();
				this.unitClient_nz.Dispose();
				this.unitClient_nz = null;
				if (this.LoggingSettingSelectedEvent != null)
				{
					loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.NZ2DL_UNIT;
					this.LoggingSettingSelectedEvent(this, loggerUnitInfo, loggingSettingInfo);
				}
			}

			else if (loggingObject == Define.LOGGING_OBJECT.RDL)
			{
				loggerUnitInfo = this.unitClientRDL.LoggerUnitInfo;
				this.unitClientRDL.Disconnect();
				this.unitClientRDL.Dispose();
				this.unitClientRDL = null;
				if (this.LoggingSettingSelectedEvent != null)
				{
					loggerUnitInfo.SelectObject = Define.LOGGING_OBJECT.RDL;
					this.LoggingSettingSelectedEvent(this, loggerUnitInfo, loggingSettingInfo);
				}
			}
			else
			{
				// An object outside the four families returns false and releases nothing.
				return false;
			}

			return true;
		}

		/// <summary>
		/// 設定一覧を返す
		/// </summary>
		private LoggingSettingInfo[] LookupLoggingSetting(Control owner, Define.LOGGING_SETTING_KIND kind)
		{
			// Starts as null, so an owner of another type, an HSDC selection on the logging list,
			// or a kind with no case all end in a null result that callers must handle.
			LoggingSettingInfo[] loggingSettingInfo = null;

			if (owner is LoggingSettingSelectForm)
			{
				// On the logging setting list the form's own unit info picks which client is
				// queried.
				if ((owner as LoggingSettingSelectForm).LoggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.LOGGER_UNIT)
				{
					try
					{
						bool successful = false;
						Int32 ptr = 0;

						// LOGGING_SETTING reads logging settings, and the extra out value ptr is
						// discarded; EVENT_SETTING reads event settings; any other kind leaves
						// successful false.
						switch (kind)
						{
							case Define.LOGGING_SETTING_KIND.LOGGING_SETTING:
								successful = this.unitClient.GetLoggingSetting(out loggingSettingInfo, out ptr);
								break;
							case Define.LOGGING_SETTING_KIND.EVENT_SETTING:
								successful = this.unitClient.GetEventSetting(out loggingSettingInfo);
								break;
						}

						// A false result from the client returns null and keeps the connection
						// open.
						if (successful == false)
						{
							return null;
						}
					}
					catch (Exception excp)
					{
						// The unit info is saved before the client is released because the message
						// helper needs it afterwards; the exception is then thrown again to the
						// form that asked.
						LoggerUnitInfo loggerUnitInfo = this.unitClient.LoggerUnitInfo;
						this.unitClient.Disconnect();
						this.unitClient.Dispose();
						this.unitClient = null;

						UnitClientMessage.ShowExecRequestMessage(owner, excp, loggerUnitInfo);
						throw excp;
					}
				}
				else if ((owner as LoggingSettingSelectForm).LoggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.NZ2DL_UNIT)
				{
					// Mirrors the logger unit branch for the NZ2DL client and its message helper.
					try
					{
						bool successful = false;
						Int32 ptr = 0;

						switch (kind)
						{
							case Define.LOGGING_SETTING_KIND.LOGGING_SETTING:
								successful = this.unitClient_nz.GetLoggingSetting(out loggingSettingInfo, out ptr);
								break;
							case Define.LOGGING_SETTING_KIND.EVENT_SETTING:
								successful = this.unitClient_nz.GetEventSetting(out loggingSettingInfo);
								break;
						}

						if (successful == false)
						{
							return null;
						}
					}
					catch (Exception excp)
					{
						LoggerUnitInfo loggerUnitInfo = this.unitClient_nz.LoggerUnitInfo;
						this.unitClient_nz.Disconnect();
						this.unitClient_nz.Dispose();
						this.unitClient_nz = null;

						UnitClientMessage_nz.ShowExecRequestMessage(owner, excp, loggerUnitInfo);
						throw excp;
					}
				}
				else if ((owner as LoggingSettingSelectForm).LoggerUnitInfo.SelectObject == Define.LOGGING_OBJECT.RDL)
				{
					// Mirrors the logger unit branch for the RDL client and its message helper.
					try
					{
						bool successful = false;
						Int32 ptr = 0;

						switch (kind)
						{
							case Define.LOGGING_SETTING_KIND.LOGGING_SETTING:
								successful = this.unitClientRDL.GetLoggingSetting(out loggingSettingInfo, out ptr);
								break;
							case Define.LOGGING_SETTING_KIND.EVENT_SETTING:
								successful = this.unitClientRDL.GetEventSetting(out loggingSettingInfo);
								break;
						}

						if (successful == false)
						{
							return null;
						}
					}
					catch (Exception excp)
					{
						LoggerUnitInfo loggerUnitInfo = this.unitClientRDL.LoggerUnitInfo;
						this.unitClientRDL.Disconnect();
						this.unitClientRDL.Dispose();
						this.unitClientRDL = null;

						UnitClientMessageRDL.ShowExecRequestMessage(owner, excp, loggerUnitInfo);
						throw excp;
					}
				}
			}
			else if (owner is LabelGroupSettingSelectForm)
			{
				// The label group list always queries the HSDC client and supports only
				// LOGGING_SETTING; any other kind returns null.
				try
				{
					bool successful = false;
					Int32 ptr = 0;

					switch (kind)
					{
						case Define.LOGGING_SETTING_KIND.LOGGING_SETTING:
							successful = this.hsdcUnitClient.GetLoggingSetting(out loggingSettingInfo, out ptr);
							break;
					}

					if (successful == false)
					{
						return null;
					}
				}
				catch (Exception excp)
				{
					LoggerUnitInfo loggerUnitInfo = this.hsdcUnitClient.LoggerUnitInfo;
					this.hsdcUnitClient.Disconnect();
					this.hsdcUnitClient.Dispose();
					this.hsdcUnitClient = null;

					HSDCUnitClientMessage.ShowExecRequestMessage(owner, excp, loggerUnitInfo);
					throw excp;
				}
			}


			return loggingSettingInfo;
		}

		/// <summary>
		/// ラベル番号を返す
		/// </summary>
		private Int32 GetLabelNumber(Object owner, LoggingSettingInfo info)
		{
			// -1 means no label number: it is returned when the owner is not the label group list
			// and when the HSDC client throws.
			Int32 labelNumber;

			if (owner is LabelGroupSettingSelectForm)
			{
				try
				{
					labelNumber = this.hsdcUnitClient.GetLabelNumber(info);
				}
				catch
				{
					labelNumber = -1;
				}

			}
			else
			{
				return -1;
			}

			return labelNumber;
		}
	}

}
