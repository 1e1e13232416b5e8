/*
 * Builds an in-memory lookup that maps each supported PLC type name to its series name, held as a
 * single DataTable inside a DataSet and filled with a fixed list when the object is constructed.
 * Both lookups run a DataTable.Select filter on the type column, with null treated as an empty
 * string and single quotes doubled. The constructor swallows every exception, so a failure during
 * setup leaves the table empty or partly filled, and lookups then return an empty string or false.
 * Dispose only clears the rows.
 */
using System;
using System.Data;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// PC種別のPLCシリーズのProgID変換テーブル管理クラス
    /// </summary>
    public class SupportPCTypeTable : IDisposable
    {
        /// <summary>
        /// These names serve as the column names and also appear in the Select filter text and in
        /// row indexing, so all three uses must keep the same spelling.
        /// </summary>
        private const string PLCSeries = "PLCSeries";
        private const string PLCType = "PLCType";

        //キャッシュテーブル用データテーブル
        private DataTable PLCSeriesPLCTypeConversionTable;

        /// <summary>
        /// The DataSet holds exactly one table, and every later Tables[0] refers to the conversion
        /// table added in the constructor.
        /// </summary>
        private DataSet dataset = new DataSet();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SupportPCTypeTable()
        {
            try
            {
                DataColumn[] PrimaryKeyColumn = new DataColumn[1];
                //テーブルカラム情報				
                DataColumn colPLCSeries = new DataColumn(PLCSeries);
                colPLCSeries.ColumnName = PLCSeries;

                DataColumn cpPLCType = new DataColumn(PLCType);
                cpPLCType.ColumnName = PLCType;

                //データセットにテーブルを追加
                PLCSeriesPLCTypeConversionTable = new DataTable();

                //キャッシュ
                PLCSeriesPLCTypeConversionTable.Columns.Add(colPLCSeries);
                PLCSeriesPLCTypeConversionTable.Columns.Add(cpPLCType);
                dataset.Tables.Add(PLCSeriesPLCTypeConversionTable);

                //プライマリキー設定
                //キャッシュ
                PrimaryKeyColumn[0] = cpPLCType;
                // With the type as primary key, each type can appear only once while a series may
                // repeat; a duplicate type in SetValue would throw, and the empty catch would then
                // stop filling the remaining rows.
                dataset.Tables[0].PrimaryKey = PrimaryKeyColumn;

                // Rows are added by position (series first, type second), so this call must come
                // after the columns are added in that order.
                SetValue();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // The table and DataSet stay in place with no rows, so lookups made after Dispose find
            // nothing.
            dataset.Tables[0].Clear();
            dataset.Clear();
        }


        /// <summary>
        /// 値の設定
        /// </summary>
        private void SetValue()
        {
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R00" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R01" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R02" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R04" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R04EN" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R08" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R08EN" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R16" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R16EN" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R32" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R32EN" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R120" });
            dataset.Tables[0].Rows.Add(new object[] { "RCPU", "R120EN" });
            dataset.Tables[0].Rows.Add(new object[] { "FX5CPU", "FX5U" });
        }

        /// <summary>
        /// プロパティ情報のPLCシリーズ情報に登録されているPLCType情報に対するPLCSeriesを返します。
        /// </summary>
        /// <param name="PCType"></param>
        /// <returns></returns>
        public string GetChangePcStringSeries(string PCType)
        {
            // For example, "R04" gives the filter PLCType='R04', which matches the row with series
            // "RCPU"; O'X becomes 'O''X'; an unknown type returns an empty string. The primary key
            // allows at most one match.
            System.Data.DataRow[] drs = dataset.Tables[0].Select(PLCType + "='" + (PCType ?? String.Empty).Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                return drs[0][PLCSeries].ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// プロパティ情報のPLCTypeがサポートしているかどうか
        /// </summary>
        /// <param name="PCType"></param>
        /// <returns></returns>
        public bool IsSupportPCtype(string PCType)
        {
            // This uses the same filter as GetChangePcStringSeries but only checks whether any row
            // matched.
            System.Data.DataRow[] drs = dataset.Tables[0].Select(PLCType + "='" + (PCType ?? String.Empty).Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                return true;
            }
            return false;
        }
    }
}
