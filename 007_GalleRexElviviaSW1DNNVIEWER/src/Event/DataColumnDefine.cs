/*
 * Builds the seven column definitions for the event list and exposes them as one array in display
 * order: log time, event number, event name, status, comment, log data and a trailing empty-field
 * column. Each definition carries a localized caption from the resources, a column name used as
 * its key, an optional alignment, an auto-filter style name, and whether auto-filter is switched
 * on.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    using System;
    using System.ComponentModel;
    using C1.Win.C1FlexGrid;
    using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

    /// <summary>
    /// データカラム情報定義クラス
    /// </summary>
    class DataColumnDefine
    {
        /// <summary>
        /// Filled once by the constructor; the private setter stops callers from replacing the
        /// array, but they can still change the column objects inside it.
        /// </summary>
        private DataColumnEx[] dataColumns;

        /// <summary>
        /// カラム情報の表示ステータスを取得します。
        /// </summary>
        [Category("表示")]
        [Description("カラム情報の表示ステータスを取得します。")]
        public DataColumnEx[] DataColumns
        {
            get { return this.dataColumns; }
            private set { this.dataColumns = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataColumnDefine()
        {
            // Only event name, status and comment get AutoFilter set to true; the other four
            // columns are built with it set to false.
            DataColumnEx col_logtime = new DataColumnEx();
            DataColumnEx col_eventnum = new DataColumnEx();
            DataColumnEx col_eventname = new DataColumnEx();
            DataColumnEx col_status = new DataColumnEx();
            DataColumnEx col_comment = new DataColumnEx();
            DataColumnEx col_logdata = new DataColumnEx();
            DataColumnEx col_temp = new DataColumnEx();

            col_logtime.Caption = Resources.VIEWER_EVENT_COL_TITLE_LOGTIME;
            col_logtime.ColumnName = "logtime";
            // Log time is the only column given an explicit data type, DateTime, so its values
            // compare as dates; the others keep whatever default DataColumnEx provides.
            col_logtime.DataType = typeof(System.DateTime);
            col_logtime.TextAlign = TextAlignEnum.LeftCenter;
            col_logtime.AutoFilterStyleName = "AutoFilterStyleLogTime";
            col_logtime.AutoFilter = false;

            // Event number and status set no TextAlign, so they keep the default alignment, while
            // the other five columns are left-aligned.
            col_eventnum.Caption = Resources.VIEWER_EVENT_COL_TITLE_EVENTNUMBER;
            col_eventnum.ColumnName = "eventnum";
            col_eventnum.AutoFilterStyleName = "AutoFilterStyleEventNum";
            col_eventnum.AutoFilter = false;

            col_eventname.Caption = Resources.VIEWER_EVENT_COL_TITLE_EVENTNAME;
            col_eventname.ColumnName = "eventname";
            col_eventname.TextAlign = TextAlignEnum.LeftCenter;
            col_eventname.AutoFilterStyleName = "AutoFilterStyleEventName";
            col_eventname.AutoFilter = true;

            col_status.Caption = Resources.VIEWER_EVENT_COL_TITLE_STATUS;
            col_status.ColumnName = "status";
            col_status.AutoFilterStyleName = "AutoFilterStyleStatus";
            col_status.AutoFilter = true;

            col_comment.Caption = Resources.VIEWER_EVENT_COL_TITLE_COMMENT;
            col_comment.ColumnName = "comment";
            col_comment.TextAlign = TextAlignEnum.LeftCenter;
            col_comment.AutoFilterStyleName = "AutoFilterStyleComment";
            col_comment.AutoFilter = true;

            col_logdata.Caption = Resources.VIEWER_EVENT_COL_TITLE_LOGDATA;
            col_logdata.ColumnName = "logdata";
            col_logdata.TextAlign = TextAlignEnum.LeftCenter;
            col_logdata.AutoFilterStyleName = "AutoFilterStyleReadData";
            col_logdata.AutoFilter = false;

            col_temp.Caption = Resources.VIEWER_EVENT_COL_TITLE_TEMP;
            // The column name does not follow the temp naming of its variable and caption key, so
            // a lookup by name must use "emptyfield".
            col_temp.ColumnName = "emptyfield";
            col_temp.TextAlign = TextAlignEnum.LeftCenter;
            col_temp.AutoFilterStyleName = "AutoFilterStyleTemp";
            col_temp.AutoFilter = false;

            // The order of this array fixes the column order that consumers of DataColumns see.
            this.DataColumns = new DataColumnEx[] 
                                   {col_logtime,
                                    col_eventnum,
                                    col_eventname,
                                    col_status,
                                    col_comment,
                                    col_logdata,
				    col_temp};
        }
    }
}
