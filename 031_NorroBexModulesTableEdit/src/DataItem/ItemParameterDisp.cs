/*
 * Holds one row of the table-edit grid. The row carries the fixed definition of a parameter,
 * copied from an ItemParameterDispFixed record, and display copies of its constant, name, unit and
 * headers that notify bindings when they change. It also records where the row sits in the table
 * layout (frame, table, column, row) and holds sixteen string cells, Column0 to Column15. A row is
 * built either empty or from a fixed record. Callers then fill and read cells by number through
 * SetColumnValue and GetColumnValue, so the matching bound column refreshes. IEquatable equality
 * depends only on RowNumber.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.TableEdit.DataItem
{
    /// <summary>
    /// パラメータ表示用
    /// </summary>
    public class ItemParameterDisp : BindableBase, IEquatable<ItemParameterDisp>
    {
        /// <summary>
        /// クラスヘッダー展開/開閉状態
        /// </summary>
        private bool _classHeadOpenFlg = true;
        /// <summary>
        /// クラスヘッダー展開/開閉状態
        /// </summary>
        public bool ClassHeadOpenFlg
        {
            // The field starts true, so a row built with either constructor begins with its class
            // header expanded.
            get { return _classHeadOpenFlg; }
            // The setter stores the value without calling OnPropertyChanged, so a bound view only
            // sees a new value when it reads the property again.
            set { _classHeadOpenFlg = value; }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ItemParameterDisp()
        {
        }
        /// <summary>
        /// 固定情報からの生成コンストラクタ
        /// </summary>
        public ItemParameterDisp(ItemParameterDispFixed paraFixed)
        {
            //データベースの値をセットする

            ClassFlg = paraFixed.ClassFlg;			// クラスヘッダーフラグ
            // A null paraFixed throws NullReferenceException on the first assignment, before this
            // line, so no field is set. Each field is copied straight from the fixed record with
            // no conversion.
            ClassNo = paraFixed.ClassNo;			// クラス番号
            ParameterId = paraFixed.ParameterId;			// パラメータID
            UserConstant = paraFixed.UserConstant;			// ユーザ定数
            CategoryNameId = paraFixed.CategoryNameId;			// カテゴリID
            ParameterName = paraFixed.ParameterName;			// パラメータ名称
            NibbleDataId = paraFixed.NibbleDataId;			// ニブルデータID
            DecDataId = paraFixed.DecDataId;			// 10進表示選択ID
            DecdataNum = paraFixed.DecdataNum;			// 小数点以下表示桁数
            Size = paraFixed.Size;			// バイトサイズ
            Unit = paraFixed.Unit;			// 単位
            // The display copies start equal to the raw UserConstant, ParameterName and Unit. The
            // raw values keep the source text while the display copies may later change through
            // their notifying setters, which raise PropertyChanged even here when no view is
            // subscribed yet.
            DispUserConstant = paraFixed.UserConstant;
            DispParameterName = paraFixed.ParameterName;
            DispUnit = paraFixed.Unit;
            // The header names go only to DispHeaderName1 and DispHeaderName2. The plain
            // HeaderName1 and HeaderName2 properties are not assigned by this constructor and stay
            // null.
            DispHeaderName1 = paraFixed.HeaderName1;
            DispHeaderName2 = paraFixed.HeaderName2;
            // These four numbers place the row in the table layout, and RowNumber is also the sole
            // key used by Equals. ClassPos, ClassPosNm and the Select ids are not set here, so
            // they keep 0 or null.
            FrameNumber = paraFixed.FrameNumber;			// テーブル定義表の横位置（段数）
            TableNumber = paraFixed.TableNumber;			// テーブル表の縦位置（テーブル数）
            ColumnNumber = paraFixed.ColumnNumber;			// 各テーブル表の列位置
            RowNumber = paraFixed.RowNumber;			// 各テーブル表の行位置
        }

        /// <summary>
        /// クラスヘッダーフラグ
        /// </summary>
        public bool ClassFlg { get; set; }
        /// <summary>
        /// クラス番号
        /// </summary>
        public Int64 ClassNo { get; set; }
        /// <summary>
        /// クラス内表示順
        /// </summary>
        public Int32 ClassPos { get; set; }
        /// <summary>
        /// クラス番号名
        /// </summary>
        public string ClassPosNm { get; set; }
        /// <summary>
        /// パラメータID
        /// </summary>
        public Int64 ParameterId { get; set; }
        /// <summary>
        /// ユーザ定数
        /// </summary>
        public string UserConstant { get; set; }
        /// <summary>
        /// カテゴリID
        /// </summary>
        public UInt32 CategoryNameId { get; set; }
        /// <summary>
        /// パラメータ名称
        /// </summary>
        public string ParameterName { get; set; }
        /// <summary>
        /// メッセージヘッダー名１
        /// </summary>
        public string HeaderName1 { get; set; }
        /// <summary>
        /// メッセージヘッダー名２
        /// </summary>
        public string HeaderName2 { get; set; }
        /// <summary>
        /// ニブルデータID
        /// </summary>
        public Int64 NibbleDataId { get; set; }
        /// <summary>
        /// 10進表示選択ID
        /// </summary>
        public Int64 DecDataId { get; set; }
        /// <summary>
        /// 小数点以下表示桁数
        /// </summary>
        public Int64 DecdataNum { get; set; }
        /// <summary>
        /// バイトサイズ
        /// </summary>
        public Int32 Size { get; set; }
        /// <summary>
        /// 単位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// SelectNibbleDataId and SelectDecDataId are plain auto-properties without change
        /// notification, and neither constructor sets them, so they start at 0.
        /// </summary>
        public Int64 SelectNibbleDataId { get; set; }
        public Int64 SelectDecDataId { get; set; }
        /// <summary>
        /// The backing field for DispUserConstant. The public setter raises PropertyChanged through
        /// Prism's expression-based OnPropertyChanged, so bound controls refresh.
        /// </summary>
        private string _dispUserConstant;
        public string DispUserConstant
        {
            get { return _dispUserConstant; }
            // The setter stores and notifies without comparing against the old value, so every
            // assignment, even of an equal string, makes bound controls read the value again.
            set { _dispUserConstant = value; OnPropertyChanged(() => DispUserConstant); }
        }

        private string _dispParameterName;
        public string DispParameterName
        {
            get { return _dispParameterName; }
            set { _dispParameterName = value; OnPropertyChanged(() => DispParameterName); }
        }

        private string _dispUnit;
        public string DispUnit
        {
            get { return _dispUnit; }
            set { _dispUnit = value; OnPropertyChanged(() => DispUnit); }
        }

        /// <summary>
        /// CompValFlg starts at 0. Like the other notifying properties, it raises PropertyChanged
        /// on each set.
        /// </summary>
        private int _compValFlg = 0;
        public int CompValFlg
        {
            get { return _compValFlg; }
            set { _compValFlg = value; OnPropertyChanged(() => CompValFlg); }
        }

        /// <summary>
        /// ServoVal starts null until something assigns it. The default constructor and the
        /// fixed-record constructor both leave it null.
        /// </summary>
        private string _servoVal = null;
        public string ServoVal
        {
            get { return _servoVal; }
            set { _servoVal = value; OnPropertyChanged(() => ServoVal); }
        }

        /// <summary>
        /// DispHeaderName1 and DispHeaderName2 are filled only by the fixed-record constructor, and
        /// the default constructor leaves them null.
        /// </summary>
        private string _dispHeaderName1;
        public string DispHeaderName1
        {
            get { return _dispHeaderName1; }
            set { _dispHeaderName1 = value; OnPropertyChanged(() => DispHeaderName1); }
        }

        private string _dispHeaderName2;
        public string DispHeaderName2
        {
            get { return _dispHeaderName2; }
            set { _dispHeaderName2 = value; OnPropertyChanged(() => DispHeaderName2); }
        }
        /// <summary>
        /// テーブル定義表の横位置（段数）
        /// </summary>
        public int FrameNumber { get; set; }
        /// <summary>
        /// テーブル表の縦位置（テーブル数）
        /// </summary>
        public int TableNumber { get; set; }
        /// <summary>
        /// 各テーブル表の列位置
        /// </summary>
        public int ColumnNumber { get; set; }
        /// <summary>
        /// 各テーブル表の行位置
        /// </summary>
        public int RowNumber { get; set; }
        /// <summary>
        /// パラメータ名称
        /// </summary>
        private string _column0;
        /// <summary>
        /// パラメータ名称
        /// </summary>
        public string Column0
        {
            // Column0 through Column15 act as a fixed set of sixteen string cells. Each is exposed
            // as its own notifying property so it can be bound to a separate grid column. Numbered
            // access goes through SetColumnValue and GetColumnValue.
            get { return _column0; }
            set { _column0 = value; OnPropertyChanged(() => Column0); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column1;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column1
        {
            get { return _column1; }
            set { _column1 = value; OnPropertyChanged(() => Column1); }
        }

        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column2;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column2
        {
            get { return _column2; }
            set { _column2 = value; OnPropertyChanged(() => Column2); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column3;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column3
        {
            get { return _column3; }
            set { _column3 = value; OnPropertyChanged(() => Column3); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column4;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column4
        {
            get { return _column4; }
            set { _column4 = value; OnPropertyChanged(() => Column4); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column5;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column5
        {
            get { return _column5; }
            set { _column5 = value; OnPropertyChanged(() => Column5); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column6;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column6
        {
            get { return _column6; }
            set { _column6 = value; OnPropertyChanged(() => Column6); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column7;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column7
        {
            get { return _column7; }
            set { _column7 = value; OnPropertyChanged(() => Column7); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column8;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column8
        {
            get { return _column8; }
            set { _column8 = value; OnPropertyChanged(() => Column8); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column9;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column9
        {
            get { return _column9; }
            set { _column9 = value; OnPropertyChanged(() => Column9); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column10;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column10
        {
            get { return _column10; }
            set { _column10 = value; OnPropertyChanged(() => Column10); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column11;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column11
        {
            get { return _column11; }
            set { _column11 = value; OnPropertyChanged(() => Column11); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column12;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column12
        {
            get { return _column12; }
            set { _column12 = value; OnPropertyChanged(() => Column12); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column13;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column13
        {
            get { return _column13; }
            set { _column13 = value; OnPropertyChanged(() => Column13); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column14;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column14
        {
            get { return _column14; }
            set { _column14 = value; OnPropertyChanged(() => Column14); }
        }
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        private string _column15;
        /// <summary>
        /// 軸ヘッダー格納変数 
        /// </summary>
        public string Column15
        {
            get { return _column15; }
            set { _column15 = value; OnPropertyChanged(() => Column15); }
        }        /// <summary>
        /// カラムインデックスに対して項目値を設定する。
        /// </summary>
        /// <param name="columnIndex">カラムインデックス</param>
        /// <param name="columnValue">設定する項目値</param>
        public void SetColumnValue(Int16 columnIndex, String columnValue)
        {
            // Each index from 0 to 15 maps to the property with the same number, so the value
            // passes through that property's setter and raises PropertyChanged for it alone. For
            // example, SetColumnValue(3, "1.25") stores into Column3 and notifies only Column3.
            switch(columnIndex)
            {
                case 0:
                    Column0 = columnValue;
                    break;
                case 1:
                    Column1 = columnValue;
                    break;
                case 2:
                    Column2 = columnValue;
                    break;
                case 3:
                    Column3 = columnValue;
                    break;
                case 4:
                    Column4 = columnValue;
                    break;
                case 5:
                    Column5 = columnValue;
                    break;
                case 6:
                    Column6 = columnValue;
                    break;
                case 7:
                    Column7 = columnValue;
                    break;
                case 8:
                    Column8 = columnValue;
                    break;
                case 9:
                    Column9 = columnValue;
                    break;
                case 10:
                    Column10 = columnValue;
                    break;
                case 11:
                    Column11 = columnValue;
                    break;
                case 12:
                    Column12 = columnValue;
                    break;
                case 13:
                    Column13 = columnValue;
                    break;
                case 14:
                    Column14 = columnValue;
                    break;
                case 15:
                    Column15 = columnValue;
                    break;
                // Any other index, including the negative values an Int16 allows and 16 or above,
                // is ignored with no error and no property change.
                default :
                    break;
            }
        }
        /// <summary>
        /// カラムインデックスに対する項目値を取得する。
        /// </summary>
        /// <param name="columnIndex">カラムインデックス</param>
        /// <returns>項目値</returns>
        public String GetColumnValue(Int16 columnIndex)
        {
            // result starts as null, so an index outside 0 to 15 returns null, exactly like an
            // in-range cell that was never set. The return value alone cannot tell these two cases
            // apart.
            String result = null;

            // The cases mirror SetColumnValue one for one, so a value written at index n reads
            // back at index n. For example, after SetColumnValue(3, "1.25"), GetColumnValue(3)
            // returns "1.25".
            switch(columnIndex)
            {
                case 0:
                    result = Column0;
                    break;
                case 1:
                    result = Column1;
                    break;
                case 2:
                    result = Column2;
                    break;
                case 3:
                    result = Column3;
                    break;
                case 4:
                    result = Column4;
                    break;
                case 5:
                    result = Column5;
                    break;
                case 6:
                    result = Column6;
                    break;
                case 7:
                    result = Column7;
                    break;
                case 8:
                    result = Column8;
                    break;
                case 9:
                    result = Column9;
                    break;
                case 10:
                    result = Column10;
                    break;
                case 11:
                    result = Column11;
                    break;
                case 12:
                    result = Column12;
                    break;
                case 13:
                    result = Column13;
                    break;
                case 14:
                    result = Column14;
                    break;
                case 15:
                    result = Column15;
                    break;
                default :
                    break;
            }

            return result;
        }

        /// <summary>
        /// Equals比較メソッド。
        /// </summary>
        /// <param name="other">比較対象インスタンス</param>
        /// <returns>比較結果</returns>
        public bool Equals(ItemParameterDisp other)
        {
            // ret stays false unless other is non-null and its RowNumber matches. A null argument
            // returns false instead of throwing.
            bool ret = false;
            if (other != null)
            {
                // Only the row position is compared, so two rows with RowNumber 4 but different
                // ParameterId, names or cell values still count as equal. List<T>.Contains and
                // IndexOf use this IEquatable method, so lookups in a list of rows match by row
                // number.
                if (this.RowNumber == other.RowNumber)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
