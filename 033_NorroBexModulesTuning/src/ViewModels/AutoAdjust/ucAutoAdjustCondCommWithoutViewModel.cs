/*
 * Backs an auto-adjust condition screen for one servo axis and drives a data model through each
 * stage of setup. SetInit picks one of three setups from the menu ID (21, 22 or 23). It starts the
 * matching session on the data model, sets the screen's enable and check flags, and loads the
 * combo lists and the last condition; ID 23 also loads the program-jog operation pattern. Later,
 * GetParamValueInfo reads the tuning parameter set in one batch and builds the tables of initial
 * values that exclude inertia. SetInertiaValue writes the edited inertia value back. The ItemCom
 * given to the constructor carries the session flags, condition, move info and parameter lists
 * across calls and out to other holders of that instance.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;

using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.Views.AutoAdjust;
using NorroBex.Infrastructure.Interfaces;


namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    public class ucAutoAdjustCondCommWithoutViewModel : AutoAdjustBaseViewModel, IDisposable
    {
        #region "DataModel"

        /// <summary>
        /// The ItemCom passed to the constructor. Every session flag, condition, move range and
        /// parameter list this class produces is written onto it, so the values outlive this view
        /// model for anyone else holding the same instance.
        /// </summary>
        private ItemCom IC;

        /// <summary>
        /// ＮＩＢＢＬ対象の情報
        /// </summary>
        private EvlavanServoNIBBLEPRM_INFO m_NibblePrmNotch1 = null;
        /// <summary>
        /// This and the fields on either side of it are refilled, in order, at the start of
        /// GetParamValueInfo. ReadPrmValueSetInertiaValue then compares each one's prm_id against
        /// every non-inertia parameter and, on a match, merges in one hex digit by that entry's
        /// digit.
        /// </summary>
        private EvlavanServoNIBBLEPRM_INFO m_NibblePrmNotch2 = null;
        private EvlavanServoNIBBLEPRM_INFO m_NibblePrmFriction = null;


        /// <summary>
        /// Built by GetParamValueInfo with one entry per parameter, in the same order as the ID
        /// list and the batch-read values, so index i means the same parameter in all three. The
        /// same array reference is then stored on IC.
        /// </summary>
        private ItemSvPackPrm[] m_SvPacPrmList;             //サーボパラメータ
        private EvlavanServoPRMINFO m_prmInfo = null;         //216H　負荷イナーシャ化率情報

        //--------上記をのぞいてプログラムジョグ
        public ushort m_prmPrgJogNum = 0;
        /// <summary>
        /// Parallel to m_PrgJogPrmInfo, and both are sized to m_prmPrgJogNum. GetSvPrmData finds a
        /// funcID in the info array and returns the entry at the same index here, so the two arrays
        /// must stay aligned.
        /// </summary>
        public ItemSvPackPrgJogPrm[] m_SvPacPrgJogPrmList;
        public EvlavanServoPJOGPARAM[] m_PrgJogPrmInfo;
        /// <summary>
        /// Taken from the nibble_id of a program-jog parameter that has a nibble position. It is
        /// overwritten each time such an entry is read, so the last one in the list wins.
        /// GetOperationPattarnData later queries the nibble table with it.
        /// </summary>
        private int m_pn530NibbleID = 0;
        /// <summary>
        /// Set from the funcID 10 entry in SetOperationPattern. SetOperationPattarn uses it as the
        /// index into the nibble info array, so it must be set before that call.
        /// </summary>
        private int m_nNibblePos = 0;

        //-----
        private PrmData[] m_prmData = null;
        public uint m_prmNum = 0;                   // 現在指令画面で使用しているパラメータ数
        public uint[] m_PrmIdList = null;           // 現在指令画面で使用しているパラメータId配列

        // 起動時の値
        public int m_InitPrmNum = 0;              // 指令画面で初期値を使用しているパラメータ数
        /// <summary>
        /// These two arrays hold only the parameters other than inertia, compacted to m_InitPrmNum
        /// entries. The values are the initial values after the notch digit merge.
        /// </summary>
        public uint[] m_InitPrmIdList = null;     // 起動時表示したパラメータID
        public uint[] m_InitPrmValueList = null;  // 指令画面で初期値を使用しているパラメータの値

        #endregion

        private readonly IProductInfoService m_productInfoService;
        /// <summary>
        /// Resource base name used for every GetResourceString lookup in this class.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        /// <summary>
        /// Copied from the out flag of GetInertiaList during menu 22 setup. When true,
        /// SetAdvTuneCondition selects inertia item 1 instead of the mode stored in the read
        /// condition.
        /// </summary>
        private bool m_blINertiaEstimat = true;
        /// <summary>
        /// Both graph unit strings are set at the end of SetOperationPattern. X is fixed text, and
        /// Y is built from the unit of the funcID 2 program-jog entry.
        /// </summary>
        public string m_GraphXrangeUnit = string.Empty;
        public string m_GraphYrangeUnit = string.Empty;
        /// <summary>
        /// Filled from resources in the constructor. It separates the parameter label from its name
        /// and separates the value from its name in operation pattern combo items.
        /// </summary>
        private string m_strColon = string.Empty;
        /// <summary>
        /// Joins a parameter number and its nibble position in labels. For example, number N with
        /// position 2 gives N.2 followed by the colon text and the name.
        /// </summary>
        private string m_strDot = ".";
        /// <summary>
        /// Used as a three-argument format string: unit, then min, then max. For display type 3 the
        /// min and max are passed as hex text.
        /// </summary>
        private string m_strPattarnUnit = string.Empty;
        private string m_strCountCMT = string.Empty;

        /// <summary>
        /// Set by SetInit: menu 21 gives 22, menu 22 gives 23 and menu 23 gives 29. Later code
        /// branches on it. 23 selects the advanced-tune parameter list and batch target. 22 and 29
        /// copy read values into new_data and track inertia. Only 29 loads the operation pattern.
        /// </summary>
        public int m_OrderCommViewNo = 0;
        /// <summary>
        /// A parameter ID and value pair. initPrmValue fills each ID from m_SvPacPrmList and sets
        /// the value to 0.
        /// </summary>
        public class PrmData
        {
            public int PrmId = 0;
            public int PrmValue = 0;
        }

        /// <summary>
        /// CheckInputMoveRelationValue casts this to ucAutoAdjustCondCommWithout to read the move
        /// distance text box. If it is unset or another type, the check returns false and shows no
        /// message.
        /// </summary>
        public System.Windows.Controls.UserControl ParentView { get; set; }

        /// <summary>
        /// イナーシャ比リストデータ
        /// </summary>
        private List<ItemCondCommComboInfo> _InertiaSelectionItems = null;
        /// <summary>
        /// Must be assigned before InertiaSelected, because that setter discards values while the
        /// list is null.
        /// </summary>
        public List<ItemCondCommComboInfo> InertiaSelectionItems
        {
            get { return _InertiaSelectionItems; }
            set { SetProperty(ref _InertiaSelectionItems, value); }
        }

        private uint _InertiaSelected = 0;
        public uint InertiaSelected
        {
            get { return _InertiaSelected; }
            // While the list is null the value is dropped and not stored. Otherwise it is stored,
            // and the Comment of the item with that Id is copied into InertiaSelectionText. An Id
            // not in the list is stored, but the text keeps its previous value.
            set
            {
                if (_InertiaSelectionItems == null) { return; }
                SetProperty(ref _InertiaSelected, value);
                if (_InertiaSelectionItems.Exists(x => x.Id == value))
                {
                    ItemCondCommComboInfo Dat = _InertiaSelectionItems.FirstOrDefault(x => x.Id == value);
                    if (Dat != null)
                    {
                        InertiaSelectionText = Dat.Comment;
                    }
                }
            }
        }

        private string _InertiaSelectionText = null;
        public string InertiaSelectionText
        {
            get { return _InertiaSelectionText; }
            set
            {
                SetProperty(ref _InertiaSelectionText, value);
            }
        }

        /// <summary>
        /// 指令・サーボパックからの実行指定
        /// </summary>
        public string m_inertiaValue = "0";
        /// <summary>
        /// True for menus 21 and 23 and false for menu 22 in SetInit.
        /// </summary>
        private bool _IsOrderCommand = false;
        public bool IsOrderCommand
        {
            get { return _IsOrderCommand; }
            set { SetProperty(ref _IsOrderCommand, value); }
        }

        /// <summary>
        /// 調整モードリストデータ
        /// </summary>
        private List<ItemCondCommComboInfo> _ModeSelectionItems = null;
        public List<ItemCondCommComboInfo> ModeSelectionItems
        {
            get { return _ModeSelectionItems; }
            set { SetProperty(ref _ModeSelectionItems, value); }
        }

        private uint _ModeSelected = 0;
        public uint ModeSelected
        {
            get { return _ModeSelected; }
            // Same rule as InertiaSelected: ignored while ModeSelectionItems is null, and the text
            // follows only for an Id found in the list.
            set
            {
                if (_ModeSelectionItems == null) { return; }
                SetProperty(ref _ModeSelected, value);
                if (_ModeSelectionItems.Exists(x => x.Id == value))
                {
                    ItemCondCommComboInfo Dat = _ModeSelectionItems.FirstOrDefault(x => x.Id == value);
                    if (Dat != null)
                    {
                        ModeSelectionText = Dat.Comment;
                    }
                }
            }
        }

        private string _ModeSelectionText = null;
        public string ModeSelectionText
        {
            get { return _ModeSelectionText; }
            set
            {
                SetProperty(ref _ModeSelectionText, value);
            }
        }

        /// <summary>
        /// 機種想定リストデータ
        /// </summary>
        private List<ItemCondCommComboInfo> _MechanismSelectionItems = null;
        public List<ItemCondCommComboInfo> MechanismSelectionItems
        {
            get { return _MechanismSelectionItems; }
            set { SetProperty(ref _MechanismSelectionItems, value); }
        }

        private uint _MechanismSelected = 0;
        public uint MechanismSelected
        {
            get { return _MechanismSelected; }
            // Same rule as InertiaSelected, applied to MechanismSelectionItems and
            // MechanismSelectionText.
            set
            {
                if (_MechanismSelectionItems == null) { return; }
                SetProperty(ref _MechanismSelected, value);
                if (_MechanismSelectionItems.Exists(x => x.Id == value))
                {
                    ItemCondCommComboInfo Dat = _MechanismSelectionItems.FirstOrDefault(x => x.Id == value);
                    if (Dat != null)
                    {
                        MechanismSelectionText = Dat.Comment;
                    }
                }
            }
        }

        private string _MechanismSelectionText = null;
        public string MechanismSelectionText
        {
            get { return _MechanismSelectionText; }
            set
            {
                SetProperty(ref _MechanismSelectionText, value);
            }
        }

        private string _MoveDistance = "0";
        public string MoveDistance
        {
            get { return _MoveDistance; }
            // Stores the text first. The derived values are recomputed only after IC.m_MoveInfo
            // exists, which is why MoveDataSetInit sets the move info before assigning this
            // property.
            set
            {
                SetProperty(ref _MoveDistance, value);

                // Until move info is loaded, only the text changes and the length, rotation and
                // operation fields are left as they were.
                if (IC.m_MoveInfo == null) { return; }
                string strMoveLengthCalc = string.Empty;
                string strRotationCount = string.Empty;
                // The text is parsed with int.Parse, so non-integer text raises FormatException
                // out of the setter. When the data model reports failure, the three derived
                // properties keep their old values.
                if (!m_DataModel.MoveDistanceRelationCalc(int.Parse(MoveDistance), IC.m_MoveInfo.unit_multiplex, IC.m_intMotorType, ref strMoveLengthCalc, ref strRotationCount))
                {
                    return;
                }
                MoveLengthCalc = strMoveLengthCalc;
                RotationCount = strRotationCount;
                MoveDistance_Operation = MoveLengthCalc;//運転パターンは移動量固定で同じ値を設定する
            }
        }

        private decimal _MoveLengthRangeFrom = 0;
        /// <summary>
        /// Filled from the move info min and max in MoveDataSetInit. CheckInputMoveRelationValue
        /// tests MoveDistance against this range first.
        /// </summary>
        public decimal MoveLengthRangeFrom
        {
            get { return _MoveLengthRangeFrom; }
            set { SetProperty(ref _MoveLengthRangeFrom, value); }
        }
        private decimal _MoveLengthRangeTo = 0;
        public decimal MoveLengthRangeTo
        {
            get { return _MoveLengthRangeTo; }
            set { SetProperty(ref _MoveLengthRangeTo, value); }
        }

        private int _ConfigRangeFrom = 0;
        /// <summary>
        /// Mirrors the configured range limits stored on IC. These are the bounds used by the
        /// second check in CheckInputMoveRelationValue.
        /// </summary>
        public int ConfigRangeFrom
        {
            get { return _ConfigRangeFrom; }
            set { SetProperty(ref _ConfigRangeFrom, value); }
        }
        private int _ConfigRangeTo = 0;
        public int ConfigRangeTo
        {
            get { return _ConfigRangeTo; }
            set { SetProperty(ref _ConfigRangeTo, value); }
        }

        private string _MoveLengthCalc = string.Empty;
        public string MoveLengthCalc
        {
            get { return _MoveLengthCalc; }
            set { SetProperty(ref _MoveLengthCalc, value); }
        }

        private string _RotationCount = string.Empty;
        public string RotationCount
        {
            get { return _RotationCount; }
            set { SetProperty(ref _RotationCount, value); }
        }

        private string _MoveUnit = string.Empty;
        public string MoveUnit
        {
            get { return _MoveUnit; }
            set { SetProperty(ref _MoveUnit, value); }
        }
        private string _RotationUnit = string.Empty;
        public string RotationUnit
        {
            get { return _RotationUnit; }
            set { SetProperty(ref _RotationUnit, value); }
        }

        private int _UnitMultiplex = 0;
        public int UnitMultiplex
        {
            get { return _UnitMultiplex; }
            set { SetProperty(ref _UnitMultiplex, value); }
        }

        private decimal _MoveDistanceMax = 0;
        /// <summary>
        /// Fixed at plus and minus 999999999 by MoveDataSetInit.
        /// </summary>
        public decimal MoveDistanceMax
        {
            get { return _MoveDistanceMax; }
            set { SetProperty(ref _MoveDistanceMax, value); }
        }
        private decimal _MoveDistanceMin = 0;
        public decimal MoveDistanceMin
        {
            get { return _MoveDistanceMin; }
            set { SetProperty(ref _MoveDistanceMin, value); }
        }

        //-- 施策有無 ---------
        private bool _IsCheckedDesignation = false;
        public bool IsCheckedDesignation
        {
            get { return _IsCheckedDesignation; }
            set { SetProperty(ref _IsCheckedDesignation, value); }
        }
        private bool _IsCheckedAny = false;
        /// <summary>
        /// When true, CheckInputMoveRelationValue skips both range checks and returns false with no
        /// message. SetInit sets it true only for menu 23.
        /// </summary>
        public bool IsCheckedAny
        {
            get { return _IsCheckedAny; }
            set { SetProperty(ref _IsCheckedAny, value); }
        }
        //---------------------

        private bool _IsAutoAjust = false;
        public bool IsAutoAjust
        {
            get { return _IsAutoAjust; }
            set { SetProperty(ref _IsAutoAjust, value); }
        }

        private bool _IsTuningParaChecked = false;
        /// <summary>
        /// Reset to false on every SetInit run that reaches the common part.
        /// </summary>
        public bool IsTuningParaChecked
        {
            get { return _IsTuningParaChecked; }
            set { SetProperty(ref _IsTuningParaChecked, value); }
        }

        //- 調整
        private bool _IsEnableDesignation = true;
        public bool IsEnableDesignation
        {
            get { return _IsEnableDesignation; }
            set { SetProperty(ref _IsEnableDesignation, value); }
        }

        private bool _IsEnableAny = true;
        public bool IsEnableAny
        {
            get { return _IsEnableAny; }
            set { SetProperty(ref _IsEnableAny, value); }
        }

        private bool _IsMoveDistance = true;
        public bool IsMoveDistance
        {
            get { return _IsMoveDistance; }
            set { SetProperty(ref _IsMoveDistance, value); }
        }

        private Visibility _VisibilityMoveDistance = Visibility.Visible;
        public Visibility VisibilityMoveDistance
        {
            get { return _VisibilityMoveDistance; }
            set { SetProperty(ref _VisibilityMoveDistance, value); }
        }

        private Visibility _VisibilityOperationPattern = Visibility.Visible;
        public Visibility VisibilityOperationPattern
        {
            get { return _VisibilityOperationPattern; }
            set { SetProperty(ref _VisibilityOperationPattern, value); }
        }

        private bool _IsInertiaComp = false;
        /// <summary>
        /// True for menus 21 and 23, false for menu 22.
        /// </summary>
        public bool IsInertiaComp
        {
            get { return _IsInertiaComp; }
            set { SetProperty(ref _IsInertiaComp, value); }
        }


        #region "▽ 詳細設定　▽"
        private string _GainLimitLabel = string.Empty;
        /// <summary>
        /// The detail-setting properties from here down are filled by SetAdvancedSetting from three
        /// servo parameters read by fixed ID.
        /// </summary>
        public string GainLimitLabel
        {
            get { return _GainLimitLabel; }
            set { SetProperty(ref _GainLimitLabel, value); }
        }
        private double _GainLimitVal = 0;
        public double GainLimitVal
        {
            get { return _GainLimitVal; }
            set { SetProperty(ref _GainLimitVal, value); }
        }

        private string _AjstMarginLabel = string.Empty;
        public string AjstMarginLabel
        {
            get { return _AjstMarginLabel; }
            set { SetProperty(ref _AjstMarginLabel, value); }
        }
        private const int InitGainLimit = 239;  // パラメータID:349
        private const int InitAjstMarginVal = 50;  // パラメータID:352
        private int _AjstMarginVal = 0;
        public int AjstMarginVal
        {
            get { return _AjstMarginVal; }
            set { SetProperty(ref _AjstMarginVal, value); }
        }

        private string _OverShootLabel = string.Empty;
        public string OverShootLabel
        {
            get { return _OverShootLabel; }
            set { SetProperty(ref _OverShootLabel, value); }
        }
        private int _OverShootVal = 0;
        public int OverShootVal
        {
            get { return _OverShootVal; }
            set { SetProperty(ref _OverShootVal, value); }
        }

        private string _IPControlLabel = string.Empty;
        public string IPControlLabel
        {
            get { return _IPControlLabel; }
            set { SetProperty(ref _IPControlLabel, value); }
        }

        private bool _IsCheckedIPControl = false;
        public bool IsCheckedIPControl
        {
            get { return _IsCheckedIPControl; }
            set { SetProperty(ref _IsCheckedIPControl, value); }
        }
        private bool _IsCheckedLoadControl = false;
        public bool IsCheckedLoadControl
        {
            get { return _IsCheckedLoadControl; }
            set { SetProperty(ref _IsCheckedLoadControl, value); }
        }

        private string _GainLimitUnit = string.Empty;
        public string GainLimitUnit
        {
            get { return _GainLimitUnit; }
            set { SetProperty(ref _GainLimitUnit, value); }
        }
        private string _AjstMarginUnit = string.Empty;
        public string AjstMarginUnit
        {
            get { return _AjstMarginUnit; }
            set { SetProperty(ref _AjstMarginUnit, value); }
        }
        private string _OverShootUnit = string.Empty;
        public string OverShootUnit
        {
            get { return _OverShootUnit; }
            set { SetProperty(ref _OverShootUnit, value); }
        }

        private int _GainLimitMax = 0;
        public int GainLimitMax
        {
            get { return _GainLimitMax; }
            set { SetProperty(ref _GainLimitMax, value); }
        }
        private int _GainLimitMin = 0;
        public int GainLimitMin
        {
            get { return _GainLimitMin; }
            set { SetProperty(ref _GainLimitMin, value); }
        }
        private int _OverShootMax = 0;
        public int OverShootMax
        {
            get { return _OverShootMax; }
            set { SetProperty(ref _OverShootMax, value); }
        }
        private int _OverShootMin = 0;
        public int OverShootMin
        {
            get { return _OverShootMin; }
            set { SetProperty(ref _OverShootMin, value); }
        }

        private Visibility _VisibilityOverShoot = Visibility.Visible;
        public Visibility VisibilityOverShoot
        {
            get { return _VisibilityOverShoot; }
            set { SetProperty(ref _VisibilityOverShoot, value); }
        }
        private Visibility _VisibilityIPControl = Visibility.Visible;
        public Visibility VisibilityIPControl
        {
            get { return _VisibilityIPControl; }
            set { SetProperty(ref _VisibilityIPControl, value); }
        }

        #endregion



        #region "▽運転パターン　▽"
        private string _MoveDistance_Operation_Name = string.Empty;
        public string MoveDistance_Operation_Name
        {
            get { return _MoveDistance_Operation_Name; }
            set { SetProperty(ref _MoveDistance_Operation_Name, value); }
        }

        private string _MoveDistance_Operation_Label = string.Empty;
        public string MoveDistance_Operation_Label
        {
            get { return _MoveDistance_Operation_Label; }
            set { SetProperty(ref _MoveDistance_Operation_Label, value); }
        }

        private string _MoveDistance_Operation = string.Empty;
        public string MoveDistance_Operation
        {
            get { return _MoveDistance_Operation; }
            set { SetProperty(ref _MoveDistance_Operation, value); }
        }
        private string _MoveDistanceUnit_Operation = string.Empty;
        public string MoveDistanceUnit_Operation
        {
            get { return _MoveDistanceUnit_Operation; }
            set { SetProperty(ref _MoveDistanceUnit_Operation, value); }
        }

        //---------------------
        private string _MoveSpeed_Name = string.Empty;
        public string MoveSpeed_Name
        {
            get { return _MoveSpeed_Name; }
            set { SetProperty(ref _MoveSpeed_Name, value); }
        }

        private string _MoveSpeed_Label = string.Empty;
        public string MoveSpeed_Label
        {
            get { return _MoveSpeed_Label; }
            set { SetProperty(ref _MoveSpeed_Label, value); }
        }

        private string _MoveSpeed = string.Empty;
        public string MoveSpeed
        {
            get { return _MoveSpeed; }
            set { SetProperty(ref _MoveSpeed, value); }
        }
        private string _MoveSpeedUnit = string.Empty;
        public string MoveSpeedUnit
        {
            get { return _MoveSpeedUnit; }
            set { SetProperty(ref _MoveSpeedUnit, value); }
        }
        //---------------------
        private string _AccelerateTime_Name = string.Empty;
        public string AccelerateTime_Name
        {
            get { return _AccelerateTime_Name; }
            set { SetProperty(ref _AccelerateTime_Name, value); }
        }

        private string _AccelerateTime_Label = string.Empty;
        public string AccelerateTime_Label
        {
            get { return _AccelerateTime_Label; }
            set { SetProperty(ref _AccelerateTime_Label, value); }
        }

        private string _AccelerateTime = string.Empty;
        public string AccelerateTime
        {
            get { return _AccelerateTime; }
            set { SetProperty(ref _AccelerateTime, value); }
        }
        private string _AccelerateTimeUnit = string.Empty;
        public string AccelerateTimeUnit
        {
            get { return _AccelerateTimeUnit; }
            set { SetProperty(ref _AccelerateTimeUnit, value); }
        }

        //---------------------
        private string _WaitTime_Name = string.Empty;
        public string WaitTime_Name
        {
            get { return _WaitTime_Name; }
            set { SetProperty(ref _WaitTime_Name, value); }
        }

        private string _WaitTime_Label = string.Empty;
        public string WaitTime_Label
        {
            get { return _WaitTime_Label; }
            set { SetProperty(ref _WaitTime_Label, value); }
        }

        private string _WaitTime = string.Empty;
        public string WaitTime
        {
            get { return _WaitTime; }
            set { SetProperty(ref _WaitTime, value); }
        }
        private string _WaitTimeUnit = string.Empty;
        public string WaitTimeUnit
        {
            get { return _WaitTimeUnit; }
            set { SetProperty(ref _WaitTimeUnit, value); }
        }
        //---------------------
        private string _JOGCount_Name = string.Empty;
        public string JOGCount_Name
        {
            get { return _JOGCount_Name; }
            set { SetProperty(ref _JOGCount_Name, value); }
        }

        private string _JOGCount_Label = string.Empty;
        public string JOGCount_Label
        {
            get { return _JOGCount_Label; }
            set { SetProperty(ref _JOGCount_Label, value); }
        }

        private string _JOGCount = string.Empty;
        public string JOGCount
        {
            get { return _JOGCount; }
            set { SetProperty(ref _JOGCount, value); }
        }
        private string _JOGCountUnit = string.Empty;
        public string JOGCountUnit
        {
            get { return _JOGCountUnit; }
            set { SetProperty(ref _JOGCountUnit, value); }
        }
        //---------------------
        private string _OperatePattern_Name = string.Empty;
        public string OperatePattern_Name
        {
            get { return _OperatePattern_Name; }
            set { SetProperty(ref _OperatePattern_Name, value); }
        }

        private string _OperatePattern_Label = string.Empty;
        public string OperatePattern_Label
        {
            get { return _OperatePattern_Label; }
            set { SetProperty(ref _OperatePattern_Label, value); }
        }

        private string _OperatePattern = string.Empty;
        public string OperatePattern
        {
            get { return _OperatePattern; }
            set { SetProperty(ref _OperatePattern, value); }
        }

        //---------------------
        private string _OperatePatternText = string.Empty;
        public string OperatePatternText
        {
            get { return _OperatePatternText; }
            set { SetProperty(ref _OperatePatternText, value); }
        }

        private List<OperationPattarnCombItem> _OpePattarnList = new List<OperationPattarnCombItem>();
        public List<OperationPattarnCombItem> OpePattarnList
        {
            get { return _OpePattarnList; }
            set { SetProperty(ref _OpePattarnList, value); }
        }
        /// <summary>
        /// Program-jog function IDs read by SetOperationPattern, in this order. Each ID routes its
        /// values into one group of properties through that method's switch, so an ID without a
        /// case there is read but not shown.
        /// </summary>
        public int[] m_OpePatrnId = { 1, 2, 3, 4, 5, 10 };

        //---------------------
        private string _SelectOpePattarn;
        public string SelectOpePattarn
        {
            get { return _SelectOpePattarn; }
            // Null is ignored outright. Otherwise the value is stored, and the Name of the pattern
            // item with that Id is copied into OpePattarnText.
            set
            {
                if (value == null) { return; }
                SetProperty(ref _SelectOpePattarn, value);

                if (_OpePattarnList.Exists(x => x.Id == value))
                {
                    OperationPattarnCombItem Dat = _OpePattarnList.FirstOrDefault(x => x.Id == value);
                    if (Dat != null)
                    {
                        OpePattarnText = Dat.Name;
                    }
                }
            }
        }
        private string _OpePattarnText = null;
        public string OpePattarnText
        {
            get { return _OpePattarnText; }
            set
            {
                SetProperty(ref _OpePattarnText, value);
            }
        }
        //---------------------
        private long _JOGCount_Max = 0;
        public long JOGCount_Max
        {
            get { return _JOGCount_Max; }
            set { SetProperty(ref _JOGCount_Max, value); }
        }
        private long _JOGCount_Min = 0;
        public long JOGCount_Min
        {
            get { return _JOGCount_Min; }
            set { SetProperty(ref _JOGCount_Min, value); }
        }

        //---------------------
        private long _WaitTime_Max = 0;
        public long WaitTime_Max
        {
            get { return _WaitTime_Max; }
            set { SetProperty(ref _WaitTime_Max, value); }
        }
        private long _WaitTime_Min = 0;
        public long WaitTime_Min
        {
            get { return _WaitTime_Min; }
            set { SetProperty(ref _WaitTime_Min, value); }
        }

        //---------------------
        private long _AccelerateTime_Max = 0;
        public long AccelerateTime_Max
        {
            get { return _AccelerateTime_Max; }
            set { SetProperty(ref _AccelerateTime_Max, value); }
        }
        private long _AccelerateTime_Min = 0;
        public long AccelerateTime_Min
        {
            get { return _AccelerateTime_Min; }
            set { SetProperty(ref _AccelerateTime_Min, value); }
        }

        //---------------------
        private long _MoveSpeed_Max = 0;
        public long MoveSpeed_Max
        {
            get { return _MoveSpeed_Max; }
            set { SetProperty(ref _MoveSpeed_Max, value); }
        }
        private long _MoveSpeed_Min = 0;
        public long MoveSpeed_Min
        {
            get { return _MoveSpeed_Min; }
            set { SetProperty(ref _MoveSpeed_Min, value); }
        }


        //---------------------
        private long _MoveDistance_Operation_Max = 0;
        public long MoveDistance_Operation_Max
        {
            get { return _MoveDistance_Operation_Max; }
            set { SetProperty(ref _MoveDistance_Operation_Max, value); }
        }
        private long _MoveDistance_Operation_Min = 0;
        public long MoveDistance_Operation_Min
        {
            get { return _MoveDistance_Operation_Min; }
            set { SetProperty(ref _MoveDistance_Operation_Min, value); }
        }
        #endregion

        private string _GainLimitMaxMin = string.Empty;
        public string GainLimitMaxMin
        {
            get { return _GainLimitMaxMin; }
            set { SetProperty(ref _GainLimitMaxMin, value); }
        }
        private string _OverShootMaxMin = string.Empty;
        public string OverShootMaxMin
        {
            get { return _OverShootMaxMin; }
            set { SetProperty(ref _OverShootMaxMin, value); }
        }

        private BitmapSource _ImageSource;
        public BitmapSource ImageSource
        {
            // Created on first read from the system warning icon and then cached. With no setter,
            // it never raises a change notification.
            get
            {
                if (_ImageSource == null)
                {
                    //Visual Studio のスタイルのアイコンから作成する
                    _ImageSource = Imaging.CreateBitmapSourceFromHIcon(
                        SystemIcons.Warning.Handle,
                        System.Windows.Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
                }
                return _ImageSource;
            }
        }

        private string _InertiaEditHeader = null;
        public string InertiaEditHeader
        {
            get { return _InertiaEditHeader; }
            set { SetProperty(ref _InertiaEditHeader, value); }
        }

        private string _InertiaPrmNumber = null;
        public string InertiaPrmNumber
        {
            get { return _InertiaPrmNumber; }
            set { SetProperty(ref _InertiaPrmNumber, value); }
        }

        private string _InertiaPrmName = null;
        public string InertiaPrmName
        {
            get { return _InertiaPrmName; }
            set { SetProperty(ref _InertiaPrmName, value); }
        }

        private decimal _InertiaPrmValueMin = 0;
        public decimal InertiaPrmValueMin
        {
            get { return _InertiaPrmValueMin; }
            set
            {
                SetProperty(ref _InertiaPrmValueMin, value);
            }
        }

        private decimal _InertiaPrmValueMax = 0;
        public decimal InertiaPrmValueMax
        {
            get { return _InertiaPrmValueMax; }
            set { SetProperty(ref _InertiaPrmValueMax, value); }
        }

        private string _InertiaPrmValueFrom = null;
        /// <summary>
        /// Set to an opening bracket in menus 21 and 23, with InertiaPrmValueTo as the closing one,
        /// around the shown range.
        /// </summary>
        public string InertiaPrmValueFrom
        {
            get { return _InertiaPrmValueFrom; }
            set { SetProperty(ref _InertiaPrmValueFrom, value); }
        }

        private string _InertiaPrmValueTo = null;
        public string InertiaPrmValueTo
        {
            get { return _InertiaPrmValueTo; }
            set
            {
                SetProperty(ref _InertiaPrmValueTo, value);
            }
        }

        private string _InertiaPrmUnit = null;
        public string InertiaPrmUnit
        {
            get { return _InertiaPrmUnit; }
            set { SetProperty(ref _InertiaPrmUnit, value); }
        }

        private string _InertiaValue = "0";
        public string InertiaValue
        {
            get { return _InertiaValue; }
            set
            {
                SetProperty(ref _InertiaValue, value);
            }
        }

        private bool _MinusApproval = true;
        /// <summary>
        /// Set false for menus 21 and 23.
        /// </summary>
        public bool MinusApproval
        {
            get { return _MinusApproval; }
            set { SetProperty(ref _MinusApproval, value); }
        }

        private bool _MoveDistanceMinusApproval = true;
        /// <summary>
        /// Set true by MoveDataSetInit only when the move range lower bound is below zero, for
        /// example a range from -500 up.
        /// </summary>
        public bool MoveDistanceMinusApproval
        {
            get { return _MoveDistanceMinusApproval; }
            set { SetProperty(ref _MoveDistanceMinusApproval, value); }
        }

        private string _AjustViewTitle = null;
        public string AjustTitle
        {
            get { return _AjustViewTitle; }
            set
            {
                SetProperty(ref _AjustViewTitle, value);
            }
        }

        /// <summary>
        /// 詳細ボタン使用可否
        /// </summary>
        private Visibility _VisibilityDetailBtn = Visibility.Visible;
        public Visibility VisibilityDetailBtn
        {
            get { return _VisibilityDetailBtn; }
            set { SetProperty(ref _VisibilityDetailBtn, value); }
        }

        /// <summary>
        /// 詳細設定ボタンICommand
        /// </summary>
        private ICommand _CommandDetail = null;
        public ICommand CommandDetail
        {
            get { return _CommandDetail; }
            set { SetProperty(ref _CommandDetail, value); }
        }

        /// <summary>
        /// 運転条件レイアウトボタンICommand
        /// </summary>
        private ICommand _CommandDriveCondition = null;
        public ICommand CommandDriveCondition
        {
            get { return _CommandDriveCondition; }
            set { SetProperty(ref _CommandDriveCondition, value); }
        }

        /// <summary>
        /// コンストラクタ処理
        /// </summary>
        /// <param name="container">IUnityContainerインスタンス</param>
        /// <param name="axisCompID">軸コンポーネントID</param>
        public ucAutoAdjustCondCommWithoutViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
        {
            // The container must be stored first because the resolves below go through
            // m_container. The resource service must be resolved before the three resource strings
            // at the end.
            this.m_container = container;

            // DIコンテナからのサービス取得
            m_resourceService = m_container.Resolve<IResourceService>();    //抽象物からインスタンスを取得
            m_functionServo = m_container.Resolve<IFunctionServo>();        //抽象物からインスタンスを取得
            m_msgboxService = m_container.Resolve<IMessageBoxService>();    //抽象物からインスタンスを取得
            m_errorService = m_container.Resolve<IErrorService>();          //抽象物からインスタンスを取得
            m_componentService = m_container.Resolve<IComponentService>();  //抽象物からインスタンスを取得
            m_productInfoService = container.Resolve<IProductInfoService>();
            // Axis ID, data model and ItemCom are kept as given. Every later server call and every
            // shared result goes through these three.
            this.m_AxisCompID = axisCompID;
            this.m_DataModel = dataM;
            this.IC = ic;
            m_strColon = m_resourceService.GetResourceString(_resxName, "LABEL_COLON");
            m_strPattarnUnit = m_resourceService.GetResourceString(_resxName, "LABEL_PATTARN_UNIT");
            m_strCountCMT = m_resourceService.GetResourceString(_resxName, "LABEL_CNT_CMT");
        }

        /// <summary>
        /// 初期設定処理
        /// </summary>
        public void SetInit(int AjstMenuID = 22, ucAutoAdjustCondCommWithout uc = null)
        {
            // IDs above 23 return before the cursor changes. IDs below 21 fall to the default case
            // and still run the common part, with no session started. The default argument selects
            // menu 22.
            if (AjstMenuID > 23) { return; }

            ushort usMotorType = 0;
            uint uiInertiaId = 0;
            bool blCheckLoadControl = false;
            bool blINertiaEstimat = false;
            EvlavanServoAXIS_INFO uiCommID = new EvlavanServoAXIS_INFO();

            // The saved cursor is restored in finally, so every early return inside the switch
            // also puts it back.
            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                switch (AjstMenuID)
                {
                    case 21:               // プログラムモード　EN2での実行も考慮してビューを分ける
                    case 23:
                        {
                            // The session flags on IC make each session begin once per ItemCom. A
                            // repeat call returns here before any screen state is set. If
                            // BeginAatex fails the flag stays false, so a later call tries again.
                            if (IC.m_BeginAatexFlg) { return; }
                            if (!m_DataModel.BeginAatex()) { return; }  //EN2対応で追加
                            IC.m_BeginAatexFlg = true;

                            // Menu 21 maps to view 22 with IsCheckedAny cleared. Menu 23 maps to
                            // view 29 and also needs its own program-jog session.
                            if (AjstMenuID == 21)
                            {
                                IsCheckedAny = false;
                                m_OrderCommViewNo = 22;
                            }
                            else
                            {
                                m_OrderCommViewNo = 29;

                                // If the program-jog flag is already set, the method returns here.
                                // The AATEX flag set just above stays true, so the next call stops
                                // at the earlier guard.
                                if (IC.m_BeginPrgJogFlg) { return; }
                                if (!m_DataModel.BeginPrgJog()) { return; }
                                IC.m_BeginPrgJogFlg = true;
                            }

                            // Menus 21 and 23 share this state: designation disabled and
                            // unchecked, move distance off, and order-command, auto-adjust and
                            // inertia-compensation shown. View 29 then checks IsCheckedAny.
                            IsEnableDesignation = false;
                            IsOrderCommand = true;
                            IsMoveDistance = false;
                            IsAutoAjust = true;
                            IsCheckedDesignation = false;
                            IsInertiaComp = true;
                            if (m_OrderCommViewNo == 29)
                            {
                                IsCheckedAny = true;
                            }
                            // Reads the inertia parameter info and current value. On failure the
                            // header, range and value fields below stay unset and the common part
                            // is skipped.
                            if (!GetInertiaInfo())
                            {
                                return;
                            }


                            // The header format receives the parameter name twice. Min and max
                            // come from the same info, and the shown value is the one just read
                            // into m_inertiaValue.
                            InertiaEditHeader = string.Format(m_resourceService.GetResourceString(_resxName, "LABEL_INERTIAEDIT_HEADER"), m_InertiaPrmInfo.prm_name, m_InertiaPrmInfo.prm_name);
                            InertiaPrmNumber = m_InertiaPrmInfo.prm_number;
                            InertiaPrmName = m_InertiaPrmInfo.prm_name;
                            InertiaPrmUnit = "[" + m_InertiaPrmInfo.unit + "]";
                            InertiaPrmValueMin = m_InertiaPrmInfo.min;
                            InertiaPrmValueMax = m_InertiaPrmInfo.max;
                            InertiaValue = m_inertiaValue;
                            MinusApproval = false;
                            InertiaPrmValueFrom = "(";
                            InertiaPrmValueTo = ")";
                            break;
                        }
                    // Menu 22 uses view 23 and guards its session with a separate flag on IC. It
                    // enables and checks designation, and keeps IsCheckedAny false so the move
                    // check applies.
                    case 22:                // アドバンストチューニングⅡモード
                        {
                            m_OrderCommViewNo = 23;

                            if (IC.m_BeginAdv2Flg) { return; }
                            if (!m_DataModel.BeginAdvTune()) { return; }
                            IC.m_BeginAdv2Flg = true;

                            IsEnableDesignation = true;
                            IsEnableAny = true;

                            IsOrderCommand = false;
                            IsMoveDistance = true;
                            IsAutoAjust = false;

                            IsCheckedDesignation = true;
                            IsCheckedAny = false;                   //★チェック有りで動作する　sv_s_databank.bas:258 [ 1240 ]
                            IsInertiaComp = false;
                            break;
                        }
                    // No session and no screen flags. Execution still continues to the common part
                    // with m_OrderCommViewNo unchanged.
                    default:
                        break;
                }

                // Both execution statuses on IC are cleared on every run that gets this far.
                IC.m_execStatus = 0;
                IC.m_execPrgJogStatus = 0;



                //サーボパックから調整に必要な情報を取得
                m_DataModel.SetVariousCondition(ref usMotorType, ref uiInertiaId, ref blCheckLoadControl);
                IC.m_intMotorType = usMotorType;
                IC.m_inertiaId = uiInertiaId;

                //前回選択した運転条件情報
                if (IC.m_SvRegisterCondition.Condition == null)
                {
                    // Lists must be assigned before the condition is applied, since each selection
                    // setter drops values while its list is null. Menu 22 loads the inertia, mode
                    // and mechanism lists and then calls MoveDataSetInit. Other menus load the
                    // AATEX lists with no inertia list.
                    if (AjstMenuID == 22)
                    {
                        InertiaSelectionItems = m_DataModel.GetInertiaList(ref blINertiaEstimat);
                        m_blINertiaEstimat = blINertiaEstimat;
                        ModeSelectionItems = m_DataModel.GetModeList(blCheckLoadControl);
                        MechanismSelectionItems = m_DataModel.GetMechanismList();
                        SetAdvTuneCondition();

                        //運転条件情報 
                        if (IC.m_SvRegisterCondition.Move != null) { return; }
                        MoveDataSetInit(uc);
                    }
                    else
                    {
                        ModeSelectionItems = m_DataModel.GetModeListAATEX(blCheckLoadControl);
                        MechanismSelectionItems = m_DataModel.GetMechanismListAATEX();
                        SetAatexCondition();
                    }
                }

                IsTuningParaChecked = false;
                // Only view 29 loads the program-jog operation pattern.
                if (m_OrderCommViewNo == 29)
                {
                    SetOperationPattern();
                }

                //詳細表示
                uiCommID = m_componentService.GetComponentAxisInfo(m_AxisCompID);
                VisibilityDetailBtn = Visibility.Hidden;
                if (uiCommID.lSeriesID >= 13)
                {
                    VisibilityDetailBtn = Visibility.Visible;
                }
            }
            catch
            {
                // Any exception ends setup silently at whatever step it reached. The finally block
                // still restores the cursor.
                return;
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Needs IC.m_condition from SetAdvTuneCondition, because it reads the move condition for
        /// IC.m_condition.move.
        /// </summary>
        public void MoveDataSetInit(ucAutoAdjustCondCommWithout uc)
        {
            double dMoveLengthCalc = 0;
            string strUnitName = string.Empty;
            EvlavanServoADVTUNE2_MOVEINFO movePrmInfo;
            int UpperLimit = 0;
            int LowerLimit = 0;
            double dUnitDist = 0;

            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                movePrmInfo = new EvlavanServoADVTUNE2_MOVEINFO();
                // Returns the move info and the configured upper and lower limits plus a unit
                // distance. On failure nothing is changed and the method returns.
                if (!m_DataModel.GetAdjustCondMove(IC.m_condition.move, ref movePrmInfo, ref UpperLimit, ref LowerLimit, ref dUnitDist))
                {
                    return;
                }
                // Move info must be on IC before MoveDistance is assigned below, so that the
                // setter runs the data model calculation.
                IC.m_MoveInfo = movePrmInfo;
                IC.m_intRangeMax = UpperLimit;
                IC.m_intRangeMin = LowerLimit;

                MoveDistanceMax = 999999999;
                MoveDistanceMin = -999999999;

                MoveLengthRangeFrom = IC.m_MoveInfo.min;
                MoveLengthRangeTo = IC.m_MoveInfo.max;

                MoveDistanceMinusApproval = false;
                if (MoveLengthRangeFrom < 0)
                {
                    MoveDistanceMinusApproval = true;
                }

                // Assigning this triggers the setter's calculation. The two lines that follow then
                // overwrite MoveLengthCalc and RotationCount with values computed here.
                MoveDistance = IC.m_condition.move.ToString();
                UnitMultiplex = (int)IC.m_MoveInfo.unit_multiplex;
                strUnitName = IC.m_MoveInfo.unit_name.Trim();
                this.MoveUnit = "[" + strUnitName + "]";
                ConfigRangeFrom = IC.m_intRangeMin;
                ConfigRangeTo = IC.m_intRangeMax;
                // The length is move times the unit multiplier, which Convert.ToInt64 turns into a
                // whole number first. For move 1000 and multiplier 2 this gives 2000, and the
                // "0.#" format prints "2000".
                dMoveLengthCalc = IC.m_condition.move * System.Convert.ToInt64(IC.m_MoveInfo.unit_multiplex);
                MoveLengthCalc = dMoveLengthCalc.ToString("0.#");
                // Motor type 2 shows two decimals and other types one. A unit distance of 1.256
                // prints as "1.26" or "1.3".
                if (IC.m_intMotorType == 2) //回転のDDならば
                {
                    RotationCount = dUnitDist.ToString("0.00");
                }
                else
                {
                    RotationCount = dUnitDist.ToString("0.0");
                }

                // Motor type 1 gets the linear unit label and every other type the rotation label.
                if (IC.m_intMotorType == 1)
                {
                    RotationUnit = m_resourceService.GetResourceString(_resxName, "LABEL_LINEAR_UNIT");
                }
                else
                {
                    RotationUnit = m_resourceService.GetResourceString(_resxName, "LABEL_ROTATION_UNIT");
                }

                //DB用に表示中の文字列を記憶する
                IC.m_SvRegisterCondition.Move = new ItemAdvTuneMove();
                // Parses the text set from IC.m_condition.move above, so it is the condition's
                // integer unless a binding changed it in between.
                IC.m_SvRegisterCondition.Move.DistMove = int.Parse(this.MoveDistance);
                IC.m_SvRegisterCondition.Move.cDistData = MoveLengthCalc;
                IC.m_SvRegisterCondition.Move.cDistRota = RotationCount;
                IC.m_SvRegisterCondition.Move.cDistDataUnit = MoveUnit;
                IC.m_SvRegisterCondition.Move.cDistRotaUnit = RotationUnit;

            }
            catch
            {
                // Any exception leaves the fields set so far in place. The finally block restores
                // the cursor.
                return;
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }




        /// <summary>
        /// 調整条件　取得
        /// </summary>
        private bool SetAdvTuneCondition()
        {
            // IC.m_condition is replaced by an empty object before the read. On failure it stays
            // empty, Condition stays null and the method returns false.
            bool bRet = false;
            EvlavanServoADVTUNE2_CONDITION condition = null;
            condition = new EvlavanServoADVTUNE2_CONDITION();

            IC.m_condition = new EvlavanServoADVTUNE2_CONDITION();
            if (m_DataModel.GetAdvTuneCondition(ref condition))
            {
                IC.m_condition = condition;


                // With estimation on, inertia item 1 is selected. Otherwise the condition's mode
                // is used only if it is an Id in the list.
                if (m_blINertiaEstimat)
                {
                    InertiaSelected = 1;    //★手動
                }
                else
                {
                    if (InertiaSelectionItems.Exists(x => x.Id == IC.m_condition.mode))
                    {
                        InertiaSelected = IC.m_condition.mode;
                    }
                }

                // Level and filter type are applied only when found in their lists. Otherwise the
                // selection stays at its previous value, 0 on a first run.
                if (ModeSelectionItems.Exists(x => x.Id == IC.m_condition.level))
                {
                    ModeSelected = IC.m_condition.level;
                }

                if (MechanismSelectionItems.Exists(x => x.Id == IC.m_condition.filtertype))
                {
                    MechanismSelected = IC.m_condition.filtertype;
                }
                //DB用に表示中の文字列を記憶する
                IC.m_SvRegisterCondition.Condition = new ItemAdvTuneCondition();
                IC.m_SvRegisterCondition.Condition.cInertiaId = InertiaSelected.ToString();
                IC.m_SvRegisterCondition.Condition.cGainLevelId = ModeSelected.ToString();
                IC.m_SvRegisterCondition.Condition.cFilterTypeId = MechanismSelected.ToString();
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Same flow as SetAdvTuneCondition, using the AATEX condition and lists. There is no
        /// inertia list, so the inertia ID is recorded as "0".
        /// </summary>
        private bool SetAatexCondition()
        {
            bool bRet = false;
            EvlavanServoAATEX_CONDITION condition = null;
            condition = new EvlavanServoAATEX_CONDITION();

            IC.m_conditionAatex = new EvlavanServoAATEX_CONDITION();
            if (m_DataModel.GetAdvTuneConditionAatex(ref condition))
            {
                IC.m_conditionAatex = condition;


                if (ModeSelectionItems.Exists(x => x.Id == IC.m_conditionAatex.level))
                {
                    ModeSelected = IC.m_conditionAatex.level;
                }

                if (MechanismSelectionItems.Exists(x => x.Id == IC.m_conditionAatex.filtertype))
                {
                    MechanismSelected = IC.m_conditionAatex.filtertype;
                }
                //DB用に表示中の文字列を記憶する
                IC.m_SvRegisterCondition.Condition = new ItemAdvTuneCondition();
                IC.m_SvRegisterCondition.Condition.cInertiaId = "0";
                IC.m_SvRegisterCondition.Condition.cGainLevelId = ModeSelected.ToString();
                IC.m_SvRegisterCondition.Condition.cFilterTypeId = MechanismSelected.ToString();
                bRet = true;
            }
            return bRet;
        }


        /// <summary>
        /// 　移動距離の範囲チェック
        /// </summary>
        /// <returns></returns>
        public bool CheckInputMoveRelationValue()
        {
            // Returns true only when both checks pass. MoveDistance must be within the move info
            // range, and the text box value must be within the configured range on IC. The first
            // failing check is reported in a message box.
            int iDistance = 0;
            string strMessage = string.Empty;
            string strBefore2Char = string.Empty;
            bool bRet = false;

            ucAutoAdjustCondCommWithout view = null;
            if (!IsCheckedAny)   //施策無しをチェックしていたら無視
            {
                view = ParentView as ucAutoAdjustCondCommWithout;
                if (view != null)
                {
                    // MoveDistance is parsed with decimal.Parse. With range -100 to 100 and
                    // distance 150, the limit message is formatted with "-100", "100" and the move
                    // distance label.
                    if (MoveLengthRangeFrom > decimal.Parse(MoveDistance) || MoveLengthRangeTo < decimal.Parse(MoveDistance))
                    {
                        strBefore2Char = m_resourceService.GetResourceString(_resxName, "MSG_MOVE_DISTANCE");
                        strMessage = m_resourceService.GetResourceString(_resxName, "MSG_LIMIT_ERR");
                        strMessage = string.Format(strMessage, MoveLengthRangeFrom.ToString(), MoveLengthRangeTo.ToString(), strBefore2Char);
                    }
                    else
                    {
                        // The second check reads the text box directly rather than MoveDistance.
                        // The text must parse as an int.
                        iDistance = int.Parse(view.uiNumTxtMoveDistance.Text);

                        // Being outside the configured range is the error case here. Only a
                        // distance inside it returns true. The message names the range limits.
                        if ((IC.m_intRangeMin > iDistance) || (IC.m_intRangeMax < iDistance))
                        {
                            // The range message depends on motor type: 1 and 2 each have their own
                            // text, and all others share a general one. Each message receives the
                            // min and max.
                            if (IC.m_intMotorType == 1)
                            {
                                strMessage = m_resourceService.GetResourceString(_resxName, "MSG_RANGE_ERR_LINEAR");
                            }
                            else if (IC.m_intMotorType == 2)
                            {
                                strMessage = m_resourceService.GetResourceString(_resxName, "MSG_RANGE_ERR_DD");
                            }
                            else
                            {
                                strMessage = m_resourceService.GetResourceString(_resxName, "MSG_RANGE_ERR");
                            }
                            strMessage = string.Format(strMessage, IC.m_intRangeMin.ToString(), IC.m_intRangeMax.ToString());
                        }
                        else
                        {
                            bRet = true;
                        }
                    }
                }
            }

            // A message is shown only when a check failed. Focus moves to the distance box first
            // when the view is known.
            if (!string.IsNullOrEmpty(strMessage))
            {
                if (view != null)
                {
                    view.uiNumTxtMoveDistance.Focus();
                }
                m_msgboxService.ShowMsg(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            return bRet;
        }


        /// <summary>
        /// 詳細設定画面　設定
        /// </summary>
        private void SetAdvancedSetting()
        {
            // Reads three parameters by fixed ID. Each read fills unit, range, label and current
            // value. uiPrmValue is reused for all three reads.
            EvlavanServoPRMINFO PrmInfo = null;
            uint uiPrmValue = 0;

            //▽ 剛性ゲイン制限　▽
            PrmInfo = new EvlavanServoPRMINFO();
            m_DataModel.GetPrmInfo(m_AxisCompID, 1344, ref PrmInfo);           //剛性ゲイン制限 pn080C
            GainLimitUnit = "[" + PrmInfo.unit_name + "]";
            GainLimitMax = PrmInfo.max;
            GainLimitMin = PrmInfo.min;

            //現在値を取得
            m_DataModel.GetPrmInfoValue(PrmInfo.id, ref uiPrmValue);
            // The current value goes through int before being stored as a double.
            GainLimitVal = (int)uiPrmValue;

            GainLimitLabel = PrmInfo.prm_name;
            // Shows the range as "(min - max)", for example "(10 - 500)".
            GainLimitMaxMin = "(" + PrmInfo.min + " - " + PrmInfo.max + ")";

            //▽ 目標到達時間調整　▽
            PrmInfo = new EvlavanServoPRMINFO();
            m_DataModel.GetPrmInfo(m_AxisCompID, 1377, ref PrmInfo);        //Opeパターン リミット倍率 pn0861
            OverShootUnit = "[" + PrmInfo.unit_name + "]";

            //現在値を取得
            m_DataModel.GetPrmInfoValue(PrmInfo.id, ref uiPrmValue);
            OverShootVal = (int)uiPrmValue;

            OverShootMax = PrmInfo.max;
            OverShootMin = PrmInfo.min;

            OverShootLabel = PrmInfo.prm_name;
            OverShootMaxMin = "(" + PrmInfo.min + " - " + PrmInfo.max + ")";

            //▽位置と速度の積分制御の使用方法　▽
            PrmInfo = new EvlavanServoPRMINFO();
            m_DataModel.GetPrmInfo(m_AxisCompID, 267, ref PrmInfo);        //パラメータ 010B
            m_DataModel.GetPrmInfoValue(PrmInfo.id, ref uiPrmValue);

            // Integral control shows as checked unless the parameter's current value is 0. The
            // load control box is always cleared.
            IsCheckedIPControl = true;
            if (uiPrmValue == 0)
            {
                IsCheckedIPControl = false;
            }

            IsCheckedLoadControl = false;

        }


        /// <summary>
        /// 　運転パターンを表示させる
        /// </summary>
        private void SetOperationPattern()
        {

            //プログラムジョグデータ取得
            ItemSvPackPrgJogPrm ClassPrgJogPrm = new ItemSvPackPrgJogPrm();
            EvlavanServoNIBBLE_EX_INFO[] nibbleInfo = null;


            string sViewName = string.Empty;

            string sUnit = string.Empty;
            string sMax = string.Empty;
            string sMin = string.Empty;
            string sSetValue = string.Empty;
            string sOpePattarnName = string.Empty;

            string sId = string.Empty;


            // Loads the program-jog table that GetSvPrmData searches. It must run before the loop
            // below.
            GetPrgJogPrmInfo();

            //表示項目　※下記Idは決め打ち。HmiSetupD.bas:2390

            foreach (int id in m_OpePatrnId)
            {
                // A fresh object is made per ID, so an ID missing from the table leaves default
                // fields rather than the previous ID's data.
                ClassPrgJogPrm = new ItemSvPackPrgJogPrm();
                GetSvPrmData(id, ref ClassPrgJogPrm);   // パラメータ情報を取得

                // A nibble position of -1 gives "number:name". Any other position adds the dot and
                // the position between number and colon.
                if (ClassPrgJogPrm.nibblePos == -1)
                {
                    sViewName = ClassPrgJogPrm.number + m_strColon + ClassPrgJogPrm.name;
                }
                else
                {
                    sViewName = ClassPrgJogPrm.number + m_strDot + ClassPrgJogPrm.nibblePos + m_strColon + ClassPrgJogPrm.name;
                }


                // Display types 1 and 2 show range and value in decimal, and type 3 in lowercase
                // hex, so max 255 becomes "ff". For any other type, sUnit and sSetValue keep the
                // previous ID's text.
                if (ClassPrgJogPrm.disp_type == 1 ||
                    ClassPrgJogPrm.disp_type == 2)
                {
                    sUnit = string.Format(m_strPattarnUnit, ClassPrgJogPrm.unit, ClassPrgJogPrm.min, ClassPrgJogPrm.max);
                }
                else if (ClassPrgJogPrm.disp_type == 3)
                {
                    sMax = ClassPrgJogPrm.max.ToString("x");
                    sMin = ClassPrgJogPrm.min.ToString("x");

                    sUnit = string.Format(m_strPattarnUnit, ClassPrgJogPrm.unit, sMin, sMax);
                }

                if (ClassPrgJogPrm.disp_type == 1 ||
                    ClassPrgJogPrm.disp_type == 2)
                {
                    sSetValue = ClassPrgJogPrm.old_data.ToString();
                }
                else if (ClassPrgJogPrm.disp_type == 3)
                {
                    sSetValue = ClassPrgJogPrm.old_data.ToString("x");
                }

                sOpePattarnName = ClassPrgJogPrm.name;

                // Each function ID fills one group of properties. ID 10 also records the nibble
                // position used to build the pattern combo.
                switch (id)
                {
                    case 1:                 //移動量
                        MoveDistance_Operation_Name = sOpePattarnName;
                        MoveDistance_Operation_Label = sViewName;
                        MoveDistanceUnit_Operation = sUnit;
                        MoveDistance_Operation = sSetValue;
                        MoveDistance_Operation_Max = ClassPrgJogPrm.max;
                        MoveDistance_Operation_Min = ClassPrgJogPrm.min;
                        break;
                    case 2:                 //移動速度
                        MoveSpeed_Name = sOpePattarnName;
                        MoveSpeed_Label = sViewName;
                        MoveSpeedUnit = sUnit;
                        MoveSpeed = sSetValue;
                        MoveSpeed_Max = ClassPrgJogPrm.max;
                        MoveSpeed_Min = ClassPrgJogPrm.min;
                        break;
                    case 3:                 //加減速時間
                        AccelerateTime_Name = sOpePattarnName;
                        AccelerateTime_Label = sViewName;
                        AccelerateTimeUnit = sUnit;
                        AccelerateTime = sSetValue;
                        AccelerateTime_Max = ClassPrgJogPrm.max;
                        AccelerateTime_Min = ClassPrgJogPrm.min;
                        break;
                    case 4:                 //待機時間
                        WaitTime_Name = sOpePattarnName;
                        WaitTime_Label = sViewName;
                        WaitTimeUnit = sUnit;
                        WaitTime = sSetValue;
                        WaitTime_Max = ClassPrgJogPrm.max;
                        WaitTime_Min = ClassPrgJogPrm.min;
                        break;
                    case 5:                 //JOG回数
                        JOGCount_Name = sOpePattarnName;
                        JOGCount_Label = sViewName;
                        // The JOG count unit text gets the count comment appended after a space.
                        JOGCountUnit = sUnit + " " + m_strCountCMT;
                        JOGCount = sSetValue;
                        JOGCount_Max = ClassPrgJogPrm.max;
                        JOGCount_Min = ClassPrgJogPrm.min;
                        break;
                    case 10:                //運転パターン
                        m_nNibblePos = ClassPrgJogPrm.nibblePos;
                        OperatePattern_Name = sOpePattarnName;
                        OperatePattern_Label = sViewName;
                        OperatePattern = sSetValue;
                        break;
                    default:
                        break;
                }
            }


            // Uses the nibble ID remembered while the program-jog table was loaded. nibbleInfo
            // stays null if any of the three queries fails.
            GetOperationPattarnData(ref nibbleInfo); // 運転パターンを取得

            // The current pattern value, as decimal text, is matched against the combo item Ids.
            // sId receives the matched item's view name, or stays empty when there is no match.
            SetOperationPattarn(nibbleInfo, OperatePattern, ref sId);
            OperatePatternText = sId;

            m_GraphXrangeUnit = "[ms/div]";

            ClassPrgJogPrm = new ItemSvPackPrgJogPrm();
            // The funcID 2 entry is fetched again just to build the Y-axis unit as "[unit/div]".
            GetSvPrmData(2, ref ClassPrgJogPrm);   // 移動速度のパラメータ情報を取得
            m_GraphYrangeUnit = "[" + ClassPrgJogPrm.unit + "/div]";
        }


        /// <summary>
        /// イナーシャ比取得
        /// </summary>
        /// <returns></returns>
        public bool GetInertiaPrmInfo()
        {
            // A fresh info object is stored on IC and filled by the data model.
            // CheckShipmentInertia reads IC.m_prmInfo, so this call must come first.
            IC.m_prmInfo = new EvlavanServoPRMINFO();

            return m_DataModel.GetInertiaPrmInfo(ref IC.m_prmInfo);
        }



        /// <summary>
        /// 負荷イナーシャ化率が出荷時値かどうかをチェックし出荷時値以外なら警告を表示する。
        /// </summary>
        /// <param name="blMenuStartFlg">継続フラグ (true:終了/false:継続)</param>
        /// <returns></returns>
        public bool CheckShipmentInertia(ref bool blMenuStartFlg)
        {
            bool retb = false;

            // When the value is not the shipment value, an OK/Cancel warning is shown with Cancel
            // as the default. Cancel sets the flag and returns false. OK, or a shipment value,
            // returns true and leaves the flag untouched.
            if (!m_DataModel.CheckShipmentInertia(IC.m_prmInfo))
            {
                //継続処理
                if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INERTIA_CAUTION"), MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    //キャンセルならトップメニューに戻る
                    blMenuStartFlg = true;
                    return false;
                }
            }
            retb = true;
            return retb;
        }


        /// <summary>
        /// 先行制御有無 "IsPreCtl_status" 状態更新
        /// </summary>
        /// <returns></returns>
        public bool CheckAdvTuneUsageRestrictions()
        {
            // Returns the data model's restriction check for this axis unchanged.
            bool retb = false;

            //アドバンス調整モードでは先行制御はＯＦＦ必須
            if (m_DataModel.CheckAdvTuneUsageRestrictions(m_AxisCompID))
            {
                retb = true;
            }

            return retb;
        }


        /// <summary>
        /// 指令画面で使用するパラメータの値を取得する
        /// </summary>
        public void GetParamValueInfo()
        {
            // The steps run in order and each returns early on failure, leaving fields from
            // earlier steps already replaced. The order is: notch info, parameter ID list,
            // per-parameter info, inertia info, batch read, reset tables, then publishing to IC.
            ushort usPrmNum = 0;                                            // 指令画面で使用するパラメータ数
            uint[] PrmIdList = null;                                        // 指令画面で使用するパラメータID
            EvlavanServoPRMINFO PrmInfo = null;                               // パラメータ情報
            uint[] initPrmIdList = null;                                    // 起動時初期値を持つパラメータID配列
            uint[] initPrmInitValueList = null;                             // 起動時初期値
            uint[] initPrmOldValueList = null;                              // 値取得時の値

            //ニブルスイッチ情報を取得
            m_NibblePrmNotch1 = new EvlavanServoNIBBLEPRM_INFO();
            if (!m_DataModel.GetNibbleSwitchInfo(m_AxisCompID, 4, ref m_NibblePrmNotch1))            // ノッチ１
            {
                return;
            }

            m_NibblePrmNotch2 = new EvlavanServoNIBBLEPRM_INFO();
            if (!m_DataModel.GetNibbleSwitchInfo(m_AxisCompID, 5, ref m_NibblePrmNotch2))            // ノッチ２
            {
                return;
            }

            m_NibblePrmFriction = new EvlavanServoNIBBLEPRM_INFO();
            if (!m_DataModel.GetNibbleSwitchInfo(m_AxisCompID, 402, ref m_NibblePrmFriction))        // 摩擦ノッチ
            {
                return;
            }

            //調整条件から使用可能なパラメータを取得
            if (m_OrderCommViewNo == 23)
            {
                if (!m_DataModel.GetAdvTunePrmIDNumber(m_AxisCompID, IC.m_condition.level, ref usPrmNum))
                {
                    return;
                }
                // The list is sized from the count just returned before being filled.
                PrmIdList = new uint[usPrmNum];
                if( !m_DataModel.GetAdvTunePrmIDList(m_AxisCompID, IC.m_condition.level, ref PrmIdList))
                {
                    return;
                }
            }
            else
            {
                if (!m_DataModel.GetAATEXPrmIDNumber(m_AxisCompID, IC.m_conditionAatex.level, ref usPrmNum))
                {
                    return;
                }
                PrmIdList = new uint[usPrmNum];
                if( !m_DataModel.GetAATEXPrmIDList(m_AxisCompID, IC.m_conditionAatex.level, ref PrmIdList))
                {
                    return;
                }
            }


            m_SvPacPrmList = new ItemSvPackPrm[usPrmNum];
            for (int i = 0; i < usPrmNum; i++)
            {
                m_SvPacPrmList[i] = new ItemSvPackPrm();
            }

            // Each entry copies ID, number, name, unit, display type and initial value from the
            // parameter info. One failed lookup stops the whole method.
            for (uint i = 0; i < usPrmNum; i++)
            {
                PrmInfo = new EvlavanServoPRMINFO();
                if (!m_DataModel.GetPrmInfo(m_AxisCompID, PrmIdList[i], ref PrmInfo))		// パラメータ情報取得
                {
                    return;
                }
                m_SvPacPrmList[i].id = (int)PrmIdList[i];
                m_SvPacPrmList[i].number = PrmInfo.prm_number;
                m_SvPacPrmList[i].name = PrmInfo.prm_name;
                m_SvPacPrmList[i].unit = PrmInfo.unit;
                m_SvPacPrmList[i].disp_type = PrmInfo.disp_type;
                m_SvPacPrmList[i].init_data = PrmInfo.initial_value;
            }

            //パラメーター取得
            EvlavanServoPRMVALUEINFO[] paramValueInfo = new EvlavanServoPRMVALUEINFO[usPrmNum];
            for (int i = 0; i < usPrmNum; i++)
            {
                paramValueInfo[i] = new EvlavanServoPRMVALUEINFO();
            }

            // The variable that held the last parameter's info is reused here. It ends up holding
            // the inertia parameter info, which is then stored on IC.
            if (!m_DataModel.GetInertiaPrmInfo(ref PrmInfo))		// パラメータ情報取得
            {
                return;
            }
            IC.m_prmInertiaInfo = new EvlavanServoPRMINFO();
            IC.m_prmInertiaInfo = PrmInfo;
            // The batch target ID differs between view 23 and the others. Both are passed through
            // to the data model's batch calls unchanged.
            if (m_OrderCommViewNo == 23)
            {
                if (!GetPrmValueInfo(usPrmNum, ref PrmIdList, ref paramValueInfo, 0x8D6D))
                {
                    return;
                }
            }
            else
            {
                if (!GetPrmValueInfo(usPrmNum, ref PrmIdList, ref paramValueInfo, 0x8D74))
                {
                    return;
                }
            }
            // Sized for all parameters, though only the first m_InitPrmNum slots are filled. The
            // inertia parameter is skipped.
            initPrmIdList = new uint[usPrmNum];
            initPrmInitValueList = new uint[usPrmNum];
            initPrmOldValueList = new uint[usPrmNum];
            if (!ReadPrmValueSetInertiaValue(usPrmNum, PrmIdList, paramValueInfo, ref initPrmIdList, ref initPrmInitValueList, ref initPrmOldValueList))
            {
                return;
            }
            // Copies the compacted prefix. With 5 parameters including inertia, 4 IDs and values
            // are kept.
            m_InitPrmValueList = new uint[m_InitPrmNum];
            m_InitPrmIdList = new uint[m_InitPrmNum];
            for (int i = 0; i < m_InitPrmNum; i++)
            {
                this.m_InitPrmValueList[i] = initPrmInitValueList[i];
                this.m_InitPrmIdList[i] = initPrmIdList[i];
            }

            m_prmData = new PrmData[usPrmNum];                         // パラメータ情報保持領域を生成
            for (int i = 0; i < usPrmNum; i++)
            {
                m_prmData[i] = new PrmData();
            }
            initPrmValue(usPrmNum);

            // IC receives the same array and list references as this object, not copies. The Old
            // lists are replaced on every call while m_AutoAjustInitSetting is false.
            IC.m_prmNum = usPrmNum;
            IC.m_PrmIdList = PrmIdList;
            IC.m_SvPacPrmList = m_SvPacPrmList;
            if (!IC.m_AutoAjustInitSetting)
            {
                IC.m_OldSvPacPrmList = m_SvPacPrmList;
                IC.m_OldPrmIdList = PrmIdList;
                IC.m_OldprmNum = usPrmNum;
            }

        }

        /// <summary>
        /// パラメータ情報取得処理
        /// </summary>
        /// <param name="iPrmNum"></param>
        /// <param name="PrmIdList"></param>
        /// <param name="paramValueInfo"></param>
        /// <returns></returns>
        bool GetPrmValueInfo(ushort iPrmNum, ref uint[] PrmIdList, ref EvlavanServoPRMVALUEINFO[] paramValueInfo, ushort targetId)
        {
            // Starts a batch read, polls it until it finishes, then copies the values out. The
            // copy runs however polling ended, and the result is true only when the copy succeeds.
            bool bRet = false;
            ushort excState = 1;
            ushort completeExecute = 0;
            EvlavanServoMONITOR_STATUS excuteReponse = new EvlavanServoMONITOR_STATUS();
            IntPtr pstPrmValue = IntPtr.Zero;
            IntPtr pstPrmValue_real = IntPtr.Zero;
            bool createPoints = false;

            // 値を保持するためにVCの値で必要分のメモリを確保する
            paramValueInfo = new EvlavanServoPRMVALUEINFO[iPrmNum];
            for (int i = 0; i < iPrmNum; i++)
            {
                paramValueInfo[i] = new EvlavanServoPRMVALUEINFO();
            }
            createPoints = m_DataModel.GetPrmValueBatch(m_AxisCompID, targetId, 0, 0, iPrmNum, ref PrmIdList, ref pstPrmValue, ref pstPrmValue_real);
            // If the start fails, polling is skipped but the copy below is still attempted with
            // the pointers as they are.
            if (!createPoints)
            {
                excState = 0;
            }

            // Polls with no delay. It stops when the complete call does not return 1, on status 2,
            // or on an unknown status.
            while (excState != 0)
            {
                excuteReponse = new EvlavanServoMONITOR_STATUS();
                if (m_DataModel.GetPrmValueBatchComplete(m_AxisCompID, targetId, ref excuteReponse, ref completeExecute) != 1)
                {
                    excState = 0;
                    break;
                }
                // Statuses 0 and 1 keep polling and 2 ends it. Any other status is reported to the
                // error service as a communication error for this axis.
                switch (excuteReponse.execute_status)
                {
                    case 0:
                    case 1:
                        excState = 1;
                        break;
                    case 2:
                        excState = 0;
                        break;
                    default:
                        excState = 0;
                        m_errorService.SetCommStatusError(m_AxisCompID, (ExcutiveStatus)excuteReponse.execute_status);
                        break;
                }
            }

            // 安全にデータをコピーするために、実際値が入っているポインタかメモリ配列を実際にデータを入れているメモリのものに更新
            if (!m_DataModel.GetPrmValueBatchCopy(pstPrmValue, pstPrmValue_real, ref paramValueInfo))
            {
                return bRet;
            }

            bRet = true;

            return bRet;
        }

        /// <summary>
        /// パラメータ取得に従って、画面表示と編集領域を反映
        /// </summary>
        /// <param name="iPrmNum"></param>
        /// <param name="PrmIdList"></param>
        /// <param name="paramValueInfo"></param>
        /// <param name="initPrmIdList"></param>
        /// <param name="initPrmInitValueList"></param>
        /// <param name="initPrmOldValueList"></param>
        /// <returns></returns>
        bool ReadPrmValueSetInertiaValue(ushort iPrmNum, uint[] PrmIdList, EvlavanServoPRMVALUEINFO[] paramValueInfo
                                                    , ref uint[] initPrmIdList, ref uint[] initPrmInitValueList, ref uint[] initPrmOldValueList)
        {
            // Always returns true. It stores each read value as old_data, compacts the non-inertia
            // parameters into the init arrays with their notch-merged initial values, and handles
            // the inertia entry separately.
            int count = 0;
            uint baseData = 0;
            int inertiaData = 0;
            int inertiaNumber = -1;

            for (int i = 0; i < iPrmNum; i++)
            {
                m_SvPacPrmList[i].old_data = (int)paramValueInfo[i].lValue;
                // In views 22 and 29, the read value also becomes new_data, and the inertia
                // entry's value and index are remembered.
                if (m_OrderCommViewNo == 22 || m_OrderCommViewNo == 29)
                {
                    m_SvPacPrmList[i].new_data = (int)paramValueInfo[i].lValue;
                    if (PrmIdList[i] == this.IC.m_inertiaId)
                    {
                        inertiaData = (int)paramValueInfo[i].lValue;
                        inertiaNumber = i;
                    }
                }

                //イナーシャのみリセットしない
                if (PrmIdList[i] != IC.m_inertiaId)
                {
                    initPrmIdList[count] = (uint)m_SvPacPrmList[i].id;
                    initPrmInitValueList[count] = (uint)m_SvPacPrmList[i].init_data;
                    initPrmOldValueList[count] = (uint)m_SvPacPrmList[i].old_data;

                    baseData = initPrmInitValueList[count];
                    // For a notch match, the start is the current value with only that notch's
                    // digit taken from the initial value. The next two merges then apply to
                    // whatever baseData holds.
                    if (m_NibblePrmNotch1.prm_id == initPrmIdList[count])		// ノッチ１
                    {
                        baseData = SetDataByDigit(initPrmOldValueList[count], m_NibblePrmNotch1.digit, initPrmInitValueList[count]);
                    }
                    if (m_NibblePrmNotch2.prm_id == initPrmIdList[count])		// ノッチ２
                    {
                        baseData = SetDataByDigit(baseData, m_NibblePrmNotch2.digit, initPrmInitValueList[count]);
                    }
                    if (m_NibblePrmFriction.prm_id == initPrmIdList[count])	// 摩擦ノッチ
                    {
                        baseData = SetDataByDigit(baseData, m_NibblePrmFriction.digit, initPrmInitValueList[count]);
                    }
                    initPrmInitValueList[count] = baseData;

                    count++;
                }
            }
            // The count of non-inertia parameters, which sizes the m_Init arrays in the caller.
            m_InitPrmNum = count;
            //数値一致点検の場合は現在値と画面表示欄での値を区別したい
            if (m_OrderCommViewNo == 22 || m_OrderCommViewNo == 29)
            {
                // The first load records the read inertia value. Later loads write that first
                // value back into the inertia entry's old_data. If 300 was read first and 500
                // later, old_data is 300 and new_data is 500.
                if (!m_InertiaFirstLoad)
                {
                    m_InertiaVal = inertiaData;
                    m_InertiaFirstLoad = true;
                }
                else if (inertiaNumber > -1)
                {
                    m_SvPacPrmList[inertiaNumber].old_data = m_InertiaVal;
                }
            }

            return true;
        }

        /// <summary>
        /// Set once by the first read in views 22 and 29 and never cleared in this class.
        /// </summary>
        public bool m_InertiaFirstLoad = false;//慣性モーメントを読み込んだかどうか
        public int m_InertiaVal = 0;  //慣性モーメント保持用
        /// <summary>
        /// Filled by GetInertiaInfo. SetInit reads it for the header and range, and SetInertiaValue
        /// passes it to the data model.
        /// </summary>
        public EvlavanServoPRMINFO m_InertiaPrmInfo = null;  //慣性モーメント　パラメータ情報

        /// <summary>
        /// Returns ulBase with one hex digit, chosen by usDigit 0 to 3, replaced by that digit of
        /// ulData. Base 0x1234, digit 1 and data 0xABCD give 0x12C4. Only the low 16 bits survive,
        /// and a digit above 3 returns the base's low 16 bits unchanged.
        /// </summary>
        uint SetDataByDigit(uint ulBase, ushort usDigit, uint ulData)
        {
            uint ulMask = 0;
            uint ulMask2 = 0;
            uint ulData2 = 0;

            switch (usDigit)
            {
                case 0:
                    ulMask = 0xFFF0;
                    ulMask2 = 0x000F;
                    break;
                case 1:
                    ulMask = 0xFF0F;
                    ulMask2 = 0x00F0;
                    break;
                case 2:
                    ulMask = 0xF0FF;
                    ulMask2 = 0x0F00;
                    break;
                case 3:
                    ulMask = 0x0FFF;
                    ulMask2 = 0xF000;
                    break;
                default:
                    ulMask = 0xFFFF;
                    ulMask2 = 0x0000;
                    break;
            }
            uint ulData1 = ulBase & ulMask;
            ulData2 = ulData & ulMask2;

            return ulData1 | ulData2;
        }

        /// <summary>
        /// 値を初期化する
        /// </summary>
        /// <param name="usPrmNum"></param>
        void initPrmValue(ushort usPrmNum)
        {
            // Needs m_prmData and m_SvPacPrmList to both hold at least usPrmNum entries.
            for (int i = 0; i < usPrmNum; i++)
            {
                m_prmData[i].PrmId = m_SvPacPrmList[i].id;
                m_prmData[i].PrmValue = 0;
            }
        }

        /// <summary>
        /// 画面で設定するイナーシャ比を取得
        /// </summary>
        private bool GetInertiaInfo()
        {
            //▽　イナーシャ比　▽
            uint uiInertia = 0;

            // Fills the inertia parameter info and its current value. m_inertiaValue is updated
            // from that value whatever the data model returns.
            m_InertiaPrmInfo = new EvlavanServoPRMINFO();
            bool bRet = m_DataModel.GetInertiaPrmInfo(ref m_InertiaPrmInfo, ref uiInertia);          //負荷イナーシャ化率 pn0103
            m_inertiaValue = uiInertia.ToString();

            return bRet;
        }

        /// <summary>
        /// 画面で設定値したイナーシャ比を設定
        /// </summary>
        public bool SetInertiaValue()
        {
            bool bRet = false;
            // InertiaValue is parsed with uint.Parse, so negative or non-numeric text throws. The
            // local copy and the inertia entry's new_data below are updated even when the write
            // fails.
            bRet = m_DataModel.SetInertiaValue(m_InertiaPrmInfo, uint.Parse(InertiaValue));

            m_inertiaValue = InertiaValue;
            // Walks the list published on IC by GetParamValueInfo, which must have run first.
            for (int i = 0; i < IC.m_prmNum; i++)
            {
                if (IC.m_SvPacPrmList[i].id == IC.m_inertiaId)
                {
                    IC.m_SvPacPrmList[i].new_data = int.Parse(InertiaValue);
                }
            }

            return bRet;
        }

        #region CommandPrgJog

        private void GetPrgJogPrmInfo()
        {
            // Reads the count, allocates the two parallel arrays, reads the list, and then fills
            // each entry. A failure stops partway and leaves later entries as defaults.
            if (!m_DataModel.GetPrgJogGetPrmListNumber(m_AxisCompID, ref m_prmPrgJogNum))
            {
                return;
            }

            m_PrgJogPrmInfo = new EvlavanServoPJOGPARAM[m_prmPrgJogNum];
            m_SvPacPrgJogPrmList = new ItemSvPackPrgJogPrm[m_prmPrgJogNum];
            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                m_PrgJogPrmInfo[i] = new EvlavanServoPJOGPARAM();
                m_SvPacPrgJogPrmList[i] = new ItemSvPackPrgJogPrm();
            }

            if (!m_DataModel.GetPrgJogGetPrmList(m_AxisCompID, m_prmPrgJogNum, ref m_PrgJogPrmInfo))
            {
                return;
            }

            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                // Type 0 entries are servo parameters and every other type is read as a monitor
                // value.
                if (m_PrgJogPrmInfo[i].type == 0)
                {
                    if (!SetPrgJogSvPackPrmInfo(m_AxisCompID, m_PrgJogPrmInfo[i], ref m_SvPacPrgJogPrmList[i]))
                    {
                        return;
                    }
                }
                else
                {
                    if (!SetPrgJogSvPackMonInfo(m_AxisCompID, m_PrgJogPrmInfo[i], ref m_SvPacPrgJogPrmList[i]))
                    {
                        return;
                    }
                }
            }
            // Runs after every entry is filled, because it looks up funcIDs 30 and 32 in the
            // table.
            PrgJogPrmDataLinerScalePitchCoff();
        }

        /// <summary>
        /// プログラムジョグのパラメータ情報を設定
        /// </summary>
        private bool SetPrgJogSvPackPrmInfo(uint axisCompID, EvlavanServoPJOGPARAM PrgJogPrmInfo, ref ItemSvPackPrgJogPrm SvPacPrgJogPrmList)
        {
            bool bRet = false;
            EvlavanServoPRMINFO PrmInfo = null;
            uint uiPrmValue = 0;
            string sName = string.Empty;
            ushort nibbleNum = 0;

            PrmInfo = new EvlavanServoPRMINFO();
            // Both the parameter info and its current value must be read for the entry to be
            // filled. Otherwise it stays default and the method returns false.
            if (m_DataModel.GetPrmInfo(axisCompID, PrgJogPrmInfo.paramID, ref PrmInfo) &&
                m_functionServo.YeGetPrmValueIF(axisCompID, 0, PrgJogPrmInfo.paramID, ref uiPrmValue) == 1)     // 1 ：SVOK
            {
                if (PrgJogPrmInfo.nibblePos != -1)
                {
                    // Remembers this parameter's nibble ID for later pattern lookups. The nibble
                    // name at the entry's position replaces the parameter name, so the position
                    // must be below the nibble count.
                    m_pn530NibbleID = PrmInfo.nibble_id;
                    if (m_functionServo.YeGetPrmNibbleInfoNumIF(axisCompID, (uint)m_pn530NibbleID, ref nibbleNum) != 1)
                    {
                        return bRet;
                    }
                    EvlavanServoNIBBLE_EX_INFO[] nibbleInfoBase = null;
                    nibbleInfoBase = new EvlavanServoNIBBLE_EX_INFO[nibbleNum];
                    for (int i = 0; i < nibbleNum; i++)
                    {
                        nibbleInfoBase[i] = new EvlavanServoNIBBLE_EX_INFO();
                    }
                    if (m_functionServo.YeGetPrmNibbleInfoBaseIF(axisCompID, (uint)m_pn530NibbleID, ref nibbleInfoBase) != 1)
                    {
                        return bRet;
                    }
                    sName = nibbleInfoBase[PrgJogPrmInfo.nibblePos].nibble_name;
                }
                else
                {
                    sName = PrmInfo.prm_name;
                }

                SvPacPrgJogPrmList.id = (int)PrgJogPrmInfo.paramID;
                SvPacPrgJogPrmList.number = PrmInfo.prm_number;
                SvPacPrgJogPrmList.name = sName;
                SvPacPrgJogPrmList.unit = PrmInfo.unit;
                SvPacPrgJogPrmList.min = PrmInfo.min;
                SvPacPrgJogPrmList.max = PrmInfo.max;
                SvPacPrgJogPrmList.size = PrmInfo.size;
                SvPacPrgJogPrmList.unit_multiplier = PrmInfo.unit_multiplier;
                SvPacPrgJogPrmList.disp_type = PrmInfo.disp_type;
                // Old and new data both start as the value just read.
                SvPacPrgJogPrmList.old_data = (int)uiPrmValue;
                SvPacPrgJogPrmList.new_data = (int)uiPrmValue;
                SvPacPrgJogPrmList.nibblePos = PrgJogPrmInfo.nibblePos;
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// プログラムジョグのモニタ情報を設定
        /// </summary>
        private bool SetPrgJogSvPackMonInfo(uint axisCompID, EvlavanServoPJOGPARAM PrgJogPrmInfo, ref ItemSvPackPrgJogPrm SvPacPrgJogPrmList)
        {
            bool bRet = false;
            EvlavanServoMONINFO MonInfo = null;
            uint uiMonValue = 0;

            MonInfo = new EvlavanServoMONINFO();
            // A monitor entry has no range, so min and max are 0. Its number, name, unit and value
            // come from the monitor queries.
            if (m_functionServo.YeGetMonitorInfoIF(m_AxisCompID, PrgJogPrmInfo.paramID, ref MonInfo) == 1 &&
                m_functionServo.YeGetMonValueIF(m_AxisCompID, PrgJogPrmInfo.paramID, ref uiMonValue) == 1)     // 1 ：SVOK
            {
                SvPacPrgJogPrmList.id = (int)PrgJogPrmInfo.paramID;
                SvPacPrgJogPrmList.number = MonInfo.mon_number;
                SvPacPrgJogPrmList.name = MonInfo.mon_name;
                SvPacPrgJogPrmList.unit = MonInfo.unit;
                SvPacPrgJogPrmList.min = 0;
                SvPacPrgJogPrmList.max = 0;
                SvPacPrgJogPrmList.size = MonInfo.size;
                SvPacPrgJogPrmList.unit_multiplier = MonInfo.unit_multiplier;
                SvPacPrgJogPrmList.disp_type = MonInfo.disp_type;
                SvPacPrgJogPrmList.old_data = (int)uiMonValue;
                SvPacPrgJogPrmList.new_data = (int)uiMonValue;
                SvPacPrgJogPrmList.nibblePos = PrgJogPrmInfo.nibblePos;
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// リニアスケールピッチから単位係数を算出
        /// </summary>
        private bool PrgJogPrmDataLinerScalePitchCoff()
        {
            // Returns false when funcID 30 is not in the table or the pitch read fails. Otherwise
            // it sets funcID 30's unit multiplier to 10 to the power of the pitch, times the pitch
            // entry's own multiplier.
            bool bRet = false;
            double dCoff = 0;
            string strPitch = string.Empty;
            EvlavanServoPJOGPARAM PrgJogPrmInfo = null;
            ItemSvPackPrgJogPrm ScalePrm = null;
            ItemSvPackPrgJogPrm PitchPrm = null;

            PrgJogPrmInfo = new EvlavanServoPJOGPARAM();
            ScalePrm = new ItemSvPackPrgJogPrm();
            PitchPrm = new ItemSvPackPrgJogPrm();
            if (GetPJogPrmData(30, ref PrgJogPrmInfo))
            {
                // Only when function 30 is of type 1 is the pitch read. Otherwise the unit
                // multiplier is left as it is.
                if (PrgJogPrmInfo.type == 1)
                {
                    if (!GetSvPrmData(32, ref PitchPrm))
                    {
                        return bRet;
                    }
                    strPitch = PitchPrm.new_data.ToString();
                }
                else
                {
                    return true;
                }
                // With pitch 2 and a pitch multiplier of 0.01 the coefficient is 100 times 0.01,
                // which is 1. The pitch is turned into text and parsed back as a double.
                dCoff = Math.Pow(10, double.Parse(strPitch)) * PitchPrm.unit_multiplier;
                GetSvPrmData(30, ref ScalePrm);
                ScalePrm.unit_multiplier = dCoff;
                // Writes the entry back into the table slot for funcID 30.
                SetSvPrmData(30, ScalePrm);
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Finds the first entry with the funcID. When none matches, the ref argument is left as
        /// passed and the result is false.
        /// </summary>
        public bool GetPJogPrmData(int funcID, ref EvlavanServoPJOGPARAM PrgJogPrmInfo)
        {
            bool bRet = false;
            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                if (m_PrgJogPrmInfo[i].funcID == funcID)
                {
                    PrgJogPrmInfo = m_PrgJogPrmInfo[i];
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same search as GetPJogPrmData. It returns the entry at the matching index of the
        /// parallel array.
        /// </summary>
        public bool GetSvPrmData(int funcID, ref ItemSvPackPrgJogPrm SvPackData)
        {
            bool bRet = false;
            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                if (m_PrgJogPrmInfo[i].funcID == funcID)
                {
                    SvPackData = m_SvPacPrgJogPrmList[i];
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Replaces the entry at the first matching funcID index and returns false when none
        /// matches.
        /// </summary>
        public bool SetSvPrmData(int funcID, ItemSvPackPrgJogPrm SvPackData)
        {
            bool bRet = false;
            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                if (m_PrgJogPrmInfo[i].funcID == funcID)
                {
                    m_SvPacPrgJogPrmList[i] = SvPackData;
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        #endregion


        #region Operation pattarn


        /// <summary>
        /// Needs three queries in order: the count, the base entries, and then the full entries.
        /// Each entry's element array is allocated to its num before the last query fills it.
        /// </summary>
        public bool GetOperationPattarnData(ref EvlavanServoNIBBLE_EX_INFO[] nibbleInfo)
        {
            bool bRet = false;
            ushort nibbleNum = 0;
            if (m_functionServo.YeGetPrmNibbleInfoNumIF(m_AxisCompID, (uint)m_pn530NibbleID, ref nibbleNum) == 1)     // 1 ：SVOK
            {
                EvlavanServoNIBBLE_EX_INFO[] nibbleInfoBase = null;
                nibbleInfoBase = new EvlavanServoNIBBLE_EX_INFO[nibbleNum];
                for (int i = 0; i < nibbleNum; i++)
                {
                    nibbleInfoBase[i] = new EvlavanServoNIBBLE_EX_INFO();
                }
                if (m_functionServo.YeGetPrmNibbleInfoBaseIF(m_AxisCompID, (uint)m_pn530NibbleID, ref nibbleInfoBase) == 1)     // 1 ：SVOK
                {
                    for (int i = 0; i < nibbleNum; i++)		// NibbleId数分処理を繰り返し
                    {
                        ushort num = nibbleInfoBase[i].num;
                        nibbleInfoBase[i].nibble = new EvlavanServoNIBBLE_ELEM[num];
                        for (int j = 0; j < num; j++)
                        {
                            nibbleInfoBase[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                        }
                    }
                    if (m_functionServo.YeGetPrmNibbleInfoIF(m_AxisCompID, (uint)m_pn530NibbleID, ref nibbleInfoBase) == 1)     // 1 ：SVOK
                    {
                        // The caller's array is assigned only when all three queries succeed.
                        nibbleInfo = nibbleInfoBase;
                        bRet = true;
                    }
                }
            }

            return bRet;
        }


        /// <summary>
        /// 運転パターンコボに値を設定
        /// </summary>
        /// <param name="nibbleInfo"></param>
        /// <param name="OpePattarnId"></param>
        /// <param name="OpePattarnText"></param>
        private void SetOperationPattarn(EvlavanServoNIBBLE_EX_INFO[] nibbleInfo, string OpePattarnId,
                                              ref string OpePattarnText)
        {
            // Builds one combo item per element at m_nNibblePos. nibbleInfo must be non-null and
            // must have an entry at that index.
            OperationPattarnCombItem combItem = null;
            List<OperationPattarnCombItem> pattarnList = new List<OperationPattarnCombItem>();
            for (int j = 0; j < nibbleInfo[this.m_nNibblePos].num; j++)    // PN530[n.マンチf]の要素数分処理を繰り返し
            {
                combItem = new OperationPattarnCombItem();
                // Value 3 with value name X gives Id "3", Name "3", the colon text and then "X",
                // and ViewName "X".
                combItem.Id = nibbleInfo[this.m_nNibblePos].nibble[j].value.ToString().Trim();
                combItem.Name = nibbleInfo[this.m_nNibblePos].nibble[j].value.ToString().Trim() + m_strColon + nibbleInfo[this.m_nNibblePos].nibble[j].nibble_val_name.Trim();
                combItem.ViewName = nibbleInfo[this.m_nNibblePos].nibble[j].nibble_val_name.Trim();
                pattarnList.Add(combItem);

                //設定互換処理
                if (OpePattarnId == combItem.Id)
                {
                    OpePattarnText = combItem.ViewName;
                }
            }
            this.OpePattarnList = new List<OperationPattarnCombItem>();
            // The finished list replaces the property, which raises its change notification.
            this.OpePattarnList = pattarnList;
        }

        #endregion


        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Only marks the object disposed and releases nothing. A second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
