/*
 * Drives the anomaly-detection window for one servo and its axes as a Prism view model. AddServo
 * runs setup once: it collects the servo's axis components, starts the data model, builds the
 * axis/specimen list and creates three pages. Those pages are display, edit and result monitor,
 * and they sit at indexes 0, 1 and 2 of m_ContentViewList; PageID indexes that list directly.
 * Button commands start or stop detection by writing a switch and resetting the drive, open the
 * edit popup, write edited specimen data to flash, or request specimen data, which arrives later
 * through SpecimenInfoEvent. m_SelectAxisCompID, m_execStatus and m_RunFlag hold the shared state
 * that every servo call and button reads. The close and disconnect methods end the detection
 * library at most once per setup, and Dispose releases the pages, the model and all five event
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection.Controls;
using NorroBex.Modules.AnomalyDetection.DataItem;
using NorroBex.Modules.AnomalyDetection.Events;
using NorroBex.Modules.AnomalyDetection.Interface;
using NorroBex.Modules.AnomalyDetection.Models;
using NorroBex.Modules.AnomalyDetection.Views;
using Microsoft.Practices.Prism.Regions;
using Xceed.Wpf.AvalonDock.Layout;
using UserControl = System.Windows.Controls.UserControl;

namespace NorroBex.Modules.AnomalyDetection.ViewModels
{
    /// <summary>
    /// Class of AnomalyDetectionMain
    /// </summary>
    public partial class AnomalyDetectionMainViewModel : BindableBase, IConnectService, ICloseService, IDisposable
    {
        #region Const

        private const string ALARM_FORMAT = "{0}:{1}";

        private const string UNDERBAR = "_";

        #endregion

        #region プロパティ

        /// <summary>コンテンツページID</summary>
        private int _PageID;
        /// <summary>
        /// Index of the page in use: 0 display, 1 edit, 2 result monitor. Many methods index
        /// m_ContentViewList with it, so it must stay within 0–2. The code 10 used with
        /// SetAnomalySpecimenData and the async events is never stored here.
        /// </summary>
        public int PageID
        {
            get { return _PageID; }
            set { SetProperty(ref _PageID, value); }
        }
        
        /// <summary>表示中のコンテンツページ</summary>
        private UserControl _ContentView;
        /// <summary>
        /// Bound page control; set only from an m_ContentViewList entry cast to UserControl.
        /// </summary>
        public UserControl ContentView
        {
            get { return _ContentView; }
            set { SetProperty(ref _ContentView, value); }
        }

        /// <summary>
        /// サーボ名
        /// </summary>
        private string _ServoNm = string.Empty;
        public string ServoNm
        {
            get { return _ServoNm; }
            set { SetProperty(ref _ServoNm, value); }
        }

        /// <summary>
        /// 軸名
        /// </summary>
        private string _AxisNm = string.Empty;
        public string AxisNm
        {
            get { return _AxisNm; }
            set { SetProperty(ref _AxisNm, value); }
        }

        /// <summary>
        /// 検体選択リスト
        /// </summary>
        private List<ItemAxisComb> _SpecimenList = new List<ItemAxisComb>();
        /// <summary>
        /// Built by CreateAxisCmb with one entry per axis, in m_AxisCompIDs order; each entry's Val
        /// is its 1-based specimen number.
        /// </summary>
        public List<ItemAxisComb> SpecimenList
        {
            get { return _SpecimenList; }
            set { SetProperty(ref _SpecimenList, value); }
        }

        /// <summary>
        /// 検体選択(Cmb)
        /// </summary>
        private ItemAxisComb _SelectSpecimen;
        public ItemAxisComb SelectSpecimen
        {
            get { return _SelectSpecimen; }
            set
            {
                // 初期化
                if (value == null)
                {
                    // A null assignment, such as a combo clearing its selection, is ignored and
                    // keeps the current selection and all derived state.
                    return;
                }
                bool bchange = false;

                if ((value != null) || (!_SelectSpecimen.Equals(value)))
                {
                    bchange = true;
                }

                // 検体データが存在する場合
                if (_SelectSpecimen != null)
                {
                    // Only runs when a selection already exists, so the first assignment from
                    // CreateAxisCmb skips both prompts. If the user cancels either prompt, the
                    // method returns before SetProperty and the old selection stays.
                    bool bRet = true;

                    // 結果書込み中確認
                    bRet = CheckAnomalyDataRegist();

                    // 注視異常点検出設定値未適用チェック
                    if (bRet)
                    {
                        bRet = CheckEditedAnomalyDetection(2);
                    }
                    if (!bRet)
                    {
                        return;
                    }
                }

                // Store the new selection, then copy its axis component ID and specimen name into
                // the fields that servo calls and the use-confirmation message read.
                SetProperty(ref _SelectSpecimen, value);

                // 軸選択コンボを変更する場合
                m_SelectAxisCompID = _SelectSpecimen.AxisCmpID;
                m_specimenName = _SelectSpecimen.SpecimenNm;

                // During AddServo, PageID is still 0 and the pages do not exist yet, so setup
                // selections end here without servo queries. After SetServoStateItem sets PageID
                // to 2, every change also refreshes the header and the result monitor.
                if (PageID == 0) return;

                //　ヘッダー注視異常点検出の状態を表示する
                if (bchange)
                {
                    uint execStatus = 0;
                    // Reads the detection status of the newly selected axis; if the read fails,
                    // the selection stays changed but the header is not refreshed.
                    if (!m_DataModel.GetAnomalyDetectionFuncSetting(m_SelectAxisCompID, ref execStatus, true))
                    {
                        return;
                    }

                    m_execStatus = (int)execStatus;

                    // 注視異常点検出実行中の場合
                    if (m_execStatus == 1)
                    {
                        // When detection is running on this axis, the model is moved to it and the
                        // button shows its stop form; otherwise it shows its start form. Both
                        // branches also set m_RunFlag through ChangeBtnStyleAnomalyDetection.
                        m_DataModel.ChangeAxis(m_SelectAxisCompID);
                        ChangeBtnStyleAnomalyDetection(false);
                    }
                    else
                    {
                        ChangeBtnStyleAnomalyDetection(true);
                    }
                    // Refresh the status text and specimen name, reset every detail text to its
                    // placeholder, then reset and redraw the result monitor chart through
                    // SetAnomalySpecimenData with page 2.
                    SetAnomalyDetectionStatus();
                    SpecimenName = _SelectSpecimen.SpecimenNm;
                    SetDispSettingInit();
                    SetAnomalySpecimenData(2);

                    // Edited data belongs to the previous specimen, so register and save stay off
                    // until new data is edited or read; the result monitor's axis combo is then
                    // aligned with the new axis.
                    IsEnabledRegistBtn = false;
                    IsEnabledSpecimentSaveBtn = false;

                    // 結果モニタの軸選択コンボを変更
                    ((ResultMonitorViewModel)m_ContentViewList[2].VM).SetSelectAxisId(m_SelectAxisCompID);
                }
            }
        }

        /// <summary>
        ///  サンプリング時間
        /// </summary>
        private string _DispSamplingTime = "---";
        /// <summary>
        /// All Disp* texts use "---" as their no-data marker. SetInit and SetDispSettingInit
        /// restore it, SetDispTrggerData fills them, and GetAnomalyDetectionCond copies them into
        /// the CSV.
        /// </summary>
        public string DispSamplingTime
        {
            get { return _DispSamplingTime; }
            set { SetProperty(ref _DispSamplingTime, value); }
        }

        /// <summary>
        /// 発生条件
        /// </summary>
        private string _DispTriCondi = "---";
        public string DispTriCondi
        {
            get { return _DispTriCondi; }
            set { SetProperty(ref _DispTriCondi, value); }
        }

        /// <summary>
        /// トリガーA
        /// </summary>
        private string _DispTriA = "---";
        public string DispTriA
        {
            get { return _DispTriA; }
            set { SetProperty(ref _DispTriA, value); }
        }

        /// <summary>
        /// トリガーB
        /// </summary>
        private string _DispTriB = "---";
        public string DispTriB
        {
            get { return _DispTriB; }
            set { SetProperty(ref _DispTriB, value); }
        }

        /// <summary>
        /// 注視点検出点数1
        /// </summary>
        private string _DispAnomarlyDetectionPoints1 = "---";
        /// <summary>
        /// Filled by SetSettingInfoAnomalyPoints or SetDispEditSettingData; the reset methods clear
        /// it to an empty string, not to "---".
        /// </summary>
        public string DispAnomarlyDetectionPoints1
        {
            get { return _DispAnomarlyDetectionPoints1; }
            set { SetProperty(ref _DispAnomarlyDetectionPoints1, value); }
        }

        /// <summary>
        /// 注視点検出点数2
        /// </summary>
        private string _DispAnomarlyDetectionPoints2 = "---";
        public string DispAnomarlyDetectionPoints2
        {
            get { return _DispAnomarlyDetectionPoints2; }
            set { SetProperty(ref _DispAnomarlyDetectionPoints2, value); }
        }

        /// <summary>
        /// トレース機能設定
        /// </summary>
        private string _DispTraceRegistConfig = "---";
        public string DispTraceRegistConfig
        {
            get { return _DispTraceRegistConfig; }
            set { SetProperty(ref _DispTraceRegistConfig, value); }
        }

        /// <summary>
        /// データ1名称
        /// </summary>
        private string _Data1Nm = "---";
        public string Data1Nm
        {
            get { return _Data1Nm; }
            set { SetProperty(ref _Data1Nm, value); }
        }

        /// <summary>
        /// データ2名称
        /// </summary>
        private string _Data2Nm = "---";
        public string Data2Nm
        {
            get { return _Data2Nm; }
            set { SetProperty(ref _Data2Nm, value); }
        }

        /// <summary>
        /// ボタン名称
        /// </summary>
        private string _BtnAnomalyDetectionNm = string.Empty;
        /// <summary>
        /// Set only by ChangeBtnStyleAnomalyDetection, together with the two icon visibilities
        /// below.
        /// </summary>
        public string BtnAnomalyDetectionNm
        {
            get { return _BtnAnomalyDetectionNm; }
            set { SetProperty(ref _BtnAnomalyDetectionNm, value); }
        }

        /// <summary>
        /// 再生アイコン表示
        /// </summary>
        private Visibility _VisibilityStartMark;
        /// <summary>
        /// The field's default enum value is Visible, which matches the start (idle) form that
        /// SetInit sets up.
        /// </summary>
        public Visibility VisibilityStartMark
        {
            get { return _VisibilityStartMark; }
            set { SetProperty(ref _VisibilityStartMark, value); }
        }

        /// <summary>
        /// 停止アイコン表示
        /// </summary>
        private Visibility _VisibilityStopMark = Visibility.Collapsed;
        public Visibility VisibilityStopMark
        {
            get { return _VisibilityStopMark; }
            set { SetProperty(ref _VisibilityStopMark, value); }
        }

        /// <summary>
        /// 注視異常点検出状態
        /// </summary>
        private string _AnomalyDetectionStatus = string.Empty;
        public string AnomalyDetectionStatus
        {
            get { return _AnomalyDetectionStatus; }
            set { SetProperty(ref _AnomalyDetectionStatus, value); }
        }

        /// <summary>
        /// 検体名
        /// </summary>
        private string _SpecimenName = string.Empty;
        public string SpecimenName
        {
            get { return _SpecimenName; }
            set { SetProperty(ref _SpecimenName, value); }
        }

        /// <summary>
        /// 判定状態
        /// </summary>
        private string _AnomalyDetectionResult = "---";
        /// <summary>
        /// Only read in these files; while it is "---", UpdatedAccumulationOpeTime keeps
        /// WarningTime at "---".
        /// </summary>
        public string AnomalyDetectionResult
        {
            get { return _AnomalyDetectionResult; }
            set { SetProperty(ref _AnomalyDetectionResult, value); }
        }

        /// <summary>
        /// 検出時刻
        /// </summary>
        private string _WarningTime = "---";
        /// <summary>
        /// Written by UpdatedAccumulationOpeTime and by TranceEnd, which formats the alarm
        /// timestamp or falls back to "---".
        /// </summary>
        public string WarningTime
        {
            get { return _WarningTime; }
            set { SetProperty(ref _WarningTime, value); }
        }

        /// <summary>
        /// ボタン制御プロパティ
        /// </summary>
        private bool _IsEnabledDispBtn;
        /// <summary>
        /// The four IsEnabled*Btn flags are set together by btnDispStyle; only the detection button
        /// stays enabled in both of its branches.
        /// </summary>
        public bool IsEnabledDispBtn
        {
            get { return _IsEnabledDispBtn; }
            set { SetProperty(ref _IsEnabledDispBtn, value); }
        }

        private bool _IsEnabledEditBtn;
        public bool IsEnabledEditBtn
        {
            get { return _IsEnabledEditBtn; }
            set { SetProperty(ref _IsEnabledEditBtn, value); }
        }

        private bool _IsEnabledUseBtn;
        public bool IsEnabledUseBtn
        {
            get { return _IsEnabledUseBtn; }
            set { SetProperty(ref _IsEnabledUseBtn, value); }
        }

        private bool _IsEnabledDetectionBtn;
        public bool IsEnabledDetectionBtn
        {
            get { return _IsEnabledDetectionBtn; }
            set { SetProperty(ref _IsEnabledDetectionBtn, value); }
        }

        /// <summary>
        /// 軸選択コンボ表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityAxisCmb = Visibility.Collapsed;
        /// <summary>
        /// Made visible by CreateAxisCmb, then collapsed again when the servo has exactly one axis.
        /// </summary>
        public Visibility IsVisibilityAxisCmb
        {
            get { return _IsVisibilityAxisCmb; }
            set { SetProperty(ref _IsVisibilityAxisCmb, value); }
        }

        /// <summary>
        /// 戻るボタン表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityBackBtn = Visibility.Collapsed;
        /// <summary>
        /// The back, next, content, register, edit, read and save visibilities are switched per
        /// page by ChangeBtnVisibility.
        /// </summary>
        public Visibility IsVisibilityBackBtn
        {
            get { return _IsVisibilityBackBtn; }
            set { SetProperty(ref _IsVisibilityBackBtn, value); }
        }

        /// <summary>
        /// 取消ボタン表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityCancelBtn = Visibility.Collapsed;
        public Visibility IsVisibilityCancelBtn
        {
            get { return _IsVisibilityCancelBtn; }
            set { SetProperty(ref _IsVisibilityCancelBtn, value); }
        }

        /// <summary>
        /// 適用ボタン表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityOkBtn = Visibility.Collapsed;
        public Visibility IsVisibilityOkBtn
        {
            get { return _IsVisibilityOkBtn; }
            set { SetProperty(ref _IsVisibilityOkBtn, value); }
        }

        /// <summary>
        /// 次へボタン表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityNextBtn = Visibility.Collapsed;
        public Visibility IsVisibilityNextBtn
        {
            get { return _IsVisibilityNextBtn; }
            set { SetProperty(ref _IsVisibilityNextBtn, value); }
        }

        /// <summary>
        /// 登録ボタン表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityRegistBtn = Visibility.Collapsed;
        public Visibility IsVisibilityRegistBtn
        {
            get { return _IsVisibilityRegistBtn; }
            set { SetProperty(ref _IsVisibilityRegistBtn, value); }
        }

        /// <summary>
        /// 編集ボタン表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityEditBtn = Visibility.Collapsed;
        public Visibility IsVisibilityEditBtn
        {
            get { return _IsVisibilityEditBtn; }
            set { SetProperty(ref _IsVisibilityEditBtn, value); }
        }

        /// <summary>
        /// 計測値表示グループヘッダー
        /// </summary>
        private Visibility _IsVisibilityResultMonitorHeader = Visibility.Collapsed;
        /// <summary>
        /// Visible only on the result monitor page; set by ChangeOutputHeaderGroup.
        /// </summary>
        public Visibility IsVisibilityResultMonitorHeader
        {
            get { return _IsVisibilityResultMonitorHeader; }
            set { SetProperty(ref _IsVisibilityResultMonitorHeader, value); }
        }

        /// <summary>
        /// 軸選択グループ説明
        /// </summary>
        private string _SelectAxisGroupText = string.Empty;
        public string SelectAxisGroupText
        {
            get { return _SelectAxisGroupText; }
            set { SetProperty(ref _SelectAxisGroupText, value); }
        }

        /// <summary>
        /// データ表示設定ボタン表示非表示プロパティ
        /// </summary>
        private Visibility _IsVisibilityConentBtn = Visibility.Collapsed;
        public Visibility IsVisibilityConentBtn
        {
            get { return _IsVisibilityConentBtn; }
            set { SetProperty(ref _IsVisibilityConentBtn, value); }
        }

        /// <summary>
        /// 軸選択グループタイトルフォントサイズ
        /// </summary>
        private double _FontSizeSelectAxisText = 14;
        public double FontSizeSelectAxisText
        {
            get { return _FontSizeSelectAxisText; }
            set { SetProperty(ref _FontSizeSelectAxisText, value); }
        }

        /// <summary>
        /// 条件再設定ボタン制御プロパティ
        /// </summary>
        private bool _IsEnabledRegistConfigBtn = true;
        public bool IsEnabledRegistConfigBtn
        {
            get { return _IsEnabledRegistConfigBtn; }
            set { SetProperty(ref _IsEnabledRegistConfigBtn, value); }
        }

        /// <summary>
        /// 検体登録ボタン制御プロパティ
        /// </summary>
        private bool _IsEnabledRegistBtn;
        /// <summary>
        /// Also serves as the "edited but not yet written" flag. It becomes true after the edit
        /// popup is accepted and false after a register, a read or a selection change.
        /// CheckAnomalyDataRegist and CheckAnomalyDetectionRun prompt before discarding while it is
        /// true.
        /// </summary>
        public bool IsEnabledRegistBtn
        {
            get { return _IsEnabledRegistBtn; }
            set { SetProperty(ref _IsEnabledRegistBtn, value); }
        }

        /// <summary>
        /// トレース実行スイッチ表示テキスト
        /// </summary>
        private string _TraceExecuteSwitchText = string.Empty;
        public string TraceExecuteSwitchText
        {
            get { return _TraceExecuteSwitchText; }
            set { SetProperty(ref _TraceExecuteSwitchText, value); }
        }

        /// <summary>
        /// データ読込ボタン表示非表示
        /// </summary>
        private Visibility _IsVisibilityReadBtn = Visibility.Collapsed;
        public Visibility IsVisibilityReadBtn
        {
            get { return _IsVisibilityReadBtn; }
            set { SetProperty(ref _IsVisibilityReadBtn, value); }
        }

        /// <summary>
        /// 検体データ保存ボタン表示制御
        /// </summary>
        private bool _IsEnabledSpecimentSaveBtn = false;
        /// <summary>
        /// Turned on once specimen data has been edited or read, and off when the specimen counter
        /// check fails or the selection changes.
        /// </summary>
        public bool IsEnabledSpecimentSaveBtn
        {
            get { return _IsEnabledSpecimentSaveBtn; }
            set { SetProperty(ref _IsEnabledSpecimentSaveBtn, value); }
        }

        /// <summary>
        /// 検体データ保存ボタン表示非表示
        /// </summary>
        private Visibility _IsVisibilitySpecimentSaveBtn = Visibility.Collapsed;
        public Visibility IsVisibilitySpecimentSaveBtn
        {
            get { return _IsVisibilitySpecimentSaveBtn; }
            set { SetProperty(ref _IsVisibilitySpecimentSaveBtn, value); }
        }

        #endregion

        #region プロパティコマンド

        /// <summary>
        /// A軸表示コードを選択するボタン
        /// </summary>
        private DelegateCommand _CommandSpecimenDisp;
        /// <summary>
        /// Each command is created on first get and cached, so bindings share one instance. None
        /// has a can-execute predicate, so buttons are enabled through the IsEnabled* properties
        /// instead.
        /// </summary>
        public ICommand CommandSpecimenDisp
        {
            get
            {
                if (_CommandSpecimenDisp == null)
                {
                    _CommandSpecimenDisp = new DelegateCommand(
                        ClickSpecimenDisp);
                }
                return _CommandSpecimenDisp;
            }
        }

        /// <summary>
        /// B軸表示コードを選択するボタン
        /// </summary>
        private DelegateCommand _CommandSpecimenEdit;
        public ICommand CommandSpecimenEdit
        {
            get
            {
                if (_CommandSpecimenEdit == null)
                {
                    _CommandSpecimenEdit = new DelegateCommand(
                        ClickSpecimenEdit);
                }
                return _CommandSpecimenEdit;
            }
        }

        /// <summary>
        /// サーボに使用中の検体番号を参照し、コード反映するボタン
        /// </summary>
        private DelegateCommand _CommandSpecimenUse;
        public ICommand CommandSpecimenUse
        {
            get
            {
                if (_CommandSpecimenUse == null)
                {
                    _CommandSpecimenUse = new DelegateCommand(
                        ClickSpecimenUse);
                }
                return _CommandSpecimenUse;
            }
        }

        /// <summary>
        /// 開始ボタン押下
        /// </summary>
        private DelegateCommand _CommandAnomalyDetection;
        public ICommand CommandAnomalyDetection
        {
            get
            {
                if (_CommandAnomalyDetection == null)
                {
                    _CommandAnomalyDetection = new DelegateCommand(ClickAnomalyDetection);
                }
                return _CommandAnomalyDetection;
            }
        }

        /// <summary>
        /// 計測値モニタボタン押下
        /// </summary>
        private DelegateCommand _CommandAnomalyDetectionMonitor;
        public ICommand CommandAnomalyDetectionMonitor
        {
            get
            {
                if (_CommandAnomalyDetectionMonitor == null)
                {
                    _CommandAnomalyDetectionMonitor = new DelegateCommand(ClickAnomalyDetectionMonitor);
                }
                return _CommandAnomalyDetectionMonitor;
            }
        }

        /// <summary>
        /// 編集画面の戻るボタン押下
        /// </summary>
        private DelegateCommand _CommandSpecimenBack;
        public ICommand CommandSpecimenBack
        {
            get
            {
                if (_CommandSpecimenBack == null)
                {
                    _CommandSpecimenBack = new DelegateCommand(ClickSpecimenBack);
                }
                return _CommandSpecimenBack;
            }
        }

        /// <summary>
        /// 表示画面の次へボタン押下
        /// </summary>
        private DelegateCommand _CommandSpecimenNext;
        public ICommand CommandSpecimenNext
        {
            get
            {
                if (_CommandSpecimenNext == null)
                {
                    _CommandSpecimenNext = new DelegateCommand(ClickSpecimenNext);
                }
                return _CommandSpecimenNext;
            }
        }

        /// <summary>
        /// 検体データ登録ボタン押下
        /// </summary>
        private DelegateCommand _CommandSpecimenRegist;
        public ICommand CommandSpecimenRegist
        {
            get
            {
                if (_CommandSpecimenRegist == null)
                {
                    _CommandSpecimenRegist = new DelegateCommand(ClickSpecimenRegist);
                }
                return _CommandSpecimenRegist;
            }
        }

        /// <summary>
        /// 注視異常点検出条件設定ボタン押下
        /// </summary>
        private DelegateCommand _CommandAnomalyRegistConfig;
        public ICommand CommandAnomalyRegistConfig
        {
            get
            {
                if (_CommandAnomalyRegistConfig == null)
                {
                    _CommandAnomalyRegistConfig = new DelegateCommand(ClickAnomalyRegistConfig);
                }
                return _CommandAnomalyRegistConfig;
            }
        }

        /// <summary>
        /// データ読込ボタン押下
        /// </summary>
        private DelegateCommand _CommandSpecimenDataRead;
        public ICommand CommandSpecimenDataRead
        {
            get
            {
                if (_CommandSpecimenDataRead == null)
                {
                    // ClickSpecimenDataRead is overloaded; this method-group conversion to a
                    // parameterless delegate picks the overload without arguments, which forwards
                    // true.
                    _CommandSpecimenDataRead = new DelegateCommand(ClickSpecimenDataRead);
                }
                return _CommandSpecimenDataRead;
            }
        }

        /// <summary>
        /// 検体保存ボタン押下
        /// </summary>
        private DelegateCommand _CommandSpecimentSave;
        public ICommand CommandSpecimentSave
        {
            get
            {
                if (_CommandSpecimentSave == null)
                {
                    // SaveSpeciment lives in the dataset part of this class and writes the CSV.
                    _CommandSpecimentSave = new DelegateCommand(SaveSpeciment);
                }
                return _CommandSpecimentSave;
            }
        }
        #endregion

        #region クラス
        /// <summary>
        /// Unityコンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// リソースサービス
        /// </summary>
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Base name passed with every key to GetResourceString for message and label text.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.AnomalyDetection.Properties.Resources";

        /// <summary>
        /// 関数呼出サービス
        /// </summary>
        private readonly IFunctionService _funcCallService;
        /// <summary>
        /// システムサービス
        /// </summary>
        private readonly IComponentService _componentService;
        /// <summary>
        /// MessageboxServices
        /// </summary>
        private readonly IMessageBoxService _messageBoxService;
        private readonly IProgressWindowService _pwService;
        private readonly IFunctionServo _functionServo;
        private readonly IRegionManager _regionManager;
        private readonly IErrorService _errorService;
        private readonly IProgressWindowService _progressWindowService;

        /// <summary>
        /// Created in the constructor and shared with all three pages through CreatePageContent.
        /// Dispose disposes it and sets it to null.
        /// </summary>
        private AnomalyDetectionModel m_DataModel = null;

        /// <summary>
        /// 0xFFFFFFFF means no servo has been assigned yet; AddServo stores the first ID of the
        /// event's list here.
        /// </summary>
        private uint m_ServoCompID = 0xFFFFFFFF;
        /// <summary>
        /// 軸ID
        /// </summary>
        private List<uint> m_AxisCompIDs = new List<uint>();
        /// <summary>
        /// 選択された軸ID
        /// </summary>
        private uint m_SelectAxisCompID = 0xFFFFFFFF;
        /// <summary>
        /// 表示中の検体名称
        /// </summary>
        private string m_specimenName = string.Empty;

        /// <summary>
        /// 採用している点数
        /// </summary>
        private int m_RegistSettingPoint = 1024;

        /// <summary>
        /// 実行開始
        /// </summary>
        private bool m_RunFlag = false;

        /// <summary>
        /// Axis component ID parsed from the AddServo argument. On multi-axis servos it chooses the
        /// starting selection and the axis the result monitor shows.
        /// </summary>
        private uint m_selectAxis = 0xFFFFFFFF;

        /// <summary>
        /// 表示画面一覧
        /// </summary>
        private List<IContentPage> m_ContentViewList = null;
        /// <summary>
        ///  イベントアグリゲーター
        /// </summary>
        readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// 注視異常点検出状態
        /// </summary>
        private int m_execStatus = 0;

        /// <summary>
        /// トレースデータのアクセスカウンタ
        /// </summary>
        private volatile ushort m_TraceData_DataCounter;

        /// <summary>
        /// 編集画面で設定された検体データ
        /// </summary>
        private EditAnomalySpecimenData m_EditSettingData;

        /// <summary>
        /// 表示画面で最後に選択した検体
        /// </summary>
        private ItemAxisComb m_dispViewSelectSpecimen;

        /// <summary>
        /// メイン画面
        /// </summary>
        private AnomalyDetectionMainView m_mainView;

        #endregion

        /// <summary>
        /// 閉じる
        /// </summary>
        private bool m_CloseCheckFlg = false;

        /// <summary>
        /// Result of the last CanDelete or CanDisconnect. Delete and Disconnected close the view
        /// only while it is true, and CloseView clears it.
        /// </summary>
        private bool m_CanCloseFlg = false;

        /// <summary>
        /// Becomes true once AnomalyDetectionEnd has been called, so Close does not call it a
        /// second time; AddServo sets it back to false.
        /// </summary>
        private bool m_EndFlg = false;

        /// <summary>
        /// 注視異常点検出時刻の時間情報表示
        /// </summary>
        private volatile bool m_ExecuteAsync = false;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="mainView">メイン画面</param>
        public AnomalyDetectionMainViewModel(IUnityContainer container, AnomalyDetectionMainView mainView)
        {
            // Every service is resolved from the container at construction; each is used for the
            // lifetime of the view model.
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();

            _funcCallService = _container.Resolve<IFunctionService>();
            _componentService = _container.Resolve<IComponentService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _pwService = _container.Resolve<IProgressWindowService>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _regionManager = _container.Resolve<IRegionManager>();
            _errorService = _container.Resolve<IErrorService>();
            _progressWindowService = _container.Resolve<IProgressWindowService>();

            // Kept so the edit popup can find the floating dock window that hosts this view.
            this.m_mainView = mainView;
            m_DataModel = new AnomalyDetectionModel(container);
            // Subscribing with keepSubscriberReferenceAlive true keeps strong references, so this
            // instance stays reachable until Dispose unsubscribes all five handlers.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddServo, true);

            _eventAggregator.GetEvent<StatusUpdatedEvent>().Subscribe(UpdateStatus, true);
            _eventAggregator.GetEvent<TranceEndLatestAnomalyDetectionEvent>().Subscribe(TranceEnd, true);
            _eventAggregator.GetEvent<AccumulationOpeTimeUpdatedEvent>().Subscribe(UpdatedAccumulationOpeTime, true);
            // GetSpecimenInfo is subscribed here and unsubscribed in Dispose.
            _eventAggregator.GetEvent<SpecimenInfoEvent>().Subscribe(GetSpecimenInfo, true);

            // Puts the button in its start form, which also sets m_RunFlag to false, and fills the
            // placeholders.
            SetInit();
        }
        #endregion

        /// <summary>
        /// サーボ情報追加
        /// </summary>
        /// <param name="e"></param>
        private void AddServo(AddFunctionEventArgs e)
        {
            // targetが異なる場合
            if (!e.TargetType.Equals(typeof(AnomalyDetectionMainView)))
            {
                // The event goes to every docked view type; only requests aimed at this view are
                // handled.
                return;
            }
            IRegion region = _regionManager.Regions["DockingRegion"];
            if (region == null)
            {
                return;
            }

            // Attaches the region manager to the docking region before setup continues.
            region.RegionManager = _regionManager;

            List<uint> idList = e.IDList;

            // An empty ID list is ignored; the first entry is taken as the servo component.
            if (idList.Count <= 0)
            {
                return;
            }

            if (e.Arg == null)
            {
                return;
            }

            // Arg must be a decimal unsigned number, since uint.Parse throws FormatException
            // otherwise. It is stored even on later events, before the guard below.
            m_selectAxis = uint.Parse(e.Arg);

            // Once axes are known, later events stop here, so the remaining setup runs only once
            // per instance.
            if (m_AxisCompIDs.Count > 0)
            {
                return;
            }

            m_ServoCompID = idList[0];
            // The servo's child components are its axes; index 0 becomes axis A and is used for
            // model setup and the first specimen.
            m_AxisCompIDs = new List<uint>();

            foreach (uint compID in _componentService.GetComponentList(m_ServoCompID))
            {
                m_AxisCompIDs.Add(compID);
            }

            if (m_AxisCompIDs.Count <= 0)
            {
                return;
            }

            // オンラインの確認
            IComponent compInfo = _componentService.GetComponent(m_ServoCompID);
            compInfo.GetIsOnline();

            // If model setup fails, the method returns with m_AxisCompIDs already filled, so later
            // events stop at the guard above.
            if (!m_DataModel.InitModel(m_AxisCompIDs[0]))
            {
                return;
            }

            // CreateAxisCmb selects specimen 1; PageID is still 0, so the SelectSpecimen setter
            // stops before any servo query.
            ServoNm = m_DataModel.GetServoName(m_ServoCompID);
            CreateAxisCmb();

            // ライブラリの初期化を行
            m_DataModel.AnomalyDetectionBegin(m_AxisCompIDs);

            // AD_STATUSを参照し、「注視異常点検出」機能の状態を参照
            uint execStatus = 0;
            // Starts from the status of axis A; the multi-axis branch below may replace it with
            // the chosen axis's status.
            if (!m_DataModel.GetAnomalyDetectionFuncSetting(m_AxisCompIDs[0], ref execStatus, true))
            {
                return;
            }

            m_execStatus = (int)execStatus;

            // 軸複数の場合
            if (m_AxisCompIDs.Count >= 2)
            {
                // The chosen axis's exaddr is used directly as an index into SpecimenList and
                // m_AxisCompIDs, so it must match that axis's position in the component list. For
                // example, exaddr 2 selects the third entry (Val 3); exaddr 0 keeps axis A.
                IComponent component = _componentService.GetComponent(m_selectAxis);
                uint addr = component.GetAxisInfo().exaddr;

                if (addr >= 1)
                {
                    SelectSpecimen = SpecimenList[(int)addr];
                    m_DataModel.ChangeAxis(m_selectAxis);
                    // AD_STATUSを参照し、「注視異常点検出」機能の状態を参照
                    if (!m_DataModel.GetAnomalyDetectionFuncSetting(m_AxisCompIDs[(int)addr], ref execStatus, true))
                    {
                        return;
                    }

                    m_execStatus = (int)execStatus;
                }
            }

            // Runs after the selection is final, so the pages are constructed with the chosen axis
            // ID.
            CreatePageContent();

            // Switches to the result monitor (PageID 2) and shows it.
            SetServoStateItem();
            // Passing false to btnDispStyle enables the display, edit, use and detection buttons.
            bool bLinkReset = false;

            if (m_execStatus == 1)
            {
                ChangeBtnStyleAnomalyDetection(false);
            }
            btnDispStyle(bLinkReset);

            // Clears both close flags for the new session, then shows the page-2 buttons and
            // header texts.
            m_specimenName = SelectSpecimen.SpecimenNm;
            m_CloseCheckFlg = false;
            m_EndFlg = false;
            ChangeBtnVisibility();
            ChangeOutputHeaderGroup();

            // No edited data exists right after setup, so register and save start disabled.
            IsEnabledRegistBtn = false;
            IsEnabledSpecimentSaveBtn = false;

            // 結果モニタの軸選択コンボを変更
            ((ResultMonitorViewModel)m_ContentViewList[2].VM).SetSelectAxisId(m_selectAxis);

            // 注視異常点検出時刻の時間情報表示
            m_DataModel.StartStatus(0);
        }

        /// <summary>
        /// Handles StatusUpdatedEvent, which ClickAnomalyDetection also publishes right after a
        /// start.
        /// </summary>
        private void UpdateStatus(StatusUpdatedEventArgs arg)
        {
            // Acts only on the result monitor page, and not while the model's m_execute_status is
            // 1.
            if (PageID != 2)
                return;

            if(m_DataModel.m_execute_status == 1)
            {
                return;
            }

            // 計測処理実行中でなければ処理しない
            uint execStatus = 0;
            // A failed read or a status of 0 (detection not running) leaves the monitor untouched.
            if (!m_DataModel.GetAnomalyDetectionFuncSetting(m_SelectAxisCompID, ref execStatus, false))
            {
                return;
            }
            if (execStatus == 0x0)
            {
                return;
            }

            // When trace output is ready and the model's timer has started, the page is redrawn.
            // While the monitor shows live data, the status timer is stopped first.
            if (m_DataModel.CheckOutputAnomalyDetectionTraceData(m_SelectAxisCompID, true))
            {
                if (!m_DataModel.m_TraceDataTimerStart)
                    return;

                // 注視異常点検出処理はタイマで実行する。
                ResultMonitorViewModel viewModel = ((ResultMonitorViewModel)m_ContentViewList[2].VM);
                if (viewModel.m_IsDataMonotor)
                {
                    // 注視異常点検出時刻の時間情報表示
                    m_DataModel.StopStatus(0);
                }

                m_ContentViewList[2].VM.SetDisp();
            }
        }

        /// <summary>
        /// WarningTime follows the accumulated operating time only while a judgement result other
        /// than "---" is shown.
        /// </summary>
        private void UpdatedAccumulationOpeTime(string sTime)
        {
            if (!AnomalyDetectionResult.Equals("---"))
            {
                WarningTime = sTime;
            }
            else
            {
                WarningTime = "---";
            }
        }

        /// <summary>
        /// Starting state before any servo is assigned. The two point texts become empty, not
        /// "---", matching SetDispSettingInit.
        /// </summary>
        private void SetInit()
        {
            ChangeBtnStyleAnomalyDetection(true);
            DispSamplingTime = "---";
            DispTriCondi = "---";
            DispTriA = "---";
            DispTriB = "---";
            Data1Nm = "---";
            Data2Nm = "---";
            DispAnomarlyDetectionPoints1 = string.Empty;
            DispAnomarlyDetectionPoints2 = string.Empty;
            DispTraceRegistConfig = "---";
        }

        // 軸選択コンボ作成
        private void CreateAxisCmb()
        {
            // Entry 0 is always axis A with Val 1 and the fixed specimen-1 name. Each further axis
            // i gets Val i+1, a name built from its ex-address and a specimen name formatted with
            // i+1. With three axes the Vals are 1, 2 and 3.
            List<ItemAxisComb> axisList = new List<ItemAxisComb>();
            string axisName = string.Empty;
            axisName = _resourceService.GetResourceString(_resxName, "TXT_AXIS_A");
            axisList.Add(new ItemAxisComb() { Disp = axisName, Val = 1, AxisCmpID = m_AxisCompIDs[0], SpecimenNm = _resourceService.GetResourceString(_resxName, "TEXT_SPECIMEN1") });

            if (m_AxisCompIDs.Count() >= 2)
            {
                for (int i = 1; i < m_AxisCompIDs.Count(); i++)
                {
                    axisName = string.Empty;
                    string exNo = string.Empty;
                    // exNo receives the axis's ex-address text, which goes into the axis label
                    // format.
                    m_DataModel.GetExAddress(m_AxisCompIDs[i], ref exNo);

                    axisName = string.Format(_resourceService.GetResourceString(_resxName, "TXT_AXIS_FORMAT"), exNo);
                    axisList.Add(new ItemAxisComb() { Disp = axisName, Val = i + 1, AxisCmpID = m_AxisCompIDs[i], SpecimenNm = string.Format(_resourceService.GetResourceString(_resxName, "TEXT_SPECIMEN_FORMAT"), i + 1) });
                }
            }

            SpecimenList = axisList;
            // Selects axis A; during AddServo, PageID is 0, so the setter only stores the
            // selection.
            SelectSpecimen = axisList[0];

            // 軸選択コンボの表示
            IsVisibilityAxisCmb = Visibility.Visible;
            // A single-axis servo hides the combo, since there is nothing to choose.
            if (m_AxisCompIDs.Count() == 1)
            {
                IsVisibilityAxisCmb = Visibility.Collapsed;
            }
        }

        private void CreatePageContent()
        {
            // Pages are built only once; a non-empty list is kept as is.
            if (m_ContentViewList != null)
            {
                if (m_ContentViewList.Count > 0)
                {
                    return;
                }
            }
            // Inserting at 0, 1 and 2 in sequence fixes the index contract (display, edit, result
            // monitor) that every method here relies on. All three pages share m_DataModel.
            m_ContentViewList = new List<IContentPage>();
            m_ContentViewList.Insert(0, new SpecimenDispView(_container, m_ServoCompID, m_SelectAxisCompID, m_DataModel));
            m_ContentViewList.Insert(1, new SpecimenEditView(_container, m_ServoCompID, m_SelectAxisCompID, m_DataModel));
            m_ContentViewList.Insert(2, new ResultMonitorView(_container, m_ServoCompID, m_SelectAxisCompID, m_DataModel));
        }

        /// <summary>
        /// 検体番号選択
        /// </summary>
        /// <param name="pageNo">ページID</param>
        /// <param name="iNo">検体番号</param>
        private bool SetSpecimenNo(int pageNo, int iNo)
        {
            // Returns false when the pages are missing, fewer than three exist, or pageNo is not
            // 0–2.
            bool bRet = false;

            if (m_ContentViewList != null)
            {
                if (m_ContentViewList.Count >= 3)
                {
                    IContentPage viewModel = null;

                    switch (pageNo)
                    {
                        case 0:
                            viewModel = m_ContentViewList[0];
                            break;
                        case 1:
                            viewModel = m_ContentViewList[1];
                            break;
                        case 2:
                            viewModel = m_ContentViewList[2];
                            break;
                        default:
                            break;
                    }

                    if (viewModel != null)
                    {
                        // 選択している検体と検体番号が一緒でない場合のみ実行する。
                        if (viewModel.VM.GetSpecimenNo() != iNo)
                        {
                            // The model and the page are moved to the selected axis before the
                            // number is set. When the page already shows this number, nothing
                            // changes and the method reports success.
                            m_DataModel.ChangeAxis(SelectSpecimen.AxisCmpID);
                            viewModel.VM.ChangeAxis(SelectSpecimen.AxisCmpID);

                            bRet = viewModel.VM.SetSpecimenNo(iNo);
                        }
                        else
                        {
                            bRet = true;
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// 現在の検体番号を取得する
        /// </summary>
        /// <param name="pageNo">コントローラーのページID</param>
        /// <returns>false：失敗</returns>
        private bool GetSpecimenNo(int pageNo, ref int specimenNo)
        {
            // Uses the same page checks as SetSpecimenNo; on success, specimenNo receives the
            // page's current number.
            bool bRet = false;

            int iNo = 0;

            if (m_ContentViewList != null)
            {
                if (m_ContentViewList.Count >= 3)
                {
                    IContentPage viewModel = null;

                    switch (pageNo)
                    {
                        case 0:
                            viewModel = m_ContentViewList[0];
                            break;
                        case 1:
                            viewModel = m_ContentViewList[1];
                            break;
                        case 2:
                            viewModel = m_ContentViewList[2];
                            break;
                        default:
                            break;
                    }

                    if (viewModel != null)
                    {
                        iNo = viewModel.VM.GetSpecimenNo();
                        specimenNo = iNo;
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Aボタンクリック
        /// </summary>
        private void ClickSpecimenDisp()
        {
            string logmessage = string.Empty;

            // On the edit or monitor page, unapplied edits are confirmed first; cancelling stops
            // the switch.
            if (PageID == 1 || PageID == 2)
            {
                // 適用画面の場合
                if (!CheckEditedAnomalyDetection(PageID))
                {
                    return;
                }
            }

            // The page in use is pointed at the selected specimen and redrawn; if setting the
            // number fails, nothing is redrawn.
            if (SetSpecimenNo(PageID, SelectSpecimen.Val))
            {
                m_specimenName = SelectSpecimen.SpecimenNm;
                // 表示画面の表示を合わせる
                m_ContentViewList[PageID].VM.SetDisp();
            }
        }

        /// <summary>
        /// Bボタンクリック
        /// </summary>
        private void ClickSpecimenEdit()
        {
            string logmessage = string.Empty;

            // 結果書込み中確認
            if (!CheckAnomalyDataRegist())
            {
                return;
            }

            // 注視異常点検出設定値未適用チェック
            if (!CheckEditedAnomalyDetection(2))
            {
                return;
            }

            // 注視異常点検出実行中である場合は、「編集モードへ切り替えできません」エラー。
            if (m_RunFlag)
            {
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_NOT_SETTINGEDIT_WINDOW"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Points the edit page at the selected specimen before it is shown in the popup.
            if (SetSpecimenNo(1, SelectSpecimen.Val))
            {
                #region 編集ウィンドウ表示
                // 編集ウィンドウ表示
                string title = _resourceService.GetResourceString(_resxName, "TITLE_MAIN") + "-" + _resourceService.GetResourceString(_resxName, "WINDOW_TITLE_EDIT");
                UserControl u = m_ContentViewList[1] as UserControl;
                ((SpecimenEditViewModel)m_ContentViewList[1].VM).SetSpecimenName(SelectSpecimen.Disp);

                // The edit page is given a fixed 1200×660 size because it is hosted inside the
                // popup window.
                u.Width = 1200;
                u.Height = 660;

                m_specimenName = SelectSpecimen.SpecimenNm;
                m_ContentViewList[1].VM.SetDisp();

                // The popup is disposed when this block ends, after the modal dialog closes.
                using (ucPopupBaseWindow PopupWindow = new ucPopupBaseWindow(title, u))
                {
                    // The owner defaults to the main window. If this view has been undocked, the
                    // loop below finds the floating window that hosts it, so the dialog is owned
                    // by that window.
                    Window parent = System.Windows.Application.Current.MainWindow;
                    Xceed.Wpf.AvalonDock.DockingManager dm;
                    dm = this.m_mainView.Parent as Xceed.Wpf.AvalonDock.DockingManager;
                    if (dm != null)
                    {
                        foreach (var floatingwindow in dm.FloatingWindows)
                        {
                            var anchowindow = floatingwindow.Model as Xceed.Wpf.AvalonDock.Layout.LayoutAnchorableFloatingWindow;
                            if (anchowindow != null)
                            {
                                var list = anchowindow.Descendents().OfType<Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable>();
                                foreach (var anchorable in list)
                                {
                                    if (anchorable.Content.Equals(this.m_mainView))
                                    {
                                        parent = floatingwindow;
                                    }
                                }
                            }
                        }
                    }

                    PopupWindow.Owner = parent;
                    // Blocks until the popup closes; the edit view model's flags then show whether
                    // the user accepted a change.
                    PopupWindow.ShowDialog();

                    if (((SpecimenEditViewModel)m_ContentViewList[1].VM).m_ChangeFlg &&
                        ((SpecimenEditViewModel)m_ContentViewList[1].VM).m_OkFlg)
                    {
                        // Only a change confirmed with OK is taken over into m_EditSettingData and
                        // shown in the header.
                        m_EditSettingData = new EditAnomalySpecimenData();

                        m_EditSettingData = ((SpecimenEditViewModel)m_ContentViewList[1].VM).m_EditSettingData;
                        // 表示部品切り替えの場合
                        SetDispEditSettingData(m_EditSettingData);

                        // Versions below 7 use the older specimen structure; 7 and later use the
                        // VER7 structure. The result monitor chart is fed from the matching one.
                        uint iSoftVER = 0;
                        m_DataModel.GetSoftVER(ref iSoftVER);
                        if (iSoftVER < 7)
                        {
                            ((ResultMonitorViewModel)m_ContentViewList[2].VM).SetSpecimenAveVerChartData(m_EditSettingData.SpecimenDataInfo);
                        }
                        else 
                        {
                            ((ResultMonitorViewModel)m_ContentViewList[2].VM).SetSpecimenAveVerChartData(m_EditSettingData.SpecimenDataInfoFromVER7);
                        }

                        // Accepted edits can now be written to the servo or saved to CSV.
                        IsEnabledRegistBtn = true;
                        IsEnabledSpecimentSaveBtn = true;
                    }
                    // The edit page exists only inside the popup, so the main view is treated as
                    // the monitor page again, whether or not anything was accepted.
                    PageID = 2;
                }
                #endregion
            }
        }

        /// <summary>
        /// Cボタンクリック
        /// </summary>
        private void ClickSpecimenUse()
        {
            string message = string.Empty;

            // 確認メッセージの作成
            message = string.Format(_resourceService.GetResourceString(_resxName, "MSG_CONFIRM_SPECIMEN_DATA"), m_specimenName);
            // The default button is Cancel, so a plain Enter leaves the servo unchanged.
            if (_messageBoxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
            {
                return;
            }

            int selectSpecimenNo = 0;
            // Takes the number shown on the page in use and writes it to the selected axis.
            if (GetSpecimenNo(PageID, ref selectSpecimenNo))
            {
                if (writeServoSpecimenNo(selectSpecimenNo))
                {
                    // Setting an empty string first forces a change notification even when the
                    // name is unchanged, because SetProperty only notifies when the value differs.
                    SpecimenName = string.Empty;
                    SpecimenName = m_specimenName;
                }
            }
        }

        /// <summary>
        /// 開始ボタンクリック
        /// </summary>
        private void ClickAnomalyDetection()
        {
            string logmessage = string.Empty;
            // checkStartAnomalyDection sets this from the drive's connection before any use.
            bool bMLinkReset = true;
            // m_RunFlag selects the path. While running, a confirmed stop is attempted; if
            // stopping fails, buttons are re-enabled and m_RunFlag stays true.
            if (m_RunFlag)
            {
                // 停止チェック
                if (checkStartAnomalyDection(ref bMLinkReset))
                {
                    if (!StopAnomalyDetection(bMLinkReset))
                    {
                        btnDispStyle(false);
                        return;
                    }
                }
            }
            else
            {
                // Unapplied edits are confirmed only before a start, not before a stop.
                if (PageID == 1 || PageID == 2)
                {
                    // 適用画面の場合
                    if (!CheckEditedAnomalyDetection(PageID))
                    {
                        return;
                    }
                }

                // 開始チェック
                bool bRet = checkStartAnomalyDection(ref bMLinkReset);

                if (bRet)
                {
                    if (!StartAnomalyDetection(bMLinkReset))
                    {
                        btnDispStyle(false);
                        return;
                    }

                    // After a successful start, publishing StatusUpdatedEvent makes UpdateStatus
                    // and other subscribers refresh at once.
                    SpecimenName = SelectSpecimen.SpecimenNm;
                    StatusUpdatedEventArgs args = new StatusUpdatedEventArgs();
                    _eventAggregator.GetEvent<StatusUpdatedEvent>().Publish(args);
                }
            }
        }

        /// <summary>
        /// 計測値モニタボタンクリック
        /// </summary>
        private void ClickAnomalyDetectionMonitor()
        {
            string logmessage = string.Empty;

            // 結果書込み中確認
            if (CheckResultDataWriting())
            {
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITING_NOT_PROCESS"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (PageID == 1 || PageID == 2)
            {
                // 適用画面の場合
                if (!CheckEditedAnomalyDetection(PageID))
                {
                    return;
                }
            }

            // If the monitor page accepts the selected specimen, it is redrawn and shown as page
            // 2.
            if (SetSpecimenNo(2, SelectSpecimen.Val))
            {
                SpecimenName = SelectSpecimen.SpecimenNm;
                m_ContentViewList[2].VM.SetDisp();
                ContentView = m_ContentViewList[2] as UserControl;
                PageID = 2;
            }
        }

        /// <summary>
        ///  注視異常点検出開始
        /// </summary>
        /// <param name="bMLinkReset"></param>
        private bool StartAnomalyDetection(bool bMLinkReset)
        {
            bool bRet = false;
            string logmessage = string.Empty;

            // && short-circuits, so the drive is reset only after the Run value was written. Only
            // when both succeed does the status become running.
            if (writeAnomalyDetectionSwitch((uint)AnomalyDetectionTraceExecuteSwitch.Run) &&
                m_DataModel.ExecuteSReset(m_ServoCompID, m_SelectAxisCompID, bMLinkReset))
            {
                // 実行中にする
                m_execStatus = 1;
                ChangeBtnStyleAnomalyDetection(false);
                SetAnomalyDetectionStatus();

                // Passing false to btnDispStyle leaves all four buttons enabled while running.
                bool bdataWrite = false;
                btnDispStyle(bdataWrite);

                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 開始＆停止ボタンクリック時の開始チェック
        /// </summary>
        /// <returns></returns>
        private bool checkStartAnomalyDection(ref bool bMLinkReset)
        {
            bool bRet = false;
            string message = string.Empty;

            // ドライバリセット後のMPリンク再確立の要否
            bMLinkReset = m_DataModel.CheckMpMlinkResetNecessary(m_ServoCompID);

            // 実行開始
            if (!m_RunFlag)
            {
                // Every axis must be servo off; the first one found on shows an error and aborts
                // the start.
                foreach (uint axisCompID in m_AxisCompIDs)
                {
                    // サーボオンであるか確認します。サーボオンであればエラー出力。
                    if (m_DataModel.GetServoOn(axisCompID, true))
                    {
                        message = _resourceService.GetResourceString(_resxName, "MSG_SERVO_ON");
                        _messageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        // 開始チェック
                        return false;
                    }
                }

                // 検体データが登録されているかチェック
                if (!checkSpecimenDataCounter())
                {
                    IsEnabledRegistBtn = false;
                    IsEnabledSpecimentSaveBtn = false;

                    // 検体データが登録されていない場合は、警告メッセージを出力
                    _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_NOT_SPECIMEN_DATA"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else
                {
                    IsEnabledSpecimentSaveBtn = true;
                }

                // データ読込処理の実行
                ClickSpecimenDataRead(false);
                // Blocks the calling UI thread for 2000 ms after the read request, before the
                // confirmation appears.
                System.Threading.Thread.Sleep(2000);

                // 開始メッセージの作成
                message = _resourceService.GetResourceString(_resxName, "MSG_ANOMARLY_DETECTION");

                // 開始メッセージ"OK","Cancel"
                if (_messageBoxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    return false;
                }
            }

            // 停止実行
            if (m_RunFlag)
            {
                // 停止メッセージの作成
                message = _resourceService.GetResourceString(_resxName, "MSG_STOP_ANOMARLY_DETECTION");
                // Stopping also needs an explicit OK; the default is Cancel.
                if (_messageBoxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.OK)
                {
                    return false;
                }
            }

            // 再起動メッセージ
            if (m_RunFlag)
            {
                // The restart notice for the chosen direction is always shown with OK only, so the
                // check cannot be cancelled at this point.
                message = _resourceService.GetResourceString(_resxName, "MSG_POWER_RESET_STOP");
            }
            else
            {
                message = _resourceService.GetResourceString(_resxName, "MSG_POWER_RESET");
            }

            _messageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 注視異常点検出停止
        /// </summary>
        /// <param name="bMLinkReset"></param>
        private bool StopAnomalyDetection(bool bMLinkReset)
        {
            bool bRet = false;

            string logmessage = string.Empty;

            // Mirrors StartAnomalyDetection: writes Stop, then resets the drive; only when both
            // succeed does the status become not running.
            if (writeAnomalyDetectionSwitch((uint)AnomalyDetectionTraceExecuteSwitch.Stop) &&
                m_DataModel.ExecuteSReset(m_ServoCompID, m_SelectAxisCompID, bMLinkReset))
            {
                // 未実行にする
                m_execStatus = 0;
                ChangeBtnStyleAnomalyDetection(true);
                SetAnomalyDetectionStatus();
                btnDispStyle();
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 注視点検出の開始-停止状態に合わせてボタンのスタイルを切り替える
        /// </summary>
        /// <param name="bRunFlg"></param>
        private void ChangeBtnStyleAnomalyDetection(bool bRunFlg)
        {
            // true puts the button in its start form (idle) and false in its stop form. m_RunFlag
            // is set to the opposite value here, and no other method in these files writes
            // m_RunFlag.
            if (bRunFlg)
            {
                VisibilityStartMark = Visibility.Visible;
                VisibilityStopMark = Visibility.Collapsed;
                BtnAnomalyDetectionNm = _resourceService.GetResourceString(_resxName, "BTN_ANOMALYDETECT_START");
            }
            else
            {
                VisibilityStartMark = Visibility.Collapsed;
                VisibilityStopMark = Visibility.Visible;
                BtnAnomalyDetectionNm = _resourceService.GetResourceString(_resxName, "BTN_ANOMALYDETECT_STOP");
            }
            m_RunFlag = !bRunFlg;
        }

        /// <summary>
        /// ボタン機能の切り替え
        /// </summary>
        private void btnDispStyle(bool bdataWrite = false)
        {
            // Only running status together with bdataWrite true disables display, edit and use.
            // Every call in these files passes false or the default, so they take the else branch.
            if (m_execStatus == 1 & bdataWrite == true)
            {
                IsEnabledDispBtn = false;
                IsEnabledEditBtn = false;
                IsEnabledUseBtn = false;
                IsEnabledDetectionBtn = true;
            }
            else
            {
                IsEnabledDispBtn = true;
                IsEnabledEditBtn = true;
                IsEnabledUseBtn = true;
                IsEnabledDetectionBtn = true;
            }
        }

        #region サーボの状態を見て、対象のUI操作状態や、サーボの状態を表示する制御

        /// <summary>
        /// サーボ情報取得
        /// </summary>
        private void SetServoStateItem()
        {
            // ページの初期化
            SetAnomalyDetectionStatus();

            // The monitor page is forced here, so the monitor branch below runs: set the specimen
            // number, reset the display and graph, then redraw.
            SpecimenName = SelectSpecimen.SpecimenNm;
            PageID = 2;

            if (m_execStatus == 1)
            {
                ChangeBtnStyleAnomalyDetection(false);
            }

            if (PageID == 2)
            {
                SetSpecimenNo(PageID, SelectSpecimen.Val);

                // トレースモニタの場合
                ((ResultMonitorViewModel)m_ContentViewList[PageID].VM).DispInit();
                ((ResultMonitorViewModel)m_ContentViewList[PageID].VM).DispGraphInit();
                m_ContentViewList[PageID].VM.SetDisp();
            }
            else
            {
                // 検体データ表示
                ((SpecimenDispViewModel)m_ContentViewList[PageID].VM).DispData();
            }

            // Shows the page chosen above in the bound content area.
            ContentView = m_ContentViewList[PageID] as UserControl;
        }

        private void SetAnomalyDetectionStatus()
        {
            string message = string.Empty;
            // Any status other than 1, including read values above 1, shows the not-running text.
            switch (m_execStatus)
            {
                case 0: // 未実行
                    message = _resourceService.GetResourceString(_resxName, "STATUS_NOT_RUNNING");
                    break;
                case 1: // 実行中
                    message = _resourceService.GetResourceString(_resxName, "STATUS_RUNNING");
                    break;
                default: // 未実行
                    message = _resourceService.GetResourceString(_resxName, "STATUS_NOT_RUNNING");
                    break;
            }
            this.AnomalyDetectionStatus = message;
        }
        
        /// <summary>
        /// 使用検体番号を取得し、検体番号テキストボックスに反映します
        /// </summary>
        private void SetAnomalyDetectionUseNo(ref int selectSpecimenNo)
        {
            int specimenNo = 0;
            // readServoSpecimenNo in this file always reports 1. A positive number is copied to
            // the output even when no SpecimenList entry has that Val, in which case the selection
            // is not changed.
            if (readServoSpecimenNo(ref specimenNo))
            {
                if (specimenNo > 0)
                {
                    if (SpecimenList.Exists(x => x.Val == specimenNo))
                    {
                        SelectSpecimen = SpecimenList.Find(x => x.Val == specimenNo);
                        SpecimenName = SelectSpecimen.Disp;
                    }

                    selectSpecimenNo = 0;
                    selectSpecimenNo = specimenNo;
                }
            }
        }

        /// <summary>
        /// 注視異常点検出準備の適用有を確認
        /// </summary>
        private bool CheckEditedAnomalyDetection(int pageId)
        {
            // Returns true without prompting when the pages are missing or their count is not
            // three.
            bool bRet = true;

            string message = string.Empty;

            if (m_ContentViewList != null)
            {
                if (m_ContentViewList.Count == 3)
                {
                    // 編集中の検体を選択した場合
                    if (pageId == 1)
                    {
                        // 編集中画面を破棄しても良いか
                        if (!m_ContentViewList[pageId].VM.CheckApplySpecimenData())
                        {
                            // 破棄してもよい場合は確認メッセージを出します。
                            message = _resourceService.GetResourceString(_resxName, "MSG_SPECIMEN_DATA_EDIT_CANCEL");
                            if (_messageBoxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                            {
                                bRet = false;
                                // 破棄しない場合は処理中断
                                return bRet;
                            }
                        }
                    }


                    // 注視異常点検出点数を適用していない場合 適用時は検体設定も行う
                    if (!m_ContentViewList[pageId].VM.CheckApplyAnomalyDetectionPonit())
                    {
                        // 破棄してもよい場合は確認メッセージを出します。
                        message = _resourceService.GetResourceString(_resxName, "MSG_NOTAPPLY_ANOMALY_DETECTION_POINTS");
                        if (_messageBoxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                        {
                            bRet = false;
                            // 破棄しない場合は処理中断
                            return bRet;
                        }
                    }

                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 結果書込み中確認
        /// </summary>
        private bool CheckResultDataWriting()
        {
            // Reports writing only when the read succeeds and returns RUN; a failed read counts as
            // not writing.
            bool bRet = false;
            ushort val = 0;

            if (m_DataModel.GetSpecimenReqStopState(m_SelectAxisCompID, ref val))
            {
                if (val == (ushort)AnomalyDetectionReqStop.RUN) 
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 注視異常点検出準備未適用の確認
        /// </summary>
        /// <returns></returns>
        private bool CheckAnomalyDataRegist()
        {
            bool bRet = false;
            string message = string.Empty;

            // 計測値モニタ画面以外である場合
            if (PageID != 2)
            {
                return true;
            }

            // 注視異常点検出準備未適用
            if (IsEnabledRegistBtn)
            {
                message = _resourceService.GetResourceString(_resxName, "MSG_NOT_ANOMALY_DATA_REGIST");

                // 確認メッセージを出します。
                if (_messageBoxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    // 破棄しない場合は処理中断
                    return bRet;
                }
            }

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 検体データの表示
        /// </summary>
        /// <param name="DataTypePageId"></param>
        /// <param name="dispType"></param>
        private void SetAnomalySpecimenData(int DataTypePageId = 2, bool dispType = true)
        {
            string logmessage = string.Empty;

            // Nothing happens unless the page in use accepts the selected specimen number.
            if (SetSpecimenNo(PageID, SelectSpecimen.Val))
            {
                m_specimenName = SelectSpecimen.SpecimenNm;

                // Any code other than 10 clears the monitor chart and redraws that page, so it
                // must then be 0–2. Code 10 instead starts a servo read. For example, the
                // SelectSpecimen setter passes 2 (chart reset), while ClickSpecimenDataRead passes
                // 10 (read).
                if (DataTypePageId != 10)
                {
                    ResultMonitorViewModel viewModel = ((ResultMonitorViewModel)m_ContentViewList[2].VM);
                    viewModel.DispInit();
                    // BeginUpdate/EndUpdate group the clear into one chart refresh.
                    viewModel.Chart.BeginUpdate();
                    viewModel.Chart.Children.Clear();
                    viewModel.Chart.EndUpdate();
                    viewModel.SetInitOther();
                    viewModel.InitCheckboxSelectState();
                    viewModel.IsEnabledReaultSave = false;
                    m_ContentViewList[DataTypePageId].VM.SetDisp();
                    return;
                }

                // 特固データを参照して表示
                SetSpecimenDataDisp(dispType);
            }
        }

        /// <summary>
        /// TRACE_END通知イベント
        /// </summary>
        /// <param name="arg"></param>
        private void TranceEnd(TranceEndLatestAnomalyDetectionEventArgs arg)
        {
            // 監視対象内のサーボ以外は無視
            if (arg.AxisCompID != m_SelectAxisCompID)
            {
                // Trace-end events for other axes are ignored.
                return;
            }

            // 事象検出時間情報表示はページ10固定
            if (arg.PageID != 10)
            {
                // Only requests made with page code 10 are handled here.
                return;
            }

            // 取得成功の場合
            if (arg.Ret_GetLatestAnomalyDetection == 0)
            {
                // ファイルヘッダ情報参照
                EvlavanServoANOMALYDETECTTRACEHEADERINFO info = new EvlavanServoANOMALYDETECTTRACEHEADERINFO();
                // If the header cannot be read, the time shows "---".
                if (!m_DataModel.GetLatestAnomalyDetectionTraceHeader(m_SelectAxisCompID, ref info, false))
                {
                    WarningTime = "---";
                    return;
                }

                // ファイルヘッダ情報参照成功の場合は指定したアラームの値の時刻を通知
                if (info.alarm_number == AnomalyDetectionCommon.DISP_ALARM_ID)
                {
                    WarningTime = AnomalyDetectionCommon.CREATE_OperationTime(info.timestampL, info.timestampH);
                }
                else
                {
                    WarningTime = "---";
                }
                m_ExecuteAsync = false;
            }
        }

        private void SetAccumulationOpeTime(string alarmStatus)
        {
        }
        #endregion

        #region サーボとやり取り
        /// <summary>
        /// 停止ステータスの読み込み
        /// </summary>
        /// <returns></returns>
        private bool readStopAnomalyDetectionTrace(ref int status)
        {
            bool bRet = false;

            bRet = true;

            return bRet;
        }

        /// <summary>
        /// トレースの実行状態を読み込む
        /// </summary>
        /// <returns></returns>
        private bool readStatusAnomalyDetectionTrace(ref int status)
        {
            bool bRet = false;

            bRet = true;

            return bRet;
        }

        /// <summary>
        /// サーボ内の検体番号を取得する
        /// </summary>
        private bool readServoSpecimenNo(ref int specimenNo)
        {
            specimenNo = 1;

            return true;
        }

        /// <summary>
        /// サーボに対して検体番号を書込む
        /// </summary>
        private bool writeServoSpecimenNo(int specimenNo)
        {
            // The number is cast to ushort; the method returns true without checking the model
            // call.
            m_DataModel.SetSelectSpecimenNo(m_SelectAxisCompID, (ushort)specimenNo);
            return true;
        }

        /// <summary>
        /// サーボに対して注視異常点検出スイッチON・OFFを書き込む
        /// </summary>
        /// <param name="statusVal"></param>
        /// <returns></returns>
        private bool writeAnomalyDetectionSwitch(uint statusVal)
        {
            bool bRet = false;

            // Writes the detection switch on the selected axis only.
            bRet = m_DataModel.SetAnomalyDetectionFuncSetting(m_SelectAxisCompID, statusVal, true);

            return bRet;
        }

        /// <summary>
        /// トレース実行スイッチ変更前の確認
        /// </summary>
        /// <param name="bMLinkReset"></param>
        /// <param name="paraName"></param>
        /// <returns></returns>
        private bool checkWarningTraceExecuteSwitch(ref bool bMLinkReset, string paraName)
        {
            bool bRet = false;
            string message = string.Empty;

            // Always reports false for the link reset.
            bMLinkReset = false;

            // サーボオンであれば変更不可
            if (m_DataModel.GetServoOn(m_SelectAxisCompID, true))
            {
                message = _resourceService.GetResourceString(_resxName, "MSG_SERVO_ON_TRACE_CONFIG_SWITCH");
                _messageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // 再起動メッセージ
                message = string.Format(_resourceService.GetResourceString(_resxName, "MSG_POWER_RESET_TRACE_CONFIG_SWITCH"), paraName);
                _messageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// トレース実行スイッチの更新
        /// </summary>
        /// <param name="bMLinkReset"></param>
        /// <param name="traceExecuteSwitchValue"></param>
        /// <returns></returns>
        private bool UpdateWarningTraceExecuteSwitch(bool bMLinkReset, int traceExecuteSwitchValue)
        {
            bool bRet = false;
            string logmessage = string.Empty;

            // Succeeds exactly when the switch write succeeds; the int value is cast to uint.
            if (writeWarningTraceExecuteSwitch((uint)traceExecuteSwitchValue))
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// サーボに対してトレース実行スイッチを書き込む
        /// </summary>
        /// <param name="statusVal"></param>
        /// <returns></returns>
        private bool writeWarningTraceExecuteSwitch(uint statusVal)
        {
            bool bRet = false;

            bRet = m_DataModel.SetWaringTraceExecuteSwitch(m_SelectAxisCompID, statusVal, true);

            return bRet;
        }

        /// <summary>
        ///  ニブルスイッチの詳細情報
        /// </summary>
        /// <param name="nibbleSwFuncId"></param>
        /// <param name="nibbleinfo"></param>
        /// <param name="nibbleSwInfo"></param>
        /// <returns></returns>
        private bool GetParamsInfo(ushort nibbleSwFuncId, ref EvlavanServoNIBBLE_EX_INFO[] nibbleinfo, ref EvlavanServoNIBBLEPRM_INFO nibbleSwInfo)
        {
            // Chain of four servo calls, each of which must return 1. The switch info gives
            // prm_id, the parameter info gives nibble_id, and the count call gives num. Any
            // failure returns false; nibbleinfo is then left unchanged or only partly filled.
            bool bRet = false;
            ushort num = 0;

            nibbleSwInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoPRMINFO prm = new EvlavanServoPRMINFO();

            // ニブルスイッチ、パラメータ、ニブル情報数の取得
            if (_functionServo.YeGetNibbleSwitchInfoIF(m_SelectAxisCompID, nibbleSwFuncId, ref nibbleSwInfo) == 1 &&
                _functionServo.YeGetPrmInfoIF(m_SelectAxisCompID, nibbleSwInfo.prm_id, ref prm) == 1 &&
                _functionServo.YeGetPrmNibbleInfoNumIF(m_SelectAxisCompID, (uint)prm.nibble_id, ref num) == 1)
            {
                // ニブル情報の領域を確保
                nibbleinfo = new EvlavanServoNIBBLE_EX_INFO[num];
                for (int i = 0; i < num; i++)
                {
                    nibbleinfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                }

                // ニブル情報を取得(数値配列以外)
                if (_functionServo.YeGetPrmNibbleInfoBaseIF(m_SelectAxisCompID, (uint)prm.nibble_id, ref nibbleinfo) == 1)
                {
                    for (int i = 0; i < num; i++)
                    {
                        int elemCount = nibbleinfo[i].num;
                        // Element arrays are sized from the counts the base call just returned,
                        // and the final call fills them in place.
                        nibbleinfo[i].nibble = new EvlavanServoNIBBLE_ELEM[nibbleinfo[i].num];
                        for (int j = 0; j < elemCount; j++)
                        {
                            nibbleinfo[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                        }
                    }

                    // ニブル情報を取得（数値配列）
                    if (_functionServo.YeGetPrmNibbleInfoIF(m_SelectAxisCompID, (uint)prm.nibble_id, ref nibbleinfo) == 1)
                    {
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// トレース実行スイッチの表示テキストを設定する
        /// </summary>
        /// <returns></returns>
        private bool SetTraceExecuteSwitchInfo()
        {
            bool bRet = false;
            string valuename = string.Empty;
            uint switchValue = 0;

            EvlavanServoNIBBLEPRM_INFO nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoNIBBLE_EX_INFO[] nibbleSwitchParams = null;
            // 533 is the nibble-switch function ID that all trace-switch lookups in this class
            // use.
            if (GetParamsInfo(533, ref nibbleSwitchParams, ref nibbleSwitchInfo) &&
                m_DataModel.GetWaringTraceExecuteSwitch(m_SelectAxisCompID, ref switchValue, true))
            {
                // digit picks the nibble within the parameter, and the current switch value picks
                // the element. For digit 0 and value 1 the text comes from
                // nibbleSwitchParams[0].nibble[1] as "value(name)". A value beyond the element
                // count throws IndexOutOfRangeException.
                valuename = nibbleSwitchParams[nibbleSwitchInfo.digit].nibble[switchValue].value.ToString() + "(" + nibbleSwitchParams[nibbleSwitchInfo.digit].nibble[switchValue].nibble_val_name + ")";
                // Clearing first forces a change notification even when the text is unchanged.
                TraceExecuteSwitchText = string.Empty;
                TraceExecuteSwitchText = valuename;
                bRet = true;
            }

            return bRet;
        }

        #endregion

        #region ボタンのコントロール
        /// <summary>
        /// ボタンの表示・非表示を切り替える
        /// </summary>
        private void ChangeBtnVisibility()
        {

            // Page 0 and any other value leave every visibility as it was.
            switch (PageID)
            {

                case 1:
                    IsVisibilityBackBtn = Visibility.Collapsed;
                    IsVisibilityNextBtn = Visibility.Collapsed;
                    IsVisibilityConentBtn = Visibility.Collapsed;
                    IsVisibilityRegistBtn = Visibility.Collapsed;
                    IsVisibilityEditBtn = Visibility.Collapsed;
                    IsVisibilityReadBtn = Visibility.Collapsed;
                    IsVisibilitySpecimentSaveBtn = Visibility.Collapsed;
                    break;
                case 2:
                    IsVisibilityBackBtn = Visibility.Collapsed;
                    IsVisibilityNextBtn = Visibility.Collapsed;
                    IsVisibilityConentBtn = Visibility.Collapsed;
                    IsVisibilityRegistBtn = Visibility.Visible;
                    IsVisibilityEditBtn = Visibility.Visible;
                    IsVisibilityReadBtn = Visibility.Visible;
                    IsVisibilitySpecimentSaveBtn = Visibility.Visible;
                    break;
                case 0:
                default:
                    break;
            }
        }
        /// <summary>
        /// 表示グループの説明の表示を変更する
        /// </summary>
        private void ChangeOutputHeaderGroup()
        {
            // Each page has its own explanation text and font size (14, 28, 18); the edit page's
            // text includes the selected axis name.
            switch (PageID)
            {
                case 0:
                    IsVisibilityResultMonitorHeader = Visibility.Collapsed;
                    SelectAxisGroupText = _resourceService.GetResourceString(_resxName, "DISPPAGE_AXIS_SELECT_EXPLANATION");
                    FontSizeSelectAxisText = 14;
                    break;
                case 1:
                    IsVisibilityResultMonitorHeader = Visibility.Collapsed;
                    SelectAxisGroupText = string.Format(_resourceService.GetResourceString(_resxName, "EDITPAGE_AXIS_SELECT_EXPLANATION"), SelectSpecimen.Disp);
                    FontSizeSelectAxisText = 28;
                    break;
                case 2:
                    IsVisibilityResultMonitorHeader = Visibility.Visible;
                    SelectAxisGroupText = _resourceService.GetResourceString(_resxName, "MONPAGE_AXIS_SELECT_EXPLANATION");
                    FontSizeSelectAxisText = 18;
                    break;

                default:
                    break;
            }

        }
        #endregion

        #region 編集画面でのボタン押下操作

        /// <summary>
        /// 戻るボタンを押下
        /// </summary>
        private void ClickSpecimenBack()
        {
            string logmessage = string.Empty;

            // 編集中画面を破棄しても良いか
            if (!CheckEditedAnomalyDetection(PageID))
            {
                return;
            }

            // 表示画面に戻る
            ContentView = m_ContentViewList[0] as UserControl;
            PageID = 0;

            // 表示画面で最後に選択した番号と一緒でないなら選択番号を戻す
            if ((m_dispViewSelectSpecimen != null) && (m_dispViewSelectSpecimen != SelectSpecimen))
            {
                SelectSpecimen = m_dispViewSelectSpecimen;
            }

            // Redraws the display page for the selection that is now in effect.
            SpecimenName = SelectSpecimen.SpecimenNm;
            ((SpecimenDispViewModel)m_ContentViewList[0].VM).DispData();
            ChangeBtnVisibility();
            ChangeOutputHeaderGroup();
        }

        /// <summary>
        /// 计测值モニタボタンを押下
        /// </summary>
        private void ClickSpecimenNext()
        {
            string logmessage = string.Empty;

            // If the monitor accepts the specimen, the page switches to 2 and the selection is
            // remembered for Back.
            if (SetSpecimenNo(2, SelectSpecimen.Val))
            {
                SpecimenName = SelectSpecimen.SpecimenNm;
                PageID = 2;
                ((ResultMonitorViewModel)m_ContentViewList[PageID].VM).DispGraphInit();
                m_ContentViewList[2].VM.SetDisp();
                ContentView = m_ContentViewList[2] as UserControl;
                ChangeBtnVisibility();
                ChangeOutputHeaderGroup();
                m_dispViewSelectSpecimen = SelectSpecimen;
            }
        }

        /// <summary>
        /// 設定したトレース条件で注視異常点検出条件設定ボタンを押下
        /// </summary>
        private void ClickAnomalyRegistConfig()
        {
            string logmessage = string.Empty;
            string message = string.Empty;
            bool bMLinkReset = true;
            int selectSwitchValue = 0;
            uint errCode = 0;

            EvlavanServoNIBBLEPRM_INFO nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoNIBBLE_EX_INFO[] nibbleSwitchParams = null;
            // On failure, the servo's last error code is passed to the error service for this
            // axis.
            if (!GetParamsInfo(533, ref nibbleSwitchParams, ref nibbleSwitchInfo))
            {
                _functionServo.YeGetLastErrorIF(ref errCode);
                _errorService.SetError(m_SelectAxisCompID, errCode);
                return;
            }

            // Trace実行スイッチ
            if (m_DataModel.GetWaringTraceExecuteSwitch(m_SelectAxisCompID, ref errCode, true))
            {
                // Toggles the switch: a current value of 1 gives 0, and any other value gives 1.
                if (errCode == 1)
                {
                    selectSwitchValue = 0;
                }
                else
                {
                    selectSwitchValue = 1;
                }

                // Label for the new value, used both in the restart notice and as the displayed
                // text.
                var valuename = nibbleSwitchParams[nibbleSwitchInfo.digit].nibble[selectSwitchValue].value.ToString() + "(" + nibbleSwitchParams[nibbleSwitchInfo.digit].nibble[selectSwitchValue].nibble_val_name + ")";

                // 値チェック
                if (!checkWarningTraceExecuteSwitch(ref bMLinkReset, valuename))
                {
                    return;
                }

                // 値変更
                if (!UpdateWarningTraceExecuteSwitch(bMLinkReset, selectSwitchValue))
                {
                    return;
                }

                TraceExecuteSwitchText = valuename;
            }
        }

        /// <summary>
        /// データ表示ボタンを押下
        /// </summary>
        private void ClickSpecimenDataRead()
        {
            // Command entry point; a button read always shows the progress window and asks about
            // unapplied edits.
            ClickSpecimenDataRead(true);
        }

        /// <summary>
        /// データ表示ボタンを押下
        /// </summary>
        private void ClickSpecimenDataRead(bool dispType = true)
        {
            string logmessage = string.Empty;
            string message = string.Empty;

            // Cleared at the start of every read.
            m_AnomalyDataSet = false;

            // 適用データを読込画面の場合
            if (PageID == 2)
            {
                // サーボオンチェック
                foreach (uint axisID in m_AxisCompIDs)
                {
                    if (m_DataModel.GetServoOn(axisID, true))
                    {
                        message = _resourceService.GetResourceString(_resxName, "MSG_SERVO_ON_GET_ANOMALY_SPECIMEN_DATA");
                        _messageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                        return;
                    }
                }

                // 指定されている検体を編集中も破棄して画面を切り替えるかを確認
                if (!CheckAnomalyDataRegist())
                {
                    return;
                }

                // 編集中の検体を選択した場合
                if(dispType)
                {
                    // 編集中画面を破棄しても良いか
                    if (!CheckEditedAnomalyDetection(PageID))
                    {
                        return;
                    }
                }

                // 検体データの確認
                if (!checkSpecimenDataCounter())
                {
                    IsEnabledSpecimentSaveBtn = false;
                    PageID = 2;
                    return;
                }

                uint iSoftVER = 0;
                m_DataModel.GetSoftVER(ref iSoftVER);
                // Clears the stored structure for the version in use before the new read fills it
                // through SetDataDisp.
                if (iSoftVER < 7)
                {
                    // 特固情報取得
                    m_info = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
                }
                else
                {
                    // 特固情報取得
                    m_infoFromVER7 = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();
                }

                // Placeholders first, then code 10 starts the asynchronous servo read.
                // GetSpecimenInfo fills the texts when SpecimenInfoEvent arrives.
                SetDispSettingInit();
                SetAnomalySpecimenData(10, dispType);

                // Freshly read data matches the servo, so there is nothing to register, but it can
                // be saved.
                IsEnabledRegistBtn = false;
                IsEnabledSpecimentSaveBtn = true;
                PageID = 2;
            }
        }

        /// <summary>
        /// 指定したトレース条件で検体データ登録ボタンを押下
        /// </summary>
        private void ClickSpecimenRegist()
        {
            string logmessage = string.Empty;
            string message = string.Empty;
            // Becomes false at the first axis found servo on; the loop stops there and nothing is
            // written.
            bool sResult = true;
            ushort[] originTRes = new ushort[4];
            EvlavanServoANOMALYDETECTSPECIMDATASETINFO info = null;
            EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 infoFromVER7 = null;

            // 適用データを読込画面の場合
            if (PageID == 2)
            {
                //サーボオンチェック
                foreach (uint axisID in m_AxisCompIDs)
                {
                    // サーボオンであれば実行操作をキャンセルします
                    if (m_DataModel.GetServoOn(axisID, true))
                    {
                        message = _resourceService.GetResourceString(_resxName, "MSG_SERVO_ON_SET_ANOMALY_SPECIMEN_DATA");
                        _messageBoxService.ShowMsg(message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        sResult = false;
                        break;
                    }
                }

                if (sResult)
                {
                    // Specimen data cannot be overwritten while the servo reports result writing
                    // as RUN.
                    if (CheckResultDataWriting())
                    { // 結果データ書込み中の場合
                        // 結果書込み中は特固データを上書きできません
                        _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITING_NOT_SPECIMENT_DATA_WRITE"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                    {
                        uint iSoftVER = 0;
                        m_DataModel.GetSoftVER(ref iSoftVER);
                        // The structure matching the reported version is written; both branches
                        // change it the same way, except for formatver in the VER7 branch.
                        if (iSoftVER < 7)
                        {
                            // 検体データの書込み
                            info = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
                            info = this.m_EditSettingData.SpecimenDataInfo;

                            // データソース保存
                            originTRes[0] = info.specimen_data_header.target_trace[0];
                            originTRes[1] = info.specimen_data_header.target_trace[1];

                            // データソースの上書き
                            for (int i = 0; i < 4; i++)
                            {
                                info.specimen_data_header.target_trace[i] = this.m_EditSettingData.SpecimenDataTarget_trace[i];
                                info.specimen_data_header.target_iotrace[i] = this.m_EditSettingData.SpecimenDataTarget_iotrace[i];
                            }

                            // A failed flash write returns before any display is updated, so
                            // register stays enabled.
                            if (!m_DataModel.WriteFlashSpecimenInfo(SelectSpecimen.AxisCmpID, (ushort)SelectSpecimen.Val, info))
                            {
                                return;
                            }
                        }
                        else
                        {
                            // 検体データの書込み
                            infoFromVER7 = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();
                            infoFromVER7 = this.m_EditSettingData.SpecimenDataInfoFromVER7;

                            // データソース保存
                            originTRes[0] = infoFromVER7.specimen_data_header.target_trace[0];
                            originTRes[1] = infoFromVER7.specimen_data_header.target_trace[1];

                            // データソースの上書き
                            for (int i = 0; i < 4; i++)
                            {
                                infoFromVER7.specimen_data_header.target_trace[i] = this.m_EditSettingData.SpecimenDataTarget_trace[i];
                                infoFromVER7.specimen_data_header.target_iotrace[i] = this.m_EditSettingData.SpecimenDataTarget_iotrace[i];
                            }

                            // Only the VER7 structure gets formatver set to 1 before writing.
                            infoFromVER7.specimen_data_header.formatver = 1;
                            if (!m_DataModel.WriteFlashSpecimenInfo(SelectSpecimen.AxisCmpID, (ushort)SelectSpecimen.Val, infoFromVER7))
                            {
                                return;
                            }
                        }
                        

                        // 画面整合
                        // 採用検体軸
                        ((SpecimenDispViewModel)m_ContentViewList[0].VM).ChangeAxis(SelectSpecimen.AxisCmpID);
                        // 採用検体番号
                        ((SpecimenDispViewModel)m_ContentViewList[0].VM).ChangeSpecimenNo(SelectSpecimen.Val);

                        // 注視異常点検出点数の登録
                        if (((SpecimenDispViewModel)m_ContentViewList[0].VM).AnomalyDataPointRegist(m_EditSettingData.Data1Poins, m_EditSettingData.Data2Poins))
                        {
                            // トレース実行設定の設定
                            SetTraceRegistSettingNibbleInfo(m_EditSettingData.TraceRegistSetting);

                            // A source with no analog info shows "---" as its data point name.
                            EvlavanServoTRACEANALOGTYPE analogInfo1 = m_DataModel.GetAnalogInfo(originTRes[0]);
                            EvlavanServoTRACEANALOGTYPE analogInfo2 = m_DataModel.GetAnalogInfo(originTRes[1]);

                            if (analogInfo1 != null)
                            {
                                ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint1Nm = analogInfo1.trace_str + analogInfo1.unit_str;
                            }
                            else
                            {
                                ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint1Nm = "---";
                            }

                            if (analogInfo2 != null)
                            {
                                ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint2Nm = analogInfo2.trace_str + analogInfo2.unit_str;
                            }
                            else
                            {
                                ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint2Nm = "---";
                            }
                            // Register is disabled only after the detection points were registered
                            // successfully.
                            IsEnabledRegistBtn = false;
                            ((ResultMonitorViewModel)m_ContentViewList[2].VM).DispDataEditSettingData(m_EditSettingData);
                        }
                    }
                }
            }
        }
        #endregion

        #region データの取得と表示

        /// <summary>
        /// 注視点検出始点の取得
        /// </summary>
        /// <returns></returns>
        private bool SetSettingInfoAnomalyPoints()
        {
            // Specimen 1 uses the fixed parameter IDs below; for Val 2 and up, entry Val-1 of the
            // common ID tables is used. The first two values read are the two point settings.
            bool bRet = false;

            uint AnomalyPoint1 = 0;
            uint AnomalyPoint2 = 0;

            List<uint> MaAnJudgePoints = new List<uint>();
            List<ushort> ParamIDs_Warn = new List<ushort> { 2101, 2103 };
            List<ushort> ParamIDs_Level = new List<ushort> { 2102, 2104 };
            if (SelectSpecimen.Val >= 2)
            {
                ParamIDs_Warn.Clear();
                ParamIDs_Warn.Add(AnomalyDetectionCommon.FixedID_Data_Warn1[SelectSpecimen.Val - 1]);
                ParamIDs_Warn.Add(AnomalyDetectionCommon.FixedID_Data_Warn2[SelectSpecimen.Val - 1]);
                ParamIDs_Level.Clear();
                ParamIDs_Level.Add(AnomalyDetectionCommon.FixedID_Data_Lv1[SelectSpecimen.Val - 1]);
                ParamIDs_Level.Add(AnomalyDetectionCommon.FixedID_Data_Lv2[SelectSpecimen.Val - 1]);
            }

            if (m_DataModel.GetParmValFromFixedID(m_SelectAxisCompID, ParamIDs_Warn, ref MaAnJudgePoints))
            {
                AnomalyPoint1 = MaAnJudgePoints[0];
                AnomalyPoint2 = MaAnJudgePoints[1];

                // Scales each value by 1024/10000 and rounds up. For example, 5000 gives 512 and 1
                // gives 1.
                int anomPoint1 = (int)(Math.Ceiling((double)AnomalyPoint1 * 1024 / 10000));
                int anomPoint2 = (int)(Math.Ceiling((double)AnomalyPoint2 * 1024 / 10000));

                // Shown against m_RegistSettingPoint (1024) with the same format for both data
                // points.
                DispAnomarlyDetectionPoints1 = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), anomPoint1, m_RegistSettingPoint);
                DispAnomarlyDetectionPoints2 = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), anomPoint2, m_RegistSettingPoint);

                bRet = true;
            }

            return bRet;
        }
        #endregion

        /// <summary>
        /// 閉じるときに処理をするメソッド
        /// </summary>
        private void CloseView()
        {
            // Asks the function service to close this view's docking entry by type name, then
            // clears m_CanCloseFlg.
            _funcCallService.DockingRegionViewClose(typeof(AnomalyDetectionMainView).ToString(), this);
            m_CanCloseFlg = false;
        }

        #region I/F

        /// <summary>
        /// コントロール接続
        /// </summary>
        /// <param name="nComponentID"></param>
        public void BeginConnect(uint nComponentID)
        {
        }

        /// <summary>
        /// コントロール切断
        /// </summary>
        /// <param name="nComponentID"></param>
        public void BeginDisconnect(uint nComponentID)
        {
            // Ends detection for every axis and marks it ended, so Close does not end it again.
            m_DataModel.AnomalyDetectionEnd(m_AxisCompIDs);
            m_EndFlg = true;
        }

        public bool CanConnect(uint nComponentID)
        {
            return true;
        }

        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // Both the unregistered-data check and the unapplied-edit check must pass; each may
            // prompt the user.
            bool bRet = false;

            // 結果書込み中確認
            if (CheckAnomalyDataRegist())
            {
                if (CheckEditedAnomalyDetection(PageID))
                {
                    bRet = true;
                }
            }

            // Records that the close checks have run, and stores their result for Delete.
            m_CloseCheckFlg = true;
            m_CanCloseFlg = bRet;

            return bRet;
        }

        public bool CanDisconnect(uint nComponentID)
        {
            // Same checks and flag updates as CanDelete; Disconnected reads the stored result.
            bool bRet = false;

            // 結果書込み中確認
            if (CheckAnomalyDataRegist())
            {
                if (CheckEditedAnomalyDetection(PageID))
                {
                    bRet = true;
                }
            }

            m_CloseCheckFlg = true;
            m_CanCloseFlg = bRet;
            return bRet;
        }

        public void Connected(uint nComponentID)
        {
        }

        public void Delete(uint nComponentID)
        {
            // 循環ライブラリの終了関数を呼出し(AD_STATUS)
            m_DataModel.AnomalyDetectionEnd(m_AxisCompIDs);
            m_EndFlg = true;

            if (m_CanCloseFlg)
            {
                // 閉じる処理
                CloseView();
            }
        }

        public void Deleted(uint nComponentID)
        {
        }

        public void Disconnected(uint nComponentID)
        {
            // Closes only when the earlier CanDisconnect allowed it.
            if (m_CanCloseFlg)
            {
                // 閉じる処理
                CloseView();
            }
        }

        public bool CanClose()
        {
            bool bRet = false;
            // 結果書込み中確認
            if (CheckAnomalyDataRegist())
            {
                if (m_CloseCheckFlg)
                {
                    bRet = true;
                }
                else if (CheckEditedAnomalyDetection(PageID))
                {
                    bRet = true;
                }
            }
            m_CloseCheckFlg = bRet;
            return bRet;
        }

        public void Close()
        {
            // 循環処理の終了確認
            if (!m_EndFlg)
            {
                // 循環ライブラリの終了関数を呼出し(AD_STATUS)
                m_DataModel.AnomalyDetectionEnd(m_AxisCompIDs);
                m_EndFlg = true;
            }
            // 閉じる処理
            CloseView();
        }

        #endregion

        private bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeat calls do nothing. Only the managed path exists, because
            // Dispose() always passes true.
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (m_ContentViewList != null)
                    {
                        if (m_ContentViewList.Count > 0)
                        {
                            // Each page is disposed and the list set to null, so CreatePageContent
                            // would build a new list.
                            foreach (var content in m_ContentViewList)
                            {
                                content.Dispose();
                            }
                            m_ContentViewList.Clear();
                            m_ContentViewList = null;
                        }
                    }

                    if (m_DataModel != null)
                    {
                        m_DataModel.Dispose();
                    }
                    m_DataModel = null;
                    // Removing all five subscriptions releases the strong references taken in the
                    // constructor.
                    _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddServo);
                    _eventAggregator.GetEvent<TranceEndLatestAnomalyDetectionEvent>().Unsubscribe(TranceEnd);
                    _eventAggregator.GetEvent<StatusUpdatedEvent>().Unsubscribe(UpdateStatus);
                    _eventAggregator.GetEvent<AccumulationOpeTimeUpdatedEvent>().Unsubscribe(UpdatedAccumulationOpeTime);
                    _eventAggregator.GetEvent<SpecimenInfoEvent>().Unsubscribe(GetSpecimenInfo);
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
