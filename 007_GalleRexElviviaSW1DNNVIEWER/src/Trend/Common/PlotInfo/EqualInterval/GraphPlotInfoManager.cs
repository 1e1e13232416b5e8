/*
 * Keeps a trend graph's records in a full list, plus a scrolling window of MaxLength + 1 entries
 * cut from that list, and turns the window or the latest received batch into lists of GraphLine
 * polylines for drawing. Records arrive one at a time through AddInfo or AddRecievedPlotInfo, or
 * in bulk from another manager through AddFirst and AddLast, which insert a SEPARATOR record where
 * log indexes do not run on. RemoveFirst and RemoveLast trim the full list. The bulk add and
 * remove methods shift or clamp the scroll position and both cursors where needed, then call
 * SetCurrentPosition, which rebuilds the window from the full list. They and AddInfo also mark the
 * time and log-index summary stale, and the summary getters rescan the full list on their next
 * read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;

using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
	/// <summary>
	/// Owns three GraphPlotInfoArray lists that share record objects: the full list, the visible
	/// window cut from it and the latest received batch. It also holds a scroll index and two
	/// cursor indexes into the full list.
	/// </summary>
	public class GraphPlotInfoManager
	{
		#region フィールド
		//受信データを更新するかどうか(グラフ停止で受信されたデータを保存しない)
		protected bool isUpdateReceivedData = true;

		//表示データ件数(GRAPH_PLOT_MAX個まで保存)
		protected GraphPlotInfoArray graphPlotInfos;

		//詳細情報(TABLE_DATA_MAX分保存)
		protected GraphPlotInfoBase plotInfoBase;

		//↓のallGraphPlotInfoのサイズを管理する。
		private int maxLength;

		//全データ数
		protected GraphPlotInfoArray allGraphPlotInfos;

		//時刻のサマリ
		private bool isValidDateTime = false;
		/// <summary>
		/// These start at opposite extremes, so the first timed NORMAL record seen by UpdateRange
		/// replaces both; InitRange writes the same values before every rescan.
		/// </summary>
		private DateTime oldestDateTime = DateTime.MaxValue;
		private DateTime newestDateTime = DateTime.MinValue;

		//ログ番号のサマリ
		private uint minIndex = uint.MaxValue;
		/// <summary>
		/// minIndex starts above any index so the first NORMAL record replaces it; maxIndex starts
		/// at 1 and only grows, so MaxIndex never reports less than 1.
		/// </summary>
		private uint maxIndex = 1;

		//currentEncoderで使用する情報
		protected int currentCodePage = System.Text.Encoding.Default.CodePage;

		//各範囲が更新必要かどうか
		private bool isNeedUpdateRange = false;

		//現在のポイント
		private int currentPosition = 0;

		//カーソルのインデックス
		private int cursorCurrentIndex = 0;
		//多点参照カーソルのインデックス
		private int multiCursorCurrentIndex = -1;

		/// <summary>
		/// Written only by the CurrentCodePage setter; when it is set, currentEncoder decodes with
		/// Encoding.Unicode instead of looking up currentCodePage.
		/// </summary>
		protected bool isApplyUTF16LE = false;

		//収集時刻(ノーマルデータの通し番号)
		private ulong recordPosition;
		#endregion //フィールド

		/// <summary>
		/// AddFirst and AddLast pass this shared object to every merged record and to the
		/// separators they create. DisposePlotInfo calls DisposeInfo on it without a null check, so
		/// it must be assigned before DisposePlotInfo runs.
		/// </summary>
		public GraphPlotInfoBase PlotInfoBase
		{
			get{return plotInfoBase;}
			set{plotInfoBase = value;}
		}

		public bool IsUpdateReceivedData
		{
			get{ return isUpdateReceivedData;}
			set{ isUpdateReceivedData = value;}
		}

		public int MaxLength
		{
			get{ return maxLength;}
			// Resizes the window only when the length changes: shrinking passes the current window
			// to SetMaxSize, growing passes the full list instead, and an equal value is just
			// stored. The window is not recut here; SetCurrentPosition uses the new maxLength on
			// its next call.
			set
			{
				int len = value;
				if( maxLength > len )
				{
					graphPlotInfos.SetMaxSize( len,graphPlotInfos );
				}
				else if( maxLength < len )
				{
					graphPlotInfos.SetMaxSize( len,allGraphPlotInfos );
				}
				maxLength = len;
			}
		}

		#region Data通知
		/// <summary>
		/// AddRecievedPlotInfo appends here as well as to the window and full list,
		/// ClearRecievedPlotInfos empties only this list, and GetRecievedPointsList draws only
		/// these records.
		/// </summary>
		private GraphPlotInfoArray recievedPlotInfos;
		#endregion //Data通知


		/// <summary>
		/// Number of records in the visible window, which SetCurrentPosition fills with at most
		/// MaxLength + 1 entries.
		/// </summary>
		public int DataLength
		{
			get{ return graphPlotInfos.Count;}
		}

		public int AllDataLength
		{
			get{ return allGraphPlotInfos.Count;}
		}

		/// <summary>
		/// インスタンスに含まれる情報が時刻付記録かどうか情報を参照する
		/// </summary>
		public bool IsValidDateTime
		{
			// All summary getters share one pattern: after a change sets isNeedUpdateRange, the
			// first read triggers one full rescan. Later reads return the cached values until the
			// next change.
			get
			{
				if ( isNeedUpdateRange == true )
				{
					UpdateRange();
				}
				return isValidDateTime;
			}
		}

		/// <summary>
		/// インスタンスに含まれるの記録で日時が一番古いものを取得する
		/// </summary>
		public DateTime OldestDateTime
		{
			get
			{
				if ( isNeedUpdateRange == true )
				{
					UpdateRange();
				}
				return oldestDateTime;
			}
		}

		/// <summary>
		/// インスタンスに含まれるの記録で日時が一番新しいものを取得する
		/// </summary>
		public DateTime NewestDateTime
		{
			get
			{
				if ( isNeedUpdateRange == true )
				{
					UpdateRange();
				}
				return newestDateTime;
			}
		}

		/// <summary>
		/// インスタンスに含まれるの記録でログ番号が一番小さいものを取得する
		/// </summary>
		public uint MinIndex
		{
			get
			{
				if ( isNeedUpdateRange == true )
				{
					UpdateRange();
				}
				return minIndex;
			}
		}

		/// <summary>
		/// インスタンスに含まれるの記録でログ番号が一番大きいものを取得する
		/// </summary>
		public uint MaxIndex
		{
			get
			{
				if ( isNeedUpdateRange == true )
				{
					UpdateRange();
				}
				return maxIndex;
			}
		}

		/// <summary>
		/// 画面中央のポイントを求める
		/// </summary>
		public int ViewCenterIndex
		{
			// When the whole list sits in the window, this returns the middle of the list;
			// otherwise it returns an index half a screen right of the scroll position. For
			// example, MaxLength 100 and CurrentPosition 250 give 300.
			get
			{
				if (AllDataLength == DataLength)
				{
					return DataLength / 2;
				}
				else
				{
					return CurrentPosition + this.MaxLength / 2;
				}
			}
		}

		/// <summary>
		/// 現在の表示するデータ全体の中で一番左側のインデックス
		/// </summary>
		public int CurrentPosition
		{
			get{return currentPosition;}

		}

		/// <summary>
		/// 現在のカーソル位置を取得する
		/// </summary>
		public int CursorCurrentIndex
		{
			get{return cursorCurrentIndex;}
		}

		/// <summary>
		/// 現在の多点参照カーソル位置を取得する
		/// </summary>
		public int MultiCursorCurrentIndex
		{
			get{return multiCursorCurrentIndex;}
		}

		/// <summary>
		/// 現在のカーソル位置の収集時刻を取得する
		/// </summary>
		public ulong CurrentCursorRecordPosition
		{
			// Reads the full list at the cursor; records numbered by AddInfo carry their sequence
			// number here, while non-NORMAL records carry ulong.MaxValue.
			get{return allGraphPlotInfos[cursorCurrentIndex].RecordPosition;}
		}

		/// <summary>
		/// 現在の表示コードページを取得/設定する
		/// </summary>
		public int CurrentCodePage
		{
			get
			{
				return currentCodePage;
			}
			// Encoding.GetEncoding throws on an unknown code page before either field is written,
			// so a rejected value keeps the previous page and UTF-16 flag.
			set
			{
				// isApplyUTF16LE is true only while a UTF-16 little-endian page is chosen.
				if ( System.Text.Encoding.GetEncoding( value ) == System.Text.Encoding.Unicode )
				{
					isApplyUTF16LE = true;
				}
				else
				{
					isApplyUTF16LE = false;
				}

				currentCodePage = value;
			}
		}

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GraphPlotInfoManager(int length)
		{
			// The window is created with length, and the full list and received batch with
			// GRAPH_PLOT_MAX; the second constructor takes that size from the caller.
			// currentPosition and the cursor start at 0, the multi-point cursor at -1.
			maxLength = length;
			//長さlengthの配列を既存のリストからコピー
			graphPlotInfos = new GraphPlotInfoArray(length);
			//全データはGRAPH_PLOT_MAXの長さでコピー
			allGraphPlotInfos = new GraphPlotInfoArray(Definition.GRAPH_PLOT_MAX);
			//Data通知 受信データ初期化
			recievedPlotInfos = new GraphPlotInfoArray(Definition.GRAPH_PLOT_MAX);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GraphPlotInfoManager(int length,int allLength)
		{
			maxLength = length;
			//長さlengthの配列を既存のリストからコピー
			graphPlotInfos = new GraphPlotInfoArray(length);
			//全データは指定の長さでコピー
			allGraphPlotInfos = new GraphPlotInfoArray(allLength);
			//Data通知 受信データ初期化
			recievedPlotInfos = new GraphPlotInfoArray(allLength);
		}
		#endregion //コンストラクタ


		#region リソースの開放
		/// <summary>
		/// 参照を開放します。
		/// 配列内の参照はnullでうめられます。
		/// </summary>
		public void DisposePlotInfo()
		{
			// Both lists are released before plotInfoBase is touched, so a manager whose
			// PlotInfoBase was never set throws only after that point.
			graphPlotInfos.DisposeArray();
			allGraphPlotInfos.DisposeArray();
			plotInfoBase.DisposeInfo();
		}
		#endregion


		#region AddInfo
		/// <summary>
		/// 情報を追加
		/// </summary>
		public void AddInfo( GraphPlotInfo info )
		{
			// A null record is ignored, so nothing is numbered or flagged for it.
			if( info == null )
			{
				return;
			}

			//Currentエンコーダ設定
			info.currentEncoder = new GraphPlotInfo.CurrentEncoderDelegate(currentEncoder);

			//更新範囲は無効として設定
			isNeedUpdateRange = true;

			//データを挿入する
			graphPlotInfos.Add( info );
			// The same object goes into the window and the full list, so RefreshScalingValues and
			// the decoder delegate affect what both show.
			allGraphPlotInfos.Add( info );

			//ノーマルデータならば収集時刻を設定＆加算
			if ( info.PlotKind == PLOT_KIND.NORMAL )
			{
				// recordPosition starts at 0 and is incremented before use, so the first NORMAL
				// record gets 1 and the next gets 2. Separators and other kinds do not consume a
				// number.
				recordPosition++;
				info.RecordPosition = recordPosition;
			}
			else
			{
				// Marks records that are not NORMAL with the largest ulong, so they never share a
				// number with a counted record.
				info.RecordPosition = ulong.MaxValue;
			}
		}

		/// <summary>
		/// Bound as each record's decoder, it reads isApplyUTF16LE and currentCodePage at call
		/// time. After CurrentCodePage changes, records already added decode with the new page on
		/// their next call.
		/// </summary>
		private string currentEncoder( byte[] data )
		{
			if ( isApplyUTF16LE == true )
			{
				return System.Text.Encoding.Unicode.GetString( data );
			}
			
			return System.Text.Encoding.GetEncoding(currentCodePage).GetString(data);
		}
		#endregion


		#region ClearInfo
		/// <summary>
		/// 情報をクリアする
		/// </summary>
		public void ClearInfo()
		{
			// Only the two lists are emptied; the scroll position, both cursors, the received
			// batch and the record counter keep their values, so the next NORMAL record continues
			// the numbering.
			graphPlotInfos.Clear();
			// all data too: the cursor, the legend and the scroll bar read it
			allGraphPlotInfos.Clear();
		}
		#endregion


		#region AddFirst
		/// <summary>
		/// 指定のオブジェクトを配列の先頭に追加する
		/// </summary>
		/// <param name="gpim">追加するGraphPlotInfoManager</param>
		public void AddFirst (GraphPlotInfoManager gpim)
		{
			// Nothing is merged from a null or empty manager, which also guarantees that gpim's
			// last record exists for the separator check.
			if( gpim == null || gpim.AllDataLength == 0 )
			{
				return;
			}

			//前回のGraphManagerにセパレータを挿入する必要があるか
			bool isNeedSeparator = IsNeedSeparator( gpim.GetAllPeriodSignalInfoByIndex( gpim.AllDataLength - 1 ),allGraphPlotInfos[0] );

			//挿入する配列のデータ件数
			int arLen = gpim.AllDataLength;
			// arLen counts every slot inserted ahead of the existing data. For example, 50 records
			// plus a separator make 51, which is how far the scroll position and cursors move
			// right.
			if( isNeedSeparator == true)
			{
				arLen++;
			}
			// A new array is filled and swapped in at the end, so allGraphPlotInfos keeps its old
			// contents while the copy is built.
			GraphPlotInfoArray tempGraphPlotInfos = new GraphPlotInfoArray( allGraphPlotInfos.Count + arLen );

			//加算後の配列作成し格納

			//指定のIndex以上までのデータを挿入
			for ( int i = 0 ; i < gpim.AllDataLength ; i++ )
			{
				GraphPlotInfo gpi = gpim.GetAllPeriodSignalInfoByIndex(i);
				// Merged records are the same objects gpim holds; they are rebound to this
				// manager's plotInfoBase and decoder, so they now follow this manager's code page.
				gpi.SetPlotInfoBase(plotInfoBase);

				//Currentエンコーダ設定
				gpi.currentEncoder = new GraphPlotInfo.CurrentEncoderDelegate(currentEncoder);

				tempGraphPlotInfos.Add( gpi );
			}

			//必要ならばセパレータ追加
			if ( isNeedSeparator  == true )
			{
				//セパレータを挿入する
				GraphPlotInfo gpi = new GraphPlotInfo(PlotInfoBase);
				gpi.PlotKind = PLOT_KIND.SEPARATOR;
				tempGraphPlotInfos.Add( gpi );
			}

			//既存のデータを追加する
			for (int i = 0;i < allGraphPlotInfos.Count ;i++)
			{
				// Existing records follow the inserted block, which is why every index into the
				// old list grows by arLen.
				tempGraphPlotInfos.Add( allGraphPlotInfos[i] );
			}

			//新規の配列をインスタンス変数に設定する
			allGraphPlotInfos = tempGraphPlotInfos;

			//ソート後の配列を渡す
			isNeedUpdateRange = true;

			//現在位置にデータが挿入されるので挿入したデータ数をプラスする。
			currentPosition = CalcIndexForAddFirst(this.currentPosition, arLen);

			//現在位置と同様にデータを挿入した分カーソル位置の更新が必要
			cursorCurrentIndex = CalcIndexForAddFirst(this.cursorCurrentIndex, arLen);

			//多点参照カーソルが初期化済みの場合のみ更新
			if (multiCursorCurrentIndex >= 0)
			{
				// The multi-point cursor moves only once it has been placed; -1 means not placed,
				// and shifting it would turn it into a real index.
				multiCursorCurrentIndex = CalcIndexForAddFirst(this.multiCursorCurrentIndex, arLen);
			}

			//表示データのリストも入れ替える
			SetCurrentPosition(currentPosition);

		}

		/// <summary>
		/// Shifts an index right by the inserted count but keeps it on the last record. With 251
		/// records after the merge and 51 inserted: 10 becomes 61, 199 becomes 250, and 230 would
		/// give 281 but is held at 250.
		/// </summary>
		private int CalcIndexForAddFirst(int index, int addDataLength)
		{
			index += addDataLength;
			if (index > allGraphPlotInfos.Count - 1)
			{
				return allGraphPlotInfos.Count - 1;
			}
			else
			{
				return index;
			}
		}
		#endregion


		#region AddLast
		/// <summary>
		/// 指定のオブジェクトを配列の最後に追加する
		/// </summary>
		/// <param name="gpim">追加するGraphPlotInfoManager</param>
		public void AddLast (GraphPlotInfoManager gpim)
		{
			// As in AddFirst, null or empty input returns early, which keeps gpim's first record
			// available for the separator check.
			if( gpim == null || gpim.AllDataLength == 0 )
			{
				return;
			}

			//前回のGraphManagerにセパレータを挿入する必要があるか
			bool isNeedSeparator = IsNeedSeparator( allGraphPlotInfos[allGraphPlotInfos.Count-1],gpim.GetAllPeriodSignalInfoByIndex( 0 ) );

			//挿入する配列のデータ件数
			int arLen = gpim.AllDataLength;
			if( isNeedSeparator == true)
			{
				arLen++;
			}
			GraphPlotInfoArray tempGraphPlotInfos = new GraphPlotInfoArray( allGraphPlotInfos.Count + arLen );

			//加算後の配列作成し格納
			//既存のデータを追加する
			for (int i = 0;i < allGraphPlotInfos.Count ;i++)
			{
				// Existing records keep their indexes at the front, so the scroll position and
				// cursors need no shift; only the window is recut afterwards.
				tempGraphPlotInfos.Add( allGraphPlotInfos[i] );
			}

			//必要ならばセパレータ追加
			if ( isNeedSeparator  == true )
			{
				//セパレータを挿入する
				GraphPlotInfo gpi = new GraphPlotInfo(PlotInfoBase);
				gpi.PlotKind = PLOT_KIND.SEPARATOR;
				tempGraphPlotInfos.Add( gpi );
			}

			//指定のIndex以上までのデータを挿入
			for ( int i = 0 ; i < gpim.allGraphPlotInfos.Count ; i++ )
			{
				GraphPlotInfo gpi = gpim.GetAllPeriodSignalInfoByIndex(i);
				// Records are shared with gpim and rebound to this manager's plotInfoBase and
				// decoder, as in AddFirst.
				gpi.SetPlotInfoBase(plotInfoBase);

				//Currentエンコーダ設定
				gpi.currentEncoder = new GraphPlotInfo.CurrentEncoderDelegate(currentEncoder);

				tempGraphPlotInfos.Add( gpi );
			}

			//新規の配列をインスタンス変数に設定する
			allGraphPlotInfos = tempGraphPlotInfos;

			//ソート後の配列を渡す
			isNeedUpdateRange = true;
				
			//選択データのリストも入れ替える
			SetCurrentPosition(currentPosition);
		}

		/// <summary>
		/// Decides whether two adjoining records come from one unbroken log: the joined record must
		/// carry the next log index, with LOGGING_INDEX_MAX wrapping back to 0. A null on either
		/// side never asks for a separator.
		/// </summary>
		private bool IsNeedSeparator( GraphPlotInfo lastPlot,GraphPlotInfo joinPlot )
		{
			if( lastPlot == null || joinPlot == null )
			{
				return false;
			}

			// At or past the top of the index range the only continuation is 0. Below it, last 41
			// and join 42 need no separator, while last 41 and join 45 do.
			if( lastPlot.Index >= Definition.LOGGING_INDEX_MAX )
			{
				if( joinPlot.Index != 0 )
				{
					return true;
				}
			}
			else
			{
				if( joinPlot.Index != lastPlot.Index + 1 )
				{
					return true;
				}
			}

			return false;
		}
		#endregion


		#region RemoveLast
		/// <summary>
		///  最後から指定した数、要素の参照を配列から除去します。
		///  現在のグラフ表示データが全データと同じ場合は表示データも更新する。
		/// </summary>
		/// <param name="deleteNum">要素の参照を配列から除去する数。</param>
		public void RemoveLast(int deleteNum)
		{
			// A count of zero or less, or one that reaches the whole list, does nothing.
			if( deleteNum <= 0 || AllDataLength <= deleteNum )
			{
				return;
			}

			//抜き取る前のデータがセパレータ挿入されているかどうか
			//挿入されているのなら、セパレータも削除するようにする
			bool isMoreThan2ndLastIndexSeparator = (deleteNum + 1 <= this.AllDataLength)
														&& (allGraphPlotInfos[allGraphPlotInfos.Count - (deleteNum + 1)].PlotKind == PLOT_KIND.SEPARATOR);
			// A separator left at the new end is dropped with the block. For example, 10 records
			// with deleteNum 3 look at index 6; if that is a separator, only indexes 0 to 5 are
			// kept.
			if (isMoreThan2ndLastIndexSeparator == true)
			{
				deleteNum++;
			}

			GraphPlotInfoArray tempGraphPlotInfos = new GraphPlotInfoArray( allGraphPlotInfos.Count - deleteNum );

			for (int i = 0; i < allGraphPlotInfos.Count - deleteNum ; i++)
			{
				tempGraphPlotInfos.Add( allGraphPlotInfos[i] );
			}

			allGraphPlotInfos = tempGraphPlotInfos;

			//最後を抜き取るということは検索すべき範囲が変わるのでフラグを立てる
			isNeedUpdateRange = true;

			//すでに見ている位置より後ろのデータを抜き取る捨てるなら現在の位置も直す必要あり
			if( currentPosition > allGraphPlotInfos.Count - 1 )
			{
				// Puts the window flush against the new end. The result can be negative: 6 records
				// with maxLength 10 give -5, which SetCurrentPosition below raises to 0.
				currentPosition = allGraphPlotInfos.Count - (maxLength + 1);
			}

			//カーソル位置も直す必要がある
			if( cursorCurrentIndex > allGraphPlotInfos.Count - 1 )
			{
				// Cursors past the end move onto the last remaining record; earlier positions
				// stay, because the records before them did not move.
				cursorCurrentIndex = allGraphPlotInfos.Count - 1;
			}

			//多点参照カーソルも直す必要がある
			if( multiCursorCurrentIndex > allGraphPlotInfos.Count - 1 )
			{
				multiCursorCurrentIndex = allGraphPlotInfos.Count - 1;
			}

			SetCurrentPosition(currentPosition);
		}
		#endregion


		#region RemoveFirst
		/// <summary>
		/// 配列の最初から指定した数、要素の参照を配列から除去します。
		/// 表示データも更新される。
		/// </summary>
		/// <param name="deleteNum">要素の参照を配列から除去する数。</param>
		public void RemoveFirst(int deleteNum)
		{
			// Same guard as RemoveLast: nothing happens for a count of zero or less, or for one
			// reaching the whole list.
			if( deleteNum <= 0 || AllDataLength <= deleteNum )
			{
				return;
			}

			//消した後の最初のデータがセパレータならセパレータも削除する
			if ( allGraphPlotInfos[deleteNum].PlotKind == PLOT_KIND.SEPARATOR )
			{
				// The record at deleteNum is the first survivor; if it is a separator it goes too,
				// so the trimmed list does not start with that separator.
				deleteNum++;
			}

			GraphPlotInfoArray tempGraphPlotInfos = new GraphPlotInfoArray( allGraphPlotInfos.Count - deleteNum );

			for (int i = deleteNum; i < allGraphPlotInfos.Count ; i++)
			{
				tempGraphPlotInfos.Add( allGraphPlotInfos[i] );
			}

			allGraphPlotInfos = tempGraphPlotInfos;

			//最初を抜き取るということは検索すべき範囲が変わるのでフラグを立てる
			isNeedUpdateRange = true;

			//抜き取った数分前へ移動するので移動分を減算する
			if( currentPosition <= deleteNum )
			{
				// Every kept record moves left by deleteNum, and positions inside the removed
				// block land on 0. Removing 10, a position of 30 becomes 20 and a position of 7
				// becomes 0.
				currentPosition = 0;
			}
			else
			{
				currentPosition -= deleteNum;
			}

			//カーソル位置も直す必要がある
			if( cursorCurrentIndex <= deleteNum )
			{
				cursorCurrentIndex = 0;
			}
			else
			{
				cursorCurrentIndex -= deleteNum;
			}

			//多点参照カーソルも直す必要がある(多点参照カーソルの初期値は-1のためCheck)
			if( multiCursorCurrentIndex >= 0 )
			{
				// The outer check keeps -1, meaning not placed, from being turned into 0.
				if( multiCursorCurrentIndex <= deleteNum )
				{
					multiCursorCurrentIndex = 0;
				}
				else
				{
					multiCursorCurrentIndex -= deleteNum;
				}
			}

			SetCurrentPosition(currentPosition);
		}
		#endregion


		// 引数で与えられた位置からデータを取得し、グラフ上に表示されているデータリストに格納する
		//	scrollBarが横方向に動かされたときに、呼び出される処理です。
		// 引　数：currentPos		ログ一覧表示の最初の行
		public void SetCurrentPosition(int currentPos)
		{
			// The window is rebuilt from scratch on each call, reading the full list with the
			// current maxLength.
			graphPlotInfos.Clear();	// 一旦リストをクリア

			if (currentPos < 0)
			{
				currentPos = 0;
			}

			// Takes maxLength + 1 records, both ends included, stopping early at the end of the
			// full list. For example, maxLength 100 and currentPos 50 take indexes 50 to 150.
			for (int i = currentPos; i < currentPos + maxLength + 1; i++)
			{
				if (i >= allGraphPlotInfos.Count)
				{
					break;
				}
				graphPlotInfos.Add(allGraphPlotInfos[i]);
			}
			// The clamped start is what gets stored; a start past the end leaves an empty window
			// but is still stored.
			currentPosition = currentPos;
		}


		#region カーソル位置を動かす
		/// <summary>
		/// カーソル位置を動かす
		/// </summary>
		/// <param name="newPos"></param>
		public void SetCursorPos(int newPos)
		{
			// Indexes past the end are pulled back to the last record; negative values are stored
			// as given, and an empty list gives -1.
			if( allGraphPlotInfos.Count <= newPos )
			{
				newPos = allGraphPlotInfos.Count - 1;
			}

			cursorCurrentIndex = newPos;
		}

		public void SetMultiCursorPos(int newPos)
		{
			if (allGraphPlotInfos.Count <= newPos)
			{
				newPos = allGraphPlotInfos.Count - 1;
			}

			// Same clamp as SetCursorPos. Because -1 marks an unplaced multi-point cursor, storing
			// -1 makes AddFirst and RemoveFirst leave it alone.
			multiCursorCurrentIndex = newPos;
		}
		#endregion //カーソル位置を動かす


		#region GraphPlotInfo取得
		/// <summary>
		/// 表示する最新のIndexを取得する
		/// </summary>
		public int GetLastIndex()
		{
			// Last index in the window, or -1 when the window is empty.
			return graphPlotInfos.Count-1;
		}

		/// <summary>
		/// 対象のIndexの情報を取得する。存在しない場合はnull
		/// </summary>
		public GraphPlotInfo GetSignalInfoByIndex(int index)
		{
			// Negative indexes give null; this reads the window, while
			// GetAllPeriodSignalInfoByIndex below reads the full list.
			if( index < 0 )
			{
				return null;
			}

			return graphPlotInfos[index];
		}

		/// <summary>
		/// 対象のIndexの情報を取得する。存在しない場合はnull
		/// </summary>
		public GraphPlotInfo GetAllPeriodSignalInfoByIndex(int index)
		{
			if( index < 0 )
			{
				return null;
			}

			return allGraphPlotInfos[index];
		}
		#endregion


		#region 最新データ
		/// <summary>
		/// 最終行付近を参照する
		/// </summary>
		public void GotoLastIndex()
		{
			// Puts the last record at the right edge. With 500 records and MaxLength 100, the
			// window starts at 399 and covers 399 to 499, with the cursor on 499. Fewer records
			// than a screen give a negative start, which SetCurrentPosition raises to 0.
			SetCurrentPosition( AllDataLength - (MaxLength + 1) );
			SetCursorPos( AllDataLength - 1 );
		}

		#endregion


		#region GetPointsList

		/// <summary>
		/// 座標の配列を生成する。
		/// </summary>
		/// <param name="signalIndex">多MCP時のシグナル数</param>
		/// <param name="ss">信号</param>
		/// <param name="offsetX">Ｘ方向のオフセット</param>
		/// <param name="offsetY">Ｙ方向のオフセット</param>
		/// <param name="width">表示するグラフ領域の幅</param>
		/// <param name="height">表示するグラフ領域の高さ</param>
		/// <param name="signalNameHeight">波形の表示行数</param>
		/// <param name="signalOffsetY">波形の中で波形ず表示する領域のオフセット</param>
		/// <param name="signalHeight">波形ず表示する領域</param>
		/// <returns></returns>
		public virtual ArrayList GetPointsList( int signalIndex,SignalSetting ss,float offsetX,int offsetY,float width,int height,float signalNameHeight,float signalOffsetY,float signalHeight)
		{
			GraphPlotInfoArray targetPlotInfos = this.graphPlotInfos;

			// Draws the window with no extra X shift and without the error-detection filter.
			return GetPointsListProcess(signalIndex, ss, offsetX, offsetY, width, height, signalNameHeight, signalOffsetY, signalHeight, 0, false, targetPlotInfos);
		}

		/// <summary>
		/// エラー検出線の座標の配列を生成する。
		/// </summary>
		/// <param name="signalIndex">多MCP時のシグナル数</param>
		/// <param name="signalSetting">信号</param>
		/// <param name="offsetX">Ｘ方向のオフセット</param>
		/// <param name="offsetY">Ｙ方向のオフセット</param>
		/// <param name="width">表示するグラフ領域の幅</param>
		/// <param name="height">表示するグラフ領域の高さ</param>
		/// <param name="signalNameHeight">波形の表示行数</param>
		/// <param name="signalOffsetY">波形の中で波形ず表示する領域のオフセット</param>
		/// <param name="signalHeight">波形ず表示する領域</param>
		public virtual ArrayList GetErrorDetectionPointsList(
			int signalIndex,
			SignalSetting signalSetting,
			float offsetX,
			int offsetY,
			float width,
			int height,
			float signalNameHeight,
			float signalOffsetY,
			float signalHeight
			)
		{
			GraphPlotInfoArray targetPlotInfos = this.graphPlotInfos;

			// Same drawing as GetPointsList, but records whose ErrorDetectionFlag is off count as
			// gaps, so only flagged stretches form lines.
			return GetPointsListProcess(signalIndex, signalSetting, offsetX, offsetY, width, height, signalNameHeight, signalOffsetY, signalHeight, 0, true, targetPlotInfos);
		}


		/// <summary>
		/// AutoScale時に使用するのでスケーリング値を取得する。
		/// </summary>
		/// <returns></returns>
		public virtual ArrayList GetValuesList( int signalIndex,SignalSetting ss )
		{
			double dValue;
			ArrayList realValues = new ArrayList();
			PLOT_KIND kind;
			DATA_STATUS status;

			// Collects the window's real values for auto-scaling, skipping nulls, separators,
			// records whose status is not OK, and NaN or infinite values.
			for( int count=0;count < graphPlotInfos.Count;count++)
			{
				GraphPlotInfo item = graphPlotInfos[count];
				if (item == null)
				{
					continue;
				}

				kind = item.PlotKind;
				if (kind == PLOT_KIND.SEPARATOR)
				{
					continue;
				}

				status = item.GetStatus(signalIndex);	// ステータスを取得
				if (status != DATA_STATUS.OK)
				{
					continue;
				}

				dValue = item.GetValueReal(signalIndex);
				if ( double.IsNaN(dValue) || double.IsInfinity(dValue) )
				{
					continue;
				}

				// A logarithmic axis cannot place zero or negative values, so they are left out of
				// the scale range.
				if ( ss.IsLogScale && dValue <= 0 )
				{
					continue;
				}

				realValues.Add(dValue);
			}
			return realValues;
		}


		/// <summary>
		/// 全てのデータの値を取得する。
		/// </summary>
		/// <returns></returns>
		public virtual ArrayList GetAllValuesList( int signalIndex,SignalSetting ss )
		{
			double dValue;
			ArrayList realValues = new ArrayList();
			PLOT_KIND kind;
			DATA_STATUS status;
			DATA_TYPE type;

			// Unlike GetValuesList, this walks the full list and reads the raw value, converting
			// it to double by its DATA_TYPE rather than calling GetValueReal.
			for (int count = 0; count < allGraphPlotInfos.Count; count++)
			{
				GraphPlotInfo item = allGraphPlotInfos[count];

				if (item == null)
				{
					continue;
				}

				kind = item.PlotKind;
				if (kind == PLOT_KIND.SEPARATOR)
				{
					continue;
				}

				status = item.GetStatus(signalIndex); //ステータスを取得
				if (status != DATA_STATUS.OK)
				{
					continue;
				}

				type = item.GetType(signalIndex);
				object obj = item.GetValue(signalIndex);
				if (obj == null)
				{
					continue;
				}

				// For types other than FLOAT and DOUBLE the raw value can be the text N, which
				// carries no number and is skipped.
				if ((type != DATA_TYPE.FLOAT)
					&& (type != DATA_TYPE.DOUBLE)
					&& (obj != null)
					&& (obj.ToString() == ("N".ToString())))//"N"の場合もある TC-28
				{
					continue;
				}

				dValue = 0;
				// Each case unboxes, which works only when the boxed value has exactly the cast
				// type and throws InvalidCastException otherwise. A type without a case stays 0
				// and is still collected.
				switch(type)
				{
					case DATA_TYPE.BIT:
						dValue = (byte)obj;
						break;
					case DATA_TYPE.SHORT:
						dValue = (short)obj;
						break;
					case DATA_TYPE.USHORT:
					case DATA_TYPE.BCD16:
						dValue = (ushort)obj;
						break;
					case DATA_TYPE.LONG:
						dValue = (int)obj;
						break;
					case DATA_TYPE.ULONG:
					case DATA_TYPE.BCD32:
						dValue = (uint)obj;
						break;
					case DATA_TYPE.FLOAT:
						dValue = (float)obj;
						break;
					case DATA_TYPE.DOUBLE:
						dValue = (double)obj;
						break;
				}

				if (double.IsNaN(dValue) || double.IsInfinity(dValue))
				{
					continue;
				}

				if (ss.IsLogScale && dValue <= 0)
				{
					continue;
				}

				realValues.Add(dValue);
			}
			return realValues;
		}

		#endregion //GetPointsList

		#region Jump

		/// <summary>
		/// 前ジャンプ先がどこか判定する。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		public int GetJumpPositionPrev(int index,DateTime dateTime,LoggingDataSearcher.DateTimeCondition condition)
		{
			// Both date-time searches wrap the full list in a new LoggingDataSearcher, so indexes
			// passed in and returned refer to allGraphPlotInfos, not the window.
			LoggingDataSearcher loggingDataSearcher = new LoggingDataSearcher(allGraphPlotInfos);
			return loggingDataSearcher.SearchIndexPrev( index,dateTime,condition );
		}

		/// <summary>
		/// 次ジャンプ先がどこか判定する。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		public int GetJumpPositionNext(int index,DateTime dateTime,LoggingDataSearcher.DateTimeCondition condition)
		{
			LoggingDataSearcher loggingDataSearcher = new LoggingDataSearcher(allGraphPlotInfos);
			return loggingDataSearcher.SearchIndexNext( index,dateTime,condition );
		}
		/// <summary>
		/// 前ジャンプ先がどこか判定する。
		/// </summary>
		/// <param name="index">現在位置</param>
		/// <param name="value">iターゲット値</param>
		/// <returns></returns>
		public int GetJumpPositionPrev(int index,uint value)
		{
			// Checks MinIndex/MaxIndex, which bring the range up to date when needed.
			if ( value < MinIndex || MaxIndex < value )
			{
				// A target outside the known log-index range returns -1 without searching. For
				// example, with MinIndex 5 and MaxIndex 80, a value of 90 stops here.
				return -1;
			}
			LoggingDataSearcher loggingDataSearcher = new LoggingDataSearcher(allGraphPlotInfos);
			return loggingDataSearcher.SearchIndexPrev( index,value );
		}

		/// <summary>
		/// 次ジャンプ先がどこか判定する。
		/// </summary>
		/// <param name="index">現在位置</param>
		/// <param name="value">ターゲット値</param>
		/// <returns></returns>
		public int GetJumpPositionNext(int index,uint value)
		{
			// Same early -1 for targets outside MinIndex to MaxIndex as the backward search,
			// followed by a forward search over the full list.
			if ( value < MinIndex || MaxIndex < value )
			{
				return -1;
			}
			LoggingDataSearcher loggingDataSearcher = new LoggingDataSearcher(allGraphPlotInfos);
			return loggingDataSearcher.SearchIndexNext( index,value );
		}

		#endregion


		#region UpdateRange
		/// <summary>
		/// 初期化処理
		/// </summary>
		private void InitRange()
		{
			// Restores the starting values, so a list with no NORMAL record reports no valid time,
			// MinIndex uint.MaxValue and MaxIndex 1.
			isValidDateTime = false;
			oldestDateTime = DateTime.MaxValue;
			newestDateTime = DateTime.MinValue;
			minIndex = uint.MaxValue;
			maxIndex = 1;
		}

		/// <summary>
		/// 範囲情報を更新する。
		/// </summary>
		public void UpdateRange()
		{
			InitRange();
			//追加した情報に応じて範囲を更新する。
			for( int i = 0 ; i < allGraphPlotInfos.Count ; i++)
			{
				// Separators and other non-NORMAL records are left out of the log-index and time
				// range.
				if ( allGraphPlotInfos[i].PlotKind == PLOT_KIND.NORMAL )
				{
					UpdateRange( allGraphPlotInfos[i] );
				}


			}
			// Cleared only after the full scan, so the next getter read returns the cached values.
			isNeedUpdateRange = false;
		}

		/// <summary>
		/// 範囲情報を更新する。
		/// </summary>
		private void UpdateRange( GraphPlotInfo info )
		{
			if ( info == null )
			{
				return;
			}

			// Time bounds come only from records with a valid time, while index bounds come from
			// every NORMAL record. Indexes 12, 7 and 30 give MinIndex 7 and MaxIndex 30 even if
			// none carries a time.
			if ( info.IsValidDateTime )
			{
				isValidDateTime = true;

				if ( info.DateTime < oldestDateTime )
				{
					oldestDateTime = info.DateTime;
				}

				if ( newestDateTime < info.DateTime )
				{
					newestDateTime = info.DateTime;
				}
			}

			if ( info.Index < minIndex )
			{
				minIndex = info.Index;
			}

			if ( maxIndex < info.Index )
			{
				maxIndex = info.Index;
			}

		}
		#endregion

		/// <summary>
		/// 指定条件のジャンプ先の位置を取得する。
		/// 		
		/// GraphLogCursorForm.JumpType.DAY
		/// 		categoryファイル情報からdatetime取得できないので
		/// 		rcdを検索
		/// GraphLogCursorForm.JumpType.TIME
		/// 		categoryファイル情報からdatetime取得できないので
		/// 		rcdを検索
		/// GraphLogCursorForm.JumpType.NUM
		/// 		categoryファイル情報からindexの最小、最大は取得できない
		/// 		かつ時刻付き記録かどうかもここから判定できない
		/// 		rcdを検索
		/// 
		/// </summary>
		/// <returns></returns>
		public int GetJumpPosition(int index,JumpCursorForm.JumpCursorInfoByValue info)
		{
			// Returns -1 without searching when no condition is given.
			if ( info == null || allGraphPlotInfos == null )
			{
				return -1;
			}

			LoggingDataSearcher loggingDataSearcher = new LoggingDataSearcher(allGraphPlotInfos);
			return loggingDataSearcher.SearchIndex( index,info );
		}

		#region 受信情報
		/// <summary>
		/// 受信情報件数分の座標リストを返す。
		/// </summary>
		/// <param name="offsetX">Ｘ部分のオフセット</param>
		/// <returns>受信情報件数分の座標リスト</returns>
		public ArrayList GetRecievedPointsList(int signalIndex,SignalSetting ss,float offsetX,int offsetY,float width,int height,float signalNameHeight,float signalOffsetY,float signalHeight,int preAllDataLength)
		{
			GraphPlotInfoArray targetPlotInfos = this.recievedPlotInfos;
			int hiddenLength = 0;
			// plotLength is the number of slots one screen shows, one more than the MaxLength
			// intervals used for X spacing.
			int plotLength = this.MaxLength + 1;

			//受信データずらす行数を取得
			if ( AllDataLength == plotLength && preAllDataLength < AllDataLength )
			{
				// This branch and the next two all give AllDataLength minus the batch size. With
				// MaxLength 100 and 60 records, 10 of them received, hiddenLength is 50, so the
				// batch starts at slot 50.
				hiddenLength = AllDataLength - RecievedPlotInfoLength;
			}
			else if ( AllDataLength < plotLength )
			{
				hiddenLength = AllDataLength - RecievedPlotInfoLength;
			}
			else if ( AllDataLength == plotLength && preAllDataLength == AllDataLength)
			{
				hiddenLength = AllDataLength - RecievedPlotInfoLength;
			}
			else if ( AllDataLength - RecievedPlotInfoLength > plotLength )
			{
				// When the older records alone exceed a screen, the batch takes the last slots.
				// With 300 records and 5 received, hiddenLength is 101 - 5 = 96, so the batch
				// fills slots 96 to 100.
				hiddenLength = plotLength - RecievedPlotInfoLength;
			}
			else
			{
				// Reached when the total exceeds a screen but the older records fit in one. For
				// example, 150 records with 60 received give 101 - (150 - 101) = 52.
				hiddenLength = plotLength - (AllDataLength - plotLength);
			}

			//X方向の増加分を算出
			float addOffsetX = hiddenLength * width / this.MaxLength;

			// hiddenLength is turned into pixels with the plot's own spacing of width / MaxLength
			// per slot. For example, 52 slots at width 500 and MaxLength 100 shift the batch 260
			// pixels right.
			return GetPointsListProcess(signalIndex, ss, offsetX, offsetY, width, height, signalNameHeight, signalOffsetY, signalHeight, addOffsetX, false, targetPlotInfos);
		}
		#endregion //受信情報

		/// <summary>
		/// 描画するポイント情報配列リストの実装部
		/// </summary>
		/// <returns>GraphPoint配列のArrayList</returns>
		public ArrayList GetPointsListProcess(
			int signalIndex,
			SignalSetting ss,
			float offsetX,
			int offsetY,
			float width,
			int height,
			float signalNameHeight,
			float signalOffsetY,
			float signalHeight,
			float addOffsetX,
			bool isErrorDetectionLine,
			GraphPlotInfoArray targetPlotInfos
			)
		{
			// A negative area, or a null or empty list, returns null rather than an empty list, so
			// callers have to check for null.
			if( width < 0 || height < 0 )
			{
				return null;
			}
			if (targetPlotInfos==null||targetPlotInfos.Count <= 0)
			{
				return null;
			}

			ArrayList pointsList = new ArrayList();
			// gl is the polyline being built. At each gap the finished gl goes into pointsList and
			// a new one starts, so the result holds one GraphLine per unbroken stretch.
			// signalLimit holds the previous point, or the VALUE_MIN/VALUE_MAX pair that marks no
			// previous point.
			GraphLine gl = new GraphLine();

			//フィールド
			//波形線アッパーリミット(VALUE_MAX=32767の初期値を設定)
			//波形線ロワーリミット(VALUE_MIN=-32768の初期値を設定)
			PointF signalLimit = new PointF(Definition.VALUE_MIN, Definition.VALUE_MAX);

			//波形線
			PointF signalLine = new PointF();

			//前がpairpoint出力してるかどうか
			bool isPreOutput = false;
			// isFirst is true at the start and right after a separator, when the next run may need
			// a lead-in point at the separator's X. isPreOutput is true while the previous point
			// was held back because its Y matched the one before it.
			bool isFirst = true;

			PointF bitOld = new PointF();	//bit型データ用：１つ前の座標

			PointF bitNew = new PointF();	//bit型データ用：新たに作ろうとしている座標

			int checkvalue1 = 0, checkvalue2 = 0;

			DATA_STATUS status = DATA_STATUS.OK;

			//先頭データのデータ型で描画方法を決める
			DATA_TYPE dataType = targetPlotInfos[0].GetType(signalIndex);

			// i is the slot number, so X depends on a record's position in the list rather than on
			// its time; dataType above, read from the first record, decides step drawing for every
			// record.
			for(int i = 0; i < targetPlotInfos.Count ; i ++)
			{
				GraphPlotInfo info = targetPlotInfos[i];
				PLOT_KIND kind = 0;
				if (info != null)
				{
					kind = info.PlotKind;
					if(kind == PLOT_KIND.SEPARATOR)//セパレータ
					{
						// A separator carries no value, so the line runs flat at the previous Y up
						// to the separator's slot. The point is skipped when the previous Y is
						// VALUE_MAX, the no-previous-point marker.
						signalLine.Y = signalLimit.Y;
						// Slot X is i intervals of width / maxLength from the left. For example,
						// width 500, maxLength 100 and i 20 give 100, plus the two offsets.
						signalLine.X = (float)i * width / this.maxLength + offsetX + addOffsetX;
						if ( !(signalLimit.Y == Definition.VALUE_MAX ||
							signalLimit.Y == Definition.VALUE_MAX ) )	// 前と後ろがOkでない時だけ入れる ERR no59-22 左に来る線を消す 2005/02/03
						{
							gl.AddPoint( signalLine );
						}

						// The separator point becomes the previous point, so the next value can
						// start its line at the separator's X.
						signalLimit = signalLine;
						isFirst = true;

					}
					else
					{
						double valueRealT = info.GetValueReal(signalIndex);
						status = info.GetStatus(signalIndex);
						// A record counts as a gap when its status is not OK, its value is NaN, a
						// log axis gets zero or less, or, for the error-detection line, its flag
						// is off.
						if ( (status != DATA_STATUS.OK) || double.IsNaN(valueRealT) || ss.IsLogScale&&valueRealT <= 0 || isErrorDetectionLine && !info.ErrorDetectionFlag)
						{
							//Okでない場合、青い線を引く
							if( signalLimit.X != Definition.VALUE_MAX &&
								signalLimit.Y != Definition.VALUE_MAX )	//リストの終わりが青線なら再度入れる必要ない 2005/02/12
							{
								// A point held back in a flat stretch is added first, so the line
								// reaches the last value before the gap.
								if( isPreOutput == true )
								{
									//青線にする前がPairポイント追加してるなら不要な線になるので追加しない
									gl.AddPoint( signalLimit );
								}

								//青線データを持ちたいので
								//アッパーリミットを初期化
								signalLimit.X = Definition.VALUE_MIN;
								//ロワーリミットを初期化
								signalLimit.Y = Definition.VALUE_MAX;

								// Only the first gap record in a row gets here, because
								// signalLimit.Y then holds VALUE_MAX. A line with no points is
								// dropped, and the next value starts in a fresh gl.
								if (gl.Count != 0)
								{
									//青線渡した
									pointsList.Add((object)gl);
								}

								gl = new GraphLine();
							}
						}
						else
						{
							if(double.IsNegativeInfinity((valueRealT)) == true || double.IsPositiveInfinity(valueRealT) == true)
							{
								// Infinite values bypass scaling: positive infinity is pinned to
								// the top of the band and negative infinity to the bottom.
								signalLine.X = (float)i * width / this.maxLength + offsetX + addOffsetX;

								if( double.IsPositiveInfinity((valueRealT)) == true )
								{
									signalLine.Y = signalOffsetY;
								}
								else
								{
									signalLine.Y = signalOffsetY + signalHeight;
								}
							}
							else
							{
								//上限のチェック
								if (valueRealT > ss.UpperLimit)
								{
									// Finite values are clamped to the signal's scale limits
									// first, so out-of-range values sit on the edge.
									valueRealT = ss.UpperLimit;
								}
								//下限のチェック
								if (valueRealT < ss.LowerLimit)
								{
									valueRealT = ss.LowerLimit;
								}

								//ポイントを真の線上にするにはポイントの保持する最小値を 0 としたときの値で向きを計算するのが正しい
								signalLine.X = (float)i * width / this.maxLength + offsetX  + addOffsetX;
								if (ss.IsLogScale)
								{
									//バグ NO.S56-41600 対応 2005/10/06
									double fUpperLimit  = Math.Log10(ss.UpperLimit);
									double fLowerLimit  = Math.Log10(ss.LowerLimit);
									double fValue       = Math.Log10(valueRealT);

									double fTototal = (fUpperLimit - fLowerLimit);
									if ( Double.IsInfinity( fTototal ) == false )	// log バグNo.S56-41957の原因 2005/11/18
									{
										// Log10 of the value is mapped linearly between the log10
										// limits. With limits 1 and 1000, value 10 and
										// signalHeight 300, Y is 300 - 1 * 300 / 3 = 200 before
										// signalOffsetY is added.
										signalLine.Y = (float)(signalHeight-(fValue-fLowerLimit )*(signalHeight/fTototal)) + signalOffsetY;
									}
									else
									{
										// If the span overflows to infinity, every term is divided
										// by 10 first; this keeps the span finite while the ratio,
										// and so Y, stays the same.
										double dLimitMin = fLowerLimit/10;
										double dLimitMax = fUpperLimit/10;
										double dValue = fValue/10;
										signalLine.Y = (float)(signalHeight-( dValue-dLimitMin )*(signalHeight/(dLimitMax-dLimitMin))) + signalOffsetY;
									}
								}
								else
								{
									double total = ss.UpperLimit-ss.LowerLimit;
									if (Double.IsInfinity(total) == true)
									{
										//バグ NO.S56-41453 / S56-41600 対応 2005/10/06
										double dLimitMin = ss.LowerLimit/10;
										// Same divide-by-10 step as the log branch, used when the
										// difference of the raw limits overflows.
										double dLimitMax = ss.UpperLimit/10;
										double dValue = valueRealT/10;
										signalLine.Y = (float)(signalHeight-( dValue-dLimitMin )*(signalHeight/(dLimitMax-dLimitMin))) + signalOffsetY;
									}
									else
									{
										// The upper limit maps to signalOffsetY and the lower
										// limit to the bottom edge. With limits 0 and 100,
										// signalHeight 200 and value 25, Y is 200 - 25 * 2 = 150,
										// plus signalOffsetY.
										signalLine.Y = (float)(signalHeight-( valueRealT-ss.LowerLimit )*(signalHeight/total)) + signalOffsetY;
									}
								}
								// A final clamp keeps every point inside the band from
								// signalOffsetY to signalOffsetY + signalHeight.
								if (signalLine.Y < signalOffsetY)
										signalLine.Y = signalOffsetY;
								else if (signalLine.Y > signalOffsetY + signalHeight)
									signalLine.Y = signalOffsetY + signalHeight;
							}

							// First point of a run. If a separator came just before, the
							// signalLimit.X check passes and a lead-in point at the separator's X
							// and the new Y goes in first. At the start of the list or after a
							// gap, signalLimit.X is a sentinel and no lead-in is added.
							if (gl.Count == 0)
							{
								//点の数が無い場合
								if ( isFirst && signalLimit.X != Definition.VALUE_MAX && signalLimit.X != Definition.VALUE_MIN )
								{
									// ERR no59-22 左に来る線を消す 2005/02/03 左側の点が初めて追加される時は新たに作った情報を左にいれない
									bitOld.Y = signalLine.Y;
									bitOld.X = signalLimit.X;
									gl.AddPoint( bitOld );	// データの最初で、左のデータが点滅中だと左に青い線がつかないようにする
								}

								gl.AddPoint( signalLine );
							}
							else
							{
								// Y values are compared after truncation to int, so changes under
								// one pixel count as flat. For example, 120.7 then 120.2 both give
								// 120; the new point is held back, and only the last point of a
								// flat stretch is emitted once Y changes.
								checkvalue1 = (int)signalLimit.Y;
								checkvalue2 = (int)signalLine.Y;

								if ( checkvalue1 != checkvalue2 )
								{
									if (isPreOutput == true)
									{
										//Pairポイント出していた場合必要ないので消す
										gl.AddPoint( signalLimit );
									}

									// Bit signals are drawn as steps, with a corner at the new X
									// and the old Y. Going from (10, 50) to (15, 20), the line
									// passes through (15, 50).
									if ( dataType == DATA_TYPE.BIT )
									{
										//bit型の場合、"___／￣"などの作成
										//※線を引くときの前のYと今の線のYを使用する
										bitNew.X = signalLine.X;
										bitNew.Y = signalLimit.Y;

										gl.AddPoint( bitNew );
									}
									else
									{
										// ERR no59-22 左に来る線を消す 2005/02/03 左側の点が初めて追加される時は新たに作った情報を左にいれない
										if ( isFirst )
										{
											// For other types, right after a separator, a point at
											// the separator's X and the new Y is added, so the
											// segment leaving the separator starts at the new Y.
											bitOld.Y = signalLine.Y;
											bitOld.X = signalLimit.X;

											gl.AddPoint( bitOld );	// データの最初で、左のデータが点滅中だと左に青い線がつかないようにする
										}
									}

									//現在の最新の点を登録
									gl.AddPoint(signalLine);
									isPreOutput = false;
								}
								else
								{
									//Pairポイント追加した情報を持っておく
									isPreOutput = true;
								}
							}
							// Every drawn value, held back or not, becomes the previous point for
							// the next comparison.
							signalLimit = signalLine;
						}
						// Cleared after gaps as well as values, so only a value directly after a
						// separator gets the lead-in.
						isFirst = false;
					}
				}
			}
			//ERR No.8 trend-plotに座標情報の保持がない対応 2005-01-24
			if ( gl != null )
			{
				// gl is never null here. signalLine is PointF.Empty only if no separator or value
				// ever set it; otherwise the last computed point goes to Final.
				if ( targetPlotInfos.Count > 0 && signalLine != PointF.Empty )
				{
					// N回目のサンプリング期間終了後、最後が変化点だけだった場合に、最後が処理されていなかったので修正－＞線が消える YN no55
					// 対応方法：ラスト Y を作っておいて更新させる
					gl.Final(signalLine);
				}

				// The last gl is added even with no points, so a non-null result holds at least
				// one GraphLine.
				pointsList.Add( (object)gl );
				gl = null;
			}
			return pointsList;
		}

		#region Data通知
		/// <summary>
		/// 受信データの情報件数を返します。
		/// </summary>
		/// <returns></returns>
		public int RecievedPlotInfoLength
		{
			get{return this.recievedPlotInfos.Count;}
		}

		/// <summary>
		/// 受信情報をクリアする。
		/// </summary>
		public void ClearRecievedPlotInfos()
		{
			// Empties only the batch; its records stay in the window and the full list.
			recievedPlotInfos.Clear();
		}

		/// <summary>
		/// 受信情報を追加する。
		/// </summary>
		/// <param name="info">受信情報</param>
		public void AddRecievedPlotInfo(GraphPlotInfo info)
		{
			// The record goes into the batch first and then through AddInfo, so it is also
			// numbered and added to the window and full list. A null record lands only in the
			// batch, since AddInfo ignores null.
			recievedPlotInfos.Add(info);

			this.AddInfo(info);
		}
		#endregion //Data通知

		/// <summary>
		/// スケール値変更時にデータをするのを呼ぶ
		/// </summary>
		/// <param name="groupSetting">信号のスケール値</param>
		public void RefreshScalingValues(GroupSetting groupSetting)
		{
			// Refreshes every non-null record in the full list; window records are the same
			// objects and change with them.
			for (int i = 0; i < allGraphPlotInfos.Count; i++)
			{
				GraphPlotInfo gpi = allGraphPlotInfos[i];
				if (gpi != null)
				{
					gpi.RefreshScalingValue(groupSetting);
				}
			}
		}
	}
}
