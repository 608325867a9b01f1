/*
 * Backs a multi-axis auto-tuning condition popup. It prepares the drive for one of three tuning
 * menus, then fills the combo boxes, the move-distance fields and the program-JOG operation
 * settings from the data model. It checks the user's input and writes the chosen conditions, plus
 * an optional parameter initialisation, back to every axis in SettingDatas. SetInit must run
 * first, after SettingDatas is assigned: it sends the begin notices, fixes m_OrderCommViewNo and
 * loads each axis's condition. The OK command branches on m_OrderCommViewNo into one of two save
 * paths, and each path calls GetParamValueInfo to rebuild the initialisation lists just before
 * sending them. State is shared through ItemCom objects: IC belongs to this view model's own axis,
 * while each SettingData carries its own IC.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;
using NorroBex.Modules.Tuning.Views.MultiTuning;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using UserControl = System.Windows.Controls.UserControl;
using Window = System.Windows.Window;

namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
    /// <summary>
    /// View model for a popup that sets auto-tuning conditions for one or more axes at once. It
    /// takes the shared services and m_DataModel from AutoAdjustBaseViewModel and implements
    /// IPopupContents, so the popup host can ask whether to keep it open. It holds the selections
    /// for the axis identified by m_AxisCompID and applies them to every SettingData entry. Combo
    /// selections are stored as plain uint ids, and their display text is looked up in the matching
    /// item list each time a selection changes.
    /// </summary>
    public class ucAutoAdjustCondCommWithoutViewModel : AutoAdjustBaseViewModel, IPopupContents, IDisposable
    {
        #region メンバー変数
        /// <summary>
        /// リソースXMLファイル名
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        /// <summary>
        /// Resource base name for infrastructure-level strings. Only the software-reset progress
        /// comment and its closing warning come from it; every other message is read from
        /// _resxName.
        /// </summary>
        private readonly string _infra_resxName = "NorroBex.Infrastructure.Properties.Resources";

        /// <summary>
        /// 共通情報クラス
        /// </summary>
        private ItemCom IC;

        /// <summary>
        /// ノッチ切替のニブル情報1
        /// </summary>
        private EvlavanServoNIBBLEPRM_INFO m_NibblePrmNotch1;

        /// <summary>
        /// ノッチ切替のニブル情報2
        /// </summary>
        private EvlavanServoNIBBLEPRM_INFO m_NibblePrmNotch2;

        /// <summary>
        /// 摩擦補正のニブル情報
        /// </summary>
        private EvlavanServoNIBBLEPRM_INFO m_NibblePrmFriction;

        /// <summary>
        /// SVパラメータの情報を保持するItemSvPackPrm配列
        /// </summary>
        private ItemSvPackPrm[] m_SvPacPrmList;

        /// <summary>
        /// パラメータ管理情報を格納するYefncServoPRMINFO構造体
        /// </summary>
        private EvlavanServoPRMINFO m_prmInfo;

        /// <summary>
        /// メンバ変数 - パラメータリスト
        /// </summary>
        public ushort m_prmPrgJogNum;
        /// <summary>
        /// Per-entry program-JOG details built by GetPrgJogPrmInfo, parallel to m_PrgJogPrmInfo:
        /// index ii here describes index ii there. GetSvPrmData and SetSvPrmData search
        /// m_PrgJogPrmInfo for a funcID and then read or replace the element at the same index in
        /// this array, so both arrays must keep the same length and order.
        /// </summary>
        public ItemSvPackPrgJogPrm[] m_SvPacPrgJogPrmList;
        /// <summary>
        /// Raw program-JOG entries from the data model. Each carries a funcID, a type that picks
        /// parameter or monitor handling, a paramID and a nibble position; m_prmPrgJogNum gives how
        /// many are valid.
        /// </summary>
        public EvlavanServoPJOGPARAM[] m_PrgJogPrmInfo;

        /// <summary>
        /// Nibble table id of the last program-JOG parameter shown as a nibble.
        /// SetPrgJogSvPackPrmInfo stores it and GetOperationPattarnData reads it, so the
        /// operation-pattern choices can only be built after GetPrgJogPrmInfo has run.
        /// </summary>
        private int m_pn530NibbleID;

        /// <summary>
        /// Per-parameter cache of id and value pairs. GetParamValueInfo sizes it to the parameter
        /// count, and initPrmValue sets every value to zero.
        /// </summary>
        private PrmData[] m_prmData;

        /// <summary>
        /// メンバ変数 - パラメータリスト数ワーク用
        /// </summary>
        public uint m_prmNum;

        /// <summary>
        /// メンバ変数 - パラメータIDリスト
        /// </summary>
        public uint[] m_PrmIdList;

        /// <summary>
        /// 初期化上書きパラメータ個数
        /// </summary>
        public int m_InitPrmNum;

        /// <summary>
        /// 初期化上書きパラメータIDリスト
        /// </summary>
        public uint[] m_InitPrmIdList;

        /// <summary>
        /// 初期化上書きパラメータDataリスト
        /// </summary>
        public uint[] m_InitPrmValueList;

        /// <summary>
        /// OrderCommandコンボボックス選択肢列挙値
        /// </summary>
        public int m_OrderCommViewNo;

        /// <summary>
        /// 慣性初期読込みフラグ
        /// </summary>
        public bool m_InertiaFirstLoad;

        /// <summary>
        /// 慣性初期値ワーク用
        /// </summary>
        public int m_InertiaVal;

        /// <summary>
        /// 慣性初期値パラメータ情報
        /// </summary>
        public EvlavanServoPRMINFO m_InertiaPrmInfo;

        /// <summary>
        /// 動作パターンのニブル位置
        /// </summary>
        private int m_nNibblePos;

        /// <summary>
        /// ゲイン上限初期値
        /// </summary>
        private const int InitGainLimit = 239;

        /// <summary>
        /// 調整余裕度初期値
        /// </summary>
        private const int InitAjstMarginVal = 50;

        /// <summary>
        /// 製品情報サービス
        /// </summary>
        private readonly IProductInfoService m_productInfoService;

        /// <summary>
        /// プログレスウィンドウサービス
        /// </summary>
        private readonly IProgressWindowService m_pwService;

        /// <summary>
        /// 慣性初期値自動推定ボタンの有効か否かの判定フラグ
        /// </summary>
        private bool m_blINertiaEstimat = true;

        /// <summary>
        /// 慣性初期値ワーク用
        /// </summary>
        public string m_inertiaValue = "0";

        /// <summary>
        /// Xレンジ単位の呼び出し
        /// </summary>
        public string m_GraphXrangeUnit = string.Empty;

        /// <summary>
        /// Yレンジ単位の呼び出し
        /// </summary>
        public string m_GraphYrangeUnit = string.Empty;

        /// <summary>
        /// 動作パターンID番号
        /// </summary>
        public int[] m_OpePatrnId = { 1, 2, 3, 4, 5, 10 };

        /// <summary>
        /// コロン文字列
        /// </summary>
        private string m_strColon = string.Empty;

        /// <summary>
        /// ドット文字列
        /// </summary>
        private string m_strDot = ".";

        /// <summary>
        /// 動作パターンの単位文字列を格納
        /// </summary>
        private string m_strPattarnUnit = string.Empty;

        /// <summary>
        /// 回文字列
        /// </summary>
        private string m_strCountCMT = string.Empty;

        /// <summary>
        /// Set once by Dispose(bool); later Dispose calls see it and do nothing more.
        /// </summary>
        private bool disposedValue;
        #endregion

        #region プロパティ
        #region 画面
        /// <summary>
        /// 親となるUserControl
        /// </summary>
        public UserControl ParentView { get; set; }
        /// <summary>
        /// One entry per axis taking part in the tuning, each with its own ItemCom and model. It
        /// must be assigned before SetInit, whose loops iterate over it; a null list throws inside
        /// SetInit's try block and makes SetInit return false. ShowDetail passes the same list to
        /// the detail popup.
        /// </summary>
        public List<SettingData> SettingDatas { get; set; }
        /// <summary>
        /// ポップアップウィンドウを閉じるコマンド
        /// </summary>
        public ICommand CommandPopupClose { get; set; }
        /// <summary>
        /// 親となるWindow
        /// </summary>
        public Window ParentPopWindow { get; set; }
        #endregion

        #region 条件設定
        /// <summary>
        /// 慣性値コンボボックス項目プロパティ
        /// </summary>
        private List<ItemCondCommComboInfo> _InertiaSelectionItems = null;
        /// <summary>
        /// 慣性値コンボボックス項目
        /// </summary>
        public List<ItemCondCommComboInfo> InertiaSelectionItems
        {
            get { return _InertiaSelectionItems; }
            set { SetProperty(ref _InertiaSelectionItems, value); }
        }

        /// <summary>
        /// 慣性値コンボボックス選択値
        /// </summary>
        private uint _InertiaSelected = 0;
        /// <summary>
        /// 慣性値コンボボックス選択値
        /// </summary>
        public uint InertiaSelected
        {
            get { return _InertiaSelected; }
            set
            {
                // A selection that arrives before the item list is assigned is dropped, so the
                // items must be set first. SetInit assigns InertiaSelectionItems before
                // SetAdvTuneCondition sets the selection.
                if (_InertiaSelectionItems == null)
                {
                    return;
                }

                SetProperty(ref _InertiaSelected, value);

                // The text follows only ids present in the list. An unknown id is still stored as
                // the selection, but InertiaSelectionText keeps its previous value, so the text
                // shown and the stored id can disagree.
                if (_InertiaSelectionItems.Exists(x => x.Id == value))
                {
                    ItemCondCommComboInfo info = _InertiaSelectionItems.FirstOrDefault(x => x.Id == value);
                    if (info != null)
                    {
                        InertiaSelectionText = info.Comment;
                    }
                }
            }
        }
        /// <summary>
        /// 慣性コンボ選択テキスト
        /// </summary>
        private string _InertiaSelectionText = null;
        /// <summary>
        /// 慣性コンボ選択テキスト
        /// </summary>
        public string InertiaSelectionText
        {
            get { return _InertiaSelectionText; }
            set { SetProperty(ref _InertiaSelectionText, value); }
        }

        /// <summary>
        /// 指令選択肢表示フラグ
        /// </summary>
        private bool _IsOrderCommand = false;
        /// <summary>
        /// 指令選択肢表示フラグ
        /// </summary>
        public bool IsOrderCommand
        {
            get { return _IsOrderCommand; }
            set { SetProperty(ref _IsOrderCommand, value); }
        }

        /// <summary>
        /// ゲインモードコンボボックス項目プロパティ
        /// </summary>
        private List<ItemCondCommComboInfo> _ModeSelectionItems = null;
        /// <summary>
        /// ゲインモードコンボボックス項目
        /// </summary>
        public List<ItemCondCommComboInfo> ModeSelectionItems
        {
            get { return _ModeSelectionItems; }
            set { SetProperty(ref _ModeSelectionItems, value); }
        }

        /// <summary>
        /// ゲインモードコンボボックス選択値
        /// </summary>
        private uint _ModeSelected = 0;
        /// <summary>
        /// ゲインモードコンボボックス選択値
        /// </summary>
        public uint ModeSelected
        {
            get { return _ModeSelected; }
            set
            {
                // Same ordering rule as InertiaSelected. Without ModeSelectionItems the value is
                // ignored. With an id missing from the list, the id is stored but
                // ModeSelectionText is left as it was.
                if (_ModeSelectionItems == null)
                {
                    return;
                }

                SetProperty(ref _ModeSelected, value);

                if (_ModeSelectionItems.Exists(x => x.Id == value))
                {
                    ItemCondCommComboInfo info = _ModeSelectionItems.FirstOrDefault(x => x.Id == value);
                    if (info != null)
                    {
                        ModeSelectionText = info.Comment;
                    }
                }
            }
        }
        /// <summary>
        /// ゲインモード選択テキスト
        /// </summary>
        private string _ModeSelectionText = null;
        /// <summary>
        /// ゲインモード選択テキスト
        /// </summary>
        public string ModeSelectionText
        {
            get { return _ModeSelectionText; }
            set { SetProperty(ref _ModeSelectionText, value); }
        }

        /// <summary>
        /// 適用機構コンボボックス項目プロパティ
        /// </summary>
        private List<ItemCondCommComboInfo> _MechanismSelectionItems = null;
        /// <summary>
        /// 適用機構コンボボックス項目
        /// </summary>
        public List<ItemCondCommComboInfo> MechanismSelectionItems
        {
            get { return _MechanismSelectionItems; }
            set { SetProperty(ref _MechanismSelectionItems, value); }
        }

        /// <summary>
        /// 適用機構コンボボックス選択値
        /// </summary>
        private uint _MechanismSelected = 0;
        /// <summary>
        /// 適用機構コンボボックス選択値
        /// </summary>
        public uint MechanismSelected
        {
            get { return _MechanismSelected; }
            set
            {
                // Same ordering rule again: a mechanism id set before MechanismSelectionItems
                // exists is lost, and an unlisted id changes the selection without changing
                // MechanismSelectionText.
                if (_MechanismSelectionItems == null)
                {
                    return;
                }

                SetProperty(ref _MechanismSelected, value);

                if (_MechanismSelectionItems.Exists(x => x.Id == value))
                {
                    ItemCondCommComboInfo info = _MechanismSelectionItems.FirstOrDefault(x => x.Id == value);
                    if (info != null)
                    {
                        MechanismSelectionText = info.Comment;
                    }
                }
            }
        }
        /// <summary>
        /// 適用機構選択テキスト
        /// </summary>
        private string _MechanismSelectionText = null;
        /// <summary>
        /// 適用機構選択テキスト
        /// </summary>
        public string MechanismSelectionText
        {
            get { return _MechanismSelectionText; }
            set { SetProperty(ref _MechanismSelectionText, value); }
        }

        /// <summary>
        /// 移動距離プロパティ起動回転数
        /// </summary>
        private string _MoveDistance = "0";
        /// <summary>
        /// 移動距離プロパティ起動回転数
        /// </summary>
        public string MoveDistance
        {
            get { return _MoveDistance; }
            set
            {
                // The raw text is stored before any check, so the bound value always matches what
                // was typed, even when the conversion below is skipped.
                SetProperty(ref _MoveDistance, value);

                // Only MoveDataSetInit fills m_MoveInfo, and it does so on each SettingData's IC.
                // Until this view model's own IC has it, only the text is stored and the derived
                // fields stay as they were.
                if (IC.m_MoveInfo == null)
                {
                    return;
                }
                string strMoveLengthCalc = string.Empty;
                string strRotationCount = string.Empty;
                // int.Parse throws for text that is not a whole number, such as an empty box or
                // "12.5", and the exception reaches whoever set the property. When the model's
                // conversion reports failure, MoveLengthCalc and RotationCount keep their old
                // values.
                if (!m_DataModel.MoveDistanceRelationCalc(int.Parse(MoveDistance), IC.m_MoveInfo.unit_multiplex, IC.m_intMotorType, ref strMoveLengthCalc, ref strRotationCount))
                {
                    return;
                }

                MoveLengthCalc = strMoveLengthCalc;
                RotationCount = strRotationCount;

                // The operation-settings move field mirrors the converted config length, so
                // editing the distance also refreshes that display.
                MoveDistance_Operation = MoveLengthCalc;
            }
        }

        /// <summary>
        /// 移動距離レンジFrom
        /// </summary>
        private decimal _MoveLengthRangeFrom = 0;
        /// <summary>
        /// 移動距離レンジFrom
        /// </summary>
        public decimal MoveLengthRangeFrom
        {
            get { return _MoveLengthRangeFrom; }
            set { SetProperty(ref _MoveLengthRangeFrom, value); }
        }
        /// <summary>
        /// 移動距離レンジTo
        /// </summary>
        private decimal _MoveLengthRangeTo = 0;
        /// <summary>
        /// 移動距離レンジTo
        /// </summary>
        public decimal MoveLengthRangeTo
        {
            get { return _MoveLengthRangeTo; }
            set { SetProperty(ref _MoveLengthRangeTo, value); }
        }
        /// <summary>
        /// ConfigエラーチェックFrom
        /// </summary>
        private int _ConfigRangeFrom = 0;
        /// <summary>
        /// ConfigエラーチェックFrom
        /// </summary>
        public int ConfigRangeFrom
        {
            get { return _ConfigRangeFrom; }
            set { SetProperty(ref _ConfigRangeFrom, value); }
        }
        /// <summary>
        /// ConfigエラーチェックTo
        /// </summary>
        private int _ConfigRangeTo = 0;
        /// <summary>
        /// ConfigエラーチェックTo
        /// </summary>
        public int ConfigRangeTo
        {
            get { return _ConfigRangeTo; }
            set { SetProperty(ref _ConfigRangeTo, value); }
        }

        /// <summary>
        /// 移動距離Config換算
        /// </summary>
        private string _MoveLengthCalc = string.Empty;
        /// <summary>
        /// 移動距離Config換算
        /// </summary>
        public string MoveLengthCalc
        {
            get { return _MoveLengthCalc; }
            set { SetProperty(ref _MoveLengthCalc, value); }
        }
        /// <summary>
        /// 移動距離の回転数
        /// </summary>
        private string _RotationCount = string.Empty;
        /// <summary>
        /// 移動距離の回転数
        /// </summary>
        public string RotationCount
        {
            get { return _RotationCount; }
            set { SetProperty(ref _RotationCount, value); }
        }

        /// <summary>
        /// 移動単位
        /// </summary>
        private string _MoveUnit = string.Empty;
        /// <summary>
        /// 移動単位
        /// </summary>
        public string MoveUnit
        {
            get { return _MoveUnit; }
            set { SetProperty(ref _MoveUnit, value); }
        }
        /// <summary>
        /// 回転単位
        /// </summary>
        private string _RotationUnit = string.Empty;
        /// <summary>
        /// 回転単位
        /// </summary>
        public string RotationUnit
        {
            get { return _RotationUnit; }
            set { SetProperty(ref _RotationUnit, value); }
        }
        /// <summary>
        /// ユニット倍率
        /// </summary>
        private int _UnitMultiplex = 0;
        /// <summary>
        /// ユニット倍率
        /// </summary>
        public int UnitMultiplex
        {
            get { return _UnitMultiplex; }
            set { SetProperty(ref _UnitMultiplex, value); }
        }

        /// <summary>
        /// 移動距離最大値
        /// </summary>
        private decimal _MoveDistanceMax = 0;
        /// <summary>
        /// 移動距離最大値
        /// </summary>
        public decimal MoveDistanceMax
        {
            get { return _MoveDistanceMax; }
            set { SetProperty(ref _MoveDistanceMax, value); }
        }

        /// <summary>
        /// 移動距離最小値
        /// </summary>
        private decimal _MoveDistanceMin = 0;
        /// <summary>
        /// 移動距離最小値
        /// </summary>
        public decimal MoveDistanceMin
        {
            get { return _MoveDistanceMin; }
            set { SetProperty(ref _MoveDistanceMin, value); }
        }

        /// <summary>
        /// 指令を指定するか
        /// </summary>
        private bool _IsCheckedDesignation = false;
        /// <summary>
        /// 指令を指定するか
        /// </summary>
        public bool IsCheckedDesignation
        {
            get { return _IsCheckedDesignation; }
            set { SetProperty(ref _IsCheckedDesignation, value); }
        }

        /// <summary>
        /// 指令を無指定で行うか
        /// </summary>
        private bool _IsCheckedAny = false;
        /// <summary>
        /// 指令を無指定で行うか
        /// </summary>
        public bool IsCheckedAny
        {
            get { return _IsCheckedAny; }
            set { SetProperty(ref _IsCheckedAny, value); }
        }

        /// <summary>
        /// 自動調整を行うか
        /// </summary>
        private bool _IsAutoAjust = false;
        /// <summary>
        /// 自動調整を行うか
        /// </summary>
        public bool IsAutoAjust
        {
            get { return _IsAutoAjust; }
            set { SetProperty(ref _IsAutoAjust, value); }
        }

        /// <summary>
        /// 初期化を行うか
        /// </summary>
        private bool _IsTuningParaChecked = false;
        /// <summary>
        /// 初期化を行うか
        /// </summary>
        public bool IsTuningParaChecked
        {
            get { return _IsTuningParaChecked; }
            set { SetProperty(ref _IsTuningParaChecked, value); }
        }

        /// <summary>
        /// 指令を指定するの選択可否
        /// </summary>
        private bool _IsEnableDesignation = true;
        /// <summary>
        /// 指令を指定するの選択可否
        /// </summary>
        public bool IsEnableDesignation
        {
            get { return _IsEnableDesignation; }
            set { SetProperty(ref _IsEnableDesignation, value); }
        }

        /// <summary>
        /// 指令を無指定での選択可否
        /// </summary>
        private bool _IsEnableAny = true;
        /// <summary>
        /// 指令を無指定での選択可否
        /// </summary>
        public bool IsEnableAny
        {
            get { return _IsEnableAny; }
            set { SetProperty(ref _IsEnableAny, value); }
        }

        /// <summary>
        /// 移動距離使用の有無
        /// </summary>
        private bool _IsMoveDistance = true;
        /// <summary>
        /// 移動距離使用の有無
        /// </summary>
        public bool IsMoveDistance
        {
            get { return _IsMoveDistance; }
            set { SetProperty(ref _IsMoveDistance, value); }
        }

        /// <summary>
        /// 移動距離TextBoxの表示制御プロパティ
        /// </summary>
        private System.Windows.Visibility _VisibilityMoveDistance = System.Windows.Visibility.Visible;
        /// <summary>
        /// 移動距離TextBoxの表示制御プロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityMoveDistance
        {
            get { return _VisibilityMoveDistance; }
            set { SetProperty(ref _VisibilityMoveDistance, value); }
        }

        /// <summary>
        /// 動作設定動作パターンGroupBoxの表示制御プロパティ
        /// </summary>
        private System.Windows.Visibility _VisibilityOperationPattern = System.Windows.Visibility.Visible;
        /// <summary>
        /// 動作設定動作パターンGroupBoxの表示制御プロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityOperationPattern
        {
            get { return _VisibilityOperationPattern; }
            set { SetProperty(ref _VisibilityOperationPattern, value); }
        }

        /// <summary>
        /// 摩擦UP機能使用の有無
        /// </summary>
        private bool _IsInertiaComp = false;
        /// <summary>
        /// 摩擦UP機能使用の有無
        /// </summary>
        public bool IsInertiaComp
        {
            get { return _IsInertiaComp; }
            set { SetProperty(ref _IsInertiaComp, value); }
        }

        /// <summary>
        /// 自動調整禁止機能説明メッセージプロパティ
        /// </summary>
        private bool _IsWarningMsg = false;
        /// <summary>
        /// 自動調整禁止機能説明メッセージプロパティ
        /// </summary>
        public bool IsWarningMsg
        {
            get { return _IsWarningMsg; }
            set
            {
                // A message is picked only when the flag turns on; turning it off leaves
                // WarningMessage unchanged. The choice reads m_OrderCommViewNo, so that field has
                // to be set before this property, which is the order SetInit uses.
                if (value == true)
                {
                    string strMessage = string.Empty;
                    // m_OrderCommViewNo is compared with the literal codes 23 and 22; any other
                    // value leaves WarningMessage empty.
                    if (m_OrderCommViewNo == 23)
                    {
                        strMessage = m_resourceService.GetResourceString(_resxName, "MULTITUNING_DETAILDLG_CAUTION_NOTE_CONDITION_WITHOUT");
                    }
                    else if (m_OrderCommViewNo == 22)
                    {
                        strMessage = m_resourceService.GetResourceString(_resxName, "MULTITUNING_DETAILDLG_CAUTION_NOTE_CONDITION_WITH");
                    }
                    WarningMessage = strMessage;
                }
                SetProperty(ref _IsWarningMsg, value);
            }
        }
        #endregion

        #region 詳細
        /// <summary>
        /// 速度指令フィルタ(第1)の表示文字列
        /// </summary>
        private string _GainLimitLabel = string.Empty;
        /// <summary>
        /// 速度指令フィルタ(第1)の表示文字列
        /// </summary>
        public string GainLimitLabel
        {
            get { return _GainLimitLabel; }
            set { SetProperty(ref _GainLimitLabel, value); }
        }
        /// <summary>
        /// 速度指令フィルタ(第1)設定値
        /// </summary>
        private double _GainLimitVal = 0;
        /// <summary>
        /// 速度指令フィルタ(第1)設定値
        /// </summary>
        public double GainLimitVal
        {
            get { return _GainLimitVal; }
            set { SetProperty(ref _GainLimitVal, value); }
        }

        /// <summary>
        /// 調整余裕度(%)の表示文字列
        /// </summary>
        private string _AjstMarginLabel = string.Empty;
        /// <summary>
        /// 調整余裕度(%)の表示文字列
        /// </summary>
        public string AjstMarginLabel
        {
            get { return _AjstMarginLabel; }
            set { SetProperty(ref _AjstMarginLabel, value); }
        }
        /// <summary>
        /// 調整余裕度(%)設定値
        /// </summary>
        private int _AjstMarginVal = 0;
        /// <summary>
        /// 調整余裕度(%)設定値
        /// </summary>
        public int AjstMarginVal
        {
            get { return _AjstMarginVal; }
            set { SetProperty(ref _AjstMarginVal, value); }
        }

        /// <summary>
        /// フィードフォワード回数の表示文字列
        /// </summary>
        private string _OverShootLabel = string.Empty;
        /// <summary>
        /// フィードフォワード回数の表示文字列
        /// </summary>
        public string OverShootLabel
        {
            get { return _OverShootLabel; }
            set { SetProperty(ref _OverShootLabel, value); }
        }
        /// <summary>
        /// フィードフォワード回数設定値
        /// </summary>
        private int _OverShootVal = 0;
        /// <summary>
        /// フィードフォワード回数設定値
        /// </summary>
        public int OverShootVal
        {
            get { return _OverShootVal; }
            set { SetProperty(ref _OverShootVal, value); }
        }

        /// <summary>
        /// IP制御の表示文字列
        /// </summary>
        private string _IPControlLabel = string.Empty;
        /// <summary>
        /// IP制御の表示文字列
        /// </summary>
        public string IPControlLabel
        {
            get { return _IPControlLabel; }
            set { SetProperty(ref _IPControlLabel, value); }
        }
        /// <summary>
        /// IP使用可否
        /// </summary>
        private bool _IsCheckedIPControl = false;
        /// <summary>
        /// IP使用可否
        /// </summary>
        public bool IsCheckedIPControl
        {
            get { return _IsCheckedIPControl; }
            set { SetProperty(ref _IsCheckedIPControl, value); }
        }
        /// <summary>
        /// ロードフィードフォワード
        /// </summary>
        private bool _IsCheckedLoadControl = false;
        /// <summary>
        /// ロードフィードフォワード
        /// </summary>
        public bool IsCheckedLoadControl
        {
            get { return _IsCheckedLoadControl; }
            set { SetProperty(ref _IsCheckedLoadControl, value); }
        }

        /// <summary>
        /// 速度指令フィルタ(第1)の単位
        /// </summary>
        private string _GainLimitUnit = string.Empty;
        /// <summary>
        /// 速度指令フィルタ(第1)の単位
        /// </summary>
        public string GainLimitUnit
        {
            get { return _GainLimitUnit; }
            set { SetProperty(ref _GainLimitUnit, value); }
        }
        /// <summary>
        /// 調整余裕度の単位
        /// </summary>
        private string _AjstMarginUnit = string.Empty;
        /// <summary>
        /// 調整余裕度の単位
        /// </summary>
        public string AjstMarginUnit
        {
            get { return _AjstMarginUnit; }
            set { SetProperty(ref _AjstMarginUnit, value); }
        }
        /// <summary>
        /// フィードフォワード回数の単位
        /// </summary>
        private string _OverShootUnit = string.Empty;
        /// <summary>
        /// フィードフォワード回数の単位
        /// </summary>
        public string OverShootUnit
        {
            get { return _OverShootUnit; }
            set { SetProperty(ref _OverShootUnit, value); }
        }

        /// <summary>
        /// 速度指令フィルタ(第1)の設定可能上限値
        /// </summary>
        private int _GainLimitMax = 0;
        /// <summary>
        /// 速度指令フィルタ(第1)の設定可能上限値
        /// </summary>
        public int GainLimitMax
        {
            get { return _GainLimitMax; }
            set { SetProperty(ref _GainLimitMax, value); }
        }
        /// <summary>
        /// 速度指令フィルタ(第1)の設定可能下限値
        /// </summary>
        private int _GainLimitMin = 0;
        /// <summary>
        /// 速度指令フィルタ(第1)の設定可能下限値
        /// </summary>
        public int GainLimitMin
        {
            get { return _GainLimitMin; }
            set { SetProperty(ref _GainLimitMin, value); }
        }

        /// <summary>
        /// フィードフォワード回数の設定可能上限値
        /// </summary>
        private int _OverShootMax = 0;
        /// <summary>
        /// フィードフォワード回数の設定可能上限値
        /// </summary>
        public int OverShootMax
        {
            get { return _OverShootMax; }
            set { SetProperty(ref _OverShootMax, value); }
        }
        /// <summary>
        /// フィードフォワード回数の設定可能下限値
        /// </summary>
        private int _OverShootMin = 0;
        /// <summary>
        /// フィードフォワード回数の設定可能下限値
        /// </summary>
        public int OverShootMin
        {
            get { return _OverShootMin; }
            set { SetProperty(ref _OverShootMin, value); }
        }

        /// <summary>
        /// フィードフォワード項目表示用プロパティ
        /// </summary>
        private System.Windows.Visibility _VisibilityOverShoot = System.Windows.Visibility.Visible;
        /// <summary>
        /// フィードフォワード項目表示用プロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityOverShoot
        {
            get { return _VisibilityOverShoot; }
            set { SetProperty(ref _VisibilityOverShoot, value); }
        }

        /// <summary>
        /// IP制御項目表示用プロパティ
        /// </summary>
        private System.Windows.Visibility _VisibilityIPControl = System.Windows.Visibility.Visible;
        /// <summary>
        /// IP制御項目表示用プロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityIPControl
        {
            get { return _VisibilityIPControl; }
            set { SetProperty(ref _VisibilityIPControl, value); }
        }
        /// <summary>
        /// 詳細ボタン表示用プロパティ
        /// </summary>
        private System.Windows.Visibility _VisibilityDetailBtn = System.Windows.Visibility.Visible;
        /// <summary>
        /// 詳細ボタン表示用プロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityDetailBtn
        {
            get { return _VisibilityDetailBtn; }
            set { SetProperty(ref _VisibilityDetailBtn, value); }
        }
        #endregion

        #region 動作設定
        /// <summary>
        /// 移動量名称
        /// </summary>
        private string _MoveDistance_Operation_Name = null;
        /// <summary>
        /// 移動量名称
        /// </summary>
        public string MoveDistance_Operation_Name
        {
            get { return _MoveDistance_Operation_Name; }
            set { SetProperty(ref _MoveDistance_Operation_Name, value); }
        }
        /// <summary>
        /// 移動量ラベル
        /// </summary>
        private string _MoveDistance_Operation_Label = null;
        /// <summary>
        /// 移動量ラベル
        /// </summary>
        public string MoveDistance_Operation_Label
        {
            get { return _MoveDistance_Operation_Label; }
            set { SetProperty(ref _MoveDistance_Operation_Label, value); }
        }
        /// <summary>
        /// 移動量
        /// </summary>
        private string _MoveDistance_Operation = null;
        /// <summary>
        /// 移動量
        /// </summary>
        public string MoveDistance_Operation
        {
            get { return _MoveDistance_Operation; }
            set { SetProperty(ref _MoveDistance_Operation, value); }
        }
        /// <summary>
        /// 移動量単位
        /// </summary>
        private string _MoveDistanceUnit_Operation = null;
        /// <summary>
        /// 移動量単位
        /// </summary>
        public string MoveDistanceUnit_Operation
        {
            get { return _MoveDistanceUnit_Operation; }
            set { SetProperty(ref _MoveDistanceUnit_Operation, value); }
        }

        /// <summary>
        /// 移動速度名称
        /// </summary>
        private string _MoveSpeed_Name = null;
        /// <summary>
        /// 移動速度名称
        /// </summary>
        public string MoveSpeed_Name
        {
            get { return _MoveSpeed_Name; }
            set { SetProperty(ref _MoveSpeed_Name, value); }
        }
        /// <summary>
        /// 移動速度ラベル
        /// </summary>
        private string _MoveSpeed_Label = null;
        /// <summary>
        /// 移動速度ラベル
        /// </summary>
        public string MoveSpeed_Label
        {
            get { return _MoveSpeed_Label; }
            set { SetProperty(ref _MoveSpeed_Label, value); }
        }
        /// <summary>
        /// 移動速度
        /// </summary>
        private string _MoveSpeed = null;
        /// <summary>
        /// 移動速度
        /// </summary>
        public string MoveSpeed
        {
            get { return _MoveSpeed; }
            set { SetProperty(ref _MoveSpeed, value); }
        }
        /// <summary>
        /// 移動速度単位
        /// </summary>
        private string _MoveSpeedUnit = null;

        /// <summary>
        /// 移動速度単位
        /// </summary>
        public string MoveSpeedUnit
        {
            get { return _MoveSpeedUnit; }
            set { SetProperty(ref _MoveSpeedUnit, value); }
        }

        /// <summary>
        /// 加減速時間名称
        /// </summary>
        private string _AccelerateTime_Name = null;
        /// <summary>
        /// 加減速時間名称
        /// </summary>
        public string AccelerateTime_Name
        {
            get { return _AccelerateTime_Name; }
            set { SetProperty(ref _AccelerateTime_Name, value); }
        }
        /// <summary>
        /// 加減速時間ラベル
        /// </summary>
        private string _AccelerateTime_Label = null;
        /// <summary>
        /// 加減速時間ラベル
        /// </summary>
        public string AccelerateTime_Label
        {
            get { return _AccelerateTime_Label; }
            set { SetProperty(ref _AccelerateTime_Label, value); }
        }
        /// <summary>
        /// 加減速時間
        /// </summary>
        private string _AccelerateTime = null;
        /// <summary>
        /// 加減速時間
        /// </summary>
        public string AccelerateTime
        {
            get { return _AccelerateTime; }
            set { SetProperty(ref _AccelerateTime, value); }
        }
        /// <summary>
        /// 加減速時間単位
        /// </summary>
        private string _AccelerateTimeUnit = null;

        /// <summary>
        /// 加減速時間単位
        /// </summary>
        public string AccelerateTimeUnit
        {
            get { return _AccelerateTimeUnit; }
            set { SetProperty(ref _AccelerateTimeUnit, value); }
        }

        /// <summary>
        /// 時間待ち名称
        /// </summary>
        private string _WaitTime_Name = null;
        /// <summary>
        /// 時間待ち名称
        /// </summary>
        public string WaitTime_Name
        {
            get { return _WaitTime_Name; }
            set { SetProperty(ref _WaitTime_Name, value); }
        }
        /// <summary>
        /// 時間待ちラベル
        /// </summary>
        private string _WaitTime_Label = null;
        /// <summary>
        /// 時間待ちラベル
        /// </summary>
        public string WaitTime_Label
        {
            get { return _WaitTime_Label; }
            set { SetProperty(ref _WaitTime_Label, value); }
        }
        /// <summary>
        /// 時間待ち
        /// </summary>
        private string _WaitTime = null;
        /// <summary>
        /// 時間待ち
        /// </summary>
        public string WaitTime
        {
            get { return _WaitTime; }
            set { SetProperty(ref _WaitTime, value); }
        }
        /// <summary>
        /// 時間待ち単位
        /// </summary>
        private string _WaitTimeUnit = null;
        /// <summary>
        /// 時間待ち単位
        /// </summary>
        public string WaitTimeUnit
        {
            get { return _WaitTimeUnit; }
            set { SetProperty(ref _WaitTimeUnit, value); }
        }

        /// <summary>
        /// JOG回数名称
        /// </summary>
        private string _JOGCount_Name = null;
        /// <summary>
        /// JOG回数名称
        /// </summary>
        public string JOGCount_Name
        {
            get { return _JOGCount_Name; }
            set { SetProperty(ref _JOGCount_Name, value); }
        }
        /// <summary>
        /// JOG回数ラベル
        /// </summary>
        private string _JOGCount_Label = null;
        /// <summary>
        /// JOG回数ラベル
        /// </summary>
        public string JOGCount_Label
        {
            get { return _JOGCount_Label; }
            set { SetProperty(ref _JOGCount_Label, value); }
        }
        /// <summary>
        /// JOG回数
        /// </summary>
        private string _JOGCount = null;
        /// <summary>
        /// JOG回数
        /// </summary>
        public string JOGCount
        {
            get { return _JOGCount; }
            set { SetProperty(ref _JOGCount, value); }
        }
        /// <summary>
        /// JOG回数単位
        /// </summary>
        private string _JOGCountUnit = null;
        /// <summary>
        /// JOG回数単位
        /// </summary>
        public string JOGCountUnit
        {
            get { return _JOGCountUnit; }
            set { SetProperty(ref _JOGCountUnit, value); }
        }

        /// <summary>
        /// 動作選択名称
        /// </summary>
        private string _OperatePattern_Name = null;
        /// <summary>
        /// 動作選択名称
        /// </summary>
        public string OperatePattern_Name
        {
            get { return _OperatePattern_Name; }
            set { SetProperty(ref _OperatePattern_Name, value); }
        }
        /// <summary>
        /// 動作選択ラベル
        /// </summary>
        private string _OperatePattern_Label = null;
        /// <summary>
        /// 動作選択ラベル
        /// </summary>
        public string OperatePattern_Label
        {
            get { return _OperatePattern_Label; }
            set { SetProperty(ref _OperatePattern_Label, value); }
        }
        /// <summary>
        /// 動作選択ID
        /// </summary>
        private string _OperatePattern = null;
        /// <summary>
        /// 動作選択ID
        /// </summary>
        public string OperatePattern
        {
            get { return _OperatePattern; }
            set { SetProperty(ref _OperatePattern, value); }
        }
        /// <summary>
        /// 動作選択Text
        /// </summary>
        private string _OperatePatternText = null;
        /// <summary>
        /// 動作選択Text
        /// </summary>
        public string OperatePatternText
        {
            get { return _OperatePatternText; }
            set { SetProperty(ref _OperatePatternText, value); }
        }

        /// <summary>
        /// 動作パターンコンボボックス表示内容
        /// </summary>
        private List<OperationPattarnCombItem> _OpePattarnList = new List<OperationPattarnCombItem>();
        /// <summary>
        /// 動作パターンコンボボックス表示内容
        /// </summary>
        public List<OperationPattarnCombItem> OpePattarnList
        {
            get { return _OpePattarnList; }
            set { SetProperty(ref _OpePattarnList, value); }
        }

        /// <summary>
        /// 動作パターン選択値
        /// </summary>
        private string _SelectOpePattarn = null;
        /// <summary>
        /// 動作パターン選択値
        /// </summary>
        public string SelectOpePattarn
        {
            get { return _SelectOpePattarn; }
            set
            {
                if (value == null)
                {
                    return;
                }
                SetProperty(ref _SelectOpePattarn, value);

                if (_OpePattarnList.Exists(x => x.Id == value))
                {
                    OperationPattarnCombItem info = _OpePattarnList.FirstOrDefault(x => x.Id == value);
                    if (info != null)
                    {
                        OpePattarnText = info.Name;
                    }
                }
            }
        }

        /// <summary>
        /// 動作パターン選択値
        /// </summary>
        public string OpePattarnText
        {
            get { return _OpePattarnText; }
            set { SetProperty(ref _OpePattarnText, value); }
        }
        /// <summary>
        /// 動作パターン選択値
        /// </summary>
        private string _OpePattarnText = null;

        /// <summary>
        /// 移動量JOG回数最大値
        /// </summary>
        private long _JOGCount_Max = 0;
        /// <summary>
        /// 移動量JOG回数最大値
        /// </summary>
        public long JOGCount_Max
        {
            get { return _JOGCount_Max; }
            set { SetProperty(ref _JOGCount_Max, value); }
        }
        /// <summary>
        /// 移動量JOG回数最小値
        /// </summary>
        private long _JOGCount_Min = 0;
        /// <summary>
        /// 移動量JOG回数最小値
        /// </summary>
        public long JOGCount_Min
        {
            get { return _JOGCount_Min; }
            set { SetProperty(ref _JOGCount_Min, value); }
        }

        /// <summary>
        /// 時間待ち最大値
        /// </summary>
        private long _WaitTime_Max = 0;
        /// <summary>
        /// 時間待ち最大値
        /// </summary>
        public long WaitTime_Max
        {
            get { return _WaitTime_Max; }
            set { SetProperty(ref _WaitTime_Max, value); }
        }
        /// <summary>
        /// 時間待ち最小値
        /// </summary>
        private long _WaitTime_Min = 0;
        /// <summary>
        /// 時間待ち最小値
        /// </summary>
        public long WaitTime_Min
        {
            get { return _WaitTime_Min; }
            set { SetProperty(ref _WaitTime_Min, value); }
        }

        /// <summary>
        /// 加減速時間最大値
        /// </summary>
        private long _AccelerateTime_Max = 0;
        /// <summary>
        /// 加減速時間最大値
        /// </summary>
        public long AccelerateTime_Max
        {
            get { return _AccelerateTime_Max; }
            set { SetProperty(ref _AccelerateTime_Max, value); }
        }
        /// <summary>
        /// 加減速時間最小値
        /// </summary>
        private long _AccelerateTime_Min = 0;
        /// <summary>
        /// 加減速時間最小値
        /// </summary>
        public long AccelerateTime_Min
        {
            get { return _AccelerateTime_Min; }
            set { SetProperty(ref _AccelerateTime_Min, value); }
        }

        /// <summary>
        /// 移動速度最大値
        /// </summary>
        private long _MoveSpeed_Max = 0;
        /// <summary>
        /// 移動速度最大値
        /// </summary>
        public long MoveSpeed_Max
        {
            get { return _MoveSpeed_Max; }
            set { SetProperty(ref _MoveSpeed_Max, value); }
        }
        /// <summary>
        /// 移動速度最小値
        /// </summary>
        private long _MoveSpeed_Min = 0;
        /// <summary>
        /// 移動速度最小値
        /// </summary>
        public long MoveSpeed_Min
        {
            get { return _MoveSpeed_Min; }
            set { SetProperty(ref _MoveSpeed_Min, value); }
        }

        /// <summary>
        /// 移動量最大値
        /// </summary>
        private long _MoveDistance_Operation_Max = 0;
        /// <summary>
        /// 移動量最大値
        /// </summary>
        public long MoveDistance_Operation_Max
        {
            get { return _MoveDistance_Operation_Max; }
            set { SetProperty(ref _MoveDistance_Operation_Max, value); }
        }
        /// <summary>
        /// 移動量最小値
        /// </summary>
        private long _MoveDistance_Operation_Min = 0;
        /// <summary>
        /// 移動量最小値
        /// </summary>
        public long MoveDistance_Operation_Min
        {
            get { return _MoveDistance_Operation_Min; }
            set { SetProperty(ref _MoveDistance_Operation_Min, value); }
        }

        /// <summary>
        /// 速度指令フィルタ(第1)の設定可能上限値と設定可能下限値String
        /// </summary>
        private string _GainLimitMaxMin = string.Empty;
        /// <summary>
        /// 速度指令フィルタ(第1)の設定可能上限値と設定可能下限値String
        /// </summary>
        public string GainLimitMaxMin
        {
            get { return _GainLimitMaxMin; }
            set { SetProperty(ref _GainLimitMaxMin, value); }
        }

        /// <summary>
        /// フィードフォワードの設定可能上限値と設定可能下限値String
        /// </summary>
        private string _OverShootMaxMin = string.Empty;
        /// <summary>
        /// フィードフォワードの設定可能上限値と設定可能下限値String
        /// </summary>
        public string OverShootMaxMin
        {
            get { return _OverShootMaxMin; }
            set { SetProperty(ref _OverShootMaxMin, value); }
        }

        /// <summary>
        /// 画像アイコン
        /// </summary>
        private BitmapSource _ImageSource = null;
        /// <summary>
        /// 画像アイコン
        /// </summary>
        public BitmapSource ImageSource
        {
            get
            {
                // The system warning icon is converted on first read and then reused; the property
                // has no setter.
                if (_ImageSource == null)
                {
                    _ImageSource = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Warning.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                return _ImageSource;
            }
        }

        /// <summary>
        /// 慣性初期値章名
        /// </summary>
        private string _InertiaEditHeader = null;
        /// <summary>
        /// 慣性初期値章名
        /// </summary>
        public string InertiaEditHeader
        {
            get { return _InertiaEditHeader; }
            set { SetProperty(ref _InertiaEditHeader, value); }
        }

        /// <summary>
        /// 慣性初期値 PN No. 慣性値
        /// </summary>
        private string _InertiaPrmNumber = null;
        /// <summary>
        /// 慣性初期値 PN No. 慣性値
        /// </summary>
        public string InertiaPrmNumber
        {
            get { return _InertiaPrmNumber; }
            set { SetProperty(ref _InertiaPrmNumber, value); }
        }

        /// <summary>
        /// 慣性初期値 名称 慣性初期値
        /// </summary>
        private string _InertiaPrmName = null;
        /// <summary>
        /// 慣性初期値 名称 慣性初期値
        /// </summary>
        public string InertiaPrmName
        {
            get { return _InertiaPrmName; }
            set { SetProperty(ref _InertiaPrmName, value); }
        }

        /// <summary>
        /// 慣性初期値最小値
        /// </summary>
        private decimal _InertiaPrmValueMin = 0;
        /// <summary>
        /// 慣性初期値最小値
        /// </summary>
        public decimal InertiaPrmValueMin
        {
            get { return _InertiaPrmValueMin; }
            set { SetProperty(ref _InertiaPrmValueMin, value); }
        }
        /// <summary>
        /// 慣性初期値最大値
        /// </summary>
        private decimal _InertiaPrmValueMax = 0;
        /// <summary>
        /// 慣性初期値最大値
        /// </summary>
        public decimal InertiaPrmValueMax
        {
            get { return _InertiaPrmValueMax; }
            set { SetProperty(ref _InertiaPrmValueMax, value); }
        }

        /// <summary>
        /// 慣性初期値繰返しWarning値
        /// </summary>
        private string _InertiaPrmValueFrom = null;
        /// <summary>
        /// 慣性初期値繰返しWarning値
        /// </summary>
        public string InertiaPrmValueFrom
        {
            get { return _InertiaPrmValueFrom; }
            set { SetProperty(ref _InertiaPrmValueFrom, value); }
        }
        /// <summary>
        /// 慣性初期値繰返しWarning値
        /// </summary>
        private string _InertiaPrmValueTo = null;
        /// <summary>
        /// 慣性初期値繰返しWarning値
        /// </summary>
        public string InertiaPrmValueTo
        {
            get { return _InertiaPrmValueTo; }
            set { SetProperty(ref _InertiaPrmValueTo, value); }
        }

        /// <summary>
        /// 慣性初期値繰返し単位
        /// </summary>
        private string _InertiaPrmUnit = null;
        /// <summary>
        /// 慣性初期値繰返し単位
        /// </summary>
        public string InertiaPrmUnit
        {
            get { return _InertiaPrmUnit; }
            set { SetProperty(ref _InertiaPrmUnit, value); }
        }

        /// <summary>
        /// 慣性値
        /// </summary>
        private string _InertiaValue = "0";
        /// <summary>
        /// 慣性値
        /// </summary>
        public string InertiaValue
        {
            get { return _InertiaValue; }
            set { SetProperty(ref _InertiaValue, value); }
        }

        /// <summary>
        /// 慣性初期確認に表示「-」を入力チェックを切り替え
        /// </summary>
        private bool _MinusApproval = true;
        /// <summary>
        /// 慣性初期確認に表示「-」を入力チェックを切り替え
        /// </summary>
        public bool MinusApproval
        {
            get { return _MinusApproval; }
            set { SetProperty(ref _MinusApproval, value); }
        }

        /// <summary>
        /// 移動距離に表示「-」を入力チェックを切り替え
        /// </summary>
        private bool _MoveDistanceMinusApproval = true;
        /// <summary>
        /// 移動距離に表示「-」を入力チェックを切り替え
        /// </summary>
        public bool MoveDistanceMinusApproval
        {
            get { return _MoveDistanceMinusApproval; }
            set { SetProperty(ref _MoveDistanceMinusApproval, value); }
        }
        #endregion

        #region OK/Cancelボタン表示領域
        /// <summary>
        /// 調整画面タイトル
        /// </summary>
        private string _AjustViewTitle;
        /// <summary>
        /// 軸1or2
        /// </summary>
        public string AjustTitle
        {
            get { return _AjustViewTitle; }
            set { SetProperty(ref _AjustViewTitle, value); }
        }

        /// <summary>
        /// アラートメッセージ
        /// </summary>
        private string _warningMessage = string.Empty;
        /// <summary>
        /// アラートメッセージ
        /// </summary>
        public string WarningMessage
        {
            get { return _warningMessage; }
            set { SetProperty(ref _warningMessage, value); }
        }
        #endregion
        #endregion

        #region コマンド
        /// <summary>
        /// Backing fields for the commands. The first three are created lazily on first get, so
        /// each getter keeps returning the same DelegateCommand instance.
        /// </summary>
        private ICommand _CommandDetail;
        private ICommand _CommandOK;
        private ICommand _CommandCancel;
        private ICommand _CommandDriveCondition;

        #region 画面
        public ICommand CommandDetail
        {
            get { return _CommandDetail ?? (_CommandDetail = new DelegateCommand(ShowDetail)); }
        }
        #endregion

        #region OK/Cancelボタン表示領域
        public ICommand CommandOK
        {
            get { return _CommandOK ?? (_CommandOK = new DelegateCommand(OnSetting)); }
        }

        public ICommand CommandCancel
        {
            get { return _CommandCancel ?? (_CommandCancel = new DelegateCommand(OnClose)); }
        }

        /// <summary>
        /// Unlike the other commands, this one is never created here. It stays null until a caller
        /// assigns it, and assigning it raises a change notification.
        /// </summary>
        public ICommand CommandDriveCondition
        {
            get { return _CommandDriveCondition; }
            set { SetProperty(ref _CommandDriveCondition, value); }
        }
        #endregion
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucAutoAdjustCondCommWithoutViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
        {
            // DIコンテナ設定
            m_container = container;

            // DIコンテナからインスタンスを生成する
            m_resourceService = m_container.Resolve<IResourceService>();
            // Each service is resolved once from the container at construction, so a type missing
            // from the container makes Resolve throw here rather than later.
            m_functionServo = m_container.Resolve<IFunctionServo>();
            m_msgboxService = m_container.Resolve<IMessageBoxService>();
            m_errorService = m_container.Resolve<IErrorService>();
            m_componentService = m_container.Resolve<IComponentService>();
            m_productInfoService = container.Resolve<IProductInfoService>();
            m_pwService = container.Resolve<IProgressWindowService>();
            m_functionCompatible = m_container.Resolve<IFunctionCompatible>();

            // m_AxisCompID picks which SettingData entry fills the combo lists and decides the
            // detail button state, and IC is the ItemCom for that axis. Several methods read IC,
            // while others write to each SettingData's own IC.
            m_AxisCompID = axisCompID;
            m_DataModel = dataM;
            IC = ic;
            // These three resource strings are read once and reused when SetOperationPattern
            // builds labels. The colon separates number and name, the pattern-unit string is a
            // format taking unit, min and max, and the count text is appended to the JOG count
            // unit.
            m_strColon = m_resourceService.GetResourceString(_resxName, "LABEL_COLON");
            m_strPattarnUnit = m_resourceService.GetResourceString(_resxName, "LABEL_PATTARN_UNIT");
            m_strCountCMT = m_resourceService.GetResourceString(_resxName, "LABEL_CNT_CMT");
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <returns></returns>
        public bool SetInit(int AjstMenuID = 22, ucAutoAdjustCondCommWithout uc = null, bool IsWarningMessage = false)
        {
            // Locals the data model fills in: motor type, inertia parameter id, whether
            // user-calibrated inertia applies, and whether inertia estimation is offered. The last
            // one decides the initial inertia selection.
            ushort usMotorType = 0;
            uint ulInertiaId = 0;
            bool blUsrClbInertia = false;
            bool blInertiaEstimat = false;
            EvlavanServoAXIS_INFO AxisInfo = new EvlavanServoAXIS_INFO();

            // Menu ids above onLine_All are refused before anything is sent to the drive. An id at
            // or below it that matches no case falls into the default branch, which still runs the
            // common steps below with m_OrderCommViewNo unchanged.
            if (AjstMenuID > (int)AutoAdjustBaseViewModel.AjstMenu.onLine_All)
            {
                return false;
            }

            // The current cursor is saved so the finally block can restore it whether SetInit
            // returns early, throws or completes.
            Cursor WaitCursor = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                switch (AjstMenuID)
                {
                    // onLine_AnyCommand falls through into onLine_OptionTune, so both share the
                    // begin-notice loop and the inertia-field setup; the if below separates the
                    // few settings that differ.
                    case (int)AutoAdjustBaseViewModel.AjstMenu.onLine_AnyCommand:
                    // オンライン自動調整（指令指定なし）処理を行う場合

                    case (int)AutoAdjustBaseViewModel.AjstMenu.onLine_OptionTune:
                        // オンラインオプションオートチューン処理を行う場合
                        foreach (SettingData _set in SettingDatas)
                        {
                            // m_BeginAatexFlg makes the begin notice one-shot per axis, so an axis
                            // already started is skipped on later SetInit calls. The first axis
                            // whose notice fails ends initialisation with false, and earlier axes
                            // stay flagged as started.
                            if (!_set.IC.m_BeginAatexFlg)
                            {
                                // オンラインAATEX開始通知
                                if (!_set.autoAdjustModel.BeginAatex())
                                {
                                    return false;
                                }
                                _set.IC.m_BeginAatexFlg = true;
                            }
                        }

                        // The view number chosen in this switch steers later steps: the warning
                        // text, which OK handler runs, whether SetOperationPattern is called, and
                        // which parameter id list GetParamValueInfo reads.
                        if (AjstMenuID == (int)AutoAdjustBaseViewModel.AjstMenu.onLine_AnyCommand)
                        {
                            // 機能メニュー
                            IsCheckedAny = false;

                            m_OrderCommViewNo = (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_AnyCommand;
                        }
                        else
                        {
                            // Option tuning also needs the program-JOG begin notice. It is sent
                            // only for this view model's own axis, through m_DataModel and IC, and
                            // not for every SettingData entry.
                            m_OrderCommViewNo = (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_OptionTune;
                            // If program JOG has already begun, the begin notice is not sent
                            // again, and the rest of initialisation still runs.
                            if (!IC.m_BeginPrgJogFlg)
                            {
                                // オンラインプログラムJOG開始通知
                                if (!m_DataModel.BeginPrgJog())
                                {
                                    return false;
                                }
                                IC.m_BeginPrgJogFlg = true;
                            }
                        }

                        // In these two menus the command choice is fixed: designation can't be
                        // chosen, the move-distance input is turned off and the auto-adjust part
                        // is shown.
                        IsEnableDesignation = false;
                        IsOrderCommand = true;
                        IsMoveDistance = false;
                        IsAutoAjust = true;
                        IsCheckedDesignation = false;

                        // The caller's IsWarningMessage chooses between the inertia-compensation
                        // area and the warning text. IsWarningMsg is set after m_OrderCommViewNo
                        // because its setter reads that field to pick the message.
                        if (!IsWarningMessage)
                        {
                            IsInertiaComp = true;
                            IsWarningMsg = false;
                        }
                        else
                        {
                            IsInertiaComp = false;
                            IsWarningMsg = true;
                        }

                        // Option tuning overrides the choice above: the 'any' option is checked
                        // and the warning is hidden, whatever IsWarningMessage was.
                        if (m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_OptionTune)
                        {
                            IsCheckedAny = true;
                            IsWarningMsg = false;
                        }

                        // 慣性初期値パラメータの情報取得
                        if (!GetInertiaInfo())
                        {
                            return false;
                        }
                        // GetInertiaInfo has succeeded by this point, so m_InertiaPrmInfo is
                        // filled. The header format receives the parameter name as both its first
                        // and second argument.
                        InertiaEditHeader = string.Format(m_resourceService.GetResourceString(_resxName, "LABEL_INERTIAEDIT_HEADER"), m_InertiaPrmInfo.prm_name, m_InertiaPrmInfo.prm_name);

                        // 最小値、最大値取得
                        InertiaPrmNumber = m_InertiaPrmInfo.prm_number;
                        InertiaPrmName = m_InertiaPrmInfo.prm_name;
                        InertiaPrmUnit = "[" + m_InertiaPrmInfo.unit + "]";
                        InertiaPrmValueMin = m_InertiaPrmInfo.min;
                        InertiaPrmValueMax = m_InertiaPrmInfo.max;

                        // The inertia text box starts from the value GetInertiaInfo read, as text,
                        // and the brackets frame the range shown beside the field.
                        InertiaValue = m_inertiaValue;
                        MinusApproval = false;
                        InertiaPrmValueFrom = "(";
                        InertiaPrmValueTo = ")";
                        break;

                    case (int)AutoAdjustBaseViewModel.AjstMenu.onLine_AllCommand:
                        // フルオートチューン（全帯域調整指令あり）処理を行う場合

                        m_OrderCommViewNo = (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_AllCommand;

                        // The full auto-tune menu needs the advanced-tuning begin notice on every
                        // axis. m_BeginAdv2Flg makes it one-shot per axis, and the first failure
                        // returns false.
                        foreach (SettingData _set in SettingDatas)
                        {
                            // オンライン高機能チューニング開始通知
                            if (!_set.IC.m_BeginAdv2Flg)
                            {
                                if (!_set.autoAdjustModel.BeginAdvTune())
                                {
                                    return false;
                                }
                                _set.IC.m_BeginAdv2Flg = true;
                            }
                        }

                        // Here both command options can be chosen and the move distance is used.
                        // Without the warning request, 'designation' is preselected; with it,
                        // neither option is checked and the warning is shown.
                        IsEnableDesignation = true;
                        IsEnableAny = true;
                        IsOrderCommand = false;
                        IsMoveDistance = true;
                        IsAutoAjust = false;

                        if (!IsWarningMessage)
                        {
                            IsCheckedDesignation = true;
                            IsWarningMsg = false;
                        }
                        else
                        {
                            IsCheckedDesignation = false;
                            IsWarningMsg = true;
                        }
                        IsCheckedAny = false;
                        IsInertiaComp = false;
                        break;

                    default:
                        break;
                }
                // Both execution statuses start at zero on every axis before any conditions are
                // loaded, whichever menu was chosen.
                foreach (SettingData _set in SettingDatas)
                {
                    _set.IC.m_execStatus = 0;
                    _set.IC.m_execPrgJogStatus = 0;
                }

                //軸の情報(モータ種類,慣性ID)の取得
                m_DataModel.SetVariousCondition(ref usMotorType, ref ulInertiaId, ref blUsrClbInertia);
                // Motor type and inertia id are stored only on IC. The MoveDistance setter reads
                // IC.m_intMotorType, and ReadPrmValueSetInertiaValue compares parameter ids with
                // IC.m_inertiaId.
                IC.m_intMotorType = usMotorType;
                IC.m_inertiaId = ulInertiaId;

                foreach (SettingData _set in SettingDatas)
                {
                    // In full auto-tune the combo lists are filled only while handling the entry
                    // for m_AxisCompID, but SetAdvTuneCondition runs for every entry and uses
                    // those lists. That entry therefore has to come first: a list still null at
                    // that point throws, and SetInit returns false through the catch. The AATEX
                    // branch touches the lists only for the same entry, right after assigning
                    // them.
                    if (AjstMenuID == (int)AutoAdjustBaseViewModel.AjstMenu.onLine_AllCommand)
                    {
                        // 初期登録値取得
                        if (_set.axisID == m_AxisCompID)
                        {
                            InertiaSelectionItems = m_DataModel.GetInertiaList(ref blInertiaEstimat);
                            m_blINertiaEstimat = blInertiaEstimat;
                            ModeSelectionItems = m_DataModel.GetModeList(blUsrClbInertia);

                            MechanismSelectionItems = m_DataModel.GetMechanismList();
                        }
                        SetAdvTuneCondition(_set);

                        //数値入力欄初期化
                        MoveDataSetInit(uc, _set);
                    }
                    else
                    {
                        // 初期登録値取得
                        if (_set.axisID == m_AxisCompID)
                        {
                            ModeSelectionItems = m_DataModel.GetModeListAATEX(blUsrClbInertia);

                            MechanismSelectionItems = m_DataModel.GetMechanismListAATEX();
                        }
                        SetAatexCondition(_set);
                    }
                }

                // The initialisation checkbox always starts unchecked, so each time the popup is
                // set up, initialising parameters on OK needs a fresh choice.
                IsTuningParaChecked = false;
                // Only option tuning shows the program-JOG operation settings, so only that mode
                // reads them.
                if (m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_OptionTune)
                {
                    SetOperationPattern();
                }

                AxisInfo = m_componentService.GetComponentAxisInfo(m_AxisCompID);
                VisibilityDetailBtn = System.Windows.Visibility.Hidden;
                // The detail button is hidden unless the axis series id is at least 0xd.
                if (AxisInfo.lSeriesID >= 0xd)
                {
                    VisibilityDetailBtn = System.Windows.Visibility.Visible;
                }
            }
            catch
            {
                // Any exception during initialisation is reported as failure.
                return false;
            }
            finally
            {
                // Restores the cursor saved before the try on every exit path, including the catch
                // that turns any exception into false.
                System.Windows.Forms.Cursor.Current = WaitCursor;
            }

            return true;
        }

        /// <summary>
        /// 移動量初期設定
        /// </summary>
        /// <param name="uc"></param>
        /// <param name="settingData"></param>
        public void MoveDataSetInit(ucAutoAdjustCondCommWithout uc, SettingData settingData)
        {
            // Fills the move-distance section from one axis's stored condition and records the
            // result on that SettingData. It runs for each axis in the full auto-tune menu, so the
            // shared display properties end up showing the last axis processed. Each axis keeps
            // its own move info, config range and registered move values. Any exception is
            // swallowed and the cursor is restored.
            double dblMoveLengthCalc = 0;
            string strMoveUnit = string.Empty;
            int intRangeMax = 0;
            int intRangeMin = 0;
            double dblRotationCount = 0;
            EvlavanServoADVTUNE2_MOVEINFO MoveInfo;

            Cursor WaitCursor = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                //移動情報の取得
                MoveInfo = new EvlavanServoADVTUNE2_MOVEINFO();
                // GetAdjustCondMove turns the stored move into a display range, a config range and
                // a rotation count. When it fails nothing else changes, and finally restores the
                // cursor.
                if (!m_DataModel.GetAdjustCondMove(settingData.IC.m_condition.move, ref MoveInfo, ref intRangeMax, ref intRangeMin, ref dblRotationCount))
                {
                    return;
                }
                // The move info goes onto the entry's own IC. The MoveDistance setter below reads
                // IC.m_MoveInfo instead, so its conversion runs only once this view model's own
                // axis has been processed.
                settingData.IC.m_MoveInfo = MoveInfo;
                settingData.IC.m_intRangeMax = intRangeMax;
                settingData.IC.m_intRangeMin = intRangeMin;

                //最大、最小値設定
                MoveDistanceMax = new decimal(999999999);
                // The input box limits are fixed at plus and minus 999999999, wider than the move
                // range. The real check against MoveLengthRangeFrom and MoveLengthRangeTo happens
                // in CheckInputMoveRelationValue.
                MoveDistanceMin = new decimal(-999999999);

                //移動距離レンジ
                MoveLengthRangeFrom = Convert.ToDecimal(settingData.IC.m_MoveInfo.min);
                // The model's min and max are converted to decimal so they compare directly with
                // decimal.Parse(MoveDistance) during validation.
                MoveLengthRangeTo = Convert.ToDecimal(settingData.IC.m_MoveInfo.max);

                // レンジFromが-の場合-の値を選択可とする
                MoveDistanceMinusApproval = false;

                // Negative entry is allowed only when the range starts below zero. For example, a
                // range of -500 to 500 turns it on, while 0 to 500 leaves it off.
                if (MoveLengthRangeFrom < 0)
                {
                    MoveDistanceMinusApproval = true;
                }

                //移動距離の編集
                MoveDistance = settingData.IC.m_condition.move.ToString();

                //移動距離（ユニット倍率）
                UnitMultiplex = (int)settingData.IC.m_MoveInfo.unit_multiplex;
                // The unit name is trimmed before it is bracketed, so any surrounding spaces are
                // dropped from the label.
                strMoveUnit = settingData.IC.m_MoveInfo.unit_name.Trim();
                MoveUnit = "[" + strMoveUnit + "]";

                ConfigRangeFrom = settingData.IC.m_intRangeMin;
                ConfigRangeTo = settingData.IC.m_intRangeMax;

                //移動距離Config換算
                dblMoveLengthCalc = settingData.IC.m_condition.move * settingData.IC.m_MoveInfo.unit_multiplex;
                // The MoveDistance setter just set MoveLengthCalc through
                // MoveDistanceRelationCalc; this line recomputes it as move times unit multiplex
                // and overwrites it. The format "0.#" drops a zero fraction, so move 1500 with
                // multiplex 1 gives "1500" rather than "1500.0".
                MoveLengthCalc = dblMoveLengthCalc.ToString("0.#");

                //回転数
                if (settingData.IC.m_intMotorType == (int)MOTORTYPE.ROTARY_TABLE)
                {
                    // Rotary tables show the rotation count with two decimals and every other
                    // motor type with one.
                    RotationCount = dblRotationCount.ToString("0.00");
                }
                else
                {
                    RotationCount = dblRotationCount.ToString("0.0");
                }

                //回転量単位
                if (settingData.IC.m_intMotorType == (int)MOTORTYPE.LINEAR)
                {
                    // Linear motors label the count with the linear unit string, and all other
                    // types use the rotation unit string.
                    RotationUnit = m_resourceService.GetResourceString(_resxName, "LABEL_LINEAR_UNIT");
                }
                else
                {
                    RotationUnit = m_resourceService.GetResourceString(_resxName, "LABEL_ROTATION_UNIT");
                }

                // A new ItemAdvTuneMove replaces any earlier one. DistMove is parsed from
                // MoveDistance after that text was set from the stored condition, so it holds this
                // axis's move. OnSettingConditionWithout later writes into this object, so it must
                // exist before OK is pressed.
                settingData.IC.m_SvRegisterCondition.Move = new ItemAdvTuneMove();
                settingData.IC.m_SvRegisterCondition.Move.DistMove = int.Parse(MoveDistance);
                settingData.IC.m_SvRegisterCondition.Move.cDistData = MoveLengthCalc;
                settingData.IC.m_SvRegisterCondition.Move.cDistRota = RotationCount;
                settingData.IC.m_SvRegisterCondition.Move.cDistDataUnit = MoveUnit;
                settingData.IC.m_SvRegisterCondition.Move.cDistRotaUnit = RotationUnit;
            }
            catch
            { }
            finally
            {
                System.Windows.Forms.Cursor.Current = WaitCursor;
            }
        }

        /// <summary>
        /// 高機能チューニング指令情報設定メソッド
        /// </summary>
        /// <param name="settingData"></param>
        /// <returns></returns>
        private bool SetAdvTuneCondition(SettingData settingData)
        {
            // Loads the advanced-tuning condition, sets the three combo selections from it and
            // records the selected ids on the entry. SetInit ignores the returned result.
            bool blResult = false;

            EvlavanServoADVTUNE2_CONDITION condition = null;
            condition = new EvlavanServoADVTUNE2_CONDITION();

            // The condition is replaced before the read, so a failed read leaves a default
            // condition rather than one from an earlier session.
            settingData.IC.m_condition = new EvlavanServoADVTUNE2_CONDITION();

            // 高機能チューニング情報取得
            if (m_DataModel.GetAdvTuneCondition(ref condition))
            {
                settingData.IC.m_condition = condition;
                // When inertia estimation is offered, the inertia selection is forced to the
                // estimation process id. Otherwise the stored mode is used if the list contains
                // it, and an id not in the list leaves the previous selection in place.
                if (m_blINertiaEstimat)
                {
                    // 慣性値
                    InertiaSelected = (uint)ForEngProcId.PROCID_ADVANCED_TUNE2_MEIST_1;
                }
                else
                {
                    // The selection checks read IC.m_condition, this view model's own condition,
                    // while the condition just loaded is stored on settingData.IC. The Exists
                    // calls need the combo lists to be assigned already.
                    if (InertiaSelectionItems.Exists(x => x.Id == IC.m_condition.mode))
                    {
                        InertiaSelected = IC.m_condition.mode;
                    }
                }
                // ゲインレベル
                if (ModeSelectionItems.Exists(x => x.Id == IC.m_condition.level))
                {
                    ModeSelected = IC.m_condition.level;
                }
                // フィルタタイプ
                if (MechanismSelectionItems.Exists(x => x.Id == IC.m_condition.filtertype))
                {
                    MechanismSelected = IC.m_condition.filtertype;
                }

                // The registered ids are read from the selections after they are updated, so an id
                // missing from its list is registered as whatever was selected before.
                settingData.IC.m_SvRegisterCondition.Condition = new ItemAdvTuneCondition();
                settingData.IC.m_SvRegisterCondition.Condition.cInertiaId = InertiaSelected.ToString();
                settingData.IC.m_SvRegisterCondition.Condition.cGainLevelId = ModeSelected.ToString();
                settingData.IC.m_SvRegisterCondition.Condition.cFilterTypeId = MechanismSelected.ToString();

                blResult = true;
            }

            return blResult;
        }

        /// <summary>
        /// AATEX指令情報設定メソッド
        /// </summary>
        /// <param name="settingData"></param>
        /// <returns></returns>
        private bool SetAatexCondition(SettingData settingData)
        {
            // AATEX counterpart of SetAdvTuneCondition. It loads the entry's AATEX condition
            // through the entry's own model, updates the gain and filter selections only for this
            // view model's axis, and records the ids on every entry.
            bool blResult = false;

            EvlavanServoAATEX_CONDITION condAatex = null;
            condAatex = new EvlavanServoAATEX_CONDITION();

            // Reset before the read, so a failed read leaves a default AATEX condition on the
            // entry.
            settingData.IC.m_conditionAatex = new EvlavanServoAATEX_CONDITION();

            // AATEX情報取得
            if (settingData.autoAdjustModel.GetAdvTuneConditionAatex(ref condAatex))
            {
                settingData.IC.m_conditionAatex = condAatex;

                // Only this view model's axis changes the combos. The other axes keep their loaded
                // condition but register whatever ids are selected when they are processed.
                if (settingData.axisID == m_AxisCompID)
                {
                    // ゲインレベル
                    if (ModeSelectionItems.Exists(x => x.Id == IC.m_conditionAatex.level))
                    {
                        ModeSelected = IC.m_conditionAatex.level;
                    }
                    // フィルタタイプ
                    if (MechanismSelectionItems.Exists(x => x.Id == IC.m_conditionAatex.filtertype))
                    {
                        MechanismSelected = IC.m_conditionAatex.filtertype;
                    }
                }

                settingData.IC.m_SvRegisterCondition.Condition = new ItemAdvTuneCondition();
                // AATEX has no inertia combo, so the inertia id is registered as "0".
                settingData.IC.m_SvRegisterCondition.Condition.cInertiaId = "0";
                settingData.IC.m_SvRegisterCondition.Condition.cGainLevelId = ModeSelected.ToString();
                settingData.IC.m_SvRegisterCondition.Condition.cFilterTypeId = MechanismSelected.ToString();

                blResult = true;
            }

            return blResult;
        }

        /// <summary>
        /// 移動量からコンフィグ換算までの計算とrange設定
        /// </summary>
        public bool CheckInputMoveRelationValue()
        {
            // Checks the move distance in two stages and shows the first problem in a message box.
            // The first stage tests the display value against the move range, and the second tests
            // the text box value against the config range. It returns true only when both pass.
            // With IsCheckedAny set, or when ParentView is not the expected view, nothing is
            // checked and false is returned without a message.
            string strMsg = string.Empty;
            string strMsgItem = string.Empty;
            string strMsgToken = string.Empty;
            bool result = false;
            int intMoveDistance = 0;

            if (!IsCheckedAny)
            {
                // 移動距離
                ucAutoAdjustCondCommWithout uc = ParentView as ucAutoAdjustCondCommWithout;
                if (uc != null)
                {
                    // decimal.Parse accepts fractional or negative text, and a FormatException
                    // from unreadable text is not caught here. Example: range -1000 to 1000 with
                    // MoveDistance "1500" yields the limit message formatted with "-1000", "1000"
                    // and the item name.
                    if (MoveLengthRangeFrom > decimal.Parse(MoveDistance) || MoveLengthRangeTo < decimal.Parse(MoveDistance))
                    {
                        strMsgItem = m_resourceService.GetResourceString(_resxName, "MSG_MOVE_DISTANCE");
                        strMsg = m_resourceService.GetResourceString(_resxName, "MSG_LIMIT_ERR");
                        strMsg = string.Format(strMsg, MoveLengthRangeFrom.ToString(), MoveLengthRangeTo.ToString(), strMsgItem);
                    }
                    else
                    {
                        // The second stage parses the text box itself with int.Parse rather than
                        // MoveDistance. It compares the result with IC's config range, which
                        // MoveDataSetInit sets for this view model's axis.
                        intMoveDistance = int.Parse(uc.uiNumTxtMoveDistance.Text);
                        if (IC.m_intRangeMin > intMoveDistance || IC.m_intRangeMax < intMoveDistance)
                        {
                            // The message variant follows the motor type: linear, rotary table, or
                            // the general text for any other type. Each is formatted with the
                            // config min and max.
                            if (IC.m_intMotorType == (int)MOTORTYPE.LINEAR)
                            {
                                strMsg = m_resourceService.GetResourceString(_resxName, "MSG_RANGE_ERR_LINEAR");
                            }
                            else if (IC.m_intMotorType == (int)MOTORTYPE.ROTARY_TABLE)
                            {
                                strMsg = m_resourceService.GetResourceString(_resxName, "MSG_RANGE_ERR_DD");
                            }
                            else
                            {
                                strMsg = m_resourceService.GetResourceString(_resxName, "MSG_RANGE_ERR");
                            }
                            strMsg = string.Format(strMsg, IC.m_intRangeMin.ToString(), IC.m_intRangeMax.ToString());
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(strMsg))
            {
                // ここより下に書くとフォーカスが当たって色が変る前に次の処理に動くので、ここに入れてLostFocusしないと色が変らない
                ucAutoAdjustCondCommWithout uc = ParentView as ucAutoAdjustCondCommWithout;
                if (uc != null)
                {
                    uc.uiNumTxtMoveDistance.Focus();
                }
                // The message box appears after focus has moved to the text box, so the focus
                // change is already handled when the dialog opens.
                m_msgboxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            return result;
        }

        /// <summary>
        /// 動作設定を取得する
        /// </summary>
        private void SetAdvancedSetting()
        {
            // Reads the gain limit, overshoot filter order and IP control from the drive into the
            // detail properties. A fresh info object is used for each parameter, while
            // ulCurrentValue is shared by the three value reads.
            EvlavanServoPRMINFO prmInfo = null;
            // 処理開始
            uint ulCurrentValue = 0;

            // 速度指令フィルタ(第1)のパラメータ情報と値を取得
            prmInfo = new EvlavanServoPRMINFO();
            // Limits, unit and label come from the parameter's info. The range text has the form
            // "(min - max)"; for example, min 0 and max 2000 give "(0 - 2000)".
            m_DataModel.GetPrmInfo(m_AxisCompID, (uint)ParamID.SERVOPRM_ID_1344_GAIN_LIMIT, ref prmInfo);
            GainLimitUnit = "[" + prmInfo.unit_name + "]";
            GainLimitMax = prmInfo.max;
            GainLimitMin = prmInfo.min;
            m_DataModel.GetPrmInfoValue(prmInfo.id, ref ulCurrentValue);
            GainLimitVal = (int)ulCurrentValue;

            GainLimitLabel = prmInfo.prm_name;
            GainLimitMaxMin = "(" + prmInfo.min + " - " + prmInfo.max + ")";

            // フィードフォワードのパラメータ情報と値を取得
            prmInfo = new EvlavanServoPRMINFO();
            m_DataModel.GetPrmInfo(m_AxisCompID, (uint)ParamID.SERVOPRM_ID_1377_OVERSHOOT_FILT_ORDER, ref prmInfo);
            OverShootUnit = "[" + prmInfo.unit_name + "]";

            m_DataModel.GetPrmInfoValue(prmInfo.id, ref ulCurrentValue);
            OverShootVal = (int)ulCurrentValue;
            OverShootMax = prmInfo.max;
            OverShootMin = prmInfo.min;

            OverShootLabel = prmInfo.prm_name;
            OverShootMaxMin = "(" + prmInfo.min + " - " + prmInfo.max + ")";

            // IP制御のパラメータ情報と値を取得
            prmInfo = new EvlavanServoPRMINFO();
            m_DataModel.GetPrmInfo(m_AxisCompID, (uint)ParamID.SERVOPRM_ID_267_POS_PROC, ref prmInfo);
            // デフォルトはOFF
            m_DataModel.GetPrmInfoValue(prmInfo.id, ref ulCurrentValue);
            // IP control counts as on for any nonzero value; only exactly 0 unchecks it.
            IsCheckedIPControl = true;
            if (ulCurrentValue == 0u)
            {
                IsCheckedIPControl = false;
            }

            // The load feed-forward box always starts unchecked; no parameter is read for it.
            IsCheckedLoadControl = false;
        }

        /// <summary>
        /// 動作パターンの選択情報を設定
        /// </summary>
        private void SetOperationPattern()
        {
            // 動作パターンの情報を取得
            ItemSvPackPrgJogPrm SvPackData = new ItemSvPackPrgJogPrm();
            // Builds the program-JOG operation fields from the entries listed in m_OpePatrnId.
            // GetPrgJogPrmInfo refreshes the tables first because every GetSvPrmData lookup
            // searches them. An id with no matching entry leaves SvPackData as the fresh default
            // object.
            EvlavanServoNIBBLE_EX_INFO[] nibbleInfo = null;

            string strFuncName = string.Empty;
            string strNumberName = string.Empty;
            string strMoveUnit = string.Empty;
            string CntUnit = string.Empty;
            string strPatternId = string.Empty;
            string strOperatePattarnText = string.Empty;

            // プログラムジョグの登録情報を取得
            GetPrgJogPrmInfo();

            // 項目別情報取得
            foreach (int i in m_OpePatrnId)
            {
                SvPackData = new ItemSvPackPrgJogPrm();
                GetSvPrmData(i, ref SvPackData);

                // A nibblePos of -1 marks a whole parameter, shown as number, colon, name. Any
                // other position is inserted after a dot: the nibble at position 2 shows as
                // number, ".", 2, colon, name.
                if (SvPackData.nibblePos == -1)
                {
                    strNumberName = SvPackData.number + m_strColon + SvPackData.name;
                }
                else
                {
                    strNumberName = SvPackData.number + m_strDot + SvPackData.nibblePos + m_strColon + SvPackData.name;
                }

                // Decimal types show their limits in decimal, and hex types in lowercase hex via
                // "x", so a max of 255 appears as "ff". The pattern-unit format receives unit, min
                // and max in that order.
                if ((DisplayFormatConst)SvPackData.disp_type == DisplayFormatConst.DISP_ITEM_DECIMALSIGNED
                    || (DisplayFormatConst)SvPackData.disp_type == DisplayFormatConst.DISP_ITEM_DECIMALNONSIGNED)
                {
                    /* 符号付整数・符号なし整数 */
                    strMoveUnit = string.Format(m_strPattarnUnit, SvPackData.unit, SvPackData.min.ToString(), SvPackData.max.ToString());
                }
                else if ((DisplayFormatConst)SvPackData.disp_type == DisplayFormatConst.DISP_ITEM_HEX)
                {
                    /* 16進数 */
                    string strMaxValue = SvPackData.max.ToString("x");
                    string strMinValue = SvPackData.min.ToString("x");
                    strMoveUnit = string.Format(m_strPattarnUnit, SvPackData.unit, strMinValue, strMaxValue);
                }

                // The current value is formatted by the same rule as the limits, so a hex
                // parameter holding 10 shows "a".
                if ((DisplayFormatConst)SvPackData.disp_type == DisplayFormatConst.DISP_ITEM_DECIMALSIGNED
                    || (DisplayFormatConst)SvPackData.disp_type == DisplayFormatConst.DISP_ITEM_DECIMALNONSIGNED)
                {
                    /* 符号付整数・符号なし整数 */
                    strPatternId = SvPackData.old_data.ToString();
                }
                else if ((DisplayFormatConst)SvPackData.disp_type == DisplayFormatConst.DISP_ITEM_HEX)
                {
                    /* 16進数 */
                    strPatternId = SvPackData.old_data.ToString("x");
                }

                strFuncName = SvPackData.name;
                // Each id fills one group of bound properties: name, label, unit text, current
                // value and, except for the pattern, its limits. An id without a case is read but
                // not shown.
                switch (i)
                {
                    //動作設定（移動量）
                    case (int)AutoAdjustBaseViewModel.OperationPatternIDNo.MOVE:
                        MoveDistance_Operation_Name = strFuncName;
                        MoveDistance_Operation_Label = strNumberName;
                        MoveDistanceUnit_Operation = strMoveUnit;
                        MoveDistance_Operation = strPatternId;

                        MoveDistance_Operation_Max = SvPackData.max;
                        MoveDistance_Operation_Min = SvPackData.min;

                        break;

                    //動作設定（移動速度）
                    case (int)AutoAdjustBaseViewModel.OperationPatternIDNo.SPEED:
                        MoveSpeed_Name = strFuncName;
                        MoveSpeed_Label = strNumberName;
                        MoveSpeedUnit = strMoveUnit;
                        MoveSpeed = strPatternId;

                        MoveSpeed_Max = SvPackData.max;
                        MoveSpeed_Min = SvPackData.min;

                        break;

                    //動作設定（加減速時間）
                    case (int)AutoAdjustBaseViewModel.OperationPatternIDNo.ACCELERATORTIME:
                        AccelerateTime_Name = strFuncName;
                        AccelerateTime_Label = strNumberName;

                        AccelerateTimeUnit = strMoveUnit;
                        AccelerateTime = strPatternId;

                        AccelerateTime_Max = SvPackData.max;
                        AccelerateTime_Min = SvPackData.min;

                        break;

                    //動作設定（時間待ち）
                    case (int)AutoAdjustBaseViewModel.OperationPatternIDNo.WAITTIME:
                        WaitTime_Name = strFuncName;
                        WaitTime_Label = strNumberName;

                        WaitTimeUnit = strMoveUnit;
                        WaitTime = strPatternId;

                        WaitTime_Max = SvPackData.max;
                        WaitTime_Min = SvPackData.min;

                        break;

                    //動作設定（移動量JOG回数）
                    case (int)AutoAdjustBaseViewModel.OperationPatternIDNo.JOGCOUNT:
                        JOGCount_Name = strFuncName;
                        JOGCount_Label = strNumberName;
                        //移動量JOG回数の単位
                        JOGCountUnit = strMoveUnit + " " + m_strCountCMT;
                        JOGCount = strPatternId;

                        JOGCount_Max = SvPackData.max;
                        JOGCount_Min = SvPackData.min;

                        break;

                    //動作設定（動作パターン）
                    case (int)AutoAdjustBaseViewModel.OperationPatternIDNo.OPEPATTARN:
                        // The operation-pattern entry records its nibble position.
                        // SetOperationPattarn uses it to pick the nibble whose choices fill the
                        // combo.
                        m_nNibblePos = SvPackData.nibblePos;
                        OperatePattern_Name = strFuncName;
                        OperatePattern_Label = strNumberName;

                        OperatePattern = strPatternId;
                        break;

                    default:
                        break;
                }
            }

            // 動作パターンの情報を取得
            GetOperationPattarnData(ref nibbleInfo);
            // コンボサーチ
            SetOperationPattarn(nibbleInfo, OperatePattern, ref strOperatePattarnText);
            // The pattern text stays empty when no choice matches OperatePattern, because
            // strOperatePattarnText starts empty and only a match sets it.
            OperatePatternText = strOperatePattarnText;

            // Xレンジ単位
            m_GraphXrangeUnit = "[ms/div]";

            // Yレンジ単位
            SvPackData = new ItemSvPackPrgJogPrm();
            // The graph's Y unit uses the unit of program-JOG function 2. If no entry has that
            // funcID, the unit of a fresh ItemSvPackPrgJogPrm is used.
            GetSvPrmData(2, ref SvPackData);
            m_GraphYrangeUnit = "[" + SvPackData.unit + "/div]";
        }

        /// <summary>
        /// 慣性情報取得
        /// </summary>
        /// <returns></returns>
        public bool GetInertiaPrmInfo()
        {
            // Refreshes IC.m_prmInfo, which CheckShipmentInertia reads, so this has to run before
            // that check.
            IC.m_prmInfo = new EvlavanServoPRMINFO();
            return m_DataModel.GetInertiaPrmInfo(ref IC.m_prmInfo);
        }

        /// <summary>
        /// 出荷値チェック
        /// </summary>
        /// <param name="blMenuStartFlg"></param>
        /// <returns></returns>
        public bool CheckShipmentInertia(ref bool blMenuStartFlg)
        {
            // When the model's CheckShipmentInertia returns false, the user is asked whether to
            // continue, with Cancel as the default button. Cancel sets blMenuStartFlg and returns
            // false. OK, or a passing model check, returns true and leaves the flag untouched.
            bool result = false;

            // 慣性が出荷値の場合
            if (!m_DataModel.CheckShipmentInertia(IC.m_prmInfo))
            {
                // 処理を継続するか聞く対話
                if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INERTIA_CAUTION"),
                                                      MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    // 処理を中止
                    blMenuStartFlg = true;
                    return result;
                }
            }

            result = true;

            return result;
        }

        /// <summary>
        /// 使用制限チェック
        /// </summary>
        /// <returns></returns>
        public bool CheckAdvTuneUsageRestrictions()
        {
            // Returns the model's usage-restriction result for this view model's axis unchanged.
            bool result = false;

            if (!m_DataModel.CheckAdvTuneUsageRestrictions(m_AxisCompID))
            {
                return result;
            }

            result = true;

            return result;
        }

        /// <summary>
        /// パラメータ値を取得
        /// </summary>
        /// <param name="settingData"></param>
        public void GetParamValueInfo(SettingData settingData)
        {
            // Collects what is needed to initialise the tuning parameters of one axis: nibble
            // switch info, the parameter ids for the current gain level, their static info and
            // their current values. From these it builds m_InitPrmIdList and m_InitPrmValueList,
            // which the OK handlers send right after this call, and stores the lists on the
            // entry's IC. A failed step returns without a report, leaving the fields from the
            // previous call in place.
            ushort usPrmNum = 0;
            uint[] PrmIdList = null;
            EvlavanServoPRMINFO prminfo = null;

            uint[] initPrmIdList = null;
            uint[] initPrmInitValueList;
            uint[] initPrmOldValueList;

            // 指定対象の軸に対しノッチ切替・摩擦補正のスロット/ニブル情報を取得
            m_NibblePrmNotch1 = new EvlavanServoNIBBLEPRM_INFO();
            // ReadPrmValueSetInertiaValue needs the three nibble infos to merge nibble values; if
            // any lookup fails, nothing below runs.
            if (!settingData.autoAdjustModel.GetNibbleSwitchInfo(settingData.axisID, TuningCommon.NBSW_FUNCID_NOTCH1, ref m_NibblePrmNotch1))
            {
                return;
            }

            m_NibblePrmNotch2 = new EvlavanServoNIBBLEPRM_INFO();
            if (!settingData.autoAdjustModel.GetNibbleSwitchInfo(settingData.axisID, TuningCommon.NBSW_FUNCID_NOTCH2, ref m_NibblePrmNotch2))
            {
                return;
            }

            m_NibblePrmFriction = new EvlavanServoNIBBLEPRM_INFO();
            if (!settingData.autoAdjustModel.GetNibbleSwitchInfo(settingData.axisID, TuningCommon.NBSW_FUNCID_FRICTION, ref m_NibblePrmFriction))
            {
                return;
            }

            // Full auto-tune asks this view model's data model, using its own axis and
            // IC.m_condition.level. The other menus ask each entry's model with that entry's axis
            // and AATEX level. The value read later uses target id 36205 in full auto-tune and
            // 36212 otherwise.
            if (m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_AllCommand)
            {
                // 使用するパラメータの最大値を取得
                if (!m_DataModel.GetAdvTunePrmIDNumber(m_AxisCompID, IC.m_condition.level, ref usPrmNum))
                {
                    return;
                }

                // The id array is sized from the count just returned and then filled. A count of
                // zero gives empty arrays, and every loop below is skipped.
                PrmIdList = new uint[usPrmNum];
                // 使用するパラメータリストを取得
                if (!m_DataModel.GetAdvTunePrmIDList(m_AxisCompID, IC.m_condition.level, ref PrmIdList))
                {
                    return;
                }
            }
            else
            {
                // 使用するパラメータの最大値を取得
                if (!settingData.autoAdjustModel.GetAATEXPrmIDNumber(settingData.axisID, settingData.IC.m_conditionAatex.level, ref usPrmNum))
                {
                    return;
                }

                PrmIdList = new uint[usPrmNum];
                // 使用するパラメータリストを取得
                if (!settingData.autoAdjustModel.GetAATEXPrmIDList(settingData.axisID, settingData.IC.m_conditionAatex.level, ref PrmIdList))
                {
                    return;
                }
            }

            // 使用するパラメータの分だけ管理情報を入れる配列のサイズを変更
            m_SvPacPrmList = new ItemSvPackPrm[usPrmNum];
            // Each slot gets a fresh ItemSvPackPrm so the info loop can assign its fields
            // directly.
            for (int ii = 0; ii < usPrmNum; ii++)
            {
                m_SvPacPrmList[ii] = new ItemSvPackPrm();
            }
            // 使用するパラメータの情報を取得
            for (uint ii = 0; ii < usPrmNum; ii++)
            {
                // Copies number, name, unit, display type and initial value for each id. The first
                // id whose info can't be read stops the whole method.
                prminfo = new EvlavanServoPRMINFO();
                if (!settingData.autoAdjustModel.GetPrmInfo(settingData.axisID, PrmIdList[ii], ref prminfo))
                {
                    return;
                }
                m_SvPacPrmList[ii].id = (int)PrmIdList[ii];
                m_SvPacPrmList[ii].number = prminfo.prm_number;
                m_SvPacPrmList[ii].name = prminfo.prm_name;
                m_SvPacPrmList[ii].unit = prminfo.unit;
                m_SvPacPrmList[ii].disp_type = prminfo.disp_type;
                m_SvPacPrmList[ii].init_data = prminfo.initial_value;
            }

            // 使用するパラメータ値情報を格納する配列のサイズを変更
            EvlavanServoPRMVALUEINFO[] PrmValueInfo = new EvlavanServoPRMVALUEINFO[usPrmNum];
            // Value slots are created here, but GetPrmValueInfo replaces this array with a freshly
            // allocated one through its ref parameter.
            for (int ii = 0; ii < usPrmNum; ii++)
            {
                PrmValueInfo[ii] = new EvlavanServoPRMVALUEINFO();
            }

            // 慣性初期値を取得する
            if (!settingData.autoAdjustModel.GetInertiaPrmInfo(ref prminfo))
            {
                return;
            }

            // Takes the inertia info read just above through the reused prminfo variable; the new
            // object is replaced at once by that info.
            settingData.IC.m_prmInertiaInfo = new EvlavanServoPRMINFO();
            settingData.IC.m_prmInertiaInfo = prminfo;

            // パラメータ値を取得する
            if (m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_AllCommand)
            {
                // 高機能チューニングのパラメータ取得
                if (!GetPrmValueInfo(usPrmNum, ref PrmIdList, ref PrmValueInfo, 36205, settingData))
                {
                    return;
                }
            }
            else
            {
                // オートチューンのパラメータ取得
                if (!GetPrmValueInfo(usPrmNum, ref PrmIdList, ref PrmValueInfo, 36212, settingData))
                {
                    return;
                }
            }

            // 初期登録値計算用配列のサイズ設定
            initPrmIdList = new uint[usPrmNum];
            // These work arrays are sized for every parameter, but only the first m_InitPrmNum
            // slots are filled, because the inertia parameter is skipped.
            initPrmInitValueList = new uint[usPrmNum];
            initPrmOldValueList = new uint[usPrmNum];

            // 読み込んだ値を格納し、初期化を行うパラメータを取得する
            if (!ReadPrmValueSetInertiaValue(usPrmNum, PrmIdList, PrmValueInfo, ref initPrmIdList, ref initPrmInitValueList, ref initPrmOldValueList))
            {
                return;
            }

            // 初期登録値セット
            m_InitPrmValueList = new uint[m_InitPrmNum];
            // Copies only the used part. Example: five parameters, one of them the inertia, give
            // m_InitPrmNum 4, so four ids and four values are kept.
            m_InitPrmIdList = new uint[m_InitPrmNum];
            for (int ii = 0; ii < m_InitPrmNum; ii++)
            {
                m_InitPrmValueList[ii] = initPrmInitValueList[ii];
                m_InitPrmIdList[ii] = initPrmIdList[ii];
            }

            // The cache has one slot per parameter, the inertia one included, and initPrmValue
            // gives each slot the id from m_SvPacPrmList and value 0.
            m_prmData = new PrmData[usPrmNum];
            for (int ii = 0; ii < usPrmNum; ii++)
            {
                m_prmData[ii] = new PrmData();
            }

            // 変数initPrmDataの値を初期化
            initPrmValue(usPrmNum);

            // The entry's IC receives references to the same arrays this view model holds. Later
            // changes to m_SvPacPrmList elements therefore show through
            // settingData.IC.m_SvPacPrmList as well.
            settingData.IC.m_prmNum = usPrmNum;
            settingData.IC.m_PrmIdList = PrmIdList;
            settingData.IC.m_SvPacPrmList = m_SvPacPrmList;

            // 初回時一時保存
            if (!settingData.IC.m_AutoAjustInitSetting)
            {
                // The snapshot is taken only while m_AutoAjustInitSetting is false. Both OK
                // handlers clear that flag right before calling this method, so on those paths it
                // is retaken every time. It shares the arrays rather than copying them.
                settingData.IC.m_OldSvPacPrmList = m_SvPacPrmList;
                settingData.IC.m_OldPrmIdList = PrmIdList;
                settingData.IC.m_OldprmNum = usPrmNum;
            }
        }

        /// <summary>
        /// パラメータ値取得
        /// </summary>
        /// <param name="iPrmNum"></param>
        /// <param name="PrmIdList"></param>
        /// <param name="paramValueInfo"></param>
        /// <param name="targetId"></param>
        /// <param name="settingData"></param>
        /// <returns></returns>
        private bool GetPrmValueInfo(ushort iPrmNum, ref uint[] PrmIdList, ref EvlavanServoPRMVALUEINFO[] paramValueInfo, ushort targetId, SettingData settingData)
        {
            // Requests a batch read of the listed parameters for one axis, polls until the drive
            // reports completion or an error, then copies the values out. status controls the
            // loop: Execute keeps polling and WAIT ends it.
            bool blRet = false;
            ushort status = (ushort)ExcutiveStatus.Execute;
            ushort usWaitCount = 0;
            EvlavanServoMONITOR_STATUS exec_status;
            IntPtr[] pPara;          //char * pPara[]
            IntPtr[] pParaValue;     //char * pParaValue[]

            // Each one-element array holds a pointer that the batch request fills in. Both
            // pointers are passed to GetPrmValueBatchCopy, which reads the delivered values from
            // them.
            pPara = new IntPtr[1];
            pParaValue = new IntPtr[1];

            exec_status = new EvlavanServoMONITOR_STATUS();

            // The caller's array is replaced with a fresh one of iPrmNum elements. Because the
            // parameter is ref, the caller sees the new array.
            paramValueInfo = new EvlavanServoPRMVALUEINFO[iPrmNum];
            for (int ii = 0; ii < iPrmNum; ii++)
            {
                paramValueInfo[ii] = new EvlavanServoPRMVALUEINFO();
            }

            // パラメータ値取得通知
            if (settingData.autoAdjustModel.GetPrmValueBatch(settingData.axisID, targetId, 0, 0, iPrmNum, ref PrmIdList, ref pPara[0], ref pParaValue[0]))
            {
                do
                {
                    exec_status = null;
                    exec_status = new EvlavanServoMONITOR_STATUS();
                    // A return other than 1 from the completion query ends polling at once,
                    // without an error report.
                    if (settingData.autoAdjustModel.GetPrmValueBatchComplete(settingData.axisID, targetId, ref exec_status, ref usWaitCount) == 1)
                    {
                        switch (exec_status.execute_status)
                        {
                            // WAIT and Execute from the drive both mean the read is still running,
                            // so polling continues with no delay between queries.
                            case (ushort)ExcutiveStatus.WAIT:
                            case (ushort)ExcutiveStatus.Execute:
                                status = (ushort)ExcutiveStatus.Execute;
                                break;

                            // COMPLETION is mapped to the local WAIT value, which is the loop's
                            // stop condition; here WAIT serves as the loop's own stop marker, not
                            // the drive's status.
                            case (ushort)ExcutiveStatus.COMPLETION:
                                status = (ushort)ExcutiveStatus.WAIT;
                                break;

                            // Any other status is reported to the error service for this axis and
                            // ends polling.
                            default:
                                status = (ushort)ExcutiveStatus.WAIT;
                                m_errorService.SetCommStatusError(settingData.axisID, (ExcutiveStatus)exec_status.execute_status);
                                break;
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (status != (ushort)ExcutiveStatus.WAIT);
            }

            // 通知結果の配信用メモリ領域からパラメータのリストを取得
            if (!settingData.autoAdjustModel.GetPrmValueBatchCopy(pPara[0], pParaValue[0], ref paramValueInfo))
            {
                // The copy step decides the result: the method returns false only when
                // GetPrmValueBatchCopy fails.
                return blRet;
            }

            blRet = true;

            return blRet;
        }

        /// <summary>
        /// paramValueInfoの値を読み込み、初期化を行うパラメータを取得する
        /// 慣性初期値の保持も行う
        /// </summary>
        /// <param name="usPrmNum"></param>
        /// <param name="PrmIdList"></param>
        /// <param name="paramValueInfo"></param>
        /// <param name="initPrmIdList"></param>
        /// <param name="initPrmInitValueList"></param>
        /// <param name="initPrmOldValueList"></param>
        /// <returns></returns>
        private bool ReadPrmValueSetInertiaValue(ushort usPrmNum, uint[] PrmIdList, EvlavanServoPRMVALUEINFO[] paramValueInfo, ref uint[] initPrmIdList, ref uint[] initPrmInitValueList, ref uint[] initPrmOldValueList)
        {
            // Walks the read values once, saving each as old_data, and builds the initialisation
            // lists from every parameter except the inertia one. For the nibble-switched notch and
            // friction parameters, the initial value is merged into the current value nibble by
            // nibble. In the AATEX menus it also keeps the inertia value from the first load. It
            // always returns true.
            int iInitPrmNo = 0;
            uint uiSetData = 0u;
            int iValue = 0; // 慣性初期値をパラメータから取得した値
            int iSaveParamNo = -1; // 慣性初期値を取得したときの配列番号 -1は初期化前なので「なし」を表す値

            for (int ii = 0; ii < usPrmNum; ii++)
            {
                m_SvPacPrmList[ii].old_data = (int)paramValueInfo[ii].lValue;
                if ((m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_AnyCommand) || (m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_OptionTune))
                {
                    // 画面表示値更新
                    m_SvPacPrmList[ii].new_data = (int)paramValueInfo[ii].lValue;	// 入力された値
                                                                                    // 慣性初期値は初期化時もパラメータから取得する
                    if (PrmIdList[ii] == IC.m_inertiaId)
                    {
                        // Only the AATEX menus remember where the inertia parameter sits; if the
                        // id appears more than once, the last position wins.
                        iValue = (int)paramValueInfo[ii].lValue;
                        iSaveParamNo = ii;
                    }
                }
                // 慣性初期値は初期化するパラメータに含まない
                if (PrmIdList[ii] != IC.m_inertiaId)
                {
                    // iInitPrmNo counts only kept parameters, so the lists stay packed. Ids {A,
                    // inertia, B} put A in slot 0 and B in slot 1.
                    initPrmIdList[iInitPrmNo] = (uint)m_SvPacPrmList[ii].id;
                    initPrmInitValueList[iInitPrmNo] = (uint)m_SvPacPrmList[ii].init_data;
                    initPrmOldValueList[iInitPrmNo] = (uint)m_SvPacPrmList[ii].old_data;
                    // By default the plain initial value is sent. A notch 1 match starts from the
                    // current value and replaces only its nibble, keeping the other nibbles as
                    // they are on the drive.
                    uiSetData = initPrmInitValueList[iInitPrmNo];

                    if (m_NibblePrmNotch1.prm_id == initPrmIdList[iInitPrmNo])
                    {
                        uiSetData = SetDataByDigit(initPrmOldValueList[iInitPrmNo], m_NibblePrmNotch1.digit, initPrmInitValueList[iInitPrmNo]);
                    }
                    // Notch 2 and friction merge into uiSetData, so when one parameter id hosts
                    // several of these functions, each replaces its own nibble in turn. Example:
                    // old 0x1234 and init 0x0050 with notch 1 on digit 1 give 0x1254; a notch 2 on
                    // digit 3 of the same parameter then takes the top nibble from init, giving
                    // 0x0254.
                    if (m_NibblePrmNotch2.prm_id == initPrmIdList[iInitPrmNo])
                    {
                        uiSetData = SetDataByDigit(uiSetData, m_NibblePrmNotch2.digit, initPrmInitValueList[iInitPrmNo]);
                    }

                    if (m_NibblePrmFriction.prm_id == initPrmIdList[iInitPrmNo])
                    {
                        uiSetData = SetDataByDigit(uiSetData, m_NibblePrmFriction.digit, initPrmInitValueList[iInitPrmNo]);
                    }

                    // The merged value replaces the initial value in place, so m_InitPrmValueList
                    // later sends the merged result.
                    initPrmInitValueList[iInitPrmNo] = uiSetData;

                    iInitPrmNo++;
                }
            }

            // m_InitPrmNum is the count of non-inertia parameters; it sizes the lists copied in
            // GetParamValueInfo and is the count sent with them.
            m_InitPrmNum = iInitPrmNo;

            if ((m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_AnyCommand) || (m_OrderCommViewNo == (int)AutoAdjustBaseViewModel.OrderCommViewNo.onLine_OptionTune))
            {
                // On the first load in an AATEX menu, the inertia read from the drive is
                // remembered in m_InertiaVal. If the inertia id was not among the parameters,
                // iValue is still 0 and 0 is remembered.
                if (!m_InertiaFirstLoad)
                {
                    // 初回時のみ初期化
                    m_InertiaVal = iValue;
                    m_InertiaFirstLoad = true;
                }
                else
                {
                    // 2回目以降は値が取得できてたら上書き
                    if (iSaveParamNo > -1)
                    {
                        // Later loads replace the inertia's old_data with the remembered first
                        // value, so old_data stays at the first value read rather than the drive's
                        // current one. When the inertia id was not found, nothing is replaced.
                        m_SvPacPrmList[iSaveParamNo].old_data = m_InertiaVal;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 指定桁数のみ更新する
        /// </summary>
        /// <param name="ulBase">変更前の値</param>
        /// <param name="usDigit">更新する部位</param>
        /// <param name="ulData">更新する値</param>
        /// <returns></returns>
        private uint SetDataByDigit(uint ulBase, ushort usDigit, uint ulData)
        {
            // Replaces one 4-bit nibble of a 16-bit value. ulData must already hold its nibble in
            // the target position, because it is not shifted. Example: base 0x1234, digit 1, data
            // 0x0050; base & 0xFF0F gives 0x1204, data & 0xF0 gives 0x50, and the result is
            // 0x1254.
            uint mask = 0;
            uint ulData_mask = 0;
            uint ulData_masked = 0;

            switch (usDigit)
            {
                case 0:
                    mask = 0xFFF0;      // P0  0000 0000 0000 1111
                    ulData_mask = 0xF;
                    break;
                case 1:
                    mask = 0xFF0F;      // P1  0000 0000 1111 0000
                    ulData_mask = 0xF0;
                    break;
                case 2:
                    mask = 0xF0FF;      // P2  0000 1111 0000 0000
                    ulData_mask = 0xF00;
                    break;
                case 3:
                    mask = 0x0FFF;      // P3  1111 0000 0000 0000
                    ulData_mask = 0xF000;
                    break;
                // A digit outside 0 to 3 changes nothing in the low 16 bits and returns base &
                // 0xFFFF.
                default:
                    mask = 0xFFFF;
                    ulData_mask = 0x0;
                    break;
            }

            // Every mask is limited to 16 bits, so any bits of ulBase above bit 15 are cleared.
            // 0x12345 with digit 0 and data 0 gives 0x2340.
            uint ulBase_masked = ulBase & mask;
            ulData_masked = ulData & ulData_mask;

            return ulBase_masked | ulData_masked;
        }

        /// <summary>
        /// キャッシュを初期化する
        /// </summary>
        /// <param name="usPrmNum"></param>
        /// <returns></returns>
        private void initPrmValue(ushort usPrmNum)
        {
            // Pairs each parameter id with a zero value. m_prmData and m_SvPacPrmList both need at
            // least usPrmNum entries, which GetParamValueInfo provides by sizing them from the
            // same count.
            for (int ii = 0; ii < usPrmNum; ii++)
            {
                m_prmData[ii].PrmId = m_SvPacPrmList[ii].id;
                m_prmData[ii].PrmValue = 0;
            }
        }

        /// <summary>
        /// 慣性情報取得
        /// </summary>
        /// <returns></returns>
        private bool GetInertiaInfo()
        {
            // Reads the inertia parameter info and its current value through the multi-tuning
            // variant of the model call.
            uint uiReadVal = 0u;
            m_InertiaPrmInfo = new EvlavanServoPRMINFO();

            bool blRet = m_DataModel.GetInertiaPrmInfoForMultiTuning(ref m_InertiaPrmInfo, ref uiReadVal);
            // m_inertiaValue is updated even when the read fails; uiReadVal still holds 0 unless
            // the call wrote to it, and the field then becomes "0".
            m_inertiaValue = uiReadVal.ToString();

            return blRet;
        }

        /// <summary>
        /// 慣性をセットする
        /// </summary>
        public bool SetInertiaValue()
        {
            bool result = false;

            // uint.Parse throws for empty, negative or non-numeric text, so InertiaValue must be
            // checked first, as OnSettingConditionWith does with the text box. m_inertiaValue is
            // updated whether or not the write succeeded.
            result = m_DataModel.SetInertiaValue(m_InertiaPrmInfo, uint.Parse(InertiaValue));
            m_inertiaValue = InertiaValue;

            // Mirrors the new inertia into the matching entry's new_data so the parameter list
            // shows it. The loop takes IC.m_prmNum as the length of IC.m_SvPacPrmList.
            for (int ii = 0; ii < IC.m_prmNum; ii++)
            {
                if (IC.m_SvPacPrmList[ii].id == IC.m_inertiaId)
                {
                    IC.m_SvPacPrmList[ii].new_data = int.Parse(InertiaValue);
                }
            }

            return result;
        }

        /// <summary>
        /// プログラムドライブのパラメータ情報を取得する
        /// </summary>
        private void GetPrgJogPrmInfo()
        {
            // Reads the program-JOG entry count, sizes both parallel arrays to it, fetches the
            // entries, then resolves each one as a servo parameter or a monitor. Any failure
            // returns early and leaves the arrays partly filled. The linear-scale adjustment runs
            // only when every entry resolved.
            if (!m_DataModel.GetPrgJogGetPrmListNumber(m_AxisCompID, ref m_prmPrgJogNum))
            {
                return;
            }

            m_PrgJogPrmInfo = new EvlavanServoPJOGPARAM[m_prmPrgJogNum];
            m_SvPacPrgJogPrmList = new ItemSvPackPrgJogPrm[m_prmPrgJogNum];
            for (int ii = 0; ii < m_prmPrgJogNum; ii++)
            {
                m_PrgJogPrmInfo[ii] = new EvlavanServoPJOGPARAM();
                m_SvPacPrgJogPrmList[ii] = new ItemSvPackPrgJogPrm();
            }

            if (!m_DataModel.GetPrgJogGetPrmList(m_AxisCompID, m_prmPrgJogNum, ref m_PrgJogPrmInfo))
            {
                return;
            }

            for (int ii = 0; ii < m_prmPrgJogNum; ii++)
            {
                // Entries typed PARAM are servo parameters; every other type is read as a monitor
                // value.
                if (m_PrgJogPrmInfo[ii].type == (ushort)EXE_PRM_TYPE.PARAM)
                {
                    if (!SetPrgJogSvPackPrmInfo(m_AxisCompID, m_PrgJogPrmInfo[ii], ref m_SvPacPrgJogPrmList[ii]))
                    {
                        return;
                    }
                }
                else
                {
                    if (!SetPrgJogSvPackMonInfo(m_AxisCompID, m_PrgJogPrmInfo[ii], ref m_SvPacPrgJogPrmList[ii]))
                    {
                        return;
                    }
                }
            }

            // Runs last because it looks up entries that are already filled, by funcID.
            PrgJogPrmDataLinerScalePitchCoff();
        }

        /// <summary>
        /// SVパラメータ情報設定処理
        /// </summary>
        /// <param name="axisCompID"></param>
        /// <param name="PrgJogPrmInfo"></param>
        /// <param name="SvPacPrgJogPrmList"></param>
        /// <returns></returns>
        private bool SetPrgJogSvPackPrmInfo(uint axisCompID, EvlavanServoPJOGPARAM PrgJogPrmInfo, ref ItemSvPackPrgJogPrm SvPacPrgJogPrmList)
        {
            // Fills one program-JOG item from a servo parameter, taking the static info from the
            // data model and the current value from the servo function interface, where a return
            // of 1 means success. For a nibble-displayed entry the label is that nibble's name
            // instead of the parameter name, and the nibble table id is stored in m_pn530NibbleID
            // for GetOperationPattarnData.
            bool blRet = false;

            string strPrmName = string.Empty;
            EvlavanServoPRMINFO PrmInfo = null;
            uint ulCurrentValue = 0;

            ushort usPrNibbleNum = 0;

            PrmInfo = new EvlavanServoPRMINFO();
            if (!m_DataModel.GetPrmInfo(axisCompID, PrgJogPrmInfo.paramID, ref PrmInfo))
            {
                return blRet;
            }

            // パラメータ値設定値を取得
            if (m_functionServo.YeGetPrmValueIF(axisCompID, 0, PrgJogPrmInfo.paramID, ref ulCurrentValue) != 1)
            {
                return blRet;
            }

            // ニブル表示かどうか
            if (PrgJogPrmInfo.nibblePos != -1)
            {
                // ニブルID取得
                m_pn530NibbleID = PrmInfo.nibble_id;

                // ニブル項目か個数取得
                if (m_functionServo.YeGetPrmNibbleInfoNumIF(axisCompID, (uint)m_pn530NibbleID, ref usPrNibbleNum) != 1)
                {
                    return blRet;
                }

                // The nibble table is sized from the count just read, and nibblePos indexes it
                // directly, so the position must fall inside that count.
                EvlavanServoNIBBLE_EX_INFO[] nibbleInfo = null;
                nibbleInfo = new EvlavanServoNIBBLE_EX_INFO[usPrNibbleNum];
                for (int ii = 0; ii < usPrNibbleNum; ii++)
                {
                    nibbleInfo[ii] = new EvlavanServoNIBBLE_EX_INFO();
                }

                // ニブル項目情報を取得
                if (m_functionServo.YeGetPrmNibbleInfoBaseIF(axisCompID, (uint)m_pn530NibbleID, ref nibbleInfo) != 1)
                {
                    return blRet;
                }
                // ニブルの名称
                strPrmName = nibbleInfo[PrgJogPrmInfo.nibblePos].nibble_name;
            }
            else
            {
                strPrmName = PrmInfo.prm_name;
            }

            // old_data and new_data both start at the current value, so the item begins unchanged.
            // The uint value is cast to int, so a value above int.MaxValue becomes negative.
            SvPacPrgJogPrmList.id = (int)PrgJogPrmInfo.paramID;
            SvPacPrgJogPrmList.number = PrmInfo.prm_number;
            SvPacPrgJogPrmList.name = strPrmName;
            SvPacPrgJogPrmList.unit = PrmInfo.unit;
            SvPacPrgJogPrmList.min = PrmInfo.min;
            SvPacPrgJogPrmList.max = PrmInfo.max;
            SvPacPrgJogPrmList.size = PrmInfo.size;
            SvPacPrgJogPrmList.unit_multiplier = PrmInfo.unit_multiplier;
            SvPacPrgJogPrmList.disp_type = PrmInfo.disp_type;
            SvPacPrgJogPrmList.old_data = (int)ulCurrentValue;
            SvPacPrgJogPrmList.new_data = (int)ulCurrentValue;
            SvPacPrgJogPrmList.nibblePos = PrgJogPrmInfo.nibblePos;

            blRet = true;
            return blRet;
        }

        /// <summary>
        /// SVモニタ情報設定
        /// </summary>
        /// <param name="axisCompID"></param>
        /// <param name="PrgJogPrmInfo"></param>
        /// <param name="SvPacPrgJogPrmList"></param>
        /// <returns></returns>
        private bool SetPrgJogSvPackMonInfo(uint axisCompID, EvlavanServoPJOGPARAM PrgJogPrmInfo, ref ItemSvPackPrgJogPrm SvPacPrgJogPrmList)
        {
            // Monitor counterpart of SetPrgJogSvPackPrmInfo. Name, unit, size and display type
            // come from the monitor info, min and max are set to 0, and old and new data both
            // start at the current monitor value.
            bool blRet = false;

            EvlavanServoMONINFO MonInfo = null;
            uint ulCurrentValue = 0;

            MonInfo = new EvlavanServoMONINFO();

            if (m_functionServo.YeGetMonitorInfoIF(m_AxisCompID, PrgJogPrmInfo.paramID, ref MonInfo) != 1)
            {
                return blRet;
            }

            if (m_functionServo.YeGetMonValueIF(m_AxisCompID, PrgJogPrmInfo.paramID, ref ulCurrentValue) != 1)
            {
                return blRet;
            }

            SvPacPrgJogPrmList.id = (int)PrgJogPrmInfo.paramID;
            SvPacPrgJogPrmList.number = MonInfo.mon_number;
            SvPacPrgJogPrmList.name = MonInfo.mon_name;
            SvPacPrgJogPrmList.unit = MonInfo.unit;
            SvPacPrgJogPrmList.min = 0;
            SvPacPrgJogPrmList.max = 0;
            SvPacPrgJogPrmList.size = MonInfo.size;
            SvPacPrgJogPrmList.unit_multiplier = MonInfo.unit_multiplier;
            SvPacPrgJogPrmList.disp_type = MonInfo.disp_type;
            SvPacPrgJogPrmList.old_data = (int)ulCurrentValue;
            SvPacPrgJogPrmList.new_data = (int)ulCurrentValue;
            SvPacPrgJogPrmList.nibblePos = PrgJogPrmInfo.nibblePos;

            blRet = true;
            return blRet;
        }

        /// <summary>
        /// 1プログラムJOG移動量のSVパラメータのリニアスケールピッチを元に移動量の実量変換係数を計算する
        /// </summary>
        private bool PrgJogPrmDataLinerScalePitchCoff()
        {
            // When function 30's entry type is 1, sets its unit multiplier from function 32:
            // function 32's value is used as a power of ten and multiplied by function 32's own
            // multiplier. Example: function 32 holding -3 with multiplier 1 gives 10^-3 × 1 =
            // 0.001 as the new multiplier for function 30.
            bool blRet = false;
            double dblCoff;

            string cConfig = string.Empty;
            EvlavanServoPJOGPARAM PrgJogPrmInfo;
            ItemSvPackPrgJogPrm SvPackData;
            ItemSvPackPrgJogPrm SvPackDataDist;

            PrgJogPrmInfo = new EvlavanServoPJOGPARAM();
            SvPackData = new ItemSvPackPrgJogPrm();
            SvPackDataDist = new ItemSvPackPrgJogPrm();

            // Without an entry for function 30, nothing changes and false is returned.
            if (!GetPJogPrmData(30, ref PrgJogPrmInfo))
            {
                return blRet;
            }

            if (PrgJogPrmInfo.type == 1)
            {
                // リニアスケールピッチ
                if (!GetSvPrmData(32, ref SvPackDataDist))
                {
                    return blRet;
                }
                // 符号付整数の場合
                if ((DisplayFormatConst)SvPackDataDist.disp_type == DisplayFormatConst.DISP_ITEM_DECIMALSIGNED || (DisplayFormatConst)SvPackDataDist.disp_type == DisplayFormatConst.DISP_ITEM_10MINUS7SIGNED_EX)
                {
                    cConfig = SvPackDataDist.new_data.ToString();
                }
                // それ以外の場合
                else
                {
                    cConfig = SvPackDataDist.new_data.ToString();
                }
            }
            else
            {
                // Other entry types keep the unit multiplier read from the drive.
                blRet = true;
                return blRet;
            }

            // Math.Pow(10, n) gives 1000 for n = 3 and 0.001 for n = -3, and the result is scaled
            // by function 32's multiplier.
            dblCoff = System.Math.Pow(10, double.Parse(cConfig)) * SvPackDataDist.unit_multiplier;

            // SvPackDataのunit_multiplierを上書き
            GetSvPrmData(30, ref SvPackData);
            // The item is read, changed and stored back through SetSvPrmData, so the new
            // multiplier lands in m_SvPacPrgJogPrmList whether the items are copied or shared.
            SvPackData.unit_multiplier = dblCoff;
            // 再登録
            SetSvPrmData(30, SvPackData);

            blRet = true;
            return blRet;
        }

        /// <summary>
        /// プログラムドライブ情報取得
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="PrgJogPrmInfo"></param>
        /// <returns></returns>
        public bool GetPJogPrmData(int funcID, ref EvlavanServoPJOGPARAM PrgJogPrmInfo)
        {
            bool blRet = false;

            // Linear search by funcID. The first matching entry wins, and the ref argument is left
            // untouched when none matches.
            for (int ii = 0; ii < m_prmPrgJogNum; ii++)
            {
                if (m_PrgJogPrmInfo[ii].funcID == funcID)
                {
                    PrgJogPrmInfo = m_PrgJogPrmInfo[ii];
                    blRet = true;
                    break;
                }
            }

            return blRet;
        }

        /// <summary>
        /// プログラムドライブＳＶパラメータ情報取得
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="SvPackData"></param>
        /// <returns></returns>
        public bool GetSvPrmData(int funcID, ref ItemSvPackPrgJogPrm SvPackData)
        {
            bool blRet = false;

            // The index found in m_PrgJogPrmInfo is used to read the parallel
            // m_SvPacPrgJogPrmList.
            for (int ii = 0; ii < m_prmPrgJogNum; ii++)
            {
                if (m_PrgJogPrmInfo[ii].funcID == funcID)
                {
                    SvPackData = m_SvPacPrgJogPrmList[ii];
                    blRet = true;
                    break;
                }
            }

            return blRet;
        }

        /// <summary>
        /// プログラムドライブＳＶパラメータ情報更新
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="SvPackData"></param>
        /// <returns></returns>
        public bool SetSvPrmData(int funcID, ItemSvPackPrgJogPrm SvPackData)
        {
            bool blRet = false;

            for (int ii = 0; ii < m_prmPrgJogNum; ii++)
            {
                if (m_PrgJogPrmInfo[ii].funcID == funcID)
                {
                    // Replaces the element at the matching index; an unknown funcID changes
                    // nothing and returns false.
                    m_SvPacPrgJogPrmList[ii] = SvPackData;
                    blRet = true;
                    break;
                }
            }

            return blRet;
        }

        /// <summary>
        /// 動作パターンデータ取得
        /// </summary>
        /// <param name="nibbleInfo"></param>
        /// <returns></returns>
        public bool GetOperationPattarnData(ref EvlavanServoNIBBLE_EX_INFO[] nibbleInfo)
        {
            // Reads the full nibble description for m_pn530NibbleID in three calls: the item
            // count, the base info for each item, then the value choices. Before the last call,
            // each item's element array is allocated to its reported num. nibbleInfo is assigned
            // only when all three calls return 1; otherwise it keeps what the caller passed.
            bool blRet = false;
            ushort usNibbleNum = 0;

            // ニブル情報項目数
            if (m_functionServo.YeGetPrmNibbleInfoNumIF(m_AxisCompID, (uint)m_pn530NibbleID, ref usNibbleNum) == 1)
            {
                EvlavanServoNIBBLE_EX_INFO[] nibble_base = null;
                nibble_base = new EvlavanServoNIBBLE_EX_INFO[usNibbleNum];
                for (int ii = 0; ii < usNibbleNum; ii++)
                {
                    nibble_base[ii] = new EvlavanServoNIBBLE_EX_INFO();
                }

                // ニブル情報項目取得
                if (m_functionServo.YeGetPrmNibbleInfoBaseIF(m_AxisCompID, (uint)m_pn530NibbleID, ref nibble_base) == 1)
                {
                    for (int ii = 0; ii < usNibbleNum; ii++)
                    {
                        // num from the base info sizes the element array that the final call
                        // fills.
                        int iNum = nibble_base[ii].num;
                        nibble_base[ii].nibble = new EvlavanServoNIBBLE_ELEM[nibble_base[ii].num];
                        for (int jj = 0; jj < iNum; jj++)
                        {
                            nibble_base[ii].nibble[jj] = new EvlavanServoNIBBLE_ELEM();
                        }
                    }

                    // ニブル情報取得
                    if (m_functionServo.YeGetPrmNibbleInfoIF(m_AxisCompID, (uint)m_pn530NibbleID, ref nibble_base) == 1)
                    {
                        nibbleInfo = nibble_base;
                        blRet = true;
                    }
                }
            }

            return blRet;
        }

        /// <summary>
        /// 動作パターンの選択肢をセット
        /// </summary>
        /// <param name="nibbleInfo"></param>
        /// <param name="OpePattarnId"></param>
        private void SetOperationPattarn(EvlavanServoNIBBLE_EX_INFO[] nibbleInfo, string OpePattarnId, ref string OpePattarnText)
        {
            // Builds the operation-pattern combo from the choices of the nibble at m_nNibblePos
            // and finds the text for the current value. nibbleInfo must not be null, and
            // m_nNibblePos must be a valid index into it.
            OperationPattarnCombItem _celem = null;
            List<OperationPattarnCombItem> OpePattarnList = new List<OperationPattarnCombItem>();

            for (int ii = 0; ii < nibbleInfo[m_nNibblePos].num; ii++)
            {
                _celem = new OperationPattarnCombItem();

                // Id is the choice value as trimmed text, compared as a string with OpePattarnId.
                // Name puts the value before the colon string and the choice name; for value 1, Id
                // is "1" and Name starts with "1". ViewName is the bare choice name.
                _celem.Id = nibbleInfo[m_nNibblePos].nibble[ii].value.ToString().Trim();
                _celem.Name = nibbleInfo[m_nNibblePos].nibble[ii].value.ToString().Trim() + m_strColon + nibbleInfo[m_nNibblePos].nibble[ii].nibble_val_name.Trim();
                _celem.ViewName = nibbleInfo[m_nNibblePos].nibble[ii].nibble_val_name.Trim();

                OpePattarnList.Add(_celem);

                // If several choices share the id, the last match sets the text.
                if (OpePattarnId == _celem.Id)
                {
                    OpePattarnText = _celem.ViewName;
                }
            }

            // The list property is assigned twice, so bindings get two change notifications and
            // end with the newly built list.
            this.OpePattarnList = new List<OperationPattarnCombItem>();
            this.OpePattarnList = OpePattarnList;
        }

        /// <summary>
        /// 詳細ボタン押下
        /// </summary>
        private void ShowDetail()
        {
            // Opens the detail settings as a modal popup over ParentPopWindow, passing the same
            // data model, IC and SettingDatas, and hands the gain and overshoot text boxes to the
            // child's SetInit. After the dialog closes, the child's descriptive data is cleared.
            // If the child reports that a servo-off is needed, the IP-control write sequence runs
            // for every axis. The using block disposes the popup after all of this.
            List<System.Windows.Controls.Control> lstControl = new List<System.Windows.Controls.Control>();

            string strTitle = m_resourceService.GetResourceString(_resxName, "BTN_DETAIL");

            //子Viewの生成
            UserControl child = new ucAutoAdjustDetail(new ucAutoAdjustDetailViewModel(m_container, m_AxisCompID, m_DataModel, IC) { SettingDatas = SettingDatas });
            using (ucPopupBaseWindow popup = new ucPopupBaseWindow(strTitle, child, m_container, false))
            {
                lstControl.Add(((ucAutoAdjustDetail)child).uiNumTxtGain);
                lstControl.Add(((ucAutoAdjustDetail)child).uiNumTxtOverShoot);

                ((ucAutoAdjustDetailViewModel)child.DataContext).SetInit(lstControl);

                popup.Owner = ParentPopWindow;
                popup.MaxWidth = 670;
                // ShowDialog blocks until the popup closes, so the child state read below reflects
                // the user's final choice.
                popup.ShowDialog();

                ((ucAutoAdjustDetailViewModel)child.DataContext).DeleteDescriptData();

                // キャンセルの場合は実行しない
                if (((ucAutoAdjustDetailViewModel)child.DataContext).IsNeedServoOff)
                {
                    CheckChangeParamWriteIPControl();
                }
            }
        }

        /// <summary>
        /// IPControl変更時の書き込み処理指定
        /// </summary>
        /// <returns></returns>
        private bool CheckChangeParamWriteIPControl()
        {
            // For each axis, takes the software-reset path when the axis supports SRESET and the
            // auto-parameter path otherwise. The loop stops at the first axis whose step returns
            // false, which includes a Cancel in the auto-parameter dialog; a Cancel in the
            // software-reset dialog returns true and the loop continues. The method returns true
            // either way, and ShowDetail ignores the value.
            bool blRet = false;
            ushort usAxisIndex;

            foreach (SettingData _set in SettingDatas)
            {
                // Converts the entry's axis id to the axis index that the compatibility and
                // device-type checks take.
                usAxisIndex = (ushort)m_componentService.GetComponent(_set.axisID).GetAxisIndex();

                if (m_functionCompatible.IsFunctionSupportIF(usAxisIndex, SigmaFuncExecuteID.SRESET))
                {
                    if (!SwResetProcStartIPControl(usAxisIndex, _set))
                    {
                        break;
                    }
                }
                else
                {
                    if (!AutoParamProcStart(usAxisIndex, _set))
                    {
                        break;
                    }
                }
            }

            blRet = true;

            return blRet;
        }

        /// <summary>
        /// IP制御変更時のSWリセットによる開始動作
        /// </summary>
        /// <returns></returns>
        private bool SwResetProcStartIPControl(ushort axisIndex, SettingData setting)
        {
            // Asks for confirmation, then shows a progress bar, performs the software reset and,
            // where needed, re-establishes the MP link and refreshes the USB device. The message
            // mentions the MP link only when CheckMpMlinkResetNecessary says so. Cancel returns
            // true without resetting.
            bool blRet = false;
            bool blIsMpMlinkUpdate = false;
            string message = string.Empty;
            Cursor CurrentCursor = null;
            bool blIsOkMessageShow = false;

            try
            {
                // 「SWリセット後に自動的に機能開始を行います」の対話
                message = m_resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET_MLINK_IPCONTROL");
                blIsMpMlinkUpdate = CheckMpMlinkResetNecessary(axisIndex);
                if (!blIsMpMlinkUpdate)
                {
                    message = m_resourceService.GetResourceString(_resxName, "MSG_STARTSOFTRESET_IPCONTROL");
                }

                // Button2, which is Cancel, is the default, so pressing Enter does not start a
                // reset.
                if (m_msgboxService.ShowMsg(message,
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    // 砂時計表示
                    CurrentCursor = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    // Progressiveプログレス表示
                    string _comment = m_resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION");
                    m_pwService.CreateProgressWindow(ProgressType.PROGBAR_ONLY, _comment, false, false, false);
                    m_pwService.ShowProgressWindow();

                    // Set before the reset so the closing warning appears after a completed reset,
                    // and also when the MP link step fails; only a failed reset clears it.
                    blIsOkMessageShow = true;

                    // SWリセット処理開始
                    if (!setting.autoAdjustModel.SwResetStart(setting.axisID))
                    {
                        blIsOkMessageShow = false;
                    }
                    else
                    {
                        //MPLink有効時のみ呼び出す
                        if (blIsMpMlinkUpdate)
                        {
                            // MPLINK再接続
                            if (!setting.autoAdjustModel.MPLinkReset(setting.axisID))
                            {
                                // Returns false, but the finally block still closes the progress
                                // window, shows the warning and restores the cursor.
                                return blRet;
                            }
                        }
                        //USB接続時のみ
                        if (m_componentService.GetComponentDeviceType(axisIndex) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                        {
                            // An axis connected over USB refreshes its device connection after the
                            // reset; other connection types skip this step.
                            m_functionServo.YeConnectUSBDeviceUpdateIF(0);
                        }
                    }
                }
                blRet = true;
            }
            finally
            {
                // Progressiveプログレス表示クローズ
                m_pwService.CloseProgressWindow(1);
                // CloseProgressWindow runs on every path, including Cancel, where no window was
                // created.
                if (blIsOkMessageShow)
                {
                    string resultMessage = m_resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_WARNING");
                    m_msgboxService.ShowMsg(resultMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

                // 砂時計表示戻す
                System.Windows.Forms.Cursor.Current = CurrentCursor;
            }

            return blRet;
        }

        /// <summary>
        /// ML-II通信の再確立を要するかどうか
        /// </summary>
        /// <param name="ServoCompId"></param>
        /// <returns></returns>
        public bool CheckMpMlinkResetNecessary(uint ServoCompId)
        {
            // True only for an MP-type connection whose controller type is DEVICE_MPCONTROLLER,
            // DEVICE_PCI or DEVICE_PCI_EX; every other combination returns false.
            bool blRet = false;
            bool blRslt;

            // MPLINK接続か
            if (m_componentService.GetComponentDeviceType(ServoCompId) == ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {
                ComponentInfo.CMDeviceTypeNum eCmDeviceType = m_componentService.GetComponentCMDeviceType(ServoCompId);
                if ((eCmDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER) || (eCmDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI)
                    || (eCmDeviceType == ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX))
                {
                    blRslt = true;
                }
                else
                {
                    blRslt = false;
                }

                if (blRslt)
                {
                    blRet = true;
                }
            }

            return blRet;
        }

        /// <summary>
        /// オートパラメータ登録による開始動作
        /// </summary>
        /// <returns></returns>
        private bool AutoParamProcStart(ushort axisIndex, SettingData setting)
        {
            // Asks first, with Cancel as the default; Cancel returns false, which stops the loop
            // in CheckChangeParamWriteIPControl. After OK it sends the auto-parameter write for
            // the entry's axis and returns its result, and finally restores the cursor.
            bool blRet = false;
            Cursor CurrentCursor = null;

            try
            {
                // 「機能を開始しますか」の対話
                if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_AUTO_AUTOPARAM"),
                                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return blRet;
                }

                // 砂時計表示
                CurrentCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // オートパラメータ登録通知を発行する
                if (!setting.autoAdjustModel.ConnectMPWriteAutoParam(setting.axisID))
                {
                    return blRet;
                }

                blRet = true;
            }
            finally
            {
                // 砂時計表示
                System.Windows.Forms.Cursor.Current = CurrentCursor;
            }

            return blRet;
        }

        #region 設定完了
        /// <summary>
        /// 「設定完了」ボタン押下時の処理
        /// </summary>
        private void OnSetting()
        {
            // Full auto-tune saves through OnSettingConditionWithout; the AATEX menus, any command
            // and option tuning, save through OnSettingConditionWith.
            if (m_OrderCommViewNo == (int)OrderCommViewNo.onLine_AllCommand)
            {
                OnSettingConditionWithout();
            }
            else
            {
                OnSettingConditionWith();
            }
        }

        /// <summary>
        /// 「設定完了」ボタン押下時の処理(AATEXで実行された場合)
        /// </summary>
        private void OnSettingConditionWith()
        {
            // Save path for the AATEX menus. It checks the inertia text, writes gain level and
            // filter type to every axis, writes the inertia when only one axis is tuned, and then,
            // after one confirmation, can initialise the tuning parameters. A failed inertia check
            // returns before anything is written or marked. Success marks every entry configured
            // and closes the popup; later failures mark every entry unconfigured and leave it
            // open.
            bool blRet = false;
            bool blRslt = true;
            ushort usRslt = 0;
            bool blAjstInit = false;

            // ParentView must be the ucAutoAdjustCondCommWithout view, because this direct cast
            // throws for any other type.
            ucAutoAdjustCondCommWithout view = (ucAutoAdjustCondCommWithout)ParentView;

            //入力チェック
            if (!view.uiNumTxtInertia.InputCheck(view.uiNumTxtInertia.Text))  // 再入力してもダイアログが出ない事象の回避用
            {
                // 慣性初期値可動範囲外
                m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INERTIA_ERR_DATA"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                // Puts back the last accepted inertia text and selects it so the user can type
                // again.
                view.uiNumTxtInertia.Text = m_inertiaValue.ToString();
                view.uiNumTxtInertia.Focus();
                view.uiNumTxtInertia.SelectAll();
                return;
            }
            // D1に渡す調整値設定
            if (blRslt)
            {
                foreach (SettingData _set in SettingDatas)
                {
                    // 指令パラメータ情報の書き込み
                    SetViewSelectData(_set);

                    // The same gain level and filter type go to every axis. blRslt is reassigned
                    // by each write, so after the loop it holds the most recent write's result
                    // unless the inertia step below broke out.
                    _set.IC.m_conditionAatex.level = ModeSelected;
                    _set.IC.m_conditionAatex.filtertype = MechanismSelected;
                    blRslt = _set.autoAdjustModel.WriteSvSelectDataAATEX(_set.IC.m_conditionAatex);

                    //「慣性値」にここで設定した慣性初期値を代入する
                    if ((SettingDatas.Count == 1) && (!SetInertiaValue()))
                    {
                        // The inertia is written only when exactly one axis is tuned; with several
                        // axes this step is skipped for all of them.
                        blRslt = false;
                        break;
                    }

                    // 調整値を固定値で設定
                    _set.IC.m_SvRegisterCondition.Condition.cGainLevelId = ModeSelected.ToString();
                    _set.IC.m_SvRegisterCondition.Condition.cFilterTypeId = MechanismSelected.ToString();
                }
            }

            // 初期化ダイアログ表示
            if (blRslt)
            {
                // blAjstInit makes the confirmation dialog appear once per save, before the first
                // axis that needs initialising.
                blAjstInit = false;
                foreach (SettingData _set in SettingDatas)
                {
                    // Cleared before GetParamValueInfo so that call retakes its snapshot of the
                    // original parameter lists.
                    _set.IC.m_AutoAjustInitSetting = false;

                    //初期化開始
                    GetParamValueInfo(_set);
                    // GetParamValueInfo runs for every axis, even with initialisation unchecked.
                    // It rebuilds m_InitPrmIdList and m_InitPrmValueList for this axis just before
                    // they are sent below.
                    if (IsTuningParaChecked == true)
                    {
                        // 初回のみ確認ダイアログ表示
                        if (blAjstInit == false)
                        {
                            //確認のダイアログ表示
                            if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INITSTART"),
                                                                     MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                            {
                                blAjstInit = true;
                            }
                            //キャンセルした場合は閉じる
                            else
                            {
                                blRslt = false;
                                break;
                            }
                        }

                        _set.IC.m_AutoAjustInitSetting = true;
                        // 選択指令パラメータ初期化通知
                        if (m_OrderCommViewNo == (int)OrderCommViewNo.onLine_AllCommand)
                        {
                            usRslt = (ushort)ParamID.SERVOPRM_ID_36205_ADVANCE2INIT;
                        }
                        else if ((m_OrderCommViewNo == (int)OrderCommViewNo.onLine_AnyCommand) || (m_OrderCommViewNo == (int)OrderCommViewNo.onLine_OptionTune))
                        {
                            // OnSetting sends only non-full-auto-tune views here, so the
                            // SELECTPARAM id is the one normally used; a view number matching
                            // neither branch leaves usRslt at 0.
                            usRslt = (ushort)ParamID.SERVOPRM_ID_36212_SELECTPARAM;
                        }

                        // Sends the packed list for this axis. m_InitPrmNum never exceeds the
                        // ushort parameter count, so the cast keeps its value.
                        if (!_set.autoAdjustModel.SetInitialParamValue((ushort)m_InitPrmNum, m_InitPrmIdList, m_InitPrmValueList, usRslt))
                        {
                            break;
                        }
                    }
                }
                if (blRslt)
                {
                    blRet = true;
                }
            }

            // IsConfigured is set on all entries together, so every axis reports the same outcome.
            if (blRet)
            {
                foreach (SettingData var in SettingDatas)
                {
                    var.IsConfigured = true;
                }
                //ポップアップを閉じる
                if (CommandPopupClose != null)
                {
                    CommandPopupClose.Execute(null);
                }
            }
            else
            {
                foreach (SettingData var in SettingDatas)
                {
                    var.IsConfigured = false;
                }
            }
        }

        /// <summary>
        /// 「設定完了」ボタン押下時の処理(高機能チューニングで実行された場合)
        /// </summary>
        private void OnSettingConditionWithout()
        {
            // Save path for full auto-tune. It checks the move distance, then writes inertia mode,
            // gain level, filter type and move to every axis and records the registered values.
            // After one confirmation it can initialise the parameters with the ADVANCE2INIT id,
            // and it closes or marks entries the same way as OnSettingConditionWith.
            bool blRet = true;
            ushort usRslt = 0;
            bool blFlg = false;
            bool blAjstInit = false;

            //入力チェック
            blRet = CheckInputMoveRelationValue();

            // D1に渡す調整値設定
            if (blRet)
            {
                foreach (SettingData _set in SettingDatas)
                {
                    // 指令パラメータ情報の書き込み
                    SetViewSelectData(_set);

                    // Each axis receives the current popup selections, not its own loaded values.
                    _set.IC.m_condition.mode = InertiaSelected;
                    _set.IC.m_condition.level = ModeSelected;
                    _set.IC.m_condition.filtertype = MechanismSelected;
                    _set.IC.m_condition.move = int.Parse(MoveDistance);

                    // With "designation" checked the whole condition is written. Otherwise only
                    // the NOTMOVE pattern is written.
                    if (IsCheckedDesignation)
                    {
                        blRet = _set.autoAdjustModel.WriteSvSelectData(_set.IC.m_condition);
                    }
                    else
                    {
                        blRet = _set.autoAdjustModel.WriteSvSelectData(_set.IC.m_condition, EvlavanServoADVTUNE2_CONDITION_WRITE_PATTERN.NOTMOVE);
                    }

                    _set.IC.m_SvRegisterCondition.Condition.cInertiaId = InertiaSelected.ToString();
                    _set.IC.m_SvRegisterCondition.Condition.cGainLevelId = ModeSelected.ToString();
                    _set.IC.m_SvRegisterCondition.Condition.cFilterTypeId = MechanismSelected.ToString();

                    // m_SvRegisterCondition.Move must already exist; MoveDataSetInit creates it
                    // for each axis during SetInit.
                    _set.IC.m_SvRegisterCondition.Move.cDistData = MoveLengthCalc;
                    _set.IC.m_SvRegisterCondition.Move.cDistRota = RotationCount;
                    _set.IC.m_SvRegisterCondition.Move.DistMove = int.Parse(MoveDistance);
                }
            }

            // 初期化ダイアログ表示
            if (blRet)
            {
                blFlg = false;
                foreach (SettingData _set in SettingDatas)
                {
                    // As in the AATEX path, the flag is cleared and the parameter lists are
                    // rebuilt for each axis before any initialisation is sent.
                    _set.IC.m_AutoAjustInitSetting = false;

                    //初期化開始
                    GetParamValueInfo(_set);
                    if (IsTuningParaChecked == true)
                    {
                        // 初回のみ確認ダイアログ表示
                        if (blAjstInit == false)
                        {
                            //確認のダイアログ表示
                            if (m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_INITSTART"),
                                                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                            {
                                blAjstInit = true;
                            }
                            //キャンセルした場合は閉じる
                            else
                            {
                                blRet = false;
                                break;
                            }
                        }

                        _set.IC.m_AutoAjustInitSetting = true;
                        // 選択指令パラメータ初期化通知
                        usRslt = (ushort)ParamID.SERVOPRM_ID_36205_ADVANCE2INIT;

                        if (!_set.autoAdjustModel.SetInitialParamValue((ushort)m_InitPrmNum, m_InitPrmIdList, m_InitPrmValueList, usRslt))
                        {
                            break;
                        }
                    }
                }
                // blFlg becomes true only if validation and the writes passed and the confirmation
                // was not cancelled.
                if (blRet)
                {
                    blFlg = true;
                }
            }

            if (blFlg)
            {
                foreach (SettingData var in SettingDatas)
                {
                    var.IsConfigured = true;
                }
                //ポップアップを閉じる
                if (CommandPopupClose != null)
                {
                    CommandPopupClose.Execute(null);
                }
            }
            else
            {
                foreach (SettingData var in SettingDatas)
                {
                    var.IsConfigured = false;
                }
            }
        }

        /// <summary>
        /// 選択したデータの情報を保持
        /// </summary>
        private bool SetViewSelectData(SettingData settingData)
        {
            // Copies the popup's selections, names and ids, and the move fields into the entry's
            // m_SvSettingCondition, creating its Condition and Move holders when they are missing.
            // It always returns true.
            bool blResult = false;

            string strValue = string.Empty;

            // 設定する調整値の選択結果保持クラスNULLCHECK
            if (settingData.IC.m_SvSettingCondition.Condition == null)
            {
                settingData.IC.m_SvSettingCondition.Condition = new ItemAdvTuneCondition();
            }

            // 設定する移動量の選択結果保持クラスNULLCHECK
            if (settingData.IC.m_SvSettingCondition.Move == null)
            {
                settingData.IC.m_SvSettingCondition.Move = new ItemAdvTuneMove();
            }

            // 慣性値
            if (InertiaSelectionItems != null)
            {
                // The inertia part is skipped when no inertia list exists, as in the AATEX menus.
                // The gain and filter lists below are used without a null check; SetInit fills
                // them in every menu.
                ItemCondCommComboInfo Inertia = InertiaSelectionItems.FirstOrDefault(x => x.Id == InertiaSelected);
                if (Inertia != null)
                {
                    strValue = Inertia.Name;
                    settingData.IC.m_SvSettingCondition.Condition.cInertia = strValue;
                    settingData.IC.m_SvSettingCondition.Condition.cInertiaId = Inertia.Id.ToString();
                }
            }

            // ゲインレベル
            ItemCondCommComboInfo GainLevel = ModeSelectionItems.FirstOrDefault(x => x.Id == ModeSelected);
            // A selection whose id is not in its list leaves the stored name and id unchanged.
            if (GainLevel != null)
            {
                strValue = GainLevel.Name;
                settingData.IC.m_SvSettingCondition.Condition.cGainLevel = strValue;
                settingData.IC.m_SvSettingCondition.Condition.cGainLevelId = GainLevel.Id.ToString();
            }

            // フィルタタイプ
            ItemCondCommComboInfo FilterType = MechanismSelectionItems.FirstOrDefault(x => x.Id == MechanismSelected);
            if (FilterType != null)
            {
                strValue = FilterType.Name;
                settingData.IC.m_SvSettingCondition.Condition.cFilterType = strValue;
                settingData.IC.m_SvSettingCondition.Condition.cFilterTypeId = FilterType.Id.ToString();
            }

            // 移動量
            settingData.IC.m_SvSettingCondition.Move.DistMove = int.Parse(MoveDistance);
            // The move values are copied in every menu, AATEX included, where they hold whatever
            // MoveDistance and the derived texts contain.
            settingData.IC.m_SvSettingCondition.Move.cDistData = MoveLengthCalc;
            settingData.IC.m_SvSettingCondition.Move.cDistRota = RotationCount;
            settingData.IC.m_SvSettingCondition.Move.cDistDataUnit = MoveUnit;
            settingData.IC.m_SvSettingCondition.Move.cDistRotaUnit = RotationUnit;

            blResult = true;

            return blResult;
        }
        #endregion

        #region 閉じる
        /// <summary>
        /// 「閉じる」ボタン押下時の処理
        /// </summary>
        private void OnClose()
        {
            //ポップアップを閉じる
            if (CommandPopupClose != null)
            {
                // Closing writes nothing, and the entries keep their previous IsConfigured values.
                CommandPopupClose.Execute(null);
            }
        }
        #endregion

        #region IPopupContents メンバー
        /// <summary>
        /// ポップアップ終了前に表示中のポップアップを終了したい場合はTrueを返します。
        /// </summary>
        /// <returns>falseならポップアップが開いていたら閉じます。</returns>
        bool IPopupContents.PopupClose()
        {
            // Returning false lets the host close this popup without any extra handling.
            return false;
        }
        #endregion

        /// <summary>
        /// Only marks the object as disposed; no resources are released here, and the disposing
        /// flag is not checked.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(true);
        }

        // パラメータの値を保存する
        public class PrmData
        {
            /// <summary>
            /// Parameter id and cached value, both int; initPrmValue sets PrmValue to 0 when the
            /// cache is built.
            /// </summary>
            public int PrmId;
            public int PrmValue;
        };
    }
}
