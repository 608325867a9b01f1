/*
 * Holds the bindable state behind a trace settings window: the trigger condition, trigger targets
 * A and B with their levels and trigger types, four analog and four IO channel selections with
 * colours, and the sampling time. Setters cascade into one another. Choosing a trigger condition
 * enables or resets target B, and choosing a target reconfigures its level range and the trigger
 * types it allows. Changing a channel calls ReCreateTriggerTargetInfo, and the sampling inputs
 * call CalcSampling. Most setters return early on an unchanged value, so these side effects run
 * only on a real change, and corrections to levels and sampling time go through a Dispatcher so
 * they apply after the current binding update.
 */
using C1.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Interface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NorroBex.Modules.Trace.ViewModels
{
    public partial class TraceSettingViewModel : BindableBase, IDisposable
    {
        private const int POINTS_BASE = 1024;

        #region フィールド
        private readonly IUnityContainer _unityContainer;
        private readonly IFunctionServo _functionServo;
        /// <summary>
        /// The resource and message box services supply the localized text and show the message
        /// raised when an entered sampling time is not a multiple of the cycle.
        /// </summary>
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;

        private IStcFileAccessModel m_STCFile;
        public bool m_OK = false;
        private ushort m_AccessLevel;
        private List<List<ItemTraceSetInfoE>> m_AnalogComboBaseInfo, m_IOComboBaseInfo;
        private List<string> m_TriggerTypeImageFileNm;
        /// <summary>
        /// In SamplingTimeVal, m_nCycle is the step the sampling time must be a multiple of, and
        /// m_nMin and m_nMax bound the multiplier. Accepted values therefore run from
        /// m_nMin*m_nCycle to m_nMax*m_nCycle.
        /// </summary>
        private ushort m_nSize, m_nCycle, m_nMin, m_nMax;
        private ItemServoInfo m_ServoInfo;
        private MaTraceFileData m_ListData;
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private List<ushort> m_MeasureAxisNo = new List<ushort>();
        /// <summary>
        /// Full trigger type list: analog targets are offered all of it, while IO targets are
        /// offered only the entries with Val 3 or below.
        /// </summary>
        private List<TriTypeComboItem> m_AllTriggerTypeInfo;
        /// <summary>
        /// Its Dispatcher schedules the deferred sampling time correction, so it must be assigned
        /// before an in-range non-multiple can be entered.
        /// </summary>
        private Window m_Window;

        /// <summary>
        /// These numeric boxes are given focus again after a level check error, so they must be
        /// assigned before a level can change while a target is selected.
        /// </summary>
        private C1NumericBox m_TriALv;
        private C1NumericBox m_TriBLv;
        private bool m_ChangeServo = false;
        private bool m_BtnClose = false;
        private bool disposedValue;
        #endregion

        #region プロパティ
        private bool _CloseWindow;
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            set { SetProperty(ref _CloseWindow, value); }
        }

        private Visibility _VisibilitySave;
        public Visibility VisibilitySave
        {
            get { return _VisibilitySave; }
            set { SetProperty(ref _VisibilitySave, value); }
        }

        public List<AutoSettingComboItem> AutoSettingComboInfo
        {
            get { return _AutoSettingComboInfo; }
            set { SetProperty(ref _AutoSettingComboInfo, value); }
        }

        private AutoSettingComboItem _SelectComboAutoSetting;
        public AutoSettingComboItem SelectComboAutoSetting
        {
            get { return _SelectComboAutoSetting; }
            set { SetProperty(ref _SelectComboAutoSetting, value); }
        }

        public List<ItemComboBase> TriggerCondiComboInfo
        {
            get { return _TriggerCondiComboInfo; }
            set { SetProperty(ref _TriggerCondiComboInfo, value); }
        }

        private ItemComboBase _SelectComboTriggerCondi;
        public ItemComboBase SelectComboTriggerCondi
        {
            get { return _SelectComboTriggerCondi; }
            set
            {
                // The explicit guard stops the target B reset below from rerunning when the
                // binding assigns the same item again; SetProperty by itself would only skip the
                // notification.
                if (_SelectComboTriggerCondi == value) return;
                SetProperty(ref _SelectComboTriggerCondi, value);
                // A condition whose Val is greater than 1 turns target B on, for example Val 2.
                // Null, 0 or 1 turn it off.
                if ((_SelectComboTriggerCondi != null) && (_SelectComboTriggerCondi.Val > 1))
                {
                    IsTriggerB = true;
                }
                else
                {
                    IsTriggerB = false;
                    // The reset goes through the TriggerTargetBItem setter, which clears or
                    // reconfigures B's level and type list. If the target list is null or empty, B
                    // keeps its current target.
                    if ((TriggerTargetComboInfo != null) && (TriggerTargetComboInfo.Count > 0)) TriggerTargetBItem = TriggerTargetComboInfo[0];
                }
            }
        }
        public List<ItemTraceSetInfoE> TriggerTargetComboInfo
        {
            get { return _TriggerTargetComboInfo; }
            set { SetProperty(ref _TriggerTargetComboInfo, value); }
        }

        private ItemTraceSetInfoE _TriggerTargetAItem;
        public ItemTraceSetInfoE TriggerTargetAItem
        {
            get { return _TriggerTargetAItem; }
            set
            {
                if (_TriggerTargetAItem == value) return;
                SetProperty(ref _TriggerTargetAItem, value);
                // A null item, or one whose Name_id equals 32767, counts as no target: the target
                // is disabled and its level range and value are zeroed.
                if (_TriggerTargetAItem == null || _TriggerTargetAItem.Name_id == 32767u)
                {
                    IsTaregetA = false;
                    IsTriLvA = false;
                    TriALvMin = 0;
                    TriALvMax = 0;
                    TriALvVal = 0;
                }
                else
                {
                    // IO targets take no level: the level input is hidden and zeroed, and the type
                    // list is narrowed.
                    if (_TriggerTargetAItem.PrmType == DataItem.TracePrmType.IO)
                    {
                        IsTaregetA = true;
                        IsTriLvA = false;
                        TriALvMin = 0;
                        TriALvMax = 0;
                        TriALvVal = 0;
                        var selectItem = SelectComboTriggerTypeA;
                        // Filtering gives a new list each time. A previous type with Val above 3
                        // is replaced by the first remaining entry; for example, Val 5 falls back
                        // to the first entry, while Val 2 is kept.
                        TriggerTypeAComboInfo = m_AllTriggerTypeInfo.Where(x => x.Val <= 3).ToList();
                        if (selectItem == null || selectItem.Val > 3)
                        {
                            selectItem = TriggerTypeAComboInfo[0];
                        }
                        SelectComboTriggerTypeA = selectItem;
                    }
                    else
                    {
                        IsTaregetA = true;
                        IsTriLvA = true;
                        TriALvMin = _TriggerTargetAItem.MinLevel;
                        TriALvMax = _TriggerTargetAItem.MaxLevel;
                        // Clamping goes min first, then max. For example, range -50..50 with a
                        // current level of 80 gives 50. Each clamp goes through the TriALvVal
                        // setter, so the level check runs on the new value.
                        if (TriALvVal < TriALvMin) TriALvVal = TriALvMin;
                        if (TriALvVal > TriALvMax) TriALvVal = TriALvMax;
                        // The previous selection is saved before the list is swapped and assigned
                        // back. Because of the equality guard, this only has an effect if the
                        // binding changed the selection while the list was replaced.
                        var selectItem = SelectComboTriggerTypeA;
                        TriggerTypeAComboInfo = m_AllTriggerTypeInfo;
                        SelectComboTriggerTypeA = selectItem;
                    }
                }
                // Runs after every real change of target A, including a reset to no target.
                ChangeEnabledPriTrigger(); 
            }
        }

        private ItemTraceSetInfoE _TriggerTargetBItem;
        public ItemTraceSetInfoE TriggerTargetBItem
        {
            get { return _TriggerTargetBItem; }
            set
            {
                if (_TriggerTargetBItem == value) return;
                SetProperty(ref _TriggerTargetBItem, value);
                // Mirrors target A: a null item or Name_id 32767 disables target B and zeroes its
                // level.
                if (_TriggerTargetBItem == null || _TriggerTargetBItem.Name_id == 32767u)
                {
                    IsTaregetB = false;
                    IsTriLvB = false;
                    TriBLvMin = 0;
                    TriBLvMax = 0;
                    TriBLvVal = 0;
                }
                else
                {
                    if (_TriggerTargetBItem.PrmType == DataItem.TracePrmType.IO)
                    {
                        IsTaregetB = true;
                        IsTriLvB = false;
                        TriBLvMin = 0;
                        TriBLvMax = 0;
                        TriBLvVal = 0;
                        var selectItem = SelectComboTriggerTypeB;
                        // Same narrowing as target A: only types with Val 3 or below, falling back
                        // to the first entry.
                        TriggerTypeBComboInfo = m_AllTriggerTypeInfo.Where(x => x.Val <= 3).ToList();
                        if (selectItem == null || selectItem.Val > 3)
                        {
                            selectItem = TriggerTypeBComboInfo[0];
                        }
                        SelectComboTriggerTypeB = selectItem;
                    }
                    else
                    {
                        IsTaregetB = true;
                        IsTriLvB = true;
                        TriBLvMin = _TriggerTargetBItem.MinLevel;
                        TriBLvMax = _TriggerTargetBItem.MaxLevel;
                        // Same min-then-max clamp as target A; each clamp runs the B level check
                        // through the TriBLvVal setter.
                        if (TriBLvVal < TriBLvMin) TriBLvVal = TriBLvMin;
                        if (TriBLvVal > TriBLvMax) TriBLvVal = TriBLvMax;
                        var selectItem = SelectComboTriggerTypeB;
                        TriggerTypeBComboInfo = m_AllTriggerTypeInfo;
                        SelectComboTriggerTypeB = selectItem;
                    }
                }
                // Runs after every real change of target B.
                ChangeEnabledPriTrigger(); 
            }
        }

        public string DispMeasureAxes
        {
            get { return _DispMeasureAxes; }
            set
            {
                // Returns before SetProperty on an equal string, so no notification is raised for
                // it.
                if (_DispMeasureAxes == value) return;
                SetProperty(ref _DispMeasureAxes, value);
            }
        }


        public List<ItemComboBase> TargetAxisListInfo
        {
            get { return _TargetAxisListInfo; }
            set { SetProperty(ref _TargetAxisListInfo, value); }
        }
        
        private ItemComboBase _SelectComboTargetAxisA;
        public ItemComboBase SelectComboTargetAxisA
        {
            get { return _SelectComboTargetAxisA; }
            set
            {
                if (_SelectComboTargetAxisA == value) return;
                SetProperty(ref _SelectComboTargetAxisA, value);
            }
        }
        
        private ItemComboBase _SelectComboTargetAxisB;
        public ItemComboBase SelectComboTargetAxisB
        {
            get { return _SelectComboTargetAxisB; }
            set
            {
                if (_SelectComboTargetAxisB == value) return;
                SetProperty(ref _SelectComboTargetAxisB, value);
            }
        }

        private int _TriALvMin;
        public int TriALvMin
        {
            get { return _TriALvMin; }
            set { SetProperty(ref _TriALvMin, value); }
        }
        
        private int _TriALvMax;
        public int TriALvMax
        {
            get { return _TriALvMax; }
            set { SetProperty(ref _TriALvMax, value); }
        }
        
        private int _TriALvVal;
        public int TriALvVal
        {
            get { return _TriALvVal; }
            set
            {
                if (_TriALvVal == value) return;
                // The value is stored before the check below runs. The check is skipped while
                // TriggerTargetAItem is null, so resets from a null target never move focus. The
                // deferred Focus runs after the current binding update ends.
                SetProperty(ref _TriALvVal, value);

                // レベル入力チェック
                if ((TriggerTargetAItem != null) && CheckErrorTriLv("0"))
                {
                    // エラー時には再度トリガレベルにフォーカス
                    m_TriALv.Dispatcher.BeginInvoke(new Action(() => { m_TriALv.Focus(); }));
                }
            }
        }

        private int _TriBLvMin;
        public int TriBLvMin
        {
            get { return _TriBLvMin; }
            set { SetProperty(ref _TriBLvMin, value); }
        }
        
        private int _TriBLvMax;
        public int TriBLvMax
        {
            get { return _TriBLvMax; }
            set { SetProperty(ref _TriBLvMax, value); }
        }
        
        private int _TriBLvVal;
        public int TriBLvVal
        {
            get { return _TriBLvVal; }
            set
            {
                if (_TriBLvVal == value) return;
                // Same order for target B: store, then check with "1", then refocus the B box on
                // error.
                SetProperty(ref _TriBLvVal, value);

                // レベル入力チェック
                if ((TriggerTargetBItem != null) && CheckErrorTriLv("1"))
                {
                    // エラー時には再度トリガレベルにフォーカス
                    m_TriBLv.Dispatcher.BeginInvoke(new Action(() => { m_TriBLv.Focus(); }));
                }
            }
        }

        private bool _IsTriLvA;
        public bool IsTriLvA
        {
            get { return _IsTriLvA; }
            set { SetProperty(ref _IsTriLvA, value); }
        }
        
        private bool _IsTriLvB;
        public bool IsTriLvB
        {
            get { return _IsTriLvB; }
            set { SetProperty(ref _IsTriLvB, value); }
        }
        
        public List<TriTypeComboItem> TriggerTypeAComboInfo
        {
            get { return _TriggerTypeAComboInfo; }
            set { SetProperty(ref _TriggerTypeAComboInfo, value); }
        }
        
        private TriTypeComboItem _SelectComboTriggerTypeA;
        public TriTypeComboItem SelectComboTriggerTypeA
        {
            get { return _SelectComboTriggerTypeA; }
            set
            {
                // A guarded setter with no side effects; the target setters restore the selection
                // through it after replacing the type list.
                if (_SelectComboTriggerTypeA == value) return;
                SetProperty(ref _SelectComboTriggerTypeA, value);
            }
        }
        
        public List<TriTypeComboItem> TriggerTypeBComboInfo
        {
            get { return _TriggerTypeBComboInfo; }
            set { SetProperty(ref _TriggerTypeBComboInfo, value); }
        }
        private TriTypeComboItem _SelectComboTriggerTypeB;
        public TriTypeComboItem SelectComboTriggerTypeB
        {
            get { return _SelectComboTriggerTypeB; }
            set
            {
                if (_SelectComboTriggerTypeB == value) return;
                SetProperty(ref _SelectComboTriggerTypeB, value);
            }
        }

        public List<List<ItemTraceSetInfoE>> AnalogComboInfo
        {
            get { return _AnalogComboInfo; }
            set { SetProperty(ref _AnalogComboInfo, value); }
        }

        private ItemTraceSetInfoE _Analog1Item;
        public ItemTraceSetInfoE Analog1Item
        {
            get { return _Analog1Item; }
            set
            {
                if (_Analog1Item == value) return;
                SetProperty(ref _Analog1Item, value);
                // A null channel is stored but skips ReCreateTriggerTargetInfo. Every non-null
                // change calls it with true.
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }

        private ItemTraceSetInfoE _Analog2Item;
        public ItemTraceSetInfoE Analog2Item
        {
            get { return _Analog2Item; }
            set
            {
                if (_Analog2Item == value) return;
                SetProperty(ref _Analog2Item, value);
                // Same rule as Analog1Item: only a non-null change calls
                // ReCreateTriggerTargetInfo(true).
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }

        private ItemTraceSetInfoE _Analog3Item;
        public ItemTraceSetInfoE Analog3Item
        {
            get { return _Analog3Item; }
            set
            {
                if (_Analog3Item == value) return;
                SetProperty(ref _Analog3Item, value);
                // Same rule as Analog1Item.
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }

        private ItemTraceSetInfoE _Analog4Item;
        public ItemTraceSetInfoE Analog4Item
        {
            get { return _Analog4Item; }
            set
            {
                if (_Analog4Item == value) return;
                SetProperty(ref _Analog4Item, value);
                // Same rule as Analog1Item.
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }
        
        private SolidColorBrush _Analog1Color;
        public SolidColorBrush Analog1Color
        {
            get { return _Analog1Color; }
            set
            {
                if (_Analog1Color == value) return;
                SetProperty(ref _Analog1Color, value);
            }
        }
        
        private SolidColorBrush _Analog2Color;
        public SolidColorBrush Analog2Color
        {
            get { return _Analog2Color; }
            set
            {
                if (_Analog2Color == value) return;
                SetProperty(ref _Analog2Color, value);
            }
        }
        
        private SolidColorBrush _Analog3Color;
        public SolidColorBrush Analog3Color
        {
            get { return _Analog3Color; }
            set
            {
                if (_Analog3Color == value) return;
                SetProperty(ref _Analog3Color, value);
            }
        }
        
        private SolidColorBrush _Analog4Color;
        public SolidColorBrush Analog4Color
        {
            get { return _Analog4Color; }
            set
            {
                if (_Analog4Color == value) return;
                SetProperty(ref _Analog4Color, value);
            }
        }

        public List<List<ItemTraceSetInfoE>> IOComboInfo
        {
            get { return _IOComboInfo; }
            set { SetProperty(ref _IOComboInfo, value); }
        }
        
        private ItemTraceSetInfoE _IO1Item;
        public ItemTraceSetInfoE IO1Item
        {
            get { return _IO1Item; }
            set
            {
                if (_IO1Item == value) return;
                SetProperty(ref _IO1Item, value);
                // IO channels follow the analog rule: a non-null change calls
                // ReCreateTriggerTargetInfo(true), and null is only stored.
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }
        
        private ItemTraceSetInfoE _IO2Item;
        public ItemTraceSetInfoE IO2Item
        {
            get { return _IO2Item; }
            set
            {
                if (_IO2Item == value) return;
                SetProperty(ref _IO2Item, value);
                // Same rule as IO1Item.
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }
        
        private ItemTraceSetInfoE _IO3Item;
        public ItemTraceSetInfoE IO3Item
        {
            get { return _IO3Item; }
            set
            {
                if (_IO3Item == value) return;
                SetProperty(ref _IO3Item, value);
                // Same rule as IO1Item.
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }
        
        private ItemTraceSetInfoE _IO4Item;
        public ItemTraceSetInfoE IO4Item
        {
            get { return _IO4Item; }
            set
            {
                if (_IO4Item == value) return;
                SetProperty(ref _IO4Item, value);
                // Same rule as IO1Item.
                if (value == null) return;
                ReCreateTriggerTargetInfo(true);
            }
        }
        
        private SolidColorBrush _IO1Color;
        public SolidColorBrush IO1Color
        {
            get { return _IO1Color; }
            set
            {
                if (_IO1Color == value) return;
                SetProperty(ref _IO1Color, value);
            }
        }
        
        private SolidColorBrush _IO2Color;
        public SolidColorBrush IO2Color
        {
            get { return _IO2Color; }
            set
            {
                if (_IO2Color == value) return;
                SetProperty(ref _IO2Color, value);
            }
        }
        
        private SolidColorBrush _IO3Color;
        public SolidColorBrush IO3Color
        {
            get { return _IO3Color; }
            set
            {
                if (_IO3Color == value) return;
                SetProperty(ref _IO3Color, value);
            }
        }
        
        private SolidColorBrush _IO4Color;
        public SolidColorBrush IO4Color
        {
            get { return _IO4Color; }
            set
            {
                if (_IO4Color == value) return;
                SetProperty(ref _IO4Color, value);
            }
        }

        public int SamplingTimeVal
        {
            get { return _SamplingTimeVal; }
            set
            {
                // A negative value is dropped silently: the old value stays and no notification is
                // raised.
                if (value < 0)
                {
                    return;
                }
                if (_SamplingTimeVal == value) return;
                SetProperty(ref _SamplingTimeVal, value);

                // Example with m_nCycle 125, m_nMin 1, m_nMax 8. Entering 300 gives input 2 and
                // num 250; that is in range, so a message runs and 250 is applied later. Entering
                // 60 gives input 0, below the minimum, so the value becomes 125. Entering 1200
                // gives input 9, above the maximum, so it becomes 1000. Entering 1100 gives input
                // 8, which is in range, so it is reported and snapped to 1000.
                if (value % m_nCycle != 0)
                {
                    var input = (value / m_nCycle);
                    var num = input * m_nCycle;
                    if (input < m_nMin)
                    {
                        // The recursive set re-enters this setter with an exact multiple, so it
                        // skips this block and runs CalcSampling inside. The outer call then runs
                        // CalcSampling again.
                        SamplingTimeVal = m_nMin * m_nCycle;
                    }
                    else if (input > m_nMax)
                    {
                        SamplingTimeVal = m_nMax * m_nCycle;
                    }
                    else
                    {
                        // The message is filled with the cycle and the rounded-down multiple that
                        // will replace the entry.
                        var msg = string.Format(_resourceService.GetResourceString(_resxName, "MSG_NOMULTIPLE_SAMPLINGVAL"), m_nCycle, num);
                        _messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                        // Deferred at Render priority so the correction lands after the current
                        // edit finishes. Until then the non-multiple stays stored, and
                        // CalcSampling below runs with it.
                        m_Window.Dispatcher.BeginInvoke(new Action(() => { SamplingTimeVal = num; }), System.Windows.Threading.DispatcherPriority.Render);
                    }
                }
                // Runs for every accepted change, whether or not it was a multiple.
                CalcSampling();
            }
        }

        public int SamplingTimeValMin
        {
            get { return _SamplingTimeValMin; }
            set { SetProperty(ref _SamplingTimeValMin, value); }
        }
        
        public int SamplingTimeValMax
        {
            get { return _SamplingTimeValMax; }
            set { SetProperty(ref _SamplingTimeValMax, value); }
        }
        
        public int SamplingTimeValInc
        {
            get { return _SamplingTimeValInc; }
            set
            {
                if (_SamplingTimeValInc == value) return;
                SetProperty(ref _SamplingTimeValInc, value);
            }
        }
        
        public List<ItemComboBase> SamplingComboInfo
        {
            get { return _SamplingComboInfo; }
            set { SetProperty(ref _SamplingComboInfo, value); }
        }
                
        private ItemComboBase _SelectComboSampling;
        public ItemComboBase SelectComboSampling
        {
            get { return _SelectComboSampling; }
            set
            {
                if (_SelectComboSampling == value) return;
                SetProperty(ref _SelectComboSampling, value);
                // Like SamplingTimeVal, every real change of the sampling selection calls
                // CalcSampling.
                CalcSampling();
            }
        }

        public string SamplingTime
        {
            get { return _SamplingTime; }
            set { SetProperty(ref _SamplingTime, value); }
        }

        private Visibility _VisibilityMaxSelect;
        public Visibility VisibilityMaxSelect
        {
            get { return _VisibilityMaxSelect; }
            set { SetProperty(ref _VisibilityMaxSelect, value); }
        }

        private List<SolidColorBrush> _SelectBrushes;
        /// <summary>
        /// Expression-bodied list of brushes, with change notification through SetProperty.
        /// </summary>
        public List<SolidColorBrush> SelectBrushes { get => _SelectBrushes; set => SetProperty(ref _SelectBrushes, value); }

        private bool _IsCheckedAdvanced;
        /// <summary>
        /// Backing fields for the window's commands. The auto setting command receives the chosen
        /// AutoSettingComboItem as its parameter.
        /// </summary>
        private DelegateCommand<AutoSettingComboItem> _CommandAutoSetting;
        private DelegateCommand _CommandMeasureAxisSelect;
        private DelegateCommand _CommandImport;
        private DelegateCommand _CommandExport;
        private DelegateCommand _CommandCopy;
        private DelegateCommand _CommandPaste;
        private DelegateCommand _CommandOK;
        private DelegateCommand _CommandCancel;

        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }

        #region 高度設定プロパティ
        /// <summary>
        /// Backing fields for the advanced settings section.
        /// </summary>
        private uint _PriTriggerVal;

        /// <summary>
        /// _IsTriggerB is driven by the trigger condition setter. _IsTaregetA and _IsTaregetB are
        /// driven by the trigger target setters, through the IsTriggerB, IsTaregetA and IsTaregetB
        /// properties they assign.
        /// </summary>
        private bool _IsTriggerB, _IsPriTrigger, _IsTaregetA, _IsTaregetB;

        private bool _IsOptionChecked;
        private ItemComboBase _SelectComboOption;

        private ItemSettingServoInfo _SelectServo;

        private bool _IsEnabledPaste;

        private Visibility _VisibilityMeasureAxisSelect;
        #endregion

        #endregion
    }
}
