/*
 * Loads and edits trace settings for a list of servos, switching the whole screen from one servo
 * to another. The constructor gets its services from the Unity container, builds one settings
 * entry per servo and selects one. Assigning SelectServo loads that servo's file data into every
 * combo and value through SetDispData, then lays any saved edits over it.
 * TraceSettingViewModel_PropertyChanged listens to this view model's own change notifications; for
 * the listed inputs it stores the value with SetTmpInputData and marks the selected servo as
 * edited. The listener is detached while a servo loads and reattached later through the
 * dispatcher, so filling the screen is not counted as an edit.
 */
using C1.WPF;
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace NorroBex.Modules.Trace.ViewModels
{
    public partial class TraceSettingViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// 拡張グラフ (Timing幅 68ms) 有効 or 無効
        /// </summary>
        public bool IsCheckedAdvanced
        {
            get { return _IsCheckedAdvanced; }
            set
            {
                // An unchanged value returns early, so the sampling values and analog lists are
                // not rebuilt and the selections are not reset when the same state is set again.
                if (_IsCheckedAdvanced == value) { return; }

                SetProperty(ref _IsCheckedAdvanced, value);

                // Advanced mode picks High precision items and a size factor of 0.5; normal mode
                // picks Normal precision and a factor of 1.
                TraceDataDataLength dataLength = TraceDataDataLength.Normal;
                if (value == true)
                {
                    dataLength = TraceDataDataLength.High;
                    m_dSizeChange = 0.5;
                }
                else
                {
                    m_dSizeChange = 1;
                }

                // Sampling counts and totals are recomputed with the new size factor before the
                // analog lists are rebuilt.
                CreateSamplingCount(false, true);
                CalcSampling();
                List<List<ItemTraceSetInfoE>> analogComboInfo = new List<List<ItemTraceSetInfoE>>();
                for (int i = 0; i < 4; i++)
                {
                    // Each of the four analog slots keeps only base entries whose
                    // CanSelectPrecision equals the chosen length and whose Access_level shares at
                    // least one bit with m_AccessLevel. For example, Access_level 6 with access
                    // level 2 passes (6 & 2 = 2), while 4 with 2 is dropped (4 & 2 = 0).
                    analogComboInfo.Add(m_AnalogComboBaseInfo[i].Where(x => x.CanSelectPrecision.Equals(dataLength) && (x.Access_level & m_AccessLevel) > 0).ToList());
                }
                // The current selections are kept so they can be looked up in the new lists after
                // AnalogComboInfo is replaced.
                ItemTraceSetInfoE oldA1 = Analog1Item;
                ItemTraceSetInfoE oldA2 = Analog2Item;
                ItemTraceSetInfoE oldA3 = Analog3Item;
                ItemTraceSetInfoE oldA4 = Analog4Item;
                ItemTraceSetInfoE newA1 = null;
                ItemTraceSetInfoE newA2 = null;
                ItemTraceSetInfoE newA3 = null;
                ItemTraceSetInfoE newA4 = null;
                // The new lists are published before any selection is reassigned, so each chosen
                // item comes from the list the combo now shows.
                AnalogComboInfo = analogComboInfo;

                // A previous selection is matched by both Id_Normal and Id_High rather than by
                // reference. With no match, the slot falls back to the entry whose Name_id is
                // 32767u, or to null if the list has none. A slot that had no selection is left
                // untouched.
                if (oldA1 != null)
                {
                    newA1 = analogComboInfo[0].FirstOrDefault(x => x.Id_Normal == oldA1.Id_Normal && x.Id_High == oldA1.Id_High);
                    if (newA1 != null)
                    {
                        Analog1Item = newA1;
                    }
                    else
                    {
                        // 有効材料だった場合は無効に
                        Analog1Item = analogComboInfo[0].FirstOrDefault(x => x.Name_id == 32767u);
                    }
                }

                if (oldA2 != null)
                {
                    newA2 = analogComboInfo[1].FirstOrDefault(x => x.Id_Normal == oldA2.Id_Normal && x.Id_High == oldA2.Id_High);
                    if (newA2 != null)
                    {
                        Analog2Item = newA2;
                    }
                    else
                    {
                        // 有効材料だった場合は無効に
                        Analog2Item = analogComboInfo[1].FirstOrDefault(x => x.Name_id == 32767u);
                    }
                }

                if (oldA3 != null)
                {
                    newA3 = analogComboInfo[2].FirstOrDefault(x => x.Id_Normal == oldA3.Id_Normal && x.Id_High == oldA3.Id_High);
                    if (newA3 != null)
                    {
                        Analog3Item = newA3;
                    }
                    else
                    {
                        // 有効材料だった場合は無効に
                        Analog3Item = analogComboInfo[2].FirstOrDefault(x => x.Name_id == 32767u);
                    }
                }

                // The fourth slot uses the same matching, but it also requires that its filtered
                // list is not null.
                if (oldA4 != null && analogComboInfo[3] != null)
                {
                    newA4 = analogComboInfo[3].FirstOrDefault(x => x.Id_Normal == oldA4.Id_Normal && x.Id_High == oldA4.Id_High);
                    if (newA4 != null)
                    {
                        Analog4Item = newA4;
                    }
                    else
                    {
                        // 有効材料だった場合は無効に
                        Analog4Item = analogComboInfo[3].FirstOrDefault(x => x.Name_id == 32767u);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// トリガポイント入力値
        /// </summary>
        public uint PriTriggerVal
        {
            get { return _PriTriggerVal; }
            set
            {
                if (_PriTriggerVal == value) { return; }

                // The notification raised here reaches TraceSettingViewModel_PropertyChanged,
                // which stores the value and marks the selected servo as edited.
                SetProperty(ref _PriTriggerVal, value);
                return;
            }
        }

        /// <summary>
        /// トリガB 使用有無
        /// </summary>
        public bool IsTriggerB
        {
            get { return _IsTriggerB; }
            set
            {
                // Not among the properties the change listener records, so toggling it alone does
                // not mark the servo as edited.
                SetProperty(ref _IsTriggerB, value);
            }
        }

        /// <summary>
        /// トリガポイント（0%/25%/50%/75%/100%）
        /// </summary>
        public bool IsPriTrigger
        {
            get { return _IsPriTrigger; }
            set
            {
                SetProperty(ref _IsPriTrigger, value);
                return;
            }
        }

        /// <summary>
        /// どのデータ種別をトリガAのターゲットに指定しているか
        /// </summary>
        public bool IsTaregetA
        {
            get { return _IsTaregetA; }
            set { SetProperty(ref _IsTaregetA, value); }
        }

        /// <summary>
        /// どのデータ種別をトリガBのターゲットに指定しているか
        /// </summary>
        public bool IsTaregetB
        {
            get { return _IsTaregetB; }
            set { SetProperty(ref _IsTaregetB, value); }
        }

        /// <summary>
        /// オプション表示、非表示
        /// </summary>
        public bool IsOptionChecked
        {
            get { return _IsOptionChecked; }
            set
            {
                if (_IsOptionChecked == value) { return; }

                // Unlike the trigger flags above, this toggle is in the listener's list and counts
                // as an edit.
                SetProperty(ref _IsOptionChecked, value);
            }
        }

        /// <summary>
        /// オプションコンボボックス作成用リスト
        /// </summary>
        public List<ItemComboBase> OptionComboInfo
        {
            get { return _OptionComboInfo; }
            set { SetProperty(ref _OptionComboInfo, value); }
        }

        /// <summary>
        /// コンボボックス選択
        /// </summary>
        public ItemComboBase SelectComboOption
        {
            get { return _SelectComboOption; }
            set
            {
                if (_SelectComboOption == value) { return; }

                SetProperty(ref _SelectComboOption, value);
            }
        }

        /// <summary>
        /// サーボ情報
        /// </summary>
        public List<ItemSettingServoInfo> SettingServoList
        {
            get { return _SettingServoList; }
            set { SetProperty(ref _SettingServoList, value); }
        }

        /// <summary>
        /// 選択サーボ情報
        /// </summary>
        public ItemSettingServoInfo SelectServo
        {
            get { return _SelectServo; }
            set
            {
                // Null is ignored, so a selector that clears its selection cannot unload the
                // current servo. The index of the outgoing selection is taken before anything
                // changes, so it can be restored if the switch is refused.
                if (value == null || SelectServo == value) { return; }
                int id = SettingServoList.FindIndex(x => x.Equals(_SelectServo));      // 取得前をキープ

                // CheckPreSetInputData decides whether the switch may go ahead; when it returns
                // false, the else branch puts the previous servo back.
                if (CheckPreSetInputData())
                {
                    // The outgoing servo's inputs are saved first. On the first selection, made
                    // from the constructor, there is no outgoing servo and nothing is saved.
                    if (_SelectServo != null)
                    {
                        SetTmpInputData(string.Empty, true);
                    }

                    // The listener is removed so the many property changes raised while the new
                    // servo's data loads are not taken as user edits.
                    this.PropertyChanged -= this.TraceSettingViewModel_PropertyChanged;
                    SetProperty(ref _SelectServo, value);
                    // m_ServoInfo and m_ListData are what SetDispData and the Init methods it
                    // calls read from.
                    m_ServoInfo = _SelectServo.ServoInfo;
                    m_ListData = _SelectServo.BaseFileData;

                    // 最低限 Ver4系統のみ有効
                    if (m_ServoInfo.SeriesID < 10u)
                    {
                        // SeriesID below 10 hides the maximum selection and 10 or above shows it;
                        // for example, 9 hides it and 10 shows it.
                        VisibilityMaxSelect = Visibility.Hidden;
                    }
                    else
                    {
                        VisibilityMaxSelect = Visibility.Visible;
                    }

                    if (m_ServoInfo.IsSingleAxisLimitedMode)
                    {
                        // シングル軸制限モードのみ、測定対象軸Noが非表示
                        VisibilityMeasureAxisSelect = Visibility.Hidden;
                    }
                    else
                    {
                        VisibilityMeasureAxisSelect = Visibility.Visible;
                    }

                    // データ変更中
                    if (_SelectServo.IsEdit)
                    {
                        // m_ChangeServo makes the listener return early while an edited servo is
                        // loading, as a second guard besides the detached handler.
                        m_ChangeServo = true;
                    }

                    // データ設定
                    if (m_ListData != null)
                    {
                        // Without file data, SetDispData is skipped and the combos are not
                        // reloaded from the file.
                        SetDispData();
                    }

                    // 編集中のデータは個別設定
                    if (_SelectServo.IsEdit)
                    {
                        // An edited servo is first loaded from its file data, then overlaid with
                        // its saved edits by DispEditData. DispEditData still runs when there is
                        // no file data.
                        this.DispEditData();
                        // The flag is cleared here, but the listener is reattached only by the
                        // Loaded-priority dispatcher call queued next. Notifications processed
                        // before that point, such as binding updates the view makes while showing
                        // the new data, are therefore not recorded as edits.
                        m_ChangeServo = false;
                    }

                    // 通信の入れ替えをしている間は、無視する
                    System.Windows.Application.Current.MainWindow.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        // イベント
                        this.PropertyChanged += this.TraceSettingViewModel_PropertyChanged;
                    }), System.Windows.Threading.DispatcherPriority.Loaded, null);
                }
                else
                {
                    // The switch was refused. The old entry is fetched by the saved index and the
                    // field is cleared without notifying. At Loaded priority the old value is set
                    // back through SetProperty; because the field is null by then, SetProperty
                    // sees a change and notifies, so the selector shows the old servo again.
                    ItemSettingServoInfo old = SettingServoList[id];
                    _SelectServo = null;

                    // 通信の入れ替えをしている間は、無視する
                    System.Windows.Application.Current.MainWindow.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        SetProperty(ref _SelectServo, old);
                    }), System.Windows.Threading.DispatcherPriority.Loaded, null);
                }
            }
        }

        /// <summary>
        /// 貼り付けボタン活性制御
        /// </summary>
        public bool IsEnabledPaste
        {
            get { return _IsEnabledPaste; }
            set { SetProperty(ref _IsEnabledPaste, value); }
        }

        /// <summary>
        /// コンボボックス非表示-Visibility
        /// </summary>
        public System.Windows.Visibility VisibilityMeasureAxisSelect
        {
            get { return _VisibilityMeasureAxisSelect; }
            set { SetProperty(ref _VisibilityMeasureAxisSelect, value); }
        }

        /// <summary>
        /// 自動設定：選択中の値
        /// </summary>
        public ICommand CommandAutoSetting
        {
            get
            {
                if (_CommandAutoSetting == null)
                {
                    // Each command is created on first read and then cached, so every binding gets
                    // the same instance. This one passes the chosen AutoSettingComboItem to
                    // SetAutoSetting.
                    _CommandAutoSetting = new DelegateCommand<AutoSettingComboItem>(SetAutoSetting);
                }
                return _CommandAutoSetting;
            }
        }

        /// <summary>
        /// MeasureAxisSelect：測定対象軸NOリストクリックイベント
        /// </summary>
        public ICommand CommandMeasureAxisSelect
        {
            get
            {
                if (_CommandMeasureAxisSelect == null)
                {
                    // The remaining commands are built the same lazy way and take no parameter.
                    _CommandMeasureAxisSelect = new DelegateCommand(SelectMeasureAxis);
                }
                return _CommandMeasureAxisSelect;
            }
        }

        /// <summary>
        /// 取込み
        /// </summary>
        public ICommand CommandImport
        {
            get
            {
                if (_CommandImport == null)
                {
                    _CommandImport = new DelegateCommand(this.ClickImport);
                }
                return this._CommandImport;
            }
        }

        /// <summary>
        /// 書出し
        /// </summary>
        public ICommand CommandExport
        {
            get
            {
                if (_CommandExport == null)
                {
                    _CommandExport = new DelegateCommand(this.ClickExport);
                }
                return this._CommandExport;
            }
        }

        /// <summary>
        /// コピー
        /// </summary>
        public ICommand CommandCopy
        {
            get
            {
                if (_CommandCopy == null)
                {
                    _CommandCopy = new DelegateCommand(this.ClickCopy);
                }
                return this._CommandCopy;
            }
        }

        /// <summary>
        /// 貼り付け
        /// </summary>
        public ICommand CommandPaste
        {
            get
            {
                if (_CommandPaste == null)
                {
                    _CommandPaste = new DelegateCommand(this.ClickPaste);
                }
                return this._CommandPaste;
            }
        }

        /// <summary>
        /// ＯＫボタン
        /// </summary>
        public ICommand CommandOK
        {
            get
            {
                if (_CommandOK == null)
                {
                    _CommandOK = new DelegateCommand(this.ClickOKBtn);
                }
                return this._CommandOK;
            }
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        public ICommand CommandCancel
        {
            get
            {
                if (_CommandCancel == null)
                {
                    _CommandCancel = new DelegateCommand(this.ClickCancelBtn);
                }
                return this._CommandCancel;
            }
        }

        /// <summary>リソースファイル(Resource)</summary>
        private readonly string _resxName = "NorroBex.Modules.Trace.Properties.Resources";

        /// <summary>サイズ可変倍率</summary>
        private double m_dSizeChange = 1.0;

        /// <summary>
        /// 画面タイトル
        /// </summary>
        private string _Title = string.Empty;

        /// <summary>
        /// 自動設定ComboBoxに表示する情報
        /// </summary>
        private List<AutoSettingComboItem> _AutoSettingComboInfo = new List<AutoSettingComboItem>();

        /// <summary>
        /// トリガ条件ComboBoxに表示する情報
        /// </summary>
        private List<ItemComboBase> _TriggerCondiComboInfo = new List<ItemComboBase>();

        /// <summary>
        /// トリガ：ターゲットComboの情報
        /// </summary>
        private List<ItemTraceSetInfoE> _TriggerTargetComboInfo = new List<ItemTraceSetInfoE>();

        /// <summary>
        /// 測定対象軸NO
        /// </summary>
        private string _DispMeasureAxes = string.Empty;

        /// <summary>
        /// 測定対象軸NO対象軸リスト
        /// </summary>
        private List<ItemComboBase> _TargetAxisListInfo = new List<ItemComboBase>();

        /// <summary>
        /// トリガ条件_トリガA：Comboの情報
        /// </summary>
        private List<TriTypeComboItem> _TriggerTypeAComboInfo = new List<TriTypeComboItem>();

        /// <summary>
        /// トリガ条件_トリガB：Comboの情報
        /// </summary>
        private List<TriTypeComboItem> _TriggerTypeBComboInfo = new List<TriTypeComboItem>();

        /// <summary>
        /// アナログモニタComboBoxに表示する情報
        /// </summary>
        private List<List<ItemTraceSetInfoE>> _AnalogComboInfo = new List<List<ItemTraceSetInfoE>>();

        /// <summary>
        /// IOモニタComboBoxに表示する情報
        /// </summary>
        private List<List<ItemTraceSetInfoE>> _IOComboInfo = new List<List<ItemTraceSetInfoE>>();

        /// <summary>
        /// サンプリング時間
        /// </summary>
        private int _SamplingTimeVal = 125;

        /// <summary>
        /// サンプリング時間-Min
        /// </summary>
        private int _SamplingTimeValMin = 125;

        /// <summary>
        /// サンプリング時間-Max
        /// </summary>
        private int _SamplingTimeValMax = 8191875;

        /// <summary>
        /// サンプリング時間-Inc
        /// </summary>
        private int _SamplingTimeValInc = 125;

        /// <summary>
        /// サンプリング時間設定：ComboBoxに表示する情報
        /// </summary>
        private List<ItemComboBase> _SamplingComboInfo = new List<ItemComboBase>();

        /// <summary>
        /// サンプリング時間
        /// </summary>
        private string _SamplingTime = string.Empty;

        /// <summary>
        /// オプションコンボボックス作成用リスト
        /// </summary>
        private List<ItemComboBase> _OptionComboInfo = new List<ItemComboBase>();

        /// <summary>
        /// サーボ情報一覧
        /// </summary>
        private List<ItemSettingServoInfo> _SettingServoList = new List<ItemSettingServoInfo>();
        #region コンストラクタ

        /// <summary>
        /// Requires a container that resolves IFunctionServo, IResourceService and
        /// IMessageBoxService. servoInfo and listData are paired by index, so listData must be at
        /// least as long as servoInfo, and servoInfo must not be empty because its first entry is
        /// the fallback selection. A negative iSelectServoCompID selects the first servo; otherwise
        /// the servo with that component ID is chosen, or the first one if none matches.
        /// </summary>
        public TraceSettingViewModel(IUnityContainer container, List<ItemServoInfo> servoInfo, List<MaTraceFileData> listData, int iSelectServoCompID)
        {
            // 変数初期化
            this._unityContainer = container;
            this._functionServo = container.Resolve<IFunctionServo>();
            this._resourceService = container.Resolve<IResourceService>();
            this._messageBoxService = container.Resolve<IMessageBoxService>();
            m_STCFile = new StcFileAccessModel();
            m_OK = false;

            // 画面タイトルを設定する
            Title = _resourceService.GetResourceString(_resxName, "WINDOW_TITLE_SETTING");

            VisibilitySave = Visibility.Visible;

            // Five trigger-type image file names, kept in this fixed order.
            m_TriggerTypeImageFileNm = new List<string>()
            { "TriggerType_Up.png"
            , "TriggerType_Down.png"
            , "TriggerType_UpDown.png"
            , "TriggerType_LvOver.png"
            , "TriggerType_LvUnder.png"
            };

            // アナログモニタ、IOモニタ用のブラシ
            SelectBrushes = new List<SolidColorBrush>(TraceCommon.SELECT_COLORS);

            // Every servo entry is built before one is selected, because the SelectServo setter
            // looks up the previous selection by its index in this list.
            SettingServoList = CreateSettingServoList(servoInfo, listData);
            if (iSelectServoCompID < 0)
            {
                // Assigning SelectServo runs the whole setter, loading this servo's data and
                // queuing the listener's reattachment on the main window's dispatcher.
                // Application.Current.MainWindow must therefore exist when this view model is
                // built.
                SelectServo = SettingServoList[0];
            }
            else
            {
                var targetServo = SettingServoList.FirstOrDefault(x => x.ServoCompID == iSelectServoCompID);
                if (targetServo == null)
                {
                    // 選択サーボと同じコンポーネントが存在しなければ、初期値設定とする
                    SelectServo = SettingServoList[0];
                }
                else
                {
                    SelectServo = targetServo;
                }
            }
        }

        #endregion コンストラクタ

        /// <summary>
        /// プロパティ変更時、入力値を退避して編集中にする
        /// </summary>
        private void TraceSettingViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications are ignored while no servo is selected or while an edited servo is
            // being loaded.
            if (SelectServo == null || m_ChangeServo)
            {
                return;
            }

            // Selection properties count only when they are non-null, so a combo that briefly
            // drops its selection while its item list is replaced is not recorded. The other
            // listed values count on any change. Properties outside this list, such as IsTriggerB
            // or the combo lists themselves, never mark the servo as edited.
            if (e.PropertyName.Equals("DispMeasureAxes")
                || e.PropertyName.Equals("IsCheckedAdvanced")
                || e.PropertyName.Equals("SamplingTimeVal")
                || (e.PropertyName.Equals("SelectComboSampling") && SelectComboSampling != null)
                || e.PropertyName.Equals("PriTriggerVal")
                || (e.PropertyName.Equals("Analog1Item") && Analog1Item != null)
                || e.PropertyName.Equals("Analog1Color")
                || (e.PropertyName.Equals("Analog2Item") && Analog2Item != null)
                || e.PropertyName.Equals("Analog2Color")
                || (e.PropertyName.Equals("Analog3Item") && Analog3Item != null)
                || e.PropertyName.Equals("Analog3Color")
                || (e.PropertyName.Equals("Analog4Item") && Analog4Item != null)
                || e.PropertyName.Equals("Analog4Color")
                || (e.PropertyName.Equals("IO1Item") && IO1Item != null)
                || e.PropertyName.Equals("IO1Color")
                || (e.PropertyName.Equals("IO2Item") && IO2Item != null)
                || e.PropertyName.Equals("IO2Color")
                || (e.PropertyName.Equals("IO3Item") && IO3Item != null)
                || e.PropertyName.Equals("IO3Color")
                || (e.PropertyName.Equals("IO4Item") && IO4Item != null)
                || e.PropertyName.Equals("IO4Color")
                || (e.PropertyName.Equals("SelectComboTriggerCondi") && SelectComboTriggerCondi != null)
                || (e.PropertyName.Equals("TriggerTargetAItem") && TriggerTargetAItem != null)
                || (e.PropertyName.Equals("SelectComboTargetAxisA") && SelectComboTargetAxisA != null)
                || e.PropertyName.Equals("TriALvVal")
                || (e.PropertyName.Equals("SelectComboTriggerTypeA") && SelectComboTriggerTypeA != null)
                || (e.PropertyName.Equals("TriggerTargetBItem") && TriggerTargetBItem != null)
                || (e.PropertyName.Equals("SelectComboTargetAxisB") && SelectComboTargetAxisB != null)
                || e.PropertyName.Equals("TriBLvVal")
                || (e.PropertyName.Equals("SelectComboTriggerTypeB") && SelectComboTriggerTypeB != null)
                || e.PropertyName.Equals("IsOptionChecked"))
            {
                // 設定値退避（キー不一致時用）
                SetTmpInputData(e.PropertyName, false);

                // 編集中
                SelectServo.IsEdit = true;
            }
        }

        /// <summary>
        /// 表示データ
        /// </summary>
        private void SetDispData()
        {
            // アクセスレベルを取得する
            m_AccessLevel = m_ServoInfo.AccessLevel;

            // 各コンボのデータをセット
            this.InitCombo(m_ListData);

            // 拡張グラフ
            if (m_ListData.DataLength == 1)
            {
                // DataLength 1 means normal mode and any other value means advanced. m_dSizeChange
                // is also set here because the IsCheckedAdvanced setter returns early, leaving the
                // factor as it was, when the value is unchanged. The setter's analog filtering
                // uses m_AccessLevel, which is why that value is set first.
                IsCheckedAdvanced = false;
                m_dSizeChange = 1;
            }
            else
            {
                IsCheckedAdvanced = true;
                m_dSizeChange = 0.5;
            }

            // サンプリング
            this.GetSamplingSize();
            // The sampling size is read before the sampling counts are built, and the totals are
            // calculated only after the auto-setting selection is made.
            this.CreateSamplingCount(true, false);

            // 自動設定ComboBox初期値
            if (AutoSettingComboInfo.Count > 0)
            {
                // The first auto-setting entry is selected only when the list has entries;
                // otherwise the previous selection stays.
                SelectComboAutoSetting = AutoSettingComboInfo[0];
            }

            // サンプリング集計
            this.CalcSampling();

            // 測定対象コンボ
            this.InitMeasureAxes(m_ListData);

            // 対象軸　--コンボで初期値とトリガをセット
            this.InitSelectTargetAxis(m_ListData);

            // トリガ条件のコンボを作る
            this.InitSelectTriggerCondi(m_ListData);

            // アナログモニタ
            this.InitSelectAnalog(m_ListData, false);

            // IOモニタ
            this.InitSelectIO(m_ListData);

            // The trigger target list is rebuilt after the analog and IO monitors are set up, and
            // before InitSelectTriggerTarget picks the target items.
            ReCreateTriggerTargetInfo(false);

            // トリガターゲット
            this.InitSelectTriggerTarget(m_ListData);

            // Point トリガポイント
            this.InitSetPriTriggerVal(m_ListData);

            // Level トリガレベル
            this.InitSetTriggerLvVal(m_ListData);

            // トリガタイプ
            this.InitSelectTriggerType(m_ListData);

            // オプション
            this.InitSelectOption(m_ListData);
        }

        /// <summary>
        /// 編集対象存在チェック
        /// </summary>
        /// <returns>判定結果</returns>
        private bool CheckExistEdit()
        {
            // True when any servo, not only the selected one, has unsaved edits; false for an
            // empty list.
            return SettingServoList.Exists(x => x.IsEdit);
        }

        /// <summary>
        /// 設定サーボ情報リスト作成
        /// </summary>
        /// <returns>設定サーボ情報リスト</returns>
        private List<ItemSettingServoInfo> CreateSettingServoList(List<ItemServoInfo> servoInfo, List<MaTraceFileData> listData)
        {
            List<ItemSettingServoInfo> result = new List<ItemSettingServoInfo>();
            // Entries are paired by position, servoInfo[i] with listData[i], so a shorter listData
            // throws.
            for (int i = 0; i < servoInfo.Count(); i++)
            {
                ItemSettingServoInfo settingServo = new ItemSettingServoInfo();
                ItemServoInfo f = servoInfo[i];
                MaTraceFileData listInfo = listData[i];

                settingServo.ServoCompID = f.ServoComponentID;
                settingServo.ServoNm = f.ServoNm;
                // A servo whose IsWithSetting is false starts out flagged as edited; one with
                // settings starts out unedited.
                if(!f.IsWithSetting)
                {
                    settingServo.IsEdit = true;
                }
                else
                {
                    settingServo.IsEdit = false;
                }
                settingServo.ServoInfo = f;
                settingServo.BaseFileData = listInfo;
                // CreateDispData runs only after ServoInfo and BaseFileData are assigned.
                settingServo.CreateDispData();
                result.Add(settingServo);
            }

            return result;
        }

        /// <summary>
        /// トリガレベルコントロールの設定
        /// </summary>
        /// <param name="window">親ウィンドウ</param>
        /// <param name="triALv">トリガレベル_A</param>
        /// <param name="triBLv">トリガレベル_B</param>
        public void SetTriLvCtrl(Window window, C1NumericBox triALv, C1NumericBox triBLv)
        {
            // Stores the window and both trigger-level boxes for later use, then sets whether
            // paste is enabled.
            m_Window = window;
            m_TriALv = triALv;
            m_TriBLv = triBLv;

            // クリップボードにトレース設定があるか確認する
            bool isEnabledPaste = false;
            // The WPF clipboard has to be read on the UI thread, so this method runs from the
            // view.
            IDataObject data = Clipboard.GetDataObject();
            if (data != null && data.GetDataPresent(typeof(ItemCopyTraceSetting)))
            {
                // Paste is enabled only when data of type ItemCopyTraceSetting is present and can
                // be read back as that type; any other clipboard content leaves it disabled.
                if (data.GetData(typeof(ItemCopyTraceSetting)) is ItemCopyTraceSetting copyTraceSetting)
                {
                    isEnabledPaste = true;
                }
            }

            // コピー貼り付け実行可否
            IsEnabledPaste = isEnabledPaste;
        }

        /// <summary>
        /// Only marks the routed event as not handled, so it keeps travelling to other handlers.
        /// </summary>
        private void M_TriALv_LostFocus(object sender, RoutedEventArgs e)
        {
            // コンテキストメニューのPreviewMouseDownで呼び出したFocus()の影響を無視したいため代替え処理
            e.Handled = false;
            return;
        }
    }
}
