/*
 * Turns one extra fixed row of a C1FlexGrid into a filter row and applies its entries as a
 * RowFilter on the grid's DataView, or on a DataTable's default view. The constructor inserts the
 * row and wires grid events. Clicking the row starts editing a cell or, for a DateTime column,
 * opens a range dialog whose result is kept in the column's UserData. Finishing an edit, Clear and
 * setting Visible all call UpdateFilter, which joins each column's expressions from
 * BuildFilterExpression with And. It raises OnBeginFilter and OnEndFilter around the work, with
 * IsBusy blocking reentry.
 */
using System;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using C1.Win.C1FlexGrid;

namespace C1FlexExtensions
{
	/// <summary>
	/// フィルター用FilterRow
	/// </summary>
	public class FilterRow
	{
		#region 定義
		/// <summary>
		/// 列のフィルター値の変更イベント引数
		/// </summary>
		public class FilterEventArgs : EventArgs
		{
			/// <summary>
			/// 処理がキャンセルされたかどうか
			/// </summary>
			private bool _IsCancle;
			public bool IsCancel
			{
				get { return _IsCancle; }
				set { _IsCancle = value; }
			}

			/// <summary>
			/// キャンセル理由
			/// </summary>
			private CancelReasons _CancelReasion = CancelReasons.NoCancel;
			public CancelReasons CancelReason
			{
				get { return _CancelReasion; }
				set { _CancelReasion = value; }
			}
			/// <summary>
			/// フィルター処理のキャンセル理由
			/// </summary>
			public enum CancelReasons
			{
				/// <summary>
				/// ユーザーによる操作
				/// </summary>
				UsersOperation,
				/// <summary>
				/// フィルター処理がビジー中のため
				/// </summary>
				FilterIsBusy,
				/// <summary>
				/// フィルター処理でエラー
				/// </summary>
				FilterError,
				/// <summary>
				/// その他
				/// </summary>
				Other,
				/// <summary>
				/// キャンセル操作なし
				/// </summary>
				NoCancel
			};
		}
		/// <summary>
		/// 列のフィルター値の変更イベント
		/// </summary>
		public event BeforeEditFilterEventHandler OnBeforeEditFilter
		{
			add { _EventEditFilter += value; }
			remove { _EventEditFilter -= value; }
		}
		/// <summary>
		/// フィルター値の変更イベント
		/// </summary>
		public event BeginFilterEventHandler OnBeginFilter
		{
			add { _EventBeginFilter += value; }
			remove { _EventBeginFilter -= value; }
		}
		/// <summary>
		/// フィルター値を変更終了後
		/// </summary>
		public event EndFilterEventHandler OnEndFilter
		{
			add { _EventEndFilter += value; }
			remove { _EventEndFilter -= value; }
		}
		#endregion
		#region フィールド
		/// <summary>
		/// バインディングされたC1FlexGrid
		/// </summary>
		private readonly C1FlexGrid _BindingFlexGrid;
		/// <summary>
		/// フィルター行のインデックス
		/// </summary>
		private readonly int _IndexOfFilter;
		/// <summary>
		/// イベント重複時の判定フラグ
		/// </summary>
		private bool _IsBusy;
		private bool _EnableFilter = true;
		private event BeforeEditFilterEventHandler _EventEditFilter;
		private event BeginFilterEventHandler _EventBeginFilter;
		private event EndFilterEventHandler _EventEndFilter;
		#endregion
		
		#region プロパティ
		/// <summary>
		/// フィルター処理中か否か。
		/// </summary>
		public bool IsBusy
		{
			get { return _IsBusy; }
			set { _IsBusy = value; }
		}
		/// <summary>
		/// フィルター"Nothing"
		/// </summary>
		public string NothingFilterName
		{
			get { return Properties.Resources.FILTER_STRING_NOTHING; }
		}
		/// <summary>
		/// FilterRowで"ドロップダウン"を用いるコンボボックスなどへのバインディング先を持つ
		/// C1.Windows.C1FlexGrid.C1FlexGridクラスオブジェクトを返す
		/// </summary>
		private C1FlexGrid Binding
		{
			get { return _BindingFlexGrid; }
		}
		/// <summary>
		/// フィルター行のインデックスを返す
		/// </summary>
		private int IndexOfFilter
		{
			get { return _IndexOfFilter; }
		}
		public bool Visible
		{
			get 
			{
				// Setting Visible refilters because BuildFilterExpression returns null for every
				// column while the row is hidden, so hiding drops the whole filter and showing
				// restores it.
				return Binding.Rows[IndexOfFilter].Visible;
			}
			set 
			{
				Binding.Rows[IndexOfFilter].Visible = value;
				UpdateFilter();
			}
		}
		public bool Enable
		{
			get { return _EnableFilter; }
			set { _EnableFilter = value; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// バインディングされたC1FlexGridへの操作をイベントを通して行う
		/// </summary>
		/// <param name="flexGrid">バインディング用C1FlexGrid</param>
		public FilterRow(C1FlexGrid flexGrid)
		{
			//---FilterRowのコントロール
			_BindingFlexGrid = flexGrid;
			// The filter row takes the index of the first data row, and raising Fixed by one makes
			// it fixed; with one header row, the filter row becomes row 1 and data starts at row
			// 2.
			_IndexOfFilter = Binding.Rows.Fixed;
			Binding.Rows.Fixed += 1;
			//FilterRowの表示スタイルを登録する
			CellStyle style = Binding.Styles.Add("Filter", Binding.Styles.Frozen);
			style.BackColor = SystemColors.Info;
			style.ForeColor = SystemColors.InfoText;
			//FilterRowに表示スタイルを設定する
			Binding.Rows[IndexOfFilter].Style = style;
			//キーイベント
			Binding.KeyDown += new KeyEventHandler(bindingFlexGrid_KeyDown);
			//マウスイベント
			Binding.BeforeMouseDown += new BeforeMouseDownEventHandler(bindingFlexGrid_BeforeMouseDown);
			//編集終了
			Binding.AfterEdit += new RowColEventHandler(bindingFlexGrid_AfterEdit);
			//cursol
			Binding.CursorChanged += new EventHandler(bindingFlexGrid_CursorChanged);
			//int DT
			Binding.OwnerDrawCell += new OwnerDrawCellEventHandler(bindingFlexGrid_OwnerDrawCell);
			// OwnerDrawCell is raised only in OwnerDraw mode, so this setting is needed for the
			// date formatting below.
			Binding.DrawMode = DrawModeEnum.OwnerDraw;

			//CellのSelect関数を実行。リスナ設定や初期状態を定義する
			Binding.Select(IndexOfFilter, Binding.Cols.Fixed);
		}
		#endregion

		#region Clearメソッド
		/// <summary>
		/// フィルターの値をクリアする
		/// </summary>
		public void Clear()
		{
			// DateTime columns keep their range in UserData rather than in the cell, so both are
			// cleared before the single UpdateFilter call.
			for (int i = 0; i < Binding.Cols.Count; i++)
			{
				Binding[IndexOfFilter, i] = null;
				if (Binding.Cols[i].DataType == typeof(DateTime))
					Binding.Cols[i].UserData = null;
			}
			UpdateFilter();
		}
		#endregion

		#region イベントハンドラ

		/// <summary>
		/// 日時系フィルター
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void bindingFlexGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
		{
			#region フィルター以外
			//フィルター以外の場合はNULLFilterが設定される可能性あるならここで
			if (e.Row >= Binding.Rows.Fixed)
			{
				if (Binding.Cols[e.Col].DataType == typeof(DateTime))
				{
					System.DateTime dt;
					// A null or non-DateTime cell makes the cast throw, and the catch shows the
					// invalid-date text instead.
					try
					{
						//日時表示を整理
						dt = (DateTime)Binding[e.Row, e.Col];
						e.Text = C1FlexExtensions.DateUtil.MakeDateTimeStringWithMillisecond(dt);
					}
					catch
					{
						e.Text = C1FlexExtensions.DateUtil.InvalidDateTimeStringWithMillisecond;
					}

				}
			}
			#endregion
			#region フィルター
			//フィルター日付
			else if (e.Row == IndexOfFilter && Binding.Cols[e.Col].DataType == typeof(DateTime))
			{
				DateTimeFilterRange range = this.Binding.Cols[e.Col].UserData as DateTimeFilterRange;
				e.Text = "";
				// With both flags set the cell reads "begin - end", and with one flag set the open
				// side stays blank, as in "begin - ". With no range or no flags the cell is empty.
				if (range != null)
				{
					if (range.IsBeginFilter && range.IsEndFilter)
					{
						e.Text = DateUtil.MakeDateTimeStringForFilter(range.Begin) + " - " + DateUtil.MakeDateTimeStringForFilter(range.End);
					}
					else if (range.IsBeginFilter)
					{
						e.Text = DateUtil.MakeDateTimeStringForFilter(range.Begin) + " - ";
					}
					else if (range.IsEndFilter)
					{
						e.Text = " - " + DateUtil.MakeDateTimeStringForFilter(range.End);
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// カーソール
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void bindingFlexGrid_CursorChanged(object sender, EventArgs e)
		{
			//フィルター列のカーソルを変更させない
			HitTestInfo info = Binding.HitTest();
			// Only when the pointer is over the filter row is the cursor forced back to Default.
			if (IndexOfFilter == info.Row)
			{
				if (Cursor.Current != Cursors.Default)
				{
					Cursor.Current = Cursors.Default;
				}
			}

		}

		/// <summary>
		/// キーダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void bindingFlexGrid_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// マウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void bindingFlexGrid_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
		{
			//ドロップダウン表示中こ選択時に表示されない不具合に対処
			bool BtnDown = (e.Button & MouseButtons.Left) != 0;
			// Left-button clicks on the filter row are handled here instead of by the grid.
			bool areaFilter = (Binding.MouseRow == IndexOfFilter ? true : false);

			if (Binding.Editor is ComboBox)
			{
				ComboBox c = Binding.Editor as ComboBox;
				string tx = c.Text;
				c.SelectedIndex = -1;
				c.Text = tx;
			}
			if (BtnDown)
			{
				//フィルターの定義位置以下は削除できない
				if (areaFilter)
				{
					//選択が通常の状態に戻ってしまぅ
					e.Cancel = true;

					//Redrawがオフの場合rowが返らないを対処
					if (this.Binding.Redraw == false)
						return;

					HitTestInfo info = Binding.HitTest(e.X, e.Y);

					// A negative column means the click was outside every column.
					if (info.Column < 0)
						return;

					//フィルター処理中に他の操作をできないようにする
					FilterEventArgs ce = new FilterEventArgs();
					// OnBeforeEditFilter subscribers can veto editing by setting IsCancel, which
					// ends the click with no editor and no dialog.
					if (_EventEditFilter != null)
					{
						_EventEditFilter(this, ce);
						if (ce.IsCancel == true)
							return;
					}
					#region 日時フィルター修正
					//--------日時フィルター
					//FlexGridでドロップダウン表示中に日時ダイアログが開くとドロップダウン（コンボボックス）が
					//きえなくなるためここで使用するデュレーションの最大値と最小値を求め日時ダイアログに受け渡す。

					if (Binding.Cols[info.Column].DataType == typeof(DateTime))
					{
						//フィルターのドロップダウンのままだとColへビルトされるので、ここで対策のためにセルを空にする
						Binding.Row = -1;
						//ダイアログを実行する
						DateTimeFilterRange range = Binding.Cols[info.Column].UserData as DateTimeFilterRange;
						// With no active bound, the dialog is seeded from the column's data. The
						// scan covers the rows below the filter row, skips cells that are not
						// DateTime and DateTime.MinValue, and keeps the earliest and latest
						// values.
						if (range == null || (range.IsBeginFilter == false && range.IsEndFilter == false))
						{
							//なにか設定されていれば日時ダイアログを出す
							System.DateTime mindt = DateTime.MaxValue;
							System.DateTime maxdt = DateTime.MinValue;
							for (int i = IndexOfFilter + 1; i < Binding.Rows.Count; i++)
							{
								//空白チェック（空白ならだめ）
								if (!(Binding[i, info.Column] is DateTime))
									continue;
								System.DateTime time = (DateTime)Binding[i, info.Column];
								if (time != DateTime.MinValue)
								{
									//最小値
									if (time < mindt)
									{
										mindt = time;

									}
									if (time > maxdt)
									{
										maxdt = time;
									}
								}
							}
							//DateTimePickerで扱えない範囲なら現在日時を使う
							if (mindt > DateTimePicker.MinimumDateTime && mindt < DateTimePicker.MaximumDateTime &&
								maxdt > DateTimePicker.MinimumDateTime && maxdt < DateTimePicker.MaximumDateTime)
							{
								// When no value was found, mindt stays at MaxValue and maxdt at
								// MinValue, which fail the picker checks and fall back to the
								// current time. The seeded range has both flags off.
								range = new DateTimeFilterRange(mindt, maxdt, false);
							}
							else
							{
								range = new DateTimeFilterRange(DateTime.Now, DateTime.Now, false);
							}
						}
						C1FlexExtensions.DateTimeRangeDlg dlg = new C1FlexExtensions.DateTimeRangeDlg(range);
						// Only OK replaces the column's range and refilters; on cancel the earlier
						// UserData stays. The column is repainted either way.
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							Binding.Cols[info.Column].UserData = dlg.FilterRange;
							UpdateFilter();
						}
						//フィルター列の表示を変更する
						Binding.Cols[info.Column].Invalidate();
						return;
					}
					else if (info.Column == C1FlexExtensions.Definition.AUTOINCREMENT_COL_NUMBER)
					{
						// The column at AUTOINCREMENT_COL_NUMBER gets no editor, so its filter
						// cannot be entered.
						return;
					}
					else
					{
						//通常は編集モードへ
						Binding.StartEditing(IndexOfFilter, info.Column);
					}
					#endregion
				}
			}
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		void bindingFlexGrid_AfterEdit(object sender, RowColEventArgs e)
		{
			if (e.Row == IndexOfFilter)
			{
				ComboBox c = Binding.Editor as ComboBox;

				string str = Binding[e.Row, e.Col] as string;
				str = (string.IsNullOrEmpty(str) ? string.Empty : str);
				// Choosing the NothingFilterName entry is stored as an empty string, which
				// BuildFilterExpression treats as no condition for the column.
				if (str.Equals(NothingFilterName))
				{
					Binding[e.Row, e.Col] = String.Empty;
				}
			}
			//UpdateFilter
			UpdateFilter();
		}
		#endregion

		#region updateFilterメソッド
		/// <summary>
		/// フィルターを更新する
		/// </summary>
		private void UpdateFilter()
		{
			//フィルターにより影響受けるビューを取得
			DataView dv = Binding.DataSource as DataView;
			DataTable dt = null;
			// A DataView source is used directly, and a DataTable source falls back to its
			// DefaultView. Any other source leaves the filter untouched.
			if (dv == null)
			{
				dt = Binding.DataSource as DataTable;
				if (dt != null)
				{
					dv = dt.DefaultView;
				}
				if (dv == null)
					return;
			}

			//フィルタ条件の記述
			StringBuilder sb = new StringBuilder();
			for (int col = Binding.Cols.Fixed; col < Binding.Cols.Count; col++)
			{
				string[] expressions = BuildFilterExpression(col);
				if (expressions != null)
				{
					foreach (string filter in expressions)
					{
						if (sb.Length > 0)
							sb.Append(" And ");

						// Each condition is the bracketed column name plus its expression. For
						// example, "ab" in a string column Name and a begin bound on a column
						// Stamp give [Name] like '*ab*' And [Stamp] >= '...'.
						sb.AppendFormat("[{0}]{1}", Binding.Cols[col].Name, filter);
					}
				}
			}
			// An unchanged expression returns before any event is raised, so edits that give the
			// same filter cost nothing.
			if (sb.ToString() == dv.RowFilter)
				return;

			//フィルターかぶってなきゃ、処理を開始する
			FilterEventArgs fe = new FilterEventArgs();
			bool started = false;
			try
			{
				if (_EventBeginFilter != null)
				{
					_EventBeginFilter(this, fe);
					if (fe.IsCancel == true)
					{
						// The return still runs the finally block, so OnEndFilter receives these
						// same args with CancelReason set to UsersOperation.
						fe.CancelReason = FilterEventArgs.CancelReasons.UsersOperation;
						return;
					}
				}
				if (IsBusy == true)
				{
					// A nested call returns here with FilterIsBusy, and because started stays
					// false it leaves IsBusy to the call that set it.
					fe.CancelReason = FilterEventArgs.CancelReasons.FilterIsBusy;
					return;
				}
				// IsBusy is set only after the begin event, so a handler that cancels never leaves
				// the flag set; finally clears it only in the call that set it.
				IsBusy = true;
				started = true;
				FilterSetter FSetter = new FilterSetter(Binding, dt, dv, sb.ToString());
				// The worker thread sets the filter through the grid's thread, which pumps messages
				// until the worker joins; a reentrant call is stopped by IsBusy.
				System.Threading.Thread fnThread = new System.Threading.Thread(new ThreadStart(FSetter.CalledThread));
				fnThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				fnThread.Start();
				while (fnThread.Join(10) == false)
				{
					Application.DoEvents();
				}
				//一時的にストップしてみる
				Binding.Redraw = false;
			}
			catch
			{
			}
			finally
			{
				//再開は必ず実施するよ
				Binding.Redraw = true;
				// OnEndFilter fires on every path past the unchanged-filter check, including
				// cancel, busy and failure, and Redraw is already back on when it does.
				if (_EventEndFilter != null)
				{
					_EventEndFilter(this, fe);
				}
				if (started)
					IsBusy = false;
			}
			//アクティブな行を移動させる
			if (Binding.Rows.Count > (IndexOfFilter + 1))
			{
				// The current row moves to the first data row, or to -1 when no rows follow the
				// filter row.
				Binding.Row = IndexOfFilter + 1;
			}
			else
			{
				Binding.Row = -1;
			}
		}
		#endregion


		#region BuildFilterExpression系メソッド
		//列のフィルター条件式を作成する
		private string[] BuildFilterExpression(int col)
		{
			//FilterでのDateTimeは開始と終了がある
			string[] fe = null;
			if (this.Visible)
			{
				// Only string and DateTime columns produce conditions; every other type returns
				// null and adds nothing.
				if (Binding.Cols[col].DataType == typeof(string))
				{
					string val = Binding[IndexOfFilter, col] as string;
					if (string.IsNullOrEmpty(val) == false)
					{
						// Bracketing escapes %, *, [ and ] as literals for the DataView LIKE, and
						// doubled quotes escape single quotes. For example, a*b' becomes a[*]b''
						// and the condition like '*a[*]b''*'.
						val = System.Text.RegularExpressions.Regex.Replace(val, @"([%\*\]\[])", @"[$1]").Replace(@"'", @"''");
						fe = new string[] { string.Format(" like '*{0}*'", val) };
					}
				}
				else if (Binding.Cols[col].DataType == typeof(DateTime))
				{
					DateTimeFilterRange range = Binding.Cols[col].UserData as DateTimeFilterRange;
					//開始日時と終了日時が設定されているとき
					if (range != null)
					{
						if (range.IsBeginFilter && range.IsEndFilter)
						{
							// The begin bound is cut to the start of its minute and the end bound
							// stretched to that minute's last fraction, so a 10:30 end gives
							// 10:30:59.999999 and includes the whole end minute. The invariant
							// format keeps the slashes and colons culture-independent.
							fe = new string[]
							{
								string.Format(" >= '{0}'", range.Begin.ToString(@"yyyy/MM/dd HH:mm:00.000000",System.Globalization.DateTimeFormatInfo.InvariantInfo)),
								string.Format(" <= '{0}'", range.End.ToString(@"yyyy/MM/dd HH:mm:59.999999",System.Globalization.DateTimeFormatInfo.InvariantInfo))
							};
						}
						else if (range.IsBeginFilter)
						{
							fe = new string[]
							{
								string.Format(" >= '{0}'", range.Begin.ToString(@"yyyy/MM/dd HH:mm:00.000000",System.Globalization.DateTimeFormatInfo.InvariantInfo))
							};
						}
						else if (range.IsEndFilter)
						{
							fe = new string[]
							{
								string.Format(" <= '{0}'", range.End.ToString(@"yyyy/MM/dd HH:mm:59.999999",System.Globalization.DateTimeFormatInfo.InvariantInfo))
							}
							;
						}
					}
				}
			}
			return fe;
		
		}
		#endregion
	}
}
