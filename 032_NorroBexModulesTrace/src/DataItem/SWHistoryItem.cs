/*
 * Row view-model for one trace history entry: a file path and name, a number, a recording time,
 * links to its parent SWHistoryInfo and its trace file data, selection and edit flags, and eight
 * command properties. IsPreserve and IsReferenceData drive dependent display state: preserving a
 * row disables delete, swaps the red and black marks and darkens the background, and a reference
 * row shows its mark. Value properties raise PropertyChanged only on change, and command
 * properties raise on every set. The initial field values already match the not-preserved,
 * not-reference state, so no setter has to run at construction.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// Raises PropertyChanged by hand in each setter, like SWHistoryInfo.
    /// </summary>
    public class SWHistoryItem : INotifyPropertyChanged
    {
        #region フィールド
        /// <summary>
        /// 一括チェック(選択)
        /// </summary>
        private bool _IsSelect = false;

        /// <summary>
        /// 当リストファイルがオフセット情報を保持しているかどうかのステータスファイル
        /// </summary>
        private bool _IsPreserve = false;

        /// <summary>
        /// 当リストファイルがオフセット情報を保持しているかどうかのステータス画像(赤:保持している状態）
        /// </summary>
        private Visibility _VisibilityOnMark = Visibility.Collapsed;
        
        /// <summary>
        /// 当リストファイルがオフセット情報を保持しているかどうかのステータス画像(黒:保持していない状態）
        /// </summary>
        private Visibility _VisibilityOffMark;

        /// <summary>
        /// 保持ファイル以外の場合，ファイルを削除することができるかどうかのステータスファイル
        /// </summary>
        private bool _IsDelEnabled = true;

        /// <summary>
        /// アイテムのステータス色
        /// </summary>
        private Brush _ChildBackground = new SolidColorBrush(Color.FromArgb(0xff, 0xfb, 0xfb, 0xfb));

        /// <summary>
        /// リストから選択状態かどうかのステータスファイル
        /// </summary>
        private bool _IsSelectItem = false;

        /// <summary>
        /// 参照トレースデータかどうか
        /// </summary>
        private bool _IsReferenceData = false;

        /// <summary>
        /// Edit表示
        /// </summary>
        private bool _IsEdit = false;

        /// <summary>
        /// 参照マーク表示
        /// </summary>
        private Visibility _VisibilityReferenceMark = Visibility.Hidden;

        /// <summary>
        /// The stored path; the FilePath getter falls back to ItemName while this is null or empty.
        /// </summary>
        private string _FilePath = string.Empty;

        /// <summary>
        /// No. 
        /// </summary>
        private int _DataNo = -1;

        /// <summary>
        /// 名称（ファイル名or軸名）
        /// </summary>
        private string _ItemName = string.Empty;

        /// <summary>
        /// 波形観測日時
        /// </summary>
        private string _RecDateTime = string.Empty;

        /// <summary>
        /// Backing fields for the row's commands; each stays null until a caller assigns it through
        /// its property.
        /// </summary>
        private ICommand _ChildCheckCommand;
        private ICommand _ChildOffSetCommand;
        private ICommand _ChildParamCommand;
        private ICommand _ChildPreserveCommand;
        private ICommand _ChildSaveCommand;
        private ICommand _ChildCSVSaveCommand;
        private ICommand _ChildDeleteCommand;
        private ICommand _SelectHistItemCommand;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region フィールド
        /// <summary>
        /// 親トレースデータ
        /// </summary>
        public SWHistoryInfo Parent { get; set; }

        /// <summary>
        /// トレースファイルデータ
        /// </summary>
        public MaTraceFileData FileData { get; set; }

        /// <summary>
        /// トレースファイルデータ
        /// </summary>
        public MaTraceFileDataEx FileDataEx { get; set; }

        /// <summary>
        /// ファイルパス（名）
        /// </summary>
        public string FilePath
        {
            get
            {
                // With no path set, FilePath returns ItemName, so the row still shows its file or
                // axis name; setting FilePath to null or empty brings the fallback back.
                if (string.IsNullOrEmpty(_FilePath))
                    return ItemName;
                return _FilePath;
            }
            set
            {
                // Compares the stored field, not the getter, so setting FilePath equal to ItemName
                // still stores it and raises a change when _FilePath was empty.
                if (_FilePath == value) return;
                _FilePath = value;
                this.OnPropertyChanged("FilePath");
            }
        }

        /// <summary>
        /// No.
        /// </summary>
        public int DataNo
        {
            get { return _DataNo; }
            set
            {
                // DataNo starts at -1 until ReNumbering or a caller assigns it.
                if (_DataNo == value) return;
                _DataNo = value;
                this.OnPropertyChanged("DataNo");
            }
        }

        /// <summary>
        /// 一括チェック(選択)
        /// </summary>
        public bool IsSelect
        {
            get { return _IsSelect; }
            set
            {
                if (_IsSelect == value) return;
                // The row's own check state; nothing here updates the parent's tri-state IsSelect
                // when it changes.
                _IsSelect = value;
                this.OnPropertyChanged("IsSelect");
            }
        }

        /// <summary>
        /// 名称（ファイル名or軸名）
        /// </summary>
        public string ItemName
        {
            get { return _ItemName; }
            set
            {
                if (_ItemName == value) return;
                _ItemName = value;
                this.OnPropertyChanged("ItemName");
            }
        }

        /// <summary>
        /// 波形観測日時
        /// </summary>
        public string RecDateTime
        {
            get { return _RecDateTime; }
            set
            {
                if (_RecDateTime == value) return;
                _RecDateTime = value;
                this.OnPropertyChanged("RecDateTime");
            }
        }

        /// <summary>
        /// 保持,オフセット設定保持ステータス
        /// </summary>
        public bool IsPreserve
        {
            get { return _IsPreserve; }
            set
            {
                if (_IsPreserve == value) return;
                _IsPreserve = value;
                this.OnPropertyChanged("IsPreserve");
                // Dependent state follows only when IsPreserve really changes: true disables
                // delete, hides the black mark, shows the red one and sets a gray E6 background;
                // false restores delete, the black mark and the near-white FB background.
                if (_IsPreserve)
                {
                    this.IsDelEnabled = false;
                    this.VisibilityOffMark = Visibility.Collapsed;
                    this.VisibilityOnMark = Visibility.Visible;
                    // Each change builds a new brush, so ChildBackground's reference check always
                    // sees a different object and raises its change.
                    this.ChildBackground = new SolidColorBrush(Color.FromArgb(0xff, 0xe6, 0xe6, 0xe6));
                }
                else
                {
                    this.IsDelEnabled = true;
                    this.VisibilityOffMark = Visibility.Visible;
                    this.VisibilityOnMark = Visibility.Collapsed;
                    // Same colour as the _ChildBackground initializer, so a row that was never
                    // preserved and one unpreserved later look alike.
                    this.ChildBackground = new SolidColorBrush(Color.FromArgb(0xff, 0xfb, 0xfb, 0xfb));
                }
            }
        }

        /// <summary>
        /// 削除操作可能ステータス
        /// </summary>
        public bool IsDelEnabled
        {
            // Inside this class only IsPreserve changes this; unpreserving sets it back to true
            // even if a caller had set it false before.
            get { return _IsDelEnabled; }
            set
            {
                if (_IsDelEnabled == value) return;
                _IsDelEnabled = value;
                this.OnPropertyChanged("IsDelEnabled");
            }
        }

        /// <summary>
        /// オフセット設定保持ステータス滞溜
        /// </summary>
        public Visibility VisibilityOnMark
        {
            get { return _VisibilityOnMark; }
            set
            {
                if (_VisibilityOnMark == value) return;
                _VisibilityOnMark = value;
                this.OnPropertyChanged("VisibilityOnMark");
            }
        }

        /// <summary>
        /// オフセット設定保持ステータス未滞溜
        /// </summary>
        public Visibility VisibilityOffMark
        {
            // _VisibilityOffMark has no initializer, so it starts at default(Visibility), which is
            // Visible; together with OnMark at Collapsed this matches _IsPreserve being false
            // before any setter runs.
            get { return _VisibilityOffMark; }
            set
            {
                if (_VisibilityOffMark == value) return;
                _VisibilityOffMark = value;
                this.OnPropertyChanged("VisibilityOffMark");
            }
        }

        /// <summary>
        /// アイテムのステータス色
        /// </summary>
        public System.Windows.Media.Brush ChildBackground
        {
            get { return _ChildBackground; }
            set
            {
                // Brushes compare by reference here, so two distinct brushes of the same colour
                // still count as a change.
                if (_ChildBackground == value) return;
                _ChildBackground = value;
                this.OnPropertyChanged("ChildBackground");
            }
        }

        /// <summary>
        ///  リストから選択状態かどうかのステータス 
        /// </summary>
        public bool IsSelectItem
        {
            get { return _IsSelectItem; }
            set
            {
                if (_IsSelectItem == value) return;
                _IsSelectItem = value;
                this.OnPropertyChanged("IsSelectItem");
            }
        }

        /// <summary>
        /// 参照トレースデータかどうか
        /// </summary>
        public bool IsReferenceData
        {
            get { return _IsReferenceData; }
            set
            {
                if (_IsReferenceData == value) return;
                _IsReferenceData = value;
                this.OnPropertyChanged("IsReferenceData");
                // A reference row shows its mark as Visible; otherwise it uses Hidden, matching
                // the field's initial value, so the mark keeps its space in the layout.
                if (_IsReferenceData){this.VisibilityReferenceMark = Visibility.Visible;}
                else                {this.VisibilityReferenceMark = Visibility.Hidden; }
            }
        }

        /// <summary>
        /// Edit表示
        /// </summary>
        public bool IsEdit
        {
            get { return _IsEdit; }
            set
            {
                if (_IsEdit == value) return;
                _IsEdit = value;
                this.OnPropertyChanged("IsEdit");
            }
        }

        /// <summary>
        /// 参照マーク表示
        /// </summary>
        public Visibility VisibilityReferenceMark
        {
            get { return _VisibilityReferenceMark; }
            set
            {
                if (_VisibilityReferenceMark == value) return;
                _VisibilityReferenceMark = value;
                this.OnPropertyChanged("VisibilityReferenceMark");
            }
        }

        /// <summary>
        /// 一括チェック制御アクセサ
        /// </summary>
        public ICommand ChildCheckCommand
        {
            get { return _ChildCheckCommand; }
            // Command setters skip the equality check and raise on every assignment, even of the
            // same command.
            set { _ChildCheckCommand = value; OnPropertyChanged("ChildCheckCommand"); }
        }

        /// <summary>
        /// オフセット制御アクセサ
        /// </summary>
        public ICommand ChildOffSetCommand
        {
            get { return _ChildOffSetCommand; }
            set { _ChildOffSetCommand = value; OnPropertyChanged("ChildOffSetCommand"); }
        }

        /// <summary>
        /// パラメータ制御アクセサ
        /// </summary>
        public ICommand ChildParamCommand
        {
            get { return _ChildParamCommand; }
            set { _ChildParamCommand = value; OnPropertyChanged("ChildParamCommand"); }
        }

        /// <summary>
        /// 保持制御アクセサ
        /// </summary>
        public ICommand ChildPreserveCommand
        {
            get { return _ChildPreserveCommand; }
            set { _ChildPreserveCommand = value; OnPropertyChanged("ChildPreserveCommand"); }
        }

        /// <summary>
        /// データ保存制御アクセサ
        /// </summary>
        public ICommand ChildSaveCommand
        {
            get { return _ChildSaveCommand; }
            set { _ChildSaveCommand = value; OnPropertyChanged("ChildSaveCommand"); }
        }

        /// <summary>
        /// CSV保存制御アクセサ
        /// </summary>
        public ICommand ChildCSVSaveCommand
        {
            get { return _ChildCSVSaveCommand; }
            set { _ChildCSVSaveCommand = value; OnPropertyChanged("ChildCSVSaveCommand"); }
        }

        /// <summary>
        /// 削除制御アクセサ
        /// </summary>
        public ICommand ChildDeleteCommand
        {
            get { return _ChildDeleteCommand; }
            set { _ChildDeleteCommand = value; OnPropertyChanged("ChildDeleteCommand"); }
        }

        /// <summary>
        /// 一括実行制御アクセサ
        /// </summary>
        public ICommand SelectHistItemCommand
        {
            get { return _SelectHistItemCommand; }
            set { _SelectHistItemCommand = value; OnPropertyChanged("SelectHistItemCommand"); }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SWHistoryItem()
        {
            // FileData is already null by default; FileDataEx and Parent are not set here and also
            // stay null until assigned.
            this.FileData = null;
        }
        #endregion

        #region PropertyChanged
        /// <summary>
        /// The setters above always pass the name explicitly, so CallerMemberName never supplies it
        /// in this class.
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
