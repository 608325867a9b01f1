/*
 * View-model state for one servo tab, plus RecentData, which holds the waveform currently shown.
 * Most setters compare against the stored value and raise PropertyChanged only on a change.
 * Several setters also derive dependent flags. IsOnline drives the online and offline marks, and
 * IsTraceStart drives the start and stop marks and EnabledTrace. BaseData drives
 * IsEnabledParmView, and DispSettingData drives IsWithSetting and IsSettingChange. The field
 * initializers are chosen to match the derived values for the default false states, because a
 * setter given an unchanged value never runs its derivation.
 */
using C1.WPF.C1Chart;
using NorroBex.Modules.Trace.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// サーボ情報
    /// </summary>
    public class SWServoInfo : INotifyPropertyChanged
    {
        #region --- Member ---
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts true, so the latest data is displayed by default.
        /// </summary>
        private bool _IsLatestDataDisp = true;

        private bool _IsSelect;

        private string _ServoName = string.Empty;

        private bool _IsOnline;

        private Visibility _VisibilityOnlineMark = Visibility.Hidden;

        /// <summary>
        /// Left at the enum default Visible, while the online mark starts Hidden. This matches
        /// IsOnline being false, and setting IsOnline to false at start would not re-derive the
        /// marks.
        /// </summary>
        private Visibility _VisibilityOfflineMark;

        private List<ItemComboInfo> _TraceTypeItem = new List<ItemComboInfo>();

        private int _SelectTraceType;

        /// <summary>
        /// Defaults to Visible, with the stop mark Collapsed and EnabledTrace true, which is what
        /// the IsTraceStart setter would derive for false.
        /// </summary>
        private Visibility _VisibilityStartMark;

        private Visibility _VisibilityStopMark = Visibility.Collapsed;

        private bool _IsTraceStart;

        private bool _EnabledTrace = true;

        /// <summary>
        /// A public field, so assigning it raises no change notification.
        /// </summary>
        public SWChartControlViewModel SWChartCtrlVM;

        SWChartControl _SWChartCtrl;

        /// <summary>
        /// Starts with no DispFileData, which matches IsEnabledParmView starting false.
        /// </summary>
        private RecentData _BaseData = new RecentData();

        private MaTraceFileData _DispSettingData;

        private bool _IsEnabledParmView = false;

        private bool _IsWithSetting = false;

        private SWHistoryItem _BaseHistoryItem;

        /// <summary>
        /// True after a setting trace with data is assigned to DispSettingData. The summary comment
        /// on IsSettingChange says it is set back to false once the setting has been read.
        /// </summary>
        private bool _IsSettingChange = false;
        #endregion Member

        #region --- Command ---
        private ICommand _ServoTraceCommand;

        private ICommand _ServoTraceSettingCommand;

        private ICommand _ServoTraceParamCommand;

        private ICommand _ServoDeleteCommand;

        private ICommand _STDFileImportCommand;

        private ICommand _ChangeYScalCommand;

        private ICommand _LatestServoCheckCommand;
        #endregion Command


        #region --- Property ---
        /// <summary>
        /// 表示カテゴリ
        /// </summary>
        public DispDataType DispCategoly { get; set; }

        /// <summary>
        /// TABの連番（保存ファイルの区別に使用）
        /// </summary>
        public ulong DispTabNo { get; set; }

        /// <summary>
        /// サーボデータ
        /// </summary>
        public MaServoInfo ServoData { get; set; }

        /// <summary>
        /// サーボ最新トレースデータ
        /// </summary>
        public MaTraceFileData ServoLatestFileData { get; set; }

        /// <summary>
        /// With ==, list and object properties compare by reference, so changing the contents of
        /// the same instance raises nothing. ServoName, being a string, compares by content.
        /// </summary>
        public bool IsLatestDataDisp
        {
            get { return _IsLatestDataDisp; }
            set
            {
                if (_IsLatestDataDisp == value) return;
                _IsLatestDataDisp = value;
                OnPropertyChanged("IsLatestDataDisp");
            }
        }

        public bool IsSelect
        {
            get { return _IsSelect; }
            set
            {
                if (_IsSelect == value) return;
                _IsSelect = value;
                OnPropertyChanged("IsSelect");
            }
        }

        public string ServoName
        {
            get { return _ServoName; }
            set
            {
                if (_ServoName == value) return;
                _ServoName = value;
                OnPropertyChanged("ServoName");
            }
        }

        public bool IsOnline
        {
            get { return _IsOnline; }
            set
            {
                if (_IsOnline == value) return;
                _IsOnline = value;
                OnPropertyChanged("IsOnline");

                // The event for IsOnline is raised before the mark events. Going offline sets the
                // offline mark Visible and the online mark Hidden, and going online reverses them.
                // Hidden keeps the layout space in both cases.
                if (!_IsOnline)
                {
                    VisibilityOfflineMark = Visibility.Visible;
                    VisibilityOnlineMark = Visibility.Hidden;
                }
                else
                {
                    VisibilityOfflineMark = Visibility.Hidden;
                    VisibilityOnlineMark = Visibility.Visible;
                }
            }
        }

        public Visibility VisibilityOnlineMark
        {
            get { return _VisibilityOnlineMark; }
            set
            {
                if (_VisibilityOnlineMark == value) return;
                _VisibilityOnlineMark = value;
                OnPropertyChanged("VisibilityOnlineMark");
            }
        }

        public Visibility VisibilityOfflineMark
        {
            get { return _VisibilityOfflineMark; }
            set
            {
                if (_VisibilityOfflineMark == value) return;
                _VisibilityOfflineMark = value;
                OnPropertyChanged("VisibilityOfflineMark");
            }
        }

        public List<ItemComboInfo> TraceTypeItem
        {
            get { return _TraceTypeItem; }
            set
            {
                if (_TraceTypeItem == value) return;
                _TraceTypeItem = value;
                OnPropertyChanged("TraceTypeItem");
            }
        }
        /// <summary>
        /// Stored as a plain int. Nothing here checks it against the entries in TraceTypeItem.
        /// </summary>
        public int SelectTraceType
        {
            get { return _SelectTraceType; }
            set
            {
                if (_SelectTraceType == value) return;
                _SelectTraceType = value;
                OnPropertyChanged("SelectTraceType");
            }
        }

        public Visibility VisibilityStartMark
        {
            get { return _VisibilityStartMark; }
            set
            {
                if (_VisibilityStartMark == value) return;
                _VisibilityStartMark = value;
                OnPropertyChanged("VisibilityStartMark");
            }
        }

        public Visibility VisibilityStopMark
        {
            get { return _VisibilityStopMark; }
            set
            {
                if (_VisibilityStopMark == value) return;
                _VisibilityStopMark = value;
                OnPropertyChanged("VisibilityStopMark");
            }
        }

        public bool IsTraceStart
        {
            get { return _IsTraceStart; }
            set
            {
                if (_IsTraceStart == value) return;
                _IsTraceStart = value;
                OnPropertyChanged("IsTraceStart");

                // When a trace stops (false), the start mark is shown, the stop mark is collapsed,
                // and EnabledTrace becomes true. When a trace starts (true), the reverse happens
                // and EnabledTrace becomes false. The dependent events follow the IsTraceStart
                // event.
                if (!_IsTraceStart)
                {
                    VisibilityStartMark = Visibility.Visible;
                    VisibilityStopMark = Visibility.Collapsed;
                    EnabledTrace = true;
                }
                else
                {
                    VisibilityStartMark = Visibility.Collapsed;
                    VisibilityStopMark = Visibility.Visible;
                    EnabledTrace = false;
                }
            }
        }

        public bool EnabledTrace
        {
            get { return _EnabledTrace; }
            set
            {
                if (_EnabledTrace == value) return;
                _EnabledTrace = value;
                OnPropertyChanged("EnabledTrace");
            }
        }

        public SWChartControl SWChartCtrl
        {
            get { return _SWChartCtrl; }
            set
            {
                if (_SWChartCtrl == value) return;
                _SWChartCtrl = value;
                OnPropertyChanged("SWChartCtrl");
            }
        }

        /// <summary>
        /// ベースデータ
        /// </summary>
        public RecentData BaseData
        {
            get
            {
                return this._BaseData;
            }
            set
            {
                if (this._BaseData == value) return;
                this._BaseData = value;
                OnPropertyChanged("BaseData");

                // 表示ファイルデータが無い場合はトレース再確認と設定を無効とする
                if (this._BaseData == null || this._BaseData.DispFileData == null || this._BaseData.DispFileData.DataSize == 0)
                {
                    // Reached when BaseData is null, has no DispFileData, or its DataSize is 0.
                    // The flag is worked out only when a different BaseData object is assigned.
                    // Calling SetData on the current object does not update it.
                    this.IsEnabledParmView = false;
                }
                else
                {
                    this.IsEnabledParmView = true;
                }
            }
        }

        /// <summary>
        /// 設定時のトレース情報
        /// </summary>
        public MaTraceFileData DispSettingData
        {
            get
            {
                return this._DispSettingData;
            }
            set
            {
                if (this._DispSettingData == value) return;
                this._DispSettingData = value;
                OnPropertyChanged("DispSettingData");

                // Only a non-null trace with a nonzero DataSize counts as a setting. Clearing it
                // or assigning empty data sets IsWithSetting false but leaves IsSettingChange as
                // it was.
                if (this._DispSettingData != null && this._DispSettingData.DataSize != 0)
                {
                    this.IsWithSetting = true;
                    this.IsSettingChange = true;
                }
                else
                {
                    this.IsWithSetting = false;
                }
            }
        }

        /// <summary>
        /// トレース再確認と設定のEnabled
        /// </summary>
        public bool IsEnabledParmView
        {
            get
            {
                return this._IsEnabledParmView;
            }
            set
            {
                if (this._IsEnabledParmView == value) return;
                this._IsEnabledParmView = value;
                OnPropertyChanged("IsEnabledParmView");
            }
        }

        /// <summary>
        /// 設定情報有り
        /// </summary>
        public bool IsWithSetting
        {
            get
            {
                return this._IsWithSetting;
            }
            set
            {
                if (this._IsWithSetting == value) return;
                this._IsWithSetting = value;
                OnPropertyChanged("IsWithSetting");
            }
        }

        /// <summary>
        /// ベースデータ取得時の履歴情報(常に「今を登録」した瞬間のデータがサーボ毎に保持される)
        /// </summary>
        public SWHistoryItem BaseHistoryItem
        {
            get
            {
                return this._BaseHistoryItem;
            }
            set
            {
                if (this._BaseHistoryItem == value) return;
                this._BaseHistoryItem = value;
                OnPropertyChanged("BaseHistoryItem");
            }
        }

        /// <summary>
        /// 設定時の履歴が変更されたか否か
        /// １回読み込まれるとfalseに戻す（他の情報変更にも注意）
        /// </summary>
        public bool IsSettingChange
        {
            get
            {
                return this._IsSettingChange;
            }
            set
            {
                // Setting true when the value is already true raises nothing. A listener that
                // relies on this event alone misses a second setting load that arrives before the
                // flag is set back to false.
                if (this._IsSettingChange == value) return;
                this._IsSettingChange = value;
                OnPropertyChanged("IsSettingChange");
            }
        }
        #endregion Property

        #region --- Command ---

        public ICommand ServoTraceCommand
        {
            get
            {
                return _ServoTraceCommand;
            }
            set
            {
                // A null assignment is ignored, so these command setters cannot clear a command.
                // There is no equality check, so assigning the same command raises the event
                // again.
                if (value == null) return;
                _ServoTraceCommand = value;
                OnPropertyChanged("ServoTraceCommand");
            }
        }

        public ICommand ServoTraceSettingCommand
        {
            get
            {
                return _ServoTraceSettingCommand;
            }
            set
            {
                if (value == null) return;
                _ServoTraceSettingCommand = value;
                OnPropertyChanged("ServoTraceSettingCommand");
            }
        }

        public ICommand ServoTraceParamCommand
        {
            get
            {
                return _ServoTraceParamCommand;
            }
            set
            {
                if (value == null) return;
                _ServoTraceParamCommand = value;
                OnPropertyChanged("ServoTraceParamCommand");
            }
        }

        public ICommand ServoDeleteCommand
        {
            get
            {
                return _ServoDeleteCommand;
            }
            set
            {
                if (value == null) return;
                _ServoDeleteCommand = value;
                OnPropertyChanged("ServoDeleteCommand");
            }
        }

        public ICommand STDFileImportCommand
        {
            get
            {
                return _STDFileImportCommand;
            }
            set
            {
                if (value == null) return;
                _STDFileImportCommand = value;
                OnPropertyChanged("STDFileImportCommand");
            }
        }

        public ICommand ChangeYScalCommand
        {
            get
            {
                return _ChangeYScalCommand;
            }
            set
            {
                if (value == null) return;
                _ChangeYScalCommand = value;
                OnPropertyChanged("ChangeYScalCommand");
            }
        }

        public ICommand LatestServoCheckCommand
        {
            get { return _LatestServoCheckCommand; }
            set
            {
                // Unlike the other command setters, this one accepts null and so can clear the
                // command. It also raises the event on every assignment.
                _LatestServoCheckCommand = value;
                OnPropertyChanged("LatestServoCheckCommand");
            }
        }
        #endregion Command



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SWServoInfo()
        {
            // Replaces the list from the field initializer with another empty one. Since the
            // references differ, the TraceTypeItem event is raised, though nothing can be
            // subscribed yet.
            List<ItemComboInfo> TraceType = new List<ItemComboInfo>();

            this.TraceTypeItem = TraceType;

        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            // The name defaults to the calling member, but every caller here passes it explicitly.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// 今回取得波形
    /// </summary>
    public class RecentData : INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only DispFileData raises PropertyChanged. DataFilePath and ExData update without
        /// notifying bindings.
        /// </summary>
        private string _DataFilePath = string.Empty;

        public RecentData()
        {
        }

        /// <summary>
        /// 表示用波形データ
        /// </summary>
        public MaTraceFileData DispFileData
        {
            get
            {
                return this._DispFileData;
            }
            set
            {
                if (this._DispFileData == value) return;
                this._DispFileData = value;
                OnPropertyChanged("DispFileData");
            }
        }

        /// <summary>
        /// データ読込したファイル名
        /// </summary>
        public string DataFilePath
        {
            get
            {
                return _DataFilePath;
            }
            // An empty string, the default, stands for data not read from a named file.
            set
            {
                if (_DataFilePath == value) return;
                _DataFilePath = value;
            }
        }

        MaTraceFileData _DispFileData;

        MaTraceFileDataEx _ExData;

        /// <summary>
        /// 追加データ
        /// </summary>
        public MaTraceFileDataEx ExData
        {
            get
            {
                return this._ExData;
            }
            set
            {
                if (this._ExData == value) return;
                this._ExData = value;
            }
        }

        /// <summary>
        /// オンライントレースによるデータか
        /// </summary>
        public bool IsOnlineTraceData;

        /// <summary>
        /// データをセット（関連データを全て登録）
        /// </summary>
        /// <param name="dispFileData"></param>
        public void SetData(MaTraceFileDataEx dispFileData, string dataFilePath = "")
        {
            // dispFileData must not be null, because OriginalData is read from it. The shown
            // waveform, the file path and the extended display state are set together, so they
            // describe the same trace.
            this.DispFileData = dispFileData.OriginalData;
            this.DataFilePath = dataFilePath;
            this.ExData = dispFileData;
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
