/*
 * Holds one header of trace history: a header name, a data type, optional servo data, a tri-state
 * bulk-check flag and an observable list of SWHistoryItem rows. The notifying properties raise
 * PropertyChanged only when their value changes, except the two command properties, which raise on
 * every set. Setting DataType also switches VisibilityBulkCheckExec, and ReNumbering rewrites
 * every row's DataNo as 1, 2, 3 and so on in list order.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// Raises PropertyChanged by hand in each setter instead of deriving from BindableBase.
    /// </summary>
    public class SWHistoryInfo : INotifyPropertyChanged
    {
        #region 定義
        /// <summary>
        /// Handler shape for a row removal: the sender and the SWHistoryItem removed.
        /// </summary>
        public delegate void TraceItemRemovedEventHandler(object in_sender, SWHistoryItem in_item);
        #endregion

        #region フィールド

        /// <summary>
        /// 一括チェック(選択)
        /// 
        /// Nullableは三値型でtrue/false/nullを持ち、CheckBoxのIsThreeState連動を可能とするため
        /// </summary>
        private bool? _IsSelect = false;

        /// <summary>
        /// 軸情報
        /// </summary>
        private string _HeadName = string.Empty;

        /// <summary>
        /// トレースファイルデータリスト（テーブル）
        /// </summary>
        private ObservableCollection<SWHistoryItem> _HistoryList = new ObservableCollection<SWHistoryItem>();
        
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region パブリックメンバ
        public SWServoInfo TabServoInfo { get; set; }

        /// <summary>
        /// ヘッダアイテムに格納可能な最大トレースファイル情報個数
        /// </summary>
        public int HISTORY_MAX { get { return 10; } }

        /// <summary>
        /// 軸情報
        /// </summary>
        public MaServoInfo ServoData { get; set; }

        /// <summary>
        /// トレースデータ種別
        /// </summary>
        private TypeTraceData _DataType;
        public TypeTraceData DataType
        {
            get { return _DataType; }
            set
            {
                // The early return means assigning the same type raises nothing and leaves
                // VisibilityBulkCheckExec as it is.
                if (_DataType == value) return;
                _DataType = value;
                this.OnPropertyChanged("DataType");
                // Only Servo shows the bulk-check button; every other type, NON included, uses
                // Hidden, which unlike Collapsed keeps the button's layout space.
                if (_DataType.Equals(TypeTraceData.Servo))
                {
                    VisibilityBulkCheckExec = Visibility.Visible;
                }
                else
                {
                    VisibilityBulkCheckExec = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// 詳細リスト展開状態アクセサ
        /// </summary>
        private bool _IsExpand;
        public bool IsExpand
        {
            get { return _IsExpand; }
            set
            {
                if (_IsExpand == value) return;
                _IsExpand = value;
                this.OnPropertyChanged("IsExpand");
            }
        }

        /// <summary>
        /// 一括チェックアクセサ
        /// </summary>
        public bool? IsSelect
        {
            get { return _IsSelect; }
            set
            {
                // bool? equality treats null as a value of its own, so a move between true, false
                // and the indeterminate null raises a change each time.
                if (_IsSelect == value) return;
                _IsSelect = value;
                this.OnPropertyChanged("IsSelect");
            }
        }

        /// <summary>
        /// 軸情報アクセサ
        /// </summary>
        public string HeadName
        {
            get { return _HeadName; }
            set
            {
                if (_HeadName == value) return;
                _HeadName = value;
                this.OnPropertyChanged("HeadName");
            }
        }

        /// <summary>
        /// トレースファイル情報アクセサ
        /// </summary>
        public ObservableCollection<SWHistoryItem> HistoryList
        {
            get { return _HistoryList; }
            set
            {
                // Reference comparison: assigning a new collection raises HistoryList even if its
                // contents match, while edits to the current collection raise only the
                // collection's own events.
                if (_HistoryList == value) return;
                _HistoryList = value;
                this.OnPropertyChanged("HistoryList");
            }
        }

        /// <summary>
        /// 一括実行用コマンドボタン表示アクセサ
        /// </summary>
        private Visibility _VisibilityBulkCheckExec;
        public Visibility VisibilityBulkCheckExec
        {
            get { return _VisibilityBulkCheckExec; }
            set
            {
                if (_VisibilityBulkCheckExec == value) return;
                _VisibilityBulkCheckExec = value;
                this.OnPropertyChanged("VisibilityBulkCheckExec");
            }
        }

        /// <summary>
        /// 一括チェック制御アクセサ
        /// </summary>
        private ICommand _HeadCheckCommand;
        public ICommand HeadCheckCommand
        {
            get { return _HeadCheckCommand; }
            // No equality check here, so every assignment raises a change.
            set { _HeadCheckCommand = value; OnPropertyChanged("HeadCheckCommand"); }
        }

        /// <summary>
        /// 一括削除制御アクセサ
        /// </summary>
        private ICommand _HeadDeleteCommand;
        public ICommand HeadDeleteCommand
        {
            get { return _HeadDeleteCommand; }
            set { _HeadDeleteCommand = value; OnPropertyChanged("HeadDeleteCommand"); }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SWHistoryInfo()
        {
            this.ServoData = null;
            // Goes through the DataType setter; if _DataType already holds NON, the early return
            // skips it and VisibilityBulkCheckExec keeps its default, which for Visibility is
            // Visible.
            this.DataType = TypeTraceData.NON;
        }

        /// <summary>
        /// 再採番
        /// 一覧から指定のデータを削除した時に”No”の再採番を実行する
        /// </summary>
        public void ReNumbering()
        {
            if (this.HistoryList == null || this.HistoryList.Count == 0) return;
            // Numbers follow the list's current order from 1: with three rows left after a
            // deletion they get 1, 2 and 3, and only rows whose number actually changes raise
            // DataNo.
            int no = 1;
            foreach (SWHistoryItem item in this.HistoryList)
            {
                item.DataNo = no++;
            }
        }
        #endregion

        #region PropertyChanged
        /// <summary>
        /// CallerMemberName supplies the calling member's name when the argument is omitted; every
        /// caller here passes the property name explicitly.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string name = "")
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
