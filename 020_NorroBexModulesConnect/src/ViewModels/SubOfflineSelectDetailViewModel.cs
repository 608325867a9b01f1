/*
 * Holds the state of the offline servo detail screen. UpdateProperty fetches the chosen servo
 * (and, in MPE mode, its MPE axis record) from the selection view model. It then rebuilds the
 * power, spec and option lists through IFunctionServo, resets versions and counts, and snapshots
 * the four accordion headers. Setters raise notices for the header getters, which store their text
 * so the background getters can flag sections that differ from that snapshot. MakeAxisInfo turns
 * the choices into one EvlavanServoAXIS_INFO per axis, and returns false until UpdateProperty has
 * found a servo. CheckOptionSetting tracks interface owners in a lock array kept between calls.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Modules.Connect.Events.OfflineEvents;
using NorroBex.Modules.Connect.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// BindableBase supplies OnPropertyChanged. Many setters also call it with explicit names so
    /// that computed properties with no setter, such as the headers, backgrounds and enable flags,
    /// get re-read by their bindings.
    /// </summary>
    class SubOfflineSelectDetailViewModel : BindableBase, IConnectOfflineSelectDetailViewModel
    {
        /// <summary>
        /// IUnityContaienr インスタンス保持用
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// IEventAggregator インスタンス保持用
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// IFunctionServoインスタンス保持用
        /// </summary>
        private readonly IFunctionServo functionServo;
        /// <summary>
        /// Supplies localized strings from the resource set named by strResouceName. Every header,
        /// placeholder row and "standard" or "latest" label in this class comes from it.
        /// </summary>
        private IResourceService _resourceService;

        /// <summary>
        /// IInterprocessComServiceインスタンス保持用
        /// </summary>
        private readonly IInterprocessComService _interprocComService;
        /// <summary>
        /// IAsmxComponentServiceインスタンス保持用
        /// </summary>
        private readonly IAsmxComponentService _AsmxComponentService;
        /// <summary>
        /// リスト
        /// </summary>
        private ListCollectionView _listData;
        /// <summary>
        /// 制御モード(共通モジュール)リスト
        /// </summary>
        private ListCollectionView _listDataOPCM;
        /// <summary>
        /// 制御モード(安全モジュール)リスト
        /// </summary>
        private ListCollectionView _listDataOPSafety;
        /// <summary>
        /// 制御モード(完全モジュール)リスト
        /// </summary>
        private ListCollectionView _listDataOPFeedback;

        /// <summary>
        /// Title text comes from resources, and MPE execution mode picks a separate key. The getter
        /// rewrites _dispTitleName on every read, so the field only ever holds the value returned
        /// last.
        /// </summary>
        public string DispTitleName
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    _dispTitleName = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_WindowName_MPE");
                }
                else
                {
                    _dispTitleName = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_WindowName");
                }
                return _dispTitleName;
            }
        }

        /// <summary>
        /// Set from outside. ChangeEnableAddBtn walks from this control to its parent Grid to find
        /// the add button, so while the view or its parent is null, every request to enable or
        /// disable that button is ignored.
        /// </summary>
        public UserControl View { get; set; }

        /// <summary>
        /// 選択したサーボ情報
        /// </summary>
        private EvlavanServoYMOF_INFO[] _ymodinfo = null;

        /// <summary>
        /// Servo picked on the selection view, fetched by UpdateProperty. While it is null, the
        /// model name and comment read as empty strings, the power and option lists hold only their
        /// placeholder rows, and MakeAxisInfo returns false.
        /// </summary>
        private ConnectServoViewInfo selectServoInfo = null;
        /// <summary>
        /// Axis record of the chosen servo, fetched only in MPE mode. SetAxisInfo presets the
        /// screen from it, and MakeAxisInfo clones it as the starting point for the first axis.
        /// </summary>
        private EvlavanServoAXIS_INFO selectMPEServoInfo = null;

        /// <summary>
        /// Header texts captured right after loading, in UpdateProperty and UpdateMpAxisInfo. Each
        /// AcordionBackground getter compares one of these with the matching strAcordionNow value
        /// to show whether the user has changed that section.
        /// </summary>
        private string strAcordion1St1;
        private string strAcordion1St2;
        private string strAcordion1St3;
        private string strAcordion1St4;

        /// <summary>
        /// EvlavanServoAXIS_INFO定義名
        /// </summary>
        private const uint SVUSERLIB_DEF_SERVO_YMOD = 0x0000;
        /// <summary>
        /// 0xffff means "latest" in every version field here. SetPowerVersion and SetOptionVersion
        /// treat any smaller value as an explicit version and show it as four hex digits.
        /// </summary>
        private const uint SVUSERLIB_DEF_LATEST_SPEC_VERSION = 0xffff;
        private const uint SVUSERLIB_OFF_AXISNO = 65535;
        /// <summary>
        /// Option ID that initAxisInfo writes into a fresh record's option field and into every
        /// clsOption slot.
        /// </summary>
        private const uint SVUSERLIB_DEF_OPTIONID = 65533;
        /// <summary>
        /// Value that initAxisInfo uses for unset motor, encoder and option-card fields.
        /// MakeAxisInfo_Option also writes it as op_y_mod when no option spec is chosen.
        /// </summary>
        private const uint SVUSERLIB_DEF_OPTIONCARD_NONE = 0xffff;

        /// <summary>
        /// INDEXER種別
        /// </summary>
        private const uint SVUSERLIB_INDEXER_TYPE_OPTION = 0x00000001;
        /// <summary>
        /// ETHERCAT種別
        /// </summary>
        private const uint SVUSERLIB_ETHERCAT_TYPE_OPTION = 0x00000002;
        /// <summary>
        /// リニアモータ対応
        /// </summary>
        private const uint SVUSERLIB_LINER_SUPPORT_BIT = 0x00000004;


        /// <summary>
        /// EvlavanServoOPTION_MODULE定義名
        /// </summary>
        private const short SVUSERLIB_OPMODULE_CM = 0;
        /// <summary>
        /// These module indices index _bOpEnable, _OpIFLock and clsOption. They are also the owner
        /// values stored in _OpIFLock, and the bit positions tested in the support mask and in an
        /// option's lArea.
        /// </summary>
        private const short SVUSERLIB_OPMODULE_SAFETY = 1;
        private const short SVUSERLIB_OPMODULE_FB = 2;
        /// <summary>
        /// Number of option modules. It sizes the per-module arrays and bounds every loop over
        /// modules.
        /// </summary>
        private const short SVUSERLIB_MAX_OPMODULE = 3;

        /// <summary>
        /// サーボ仕様変更タイプ
        /// </summary>
        private const short ServoSpecNormalID = 0;
        /// <summary>
        /// Spec type ids. They are the ids in the PowerSpec combo and are compared with each Y-mod
        /// record's lYmofType. MakePowerSpecCombo maps bits 1, 2 and 3 of its type mask to FT, EX
        /// and Y.
        /// </summary>
        private const short ServoSpecFTmodID = 1;
        private const short ServoSpecEXmodID = 2;
        private const short ServoSpecYmodID = 3;

        /// <summary>
        /// サーボ制御種類
        /// </summary>
        private const int ROTARY = 512;             // ロータリサーボ
        /// <summary>
        /// Bit flags tested against the MPE record's sv_control_type and the servo's SVControlType
        /// in SetMotorDefNum. The non-MPE switch matches exact values, including the sum DD +
        /// ROTARY as a case of its own.
        /// </summary>
        private const int LINEAR = 1024;            // リニアサーボ
        private const int DD = 2048;                // 回転型ダイレクトドライブ
        private const int NON = 0;							// このサーボに制御接続想定モータはない

        /// <summary>
        /// 電源側識別文字列（AC200V固定）
        /// </summary>
        private const string SVUSERLIB_DEF_POWERSIGN_AC200 = "A";

        /// <summary>
        /// Connect.Propertiesリソース名
        /// </summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        /// <summary>
        /// ウィンドウヘッダー
        /// </summary>
        private string _dispTitleName;
        /// <summary>
        /// 軸数コンボBOX活性化フラグ
        /// </summary>
        private bool _AxisNumberIsEnable;
        /// <summary>
        /// 軸数コンボBOXアイテム
        /// </summary>
        public List<string> _axisNumItems;
        /// <summary>
        /// 軸数コンボBOXデータストレージ
        /// </summary>
        private List<AxisNumComboInfo> _SelectAxisNum;
        /// <summary>
        /// 軸数選択ID
        /// </summary>
        private int _selectedIndex;
        /// <summary>
        /// 軸数アイテムID
        /// </summary>
        private int _selectedItem;
        /// <summary>
        /// ロータリ軸数テキストボックス活性化フラグ
        /// </summary>
        private bool _RotaryNumTextBoxIsEnable;
        /// <summary>
        /// DD軸数テキストボックス活性化フラグ
        /// </summary>
        private bool _DDNumTextBoxIsEnable;
        /// <summary>
        /// リニア軸数テキストボックス活性化フラグ
        /// </summary>
        private bool _LinerNumTextBoxIsEnable;
        /// <summary>
        /// ロータリ軸数テキストボックスデータストレージ
        /// </summary>
        private int _RotaryNum;
        /// <summary>
        /// DD軸数テキストボックスデータストレージ
        /// </summary>
        private int _DDNum;
        /// <summary>
        /// リニア軸数テキストボックスデータストレージ
        /// </summary>
        private int _LinearNum;
        /// <summary>
        /// Non軸数テキストボックスデータストレージ
        /// </summary>
        private int _NonNum;
        /// <summary>
        /// パワー仕様コンボボックス
        /// </summary>
        private List<ConnectComboInfo> _PowerSpec;
        /// <summary>
        /// パワー仕様番号コンボボックス
        /// </summary>
        private List<ConnectComboInfo> _PowerSpecNumber;
        /// <summary>
        /// True when the power software version is "latest". MakeAxisInfo then writes
        /// SVUSERLIB_DEF_LATEST_SPEC_VERSION, and PowerVarTextEnable disables the version text box.
        /// </summary>
        private bool _PowerVerChk;
        /// <summary>
        /// Power software version as hex text, holding the last value that passed the hex check in
        /// PowerVerText or was written directly by SetPowerVersion.
        /// </summary>
        private string _PowerVerText;
        /// <summary>
        /// パワー仕様選択ID
        /// </summary>
        private int _PowerSpecSelectedID;
        /// <summary>
        /// パワー仕様番号選択ID
        /// </summary>
        private int _PowerSpecNumberSelectedID;
        /// <summary>
        /// パワー選択アイテム
        /// </summary>
        private SubOfflineSelectDetailViewModel.ListPower _PowerSelectedItem;
        /// <summary>
        /// パワー選択アイテムID
        /// </summary>
        private int _PowerSelectedIndex;

        /// <summary>
        /// アコーディオンヘッダー現状値用文字列
        /// </summary>
        private string strAcordionNow1;
        /// <summary>
        /// Last text returned by each AcordionHeaderText getter. It is written as a side effect of
        /// that getter, so it reflects the current choices only after a binding has read the header
        /// again.
        /// </summary>
        private string strAcordionNow2;
        private string strAcordionNow3;
        private string strAcordionNow4;

        /// <summary>
        /// アコーディオンExpanded制御用
        /// </summary>
        private bool _AccordionExpanded1;
        /// <summary>
        /// Expansion flags for the four sections. UpdateProperty collapses all four after each
        /// reload.
        /// </summary>
        private bool _AccordionExpanded2;
        private bool _AccordionExpanded3;
        private bool _AccordionExpanded4;

        /// <summary>
        /// 「戻る」ボタン表示フラグ
        /// </summary>
        private System.Windows.Visibility _btnBackVisible;

        /// <summary>
        /// ASMX PRM Version
        /// </summary>
        Dictionary<uint, List<int>> AsmxPrmVerComboInfoDict = null;
        /// <summary>
        /// ASMX PRMバージョンコンボデータストレージ
        /// </summary>
        private List<PrmVerComboInfo> _asmxPrmVerCombo = null;
        /// <summary>
        /// ASMX PRMバージョン選択値
        /// </summary>
        private int _SelectedPrmVer;

        private bool _isOnline;
        /// <summary>
        /// Created by BtnBackCommand on its first read and reused afterwards.
        /// </summary>
        private DelegateCommand btnBackCommand;

        /// <summary>
        /// Per-module "latest version" checks. UpdateProperty seeds them from _bOpEnable, and
        /// SetOptionVersion overwrites them from the MPE record.
        /// </summary>
        private bool _IsCheckdCMVer;
        private bool _IsCheckdSafetyVer;
        private bool _IsCheckdFeedbackVer;

        private ListOption _OPCMSelectedItem;
        private int _OPCMSelectedIndex;
        private ListOption _OPSafetySelectedItem;
        private int _OPSafetySelectedIndex;
        /// <summary>
        /// Height of the parameter-version row. It is set to 60 when the chosen safety option has
        /// versions in the ASMX map, and to 0 otherwise.
        /// </summary>
        private double _PrmVerHeight;
        private ListOption _OPFeedbackSelectedItem;
        private int _OPFeedbackSelectedIndex;
        /// <summary>
        /// Index into AsmxPrmVerCombo. It is set back to 0 each time a safety option with versions
        /// is chosen.
        /// </summary>
        private int _OPSafetyPrmVerSelectedIndex;

        private string _OPCMVerText;
        private string _OPSafetyVerText;
        private string _OPFeedbackVerText;

        /// <summary>
        /// Per-module option spec lists. Each holds a "standard" entry with id 0, followed by one
        /// "Y" entry per Y-mod of the selected option. A list is rebuilt when its module's
        /// selection changes.
        /// </summary>
        private List<ConnectComboInfo> _OPCMSpecComboItem;
        private List<ConnectComboInfo> _OPSafetySpecComboItem;
        private List<ConnectComboInfo> _OPFeedbackSpecComboItem;
        private int _OPCMSpecSelectedIndex;
        private int _OPSafetySpecSelectedIndex;
        private int _OPFeedbackSpecSelectedIndex;
        private ConnectComboInfo _OPCMSpecSelectedItem;
        private ConnectComboInfo _OPSafetySpecSelectedItem;
        private ConnectComboInfo _OPFeedbackSpecSelectedItem;

        public List<AxisNumComboInfo> SelectAxisNum
        {
            get => _SelectAxisNum; set
            {
                if (_SelectAxisNum != value)
                {
                    _SelectAxisNum = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// Model name of the chosen servo, with its asterisk placeholder replaced by the power code
        /// and a spec suffix appended. MakeAxisInfo stores this text as servo_str.
        /// </summary>
        public string SelectServoText
        {
            get
            {
                string strSelectServoText = "";

                if (selectServoInfo != null)
                {
                    strSelectServoText = selectServoInfo.Name;

                    if (_PowerSelectedItem != null)
                    {
                        string strPowerStr;
                        // The symbol starts as "*" and takes the row's own symbol unless the
                        // placeholder row, whose sign is "***", is selected.
                        string strSymbol = "*";

                        if (_PowerSelectedItem.strSign != "***")
                        {
                            strSymbol = _PowerSelectedItem.strSymbol;
                        }

                        if (_PowerSelectedItem.strSymbol != null)
                        {
                            if (_PowerSelectedItem.strSymbol.Equals("*"))
                            {
                                strPowerStr = _PowerSelectedItem.strSign;
                            }
                            else
                            {
                                strPowerStr = _PowerSelectedItem.strSign + strSymbol;
                            }
                        }
                        else
                        {
                            strPowerStr = _PowerSelectedItem.strSign + strSymbol;
                        }
                        
                        // The model name carries a run of asterisks as long as the power code, and
                        // Replace swaps it for the code. Example: sign "123" with symbol "A" gives
                        // "123A", so "****" becomes "123A". With symbol "*", the code is the sign
                        // alone, "123", replacing "***". The placeholder row yields "***" plus
                        // "*", which equals "****" and leaves the name unchanged.
                        if (!strPowerStr.Equals("****"))
                        {
                            string sXSmall = new string('*', strPowerStr.Length);

                            strSelectServoText = strSelectServoText.Replace(sXSmall, strPowerStr);
                        }
                    }
                    // A spec number above 0 appends a suffix chosen by spec type. Example for
                    // number 5: FT gives "F05", or "*05" for series 13. EX gives "E05". Y gives
                    // "Y005" for ML3, ML3P and EY3, and "005" (three hex digits) for other series.
                    // The normal type adds nothing.
                    if (_PowerSpecNumberSelectedID > 0)
                    {
                        string strSpec = "";
                        int nSpecSelectedID = PowerSpecNumberSelectedID;

                        switch (PowerSpecSelectedID)
                        {
                            case ServoSpecNormalID:
                                break;
                            case ServoSpecFTmodID:
                                {
                                    if (selectServoInfo.SeriesID == 13)
                                        strSpec = String.Format("*{0:X2}", nSpecSelectedID);
                                    else
                                        strSpec = String.Format("F{0:X2}", nSpecSelectedID);
                                }
                                break;
                            case ServoSpecEXmodID:
                                strSpec = String.Format("E{0:X2}", nSpecSelectedID);
                                break;
                            case ServoSpecYmodID:
                                {
                                    if (selectServoInfo.SeriesID == (uint)SeriesID.SERIES_ML3 ||
                                    selectServoInfo.SeriesID == (uint)SeriesID.SERIES_ML3P ||
                                    selectServoInfo.SeriesID == (uint)SeriesID.SERIES_EY3)
                                        strSpec = String.Format("Y{0:D3}", nSpecSelectedID);
                                    else
                                        strSpec = String.Format("{0:X3}", nSpecSelectedID);
                                }
                                break;
                        }

                        strSelectServoText += strSpec;
                    }
                }

                return strSelectServoText;
            }
        }

        /// <summary>
        /// Comment text of the chosen servo, or empty while no servo is chosen.
        /// </summary>
        public string SelectServoComment
        {
            get
            {
                string strSelectServoComment = "";

                if(selectServoInfo != null)
                {
                    strSelectServoComment = selectServoInfo.Comment;
                }

                return strSelectServoComment;
            }
        }

        public bool AxisNumberIsEnable
        {
            get { return _AxisNumberIsEnable; }
            set
            {
                _AxisNumberIsEnable = value;
                OnPropertyChanged();
            }
        }

        public List<string> AxisNumItems
        {
            get { return _axisNumItems; }
            set
            {
                _axisNumItems = value;
                OnPropertyChanged();
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Axis count picked in the combo. Setting it zeroes the rotary, DD and linear counts and
        /// gives the whole count to the first type whose box is enabled, checked in the order
        /// rotary, DD, linear. Example: with rotary disabled and DD enabled, choosing 8 gives DDNum
        /// 8, RotaryNum 0 and LinearNum 0. NonNum is not touched.
        /// </summary>
        public int SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;

                RotaryNum = 0;
                DDNum = 0;
                LinearNum = 0;

                if (RotaryNumTextBoxIsEnable)
                {
                    RotaryNum = _selectedItem;
                }
                else if (DDNumTextBoxIsEnable)
                {
                    DDNum = _selectedItem;
                }
                else if (LinerNumTextBoxIsEnable)
                {
                    LinearNum = _selectedItem;
                }

                OnPropertyChanged();
            }
        }

        public bool RotaryNumTextBoxIsEnable
        {
            get { return _RotaryNumTextBoxIsEnable; }
            set
            {
                _RotaryNumTextBoxIsEnable = value;
                OnPropertyChanged();
            }
        }
        public bool DDNumTextBoxIsEnable
        {
            get { return _DDNumTextBoxIsEnable; }
            set
            {
                _DDNumTextBoxIsEnable = value;
                OnPropertyChanged();
            }
        }
        public bool LinerNumTextBoxIsEnable
        {
            get { return _LinerNumTextBoxIsEnable; }
            set
            {
                _LinerNumTextBoxIsEnable = value;
                OnPropertyChanged();
            }
        }
        public int RotaryNum
        {
            get { return _RotaryNum; }
            set
            {
                _RotaryNum = value;
                OnPropertyChanged();
                // In MPE mode, any change to this count enables the add button. DDNum and
                // LinearNum follow the same rule.
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    ChangeEnableAddBtn(true);
                }
            }
        }
        public int DDNum
        {
            get { return _DDNum; }
            set
            {
                _DDNum = value;
                OnPropertyChanged();
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    ChangeEnableAddBtn(true);
                }
            }
        }
        public int LinearNum
        {
            get { return _LinearNum; }
            set
            {
                _LinearNum = value;
                OnPropertyChanged();
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    ChangeEnableAddBtn(true);
                }
            }
        }
        /// <summary>
        /// Count of axes with no motor type. MakeAxisInfo sends these axes as rotary selections.
        /// The setter raises no change notice.
        /// </summary>
        public int NonNum
        {
            get { return _NonNum; }
            set
            {
                _NonNum = value;
            }
        }

        /// <summary>
        /// Power rows built by MakeListData. Row 0 is the not-selected placeholder, which is added
        /// before any capacity row.
        /// </summary>
        public ListCollectionView listData
        {
            get { return _listData; }
        }

        public List<ConnectComboInfo> PowerSpec
        {
            get => _PowerSpec; set
            {
                if (_PowerSpec != value)
                {
                    _PowerSpec = value;
                    OnPropertyChanged();
                }
            }
        }

        public List<ConnectComboInfo> PowerSpecNumber
        {
            get => _PowerSpecNumber; set
            {
                _PowerSpecNumber = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// An unchanged value returns early, so the dependent notices fire only on a real change.
        /// PowerVarTextEnable and the power header both depend on this flag.
        /// </summary>
        public bool PowerVerChk
        {
            get { return _PowerVerChk; }
            set
            {
                if (_PowerVerChk == value) return;

                _PowerVerChk = value;
                OnPropertyChanged();

                OnPropertyChanged("PowerVarTextEnable");
                OnPropertyChanged("AcordionHeaderText1");
            }
        }

        /// <summary>
        /// Input that is not all hex digits is rejected. The field keeps its old value, and the
        /// notice makes the binding read that value back, so the box reverts. An empty string also
        /// fails, because the pattern needs at least one digit. Example: "00G1" is refused, while
        /// "00a1" is stored.
        /// </summary>
        public string PowerVerText
        {
            get { return _PowerVerText; }
            set
            {
                if (_PowerVerText == value) return;

                // 正規表現で16進数の数値かチェック
                if (!System.Text.RegularExpressions.Regex.IsMatch(value, @"^[a-fA-F0-9]+$"))
                {
                    OnPropertyChanged();
                    return;
                }

                _PowerVerText = value;
                OnPropertyChanged();

                OnPropertyChanged("AcordionHeaderText1");
            }
        }
        public bool PowerVarTextEnable
        {
            get { return !_PowerVerChk; }
        }
        /// <summary>
        /// Changing the spec type rebuilds the number list through MakePowerSpecNumberCombo. That
        /// call also sets PowerSpecNumberSelectedID to the first entry of the new list, so the
        /// previous number does not carry over.
        /// </summary>
        public int PowerSpecSelectedID
        {
            get { return _PowerSpecSelectedID; }
            set
            {
                _PowerSpecSelectedID = value;
                OnPropertyChanged();
                OnPropertyChanged("AcordionHeaderText1");

                MakePowerSpecNumberCombo();
                OnPropertyChanged("PowerSpecNumberEnable");
            }
        }
        /// <summary>
        /// SelectServoText is refreshed too, because the model name's spec suffix is built from
        /// this number.
        /// </summary>
        public int PowerSpecNumberSelectedID
        {
            get { return _PowerSpecNumberSelectedID; }
            set
            {
                _PowerSpecNumberSelectedID = value;
                OnPropertyChanged("AcordionHeaderText1");

                OnPropertyChanged();
                OnPropertyChanged("SelectServoText");
            }
        }
        /// <summary>
        /// The chosen power row feeds both the power header and the model name, so both are raised
        /// here.
        /// </summary>
        public ListPower PowerSelectedItem
        {
            get => _PowerSelectedItem; set
            {
                _PowerSelectedItem = value;
                OnPropertyChanged("AcordionHeaderText1");

                OnPropertyChanged("SelectServoText");

                OnPropertyChanged();
            }
        }
        public int PowerSelectedIndex
        {
            get { return _PowerSelectedIndex; }
            set
            {
                _PowerSelectedIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// アコーディオンコントロールヘッダー表示文字列(電源)
        /// </summary>
        public string AcordionHeaderText1
        {
            // The header is the label followed by "power,motor,version" plus ",spec" when a spec
            // number is chosen. The version is the "latest" resource text while the check is on,
            // otherwise the typed hex. Example: power "P", motor "M", check off with "0012", and
            // spec 0 give label + "P,M,0012". Reading this getter stores the text, raises the
            // background, and in MPE mode enables the add button.
            get
            {
                string strHeader;

                strHeader = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionPower");

                if (_PowerSelectedItem != null)
                {
                    string strVersion = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionLatest");

                    if (!_PowerVerChk)
                    {
                        strVersion = _PowerVerText;
                    }

                    if (_PowerSpecNumberSelectedID > 0)
                    {
                        string strSpec = "";

                        foreach (ConnectComboInfo item in _PowerSpecNumber)
                        {
                            if (item.id == _PowerSpecNumberSelectedID)
                            {
                                strSpec = item.Name;
                                break;
                            }
                        }

                        strHeader += string.Format("{0},{1},{2},{3}", _PowerSelectedItem.strPower, _PowerSelectedItem.strMotor, strVersion, strSpec);
                    }
                    else
                    {
                        strHeader += string.Format("{0},{1},{2}", _PowerSelectedItem.strPower, _PowerSelectedItem.strMotor, strVersion);
                    }

                    if (_interprocComService.AppExecMode == AppExecMode.MPE)
                    {
                        ChangeEnableAddBtn(true);
                    }
                }

                strAcordionNow1 = strHeader;
                OnPropertyChanged("AcordionBackground1");

                return strHeader;
            }
        }

        /// <summary>
        /// アコーディオンコントロールヘッダー表示文字列(指令)
        /// </summary>
        public string AcordionHeaderText2
        {
            // A chosen reference option other than the placeholder (nOption 0) appends
            // "name,version"; anything else appends the not-selected text. IsCheckdCMVer reads
            // true in MPE mode, so there the version always shows as latest.
            get
            {
                string strHeader;
                string strHeader2 = "";

                strHeader = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionReference");

                if (OPCMSelectedItem != null)
                {
                    string strSpec = "";

                    if (OPCMSelectedItem.nOption != 0)
                    {
                        if (IsCheckdCMVer == true)
                        {
                            strSpec = ",";
                            strSpec += _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionLatest");
                        }
                        else
                        {
                            strSpec = ",";
                            strSpec += OPCMVerText;
                        }
                        strHeader2 = string.Format("{0}{1}", OPCMSelectedItem.strName, strSpec);
                    }
                }

                if (!string.IsNullOrWhiteSpace(strHeader2))
                {
                    strHeader += strHeader2;
                }
                else
                {
                    strHeader += _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionNonSelect");
                }
                strAcordionNow2 = strHeader;
                OnPropertyChanged("AcordionBackground2");
                return strHeader;
            }
        }

        /// <summary>
        /// アコーディオンコントロールヘッダー表示文字列(安全)
        /// </summary>
        public string AcordionHeaderText3
        {
            // The version starts as "latest" and is replaced by the typed text when the check is
            // off. Unlike the reference header, the placeholder row still appends its name here,
            // and that name is the same not-selected text as the fallback. The fallback applies
            // when nothing at all is selected.
            get
            {
                string strHeader;
                string strHeader2 = "";

                strHeader = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionSafety");

                if (OPSafetySelectedItem != null)
                {
                    string strSpec = "";

                    if (OPSafetySelectedItem.nOption != 0)
                    {
                        strSpec = ",";
                        strSpec += _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionLatest");

                        if (IsCheckdSafetyVer == false)
                        {
                            strSpec = ",";
                            strSpec += OPSafetyVerText;
                        }
                    }

                    strHeader2 += string.Format("{0}{1}", OPSafetySelectedItem.strName, strSpec);
                }

                if (!string.IsNullOrWhiteSpace(strHeader2))
                {
                    strHeader += strHeader2;
                }
                else
                {
                    strHeader += _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionNonSelect");
                }
                strAcordionNow3 = strHeader;
                OnPropertyChanged("AcordionBackground3");
                return strHeader;
            }
        }

        /// <summary>
        /// アコーディオンコントロールヘッダー表示文字列(フィードバック)
        /// </summary>
        public string AcordionHeaderText4
        {
            // Built the same way as the safety header. In addition, in MPE mode any selected row,
            // including the placeholder, enables the add button whenever this header is read.
            get
            {
                string strHeader;
                string strHeader2 = "";

                strHeader = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionFeedback");

                if (OPFeedbackSelectedItem != null)
                {
                    string strSpec = "";

                    if (OPFeedbackSelectedItem.nOption != 0)
                    {
                        strSpec = ",";
                        strSpec += _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionLatest");

                        if (IsCheckdFeedbackVer == false)
                        {
                            strSpec = ",";
                            strSpec += OPFeedbackVerText;
                        }
                    }

                    strHeader2 += string.Format("{0}{1}", OPFeedbackSelectedItem.strName, strSpec);

                    if (_interprocComService.AppExecMode == AppExecMode.MPE)
                    {
                        ChangeEnableAddBtn(true);
                    }
                }

                if (!string.IsNullOrWhiteSpace(strHeader2))
                {
                    strHeader += strHeader2;
                }
                else
                {
                    strHeader += _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionNonSelect");
                }
                strAcordionNow4 = strHeader;
                OnPropertyChanged("AcordionBackground4");
                return strHeader;
            }
        }


        /// <summary>
        /// アコーディオンヘッダー変更検知用
        /// </summary>
        public string AcordionBackground1
        {
            // Shows gray when the header matches the snapshot taken at load and light green when
            // it differs. The comparison uses the text the header getter stored last, so the color
            // follows only after that getter has run and raised this name.
            get
            {
                string backGround;

                if (strAcordion1St1 == strAcordionNow1)
                {
                    backGround = "#FFDCDCDC"; // 灰色HEX値
                }
                else
                {
                    backGround = "LightGreen";
                }
                
                return backGround;
            }
        }

        /// <summary>
        /// Same rule for the reference section, comparing strAcordion1St2 with strAcordionNow2. The
        /// safety and feedback backgrounds below pair the third and fourth fields the same way.
        /// </summary>
        public string AcordionBackground2
        {
            get
            {
                string backGround;

                if (strAcordion1St2 == strAcordionNow2)
                {
                    backGround = "#FFDCDCDC"; // 灰色HEX値
                }
                else
                {
                    backGround = "LightGreen";
                }

                return backGround;
            }
        }

        public string AcordionBackground3
        {
            get
            {
                string backGround;

                if (strAcordion1St3 == strAcordionNow3)
                {
                    backGround = "#FFDCDCDC"; // 灰色HEX値
                }
                else
                {
                    backGround = "LightGreen";
                }

                return backGround;
            }
        }

        public string AcordionBackground4
        {
            get
            {
                string backGround;

                if (strAcordion1St4 == strAcordionNow4)
                {
                    backGround = "#FFDCDCDC"; // 灰色HEX値
                }
                else
                {
                    backGround = "LightGreen";
                }

                return backGround;
            }
        }

        /// <summary>
        /// アコーディオンヘッダー状態制御用
        /// </summary>
        public bool AccordionExpanded1
        {
            get { return _AccordionExpanded1; }
            set
            {
                _AccordionExpanded1 = value;
                OnPropertyChanged();
            }
        }
        public bool AccordionExpanded2
        {
            get { return _AccordionExpanded2; }
            set
            {
                _AccordionExpanded2 = value;
                OnPropertyChanged();
            }
        }
        public bool AccordionExpanded3
        {
            get { return _AccordionExpanded3; }
            set
            {
                _AccordionExpanded3 = value;
                OnPropertyChanged();
            }
        }
        public bool AccordionExpanded4
        {
            get { return _AccordionExpanded4; }
            set
            {
                _AccordionExpanded4 = value;
                OnPropertyChanged();
            }
        }


        public bool OptionEnable2
        {
            get { return true; }
        }
        public bool OptionEnable3
        {
            get { return true; }
        }
        public bool OptionEnable4
        {
            get { return true; }
        }
        /// <summary>
        /// BtnBackの表示非表示
        /// </summary>
        public Visibility BtnBackVisible
        {
            // The back button is hidden in MPE mode and shown otherwise. The field is rewritten on
            // each read.
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    _btnBackVisible = Visibility.Hidden;
                }
                else
                {
                    _btnBackVisible = Visibility.Visible;
                }
                return _btnBackVisible;
            }
        }
        public List<PrmVerComboInfo> AsmxPrmVerCombo
        {
            get => this._asmxPrmVerCombo; set
            {

                if (_asmxPrmVerCombo != value)
                {
                    _asmxPrmVerCombo = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// MakeAxisInfo_Option writes this value into op_ymod_version for options listed in the
        /// ASMX map. It becomes 0xffff when a chosen safety option has no listed versions.
        /// </summary>
        public int SelectedPrmVer
        {
            get { return this._SelectedPrmVer; }
            set
            {
                if (this._SelectedPrmVer != value)
                {
                    this._SelectedPrmVer = value;
                    OnPropertyChanged();
                }
            }
        }
        public ICommand ReadDetailInfoCommand { get; set; }
        // IsActync有効かどうか
        public bool IsOnline 
        { 
            get => _isOnline; 
            set
            {
                _isOnline = value;
                OnPropertyChanged("IsEnabledReadDetailInfo");
            }
        }
        public bool IsEnabledReadDetailInfo 
        { 
            get 
            {
                return false;
            }
        }       
        public Visibility ReadDetailInfoVisibility 
        { 
            get
            {
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Whether the chosen servo supports each option module, taken from the bits of the support
        /// mask in MakeListDataOption. It gates the option lists, the version checkboxes and the
        /// interface locks.
        /// </summary>
        bool[] _bOpEnable = new bool[SVUSERLIB_MAX_OPMODULE];
        /// <summary>
        /// Owner of each option interface: the index of the module holding it, or -1 when the
        /// interface is free. CheckOptionSetting reads and updates this array. The array persists
        /// across calls, so each check sees the claims left by the modules checked before it.
        /// </summary>
        short[] _OpIFLock = new short[SVUSERLIB_MAX_OPMODULE] { -1, -1, -1 };
        
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="container"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="functionServo"></param>
        public SubOfflineSelectDetailViewModel(IUnityContainer container, IEventAggregator eventAggregator, IFunctionServo functionServo, IResourceService resourceService)
        {
            // 初期化
            _container = container;
            this.eventAggregator = eventAggregator;
            this.functionServo = functionServo;
            _resourceService = resourceService;

            // The ASMX and interprocess services come from the container rather than from the
            // constructor arguments. Many getters read AppExecMode on the interprocess service
            // whenever they are evaluated, to switch MPE behaviour.
            _AsmxComponentService = _container.Resolve<IAsmxComponentService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();

            // Both builders run before any servo is chosen. With selectServoInfo null, PowerSpec
            // holds only the standard entry, and the number list holds only "0000" with id 0.
            MakePowerSpecCombo();
            MakePowerSpecNumberCombo();

            // 電源ソフトウェアのバージョン
            PowerVerChk = true;
            // Going through the setters raises their notices. "0000" passes the hex check, so it
            // is stored.
            PowerVerText = "0000";
        }
        /// <summary>
        /// 「戻る」ボタンの処理
        /// </summary>
        public ICommand BtnBackCommand
        {
            get
            {
                if (btnBackCommand == null)
                    btnBackCommand = new DelegateCommand(this.BackCommand);
                return btnBackCommand;
            }
        }
        /// <summary>
        /// 「戻る」ボタンの処理
        /// </summary>
        private void BackCommand()
        {
            // メインビューの表示切替イベント発行
            eventAggregator.GetEvent<SetViewModeEvents>().Publish((int)ViewMode.SelectListView);
        }

        /// <summary>
        /// AXIS_INFOの作成
        /// </summary>
        /// <param name="ListAxisInfo"></param>
        public bool MakeAxisInfo(ref List<EvlavanServoAXIS_INFO> ListAxisInfo)
        {
            // Appends one axis record per axis to the caller's list and returns true. It returns
            // false, leaving the list untouched, when no servo is chosen or the axis total does
            // not fit the mode.
            bool bRet = false;

            if(selectServoInfo == null)
            {
                return bRet;
            }

            // 台数分のAXIS_INFOを作成
            // ※ロータリ軸数、リニア軸数から作成する
            List<ushort> ListAxisNo = new List<ushort>();

            // Axis selections are queued in the order rotary, DD, linear, and then the no-motor
            // axes, which are sent as rotary. Example: RotaryNum 2 and LinearNum 1 give [ROTARY,
            // ROTARY, LINEAR].
            int i;
            // 回転型
            for (i = 0; i < RotaryNum; i++)
            {
                ListAxisNo.Add((ushort)AXIS_SELECT.SV_AXIS_SELECT_ROTARY);
            }
            // 回転型ダイレクトドライブ
            for (i = 0; i < DDNum; i++)
            {
                ListAxisNo.Add((ushort)AXIS_SELECT.SV_AXIS_SELECT_DD);
            }
            // リニア型
            for (i = 0; i < LinearNum; i++)
            {
                ListAxisNo.Add((ushort)AXIS_SELECT.SV_AXIS_SELECT_LINEAR);
            }
            // 無し
            for (i = 0; i < NonNum; i++)
            {
                ListAxisNo.Add((ushort)AXIS_SELECT.SV_AXIS_SELECT_ROTARY);
            }

            // In MPE mode the total must be exactly one. In other modes it must equal the combo's
            // axis count. Example: SelectedItem 3 with counts 2+0+1 passes, while 2+0+0 returns
            // false.
            if ((_interprocComService.AppExecMode == AppExecMode.MPE && ListAxisNo.Count == 1) ||
                (_interprocComService.AppExecMode != AppExecMode.MPE && ListAxisNo.Count == SelectedItem))
            {
                // One serial string is built per call and shared by all axes: "!" followed by 17
                // digits of local time, namely the year (4), month, day, hour, minute, second (2
                // each) and milliseconds (3).
                DateTime dt = DateTime.Now;
                string strSerialNo = String.Format("!{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}{6:D3}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);

                //MPE AXIS_INFO の値を参考に組立てる
                for (i = 0; i < ListAxisNo.Count; i++)
                {
                    EvlavanServoAXIS_INFO hYefservo_axis_info;

                    // Only the first axis starts from a copy of the MPE record. Every other axis
                    // starts from the defaults set in initAxisInfo.
                    if (i == 0 && selectMPEServoInfo != null)
                    {
                        hYefservo_axis_info = (EvlavanServoAXIS_INFO)selectMPEServoInfo.Clone();
                    }
                    else
                    {
                        hYefservo_axis_info = new EvlavanServoAXIS_INFO();
                        //　初期化
                        initAxisInfo(ref hYefservo_axis_info);
                    }
                    // The record is added before its fields are filled. This works because
                    // EvlavanServoAXIS_INFO is a reference type, so the list holds the same object
                    // the lines below change.
                    ListAxisInfo.Add(hYefservo_axis_info);

                    hYefservo_axis_info.lSeriesID = selectServoInfo.SeriesID;
                    hYefservo_axis_info.servo = selectServoInfo.ServoID;

                    // "Latest" writes 0xffff. Otherwise the text is parsed as hex, so "0012"
                    // becomes 18.
                    if (_PowerVerChk == true)
                    {
                        hYefservo_axis_info.version = SVUSERLIB_DEF_LATEST_SPEC_VERSION;
                    }
                    else
                    {
                        hYefservo_axis_info.version = (uint)Convert.ToInt32(_PowerVerText, 16); ;
                    }
                    hYefservo_axis_info.servo_str = SelectServoText;
                    // The selected power row is read directly here, so a power row must be
                    // selected before this runs.
                    hYefservo_axis_info.capacity = _PowerSelectedItem.capacity;

                    // The spec number and type are written as chosen. A nonzero spec number marks
                    // its version as latest; with number 0 the version stays 0.
                    hYefservo_axis_info.y_mod = (uint)PowerSpecNumberSelectedID;
                    hYefservo_axis_info.y_mod_type = (uint)PowerSpecSelectedID;
                    hYefservo_axis_info.y_mod_version = SVUSERLIB_DEF_SERVO_YMOD;
                    if (hYefservo_axis_info.y_mod > 0)
                        hYefservo_axis_info.y_mod_version = SVUSERLIB_DEF_LATEST_SPEC_VERSION;

                    // Fills the option slots from the three module selections, using the text and
                    // checkbox state of each module.
                    MakeAxisInfo_Option(ref hYefservo_axis_info);

                    // 制御可能FLAG確認します。
                    ushort OffSetMask = 0;
                    // As with the other calls in this class, a nonzero return is success. A
                    // failed call clears the mask to zero.
                    if (functionServo.YeGetOfflineSvControlTypeMaskValueIF(ListAxisNo[i], ref OffSetMask) != 0)
                    {
                        hYefservo_axis_info.sv_control_type = OffSetMask;
                    }
                    else
                    {
                        hYefservo_axis_info.sv_control_type = 0x00000000;
                    }

                    // The power header text that AcordionHeaderText1's getter stored is searched
                    // for "AC400V". A match sets bit 0x00400000 on top of the control mask.
                    if (strAcordionNow1.Contains("AC400V"))
                    {
                        hYefservo_axis_info.sv_control_type |= 0x00400000;
                    }

                    // Outside MPE mode, each axis gets its index as exaddr and the shared serial.
                    // In MPE mode these fields keep whatever value the record started with.
                    if (_interprocComService.AppExecMode != AppExecMode.MPE)
                    {
                        // 軸番号
                        hYefservo_axis_info.exaddr = (ushort)i;
                        // シリアル番号
                        hYefservo_axis_info.cSerialNo = strSerialNo;
                    }

                    // 入出力チェック情報
                    hYefservo_axis_info.option = selectServoInfo.OptionID;
                }

                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// サーボ情報を元に、UI情報初期化
        /// </summary>
        /// <returns></returns>
        public bool SetAxisInfo()
        {
            // Presets the screen from the MPE record: versions first, then spec type and number,
            // then the power and option rows. selectMPEServoInfo must be non-null, and both
            // callers check this first.
            SetVersionInfo();
            // The number is tried both before and after the type, because setting the type
            // rebuilds the number list and resets it to its first entry. Example: a record with
            // type Y and number 5, and the current type standard. The first check fails. Setting Y
            // rebuilds the list and selects its first id, say 2. Since 2 differs from 5, 5 is
            // reselected if the new list has it; otherwise the type falls back to 0.
            if(PowerSpecNumber.Exists(x => x.id == selectMPEServoInfo.y_mod))
            {
                PowerSpecNumberSelectedID = (int)selectMPEServoInfo.y_mod;
            }
            if (PowerSpec.Exists(x => x.id == selectMPEServoInfo.y_mod_type))
            {
                PowerSpecSelectedID = (int)selectMPEServoInfo.y_mod_type;
            }
            if (PowerSpecNumberSelectedID != selectMPEServoInfo.y_mod)
            {
                if (PowerSpecNumber.Exists(x => x.id == selectMPEServoInfo.y_mod))
                {
                    PowerSpecNumberSelectedID = (int)selectMPEServoInfo.y_mod;
                }
                else
                {
                    // Falling back to type 0 rebuilds the number list to the single "0000" entry
                    // and selects number 0.
                    PowerSpecSelectedID = 0;
                }
            }
            // オプションのリストもMPEサーボ情報から検索
            SelectInitMPEListPower();
            SelectInitMPEOPCMList();
            SelectInitMPEOPSafetyList();
            SelectInitMPEOPFeedbackList();
            return true;
        }

        private bool SetVersionInfo()
        {

            SetPowerVersion();
            return SetOptionVersion();
        }

        private bool SetPowerVersion()
        {

            // Writes the backing fields directly, which skips the setters' hex check and early
            // return, then raises the notices by hand. Example: version 0x12 shows "0012" with the
            // check off, and 0xffff shows "0000" with the check on.
            if (selectMPEServoInfo.version < SVUSERLIB_DEF_LATEST_SPEC_VERSION)
            {
                _PowerVerText = Convert.ToString(String.Format("{0:X4}", selectMPEServoInfo.version));
                _PowerVerChk = false;
            }
            else
            {
                _PowerVerText = "0000";
                _PowerVerChk = true;
            }
            OnPropertyChanged("PowerVerChk");
            OnPropertyChanged("PowerVarTextEnable");
            OnPropertyChanged("PowerVerText");

            return true;
        }
        /// <summary>
        /// Same rule for the three option slots of the MPE record, indexed by module. The text
        /// fields are written directly, while the checks go through their setters.
        /// </summary>
        private bool SetOptionVersion()
        {
            for (int j = 0; j < 3; j++)
            {
                switch (j)
                {
                    case SVUSERLIB_OPMODULE_CM:
                        if (selectMPEServoInfo.clsOption[j].op_version < SVUSERLIB_DEF_LATEST_SPEC_VERSION)
                        {
                            _OPCMVerText = Convert.ToString(String.Format("{0:X4}", selectMPEServoInfo.clsOption[j].op_version));
                            IsCheckdCMVer = false;
                        }
                        else
                        {
                            _OPCMVerText = "0000";
                            IsCheckdCMVer = true;
                        }
                        break;
                    case SVUSERLIB_OPMODULE_SAFETY:
                        if (selectMPEServoInfo.clsOption[j].op_version < SVUSERLIB_DEF_LATEST_SPEC_VERSION)
                        {
                            _OPSafetyVerText = Convert.ToString(String.Format("{0:X4}", selectMPEServoInfo.clsOption[j].op_version));
                            IsCheckdSafetyVer = false;
                        }
                        else
                        {
                            _OPSafetyVerText = "0000";
                            IsCheckdSafetyVer = true;
                        }
                        break;
                    case SVUSERLIB_OPMODULE_FB:
                        if (selectMPEServoInfo.clsOption[j].op_version < SVUSERLIB_DEF_LATEST_SPEC_VERSION)
                        {
                            _OPFeedbackVerText = Convert.ToString(String.Format("{0:X4}", selectMPEServoInfo.clsOption[j].op_version));
                            IsCheckdFeedbackVer = false;
                        }
                        else
                        {
                            _OPFeedbackVerText = "0000";
                            IsCheckdFeedbackVer = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            OnPropertyChanged("PowerVerChk");

            OnPropertyChanged("IsEnableCMVerEdit");
            OnPropertyChanged("OPCMVerText");

            OnPropertyChanged("IsCheckdSafetyVer");
            OnPropertyChanged("IsEnableSafetyVerEdit");
            OnPropertyChanged("OPSafetyVerText");

            OnPropertyChanged("IsCheckdFeedbackVer");
            OnPropertyChanged("IsEnableFeedbackVerEdit");
            OnPropertyChanged("OPFeedbackVerText");

            return true;
        }
        /// <summary>
        /// Packs each chosen option into the next free clsOption slot, so slots fill in order with
        /// no gaps and nOptionNum counts them. Example: with CM empty and both safety and feedback
        /// chosen, slot 0 gets nType 2 and slot 1 gets nType 3.
        /// </summary>
        private void MakeAxisInfo_Option(ref EvlavanServoAXIS_INFO axisInfo)
        {
            ListOption lOption = null;
            bool hVerChk = false;
            ConnectComboInfo hSpecInfo = null;

            axisInfo.nOptionNum = 0;

            for (short i = 0; i < SVUSERLIB_MAX_OPMODULE; i++)
            {
                uint hOption = 0;
                switch (i)
                {
                    case SVUSERLIB_OPMODULE_CM:
                        lOption = OPCMSelectedItem;
                        hVerChk = IsCheckdCMVer;
                        // All three version texts are parsed as hex before the placeholder check,
                        // so each must hold valid hex even for a module left unselected.
                        // UpdateProperty seeds them with "0000".
                        hOption = Convert.ToUInt32(OPCMVerText, 16);
                        hSpecInfo = OPCMSpecSelectedItem;
                        break;
                    case SVUSERLIB_OPMODULE_SAFETY:
                        lOption = OPSafetySelectedItem;
                        hVerChk = IsCheckdSafetyVer;
                        hOption = Convert.ToUInt32(OPSafetyVerText, 16);
                        hSpecInfo = OPSafetySpecSelectedItem;
                        break;
                    case SVUSERLIB_OPMODULE_FB:
                        lOption = OPFeedbackSelectedItem;
                        hVerChk = IsCheckdFeedbackVer;
                        hOption = Convert.ToUInt32(OPFeedbackVerText, 16);
                        hSpecInfo = OPFeedbackSpecSelectedItem;
                        break;
                }

                if (lOption == null || lOption.nOption == 0)
                {
                    continue;
                }
                // The slot object is taken from the array and changed in place, so the array's
                // slots must already exist.
                EvlavanServoOPTION_INFO chOption = axisInfo.clsOption[axisInfo.nOptionNum];
                axisInfo.nOptionNum++;

                chOption.nType = (ushort)(i + 1);
                chOption.option = lOption.nOption;
                chOption.option_str = lOption.strName;

                if (hVerChk == true)
                {
                    chOption.op_version = SVUSERLIB_DEF_LATEST_SPEC_VERSION;
                }
                else
                {
                    chOption.op_version = hOption;
                }

                int hSpecType = -1;
                if (hSpecInfo != null)
                {
                    hSpecType = hSpecInfo.id;
                }

                // With no spec chosen, or with the standard entry (id 0), op_y_mod becomes 0xffff.
                if(hSpecType == 0 || hSpecType == -1)
                {
                    chOption.op_y_mod = SVUSERLIB_DEF_OPTIONCARD_NONE;
                }
                // An option listed in the ASMX version map gets the selected parameter version,
                // and any other option gets latest. The map must already be loaded by
                // MakeListPrmVerOption, which UpdateProperty calls.
                int nExistsVer = AsmxPrmVerComboInfoDict.Where(x => x.Key == lOption.nOption).Count();

                if (nExistsVer > 0)
                {
                    chOption.op_ymod_version = (uint)this.SelectedPrmVer;
                }
                else 
                {
                    chOption.op_ymod_version = SVUSERLIB_DEF_LATEST_SPEC_VERSION;
                }

                // Option 2563 with version 7 or above gets nExtension 1. With "latest", op_version
                // is 0xffff, so that case qualifies as well.
                if (lOption.nOption == 2563 && chOption.op_version >= 7)
                {
                    chOption.nExtension = 1;
                }

                chOption.op_support = SVUSERLIB_INDEXER_TYPE_OPTION;
            }
        }

        /// <summary>
        /// evlavanServoAXIS_INFO初期化
        /// </summary>
        /// <param name="axisInfo"></param>
        /// <returns></returns>
        private bool initAxisInfo(ref EvlavanServoAXIS_INFO axisInfo)
        {
            // Resets a new record's fields, including every clsOption slot, to unset defaults. The
            // slot objects must already be allocated, because only their fields are written.
            bool bRet = false;

            axisInfo.axis = 0;
            axisInfo.axis_no = 0;
            axisInfo.servo = 0x0000;
            axisInfo.servo_str = string.Empty;

            axisInfo.y_mod = SVUSERLIB_DEF_SERVO_YMOD;
            axisInfo.version = SVUSERLIB_DEF_SERVO_YMOD;
            axisInfo.capacity = SVUSERLIB_DEF_SERVO_YMOD;

            axisInfo.option = SVUSERLIB_DEF_OPTIONID;
            axisInfo.option_str = string.Empty;
            axisInfo.op_y_mod = 0x0000;
            axisInfo.op_version = SVUSERLIB_DEF_OPTIONCARD_NONE;

            axisInfo.motor = SVUSERLIB_DEF_OPTIONCARD_NONE;
            axisInfo.motor_str = string.Empty;

            axisInfo.encoder = SVUSERLIB_DEF_OPTIONCARD_NONE;
            axisInfo.en_version = SVUSERLIB_DEF_OPTIONCARD_NONE;

            axisInfo.spec_ver = 0xffff;
            axisInfo.sv_control_type = 0x0;
            axisInfo.cSerialNo = string.Empty;
            axisInfo.lSeriesID = (uint)SeriesID.SERIES_MAX;

            axisInfo.nOptionNum = 0;

            for (int i = 0; i < axisInfo.clsOption.Length; i++)
            {
                axisInfo.clsOption[i].nType = 0;
                axisInfo.clsOption[i].option = SVUSERLIB_DEF_OPTIONID;
                axisInfo.clsOption[i].option_str = string.Empty;

                axisInfo.clsOption[i].op_y_mod = SVUSERLIB_DEF_OPTIONCARD_NONE;
                axisInfo.clsOption[i].op_version = SVUSERLIB_DEF_OPTIONCARD_NONE;
                axisInfo.clsOption[i].op_ymod_type = SVUSERLIB_DEF_OPTIONCARD_NONE;
                axisInfo.clsOption[i].op_ymod_version = SVUSERLIB_DEF_OPTIONCARD_NONE;
                axisInfo.clsOption[i].nExtension = 0;
                axisInfo.clsOption[i].op_support = 0;
            }

            axisInfo.exaddr = 0x0000;

            // Both masks start with all 32 bits set.
            axisInfo.inputMask = 0xFFFFFFFF;
            axisInfo.outputMask = 0xFFFFFFFF;

            axisInfo.y_mod_type = 0;
            axisInfo.y_mod_version = 0;
            axisInfo.op_version2 = 0;

            return bRet;
        }

        /// <summary>
        /// Reload entry point after a servo is chosen. The order matters. The servo records come
        /// first, then the lists built from them, then the version and count resets. MPE presets
        /// and axis counts follow, and the header snapshot comes last, so later edits are compared
        /// with the loaded state.
        /// </summary>
        public void UpdateProperty()
        {
            IConnectOfflineSelectServoViewModel serverVM = _container.Resolve<IConnectOfflineSelectServoViewModel>();
            selectServoInfo = serverVM.GetSelectServoInfo();
            if(_interprocComService.AppExecMode == AppExecMode.MPE)
            {
                selectMPEServoInfo = serverVM.GetMPEServoInfo();
            }

            MakeListData();
            MakePowerSpecCombo();
            MakeListDataOption();

            MakeListPrmVerOption();
            // Each module's "latest" check starts on exactly when the servo supports that module.
            IsCheckdCMVer = _bOpEnable[0];
            IsCheckdSafetyVer = _bOpEnable[1];
            IsCheckdFeedbackVer = _bOpEnable[2];

            OnPropertyChanged("SelectServoText");
            OnPropertyChanged("SelectServoComment");
            OnPropertyChanged("listData");
            OnPropertyChanged("listDataOPCM");
            OnPropertyChanged("listDataOPSafety");
            OnPropertyChanged("listDataOPFeedback");

            OnPropertyChanged("IsEnableCMVerChk");
            OnPropertyChanged("IsEnableCMVerEdit");
            OnPropertyChanged("IsEnableSafetyVerChk");
            OnPropertyChanged("IsEnableSafetyVerEdit");
            OnPropertyChanged("IsEnableFeedbackVerChk");
            OnPropertyChanged("IsEnableFeedbackVerEdit");

            // 電源ソフトウェアのバージョン
            PowerVerChk = true;
            PowerVerText = "0000";
            OPCMVerText = "0000";
            OPSafetyVerText = "0000";
            OPFeedbackVerText = "0000";

            // Selects row 1, the first real power row, when one exists. With only the placeholder,
            // row 0 is selected.
            PowerSelectedIndex = _listData.Count == 1 ? 0 : 1;

            // MPE_Axis_Infoを画面に保持
            if (_interprocComService.AppExecMode == AppExecMode.MPE && this.selectMPEServoInfo != null)
            {
                SetAxisInfo();
            }
            // 軸数の設定
            SetMotorDefNum();

            // Snapshot of the header texts as last computed. Any header that later differs from
            // its snapshot turns its background light green.
            strAcordion1St1 = strAcordionNow1;
            strAcordion1St2 = strAcordionNow2;
            strAcordion1St3 = strAcordionNow3;
            strAcordion1St4 = strAcordionNow4;

            OnPropertyChanged("AcordionHeaderText1");
            OnPropertyChanged("AcordionHeaderText2");
            OnPropertyChanged("AcordionHeaderText3");
            OnPropertyChanged("AcordionHeaderText4");
            AccordionExpanded1 = false;
            AccordionExpanded2 = false;
            AccordionExpanded3 = false;
            AccordionExpanded4 = false;

            // In MPE mode the add button starts disabled. A count change, or a read of the power
            // or feedback header with a selection present, enables it again.
            if (_interprocComService.AppExecMode == AppExecMode.MPE)
            {
                ChangeEnableAddBtn(false);
            }
        }

        /// <summary>
        /// 電源プルダウンの作成
        /// </summary>
        private void MakeListData()
        {
            // Builds the power rows: a placeholder first, then one row per capacity entry that
            // IFunctionServo reports for the chosen servo. With no servo chosen, cntCapa stays 0
            // and only the placeholder is listed.
            uint nSeriesID = 0;
            uint hOption = 0;

            ushort cntCapa = 0;
            int Cnt;
            EvlavanServoSVCAPACITYINFO[] hSvcap = null;

            if (selectServoInfo != null)
            {
                nSeriesID = selectServoInfo.ServoID;
                hOption = selectServoInfo.OptionID;

                // The array is sized from the count and filled with empty objects, then passed by
                // ref to the list call.
                if (0 != functionServo.YeGetCapacityNumberIF(nSeriesID, hOption, ref cntCapa))
                {
                    // 個数分のInfoを作成
                    hSvcap = new EvlavanServoSVCAPACITYINFO[cntCapa];

                    for (Cnt = 0; Cnt < cntCapa; Cnt++)
                    {
                        hSvcap[Cnt] = new EvlavanServoSVCAPACITYINFO();
                    }

                    functionServo.YeGetCapacityListIF(nSeriesID, hOption, ref hSvcap);
                }
            }

            var itemDataList = new ObservableCollection<ListPower>();
            string strNonSelect = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionNonSelect");
            itemDataList.Add(new ListPower() { strSign = "***", strInput = strNonSelect, strPower = strNonSelect, strMotor = strNonSelect, capacity = 0 });

            for (Cnt = 0; Cnt < cntCapa; Cnt++)
            {
                // Spaces are removed and every bracket becomes a comma before splitting. Fields 0,
                // 1, 2 and 4 become sign, input, power and motor. Example: "S (I) P [X] M" becomes
                // "S,I,P,X,M", so the fourth field "X" is skipped.
                string[] strCapaAry = hSvcap[Cnt].capacity_str.Replace(" ","").Replace("(", ",").Replace(")", ",").Replace("[", ",").Replace("]", ",").Split(',');
                itemDataList.Add(new ListPower() { strSign = strCapaAry[0], strInput = strCapaAry[1], strPower = strCapaAry[2], strMotor = strCapaAry[4], capacity = hSvcap[Cnt].capacity, strSymbol = hSvcap[Cnt].symbol_str });
            }

            // A new view replaces the old one rather than updating it, so UpdateProperty raises
            // listData afterwards.
            _listData = new ListCollectionView(itemDataList);
        }

        /// <summary>
        /// 制御モード(共通モジュール)リスト
        /// </summary>
        public ListCollectionView listDataOPCM
        {
            get { return _listDataOPCM; }
        }
        /// <summary>
        /// 制御モード(安全モジュール)リスト
        /// </summary>
        public ListCollectionView listDataOPSafety
        {
            get { return _listDataOPSafety; }
        }


        /// <summary>
        /// 制御モード(完全モジュール)リスト
        /// </summary>
        public ListCollectionView listDataOPFeedback
        {
            get { return _listDataOPFeedback; }
        }

        /// <summary>
        /// 制御モードの作成
        /// </summary>
        private void MakeListDataOption()
        {
            // Rebuilds the three option lists for the chosen servo. The support bits are read
            // first, and module counts and details are read only when that call succeeds. Each
            // list starts with a placeholder (nOption 0) and includes a module's entries only when
            // its support bit is set.
            int icnt;
            var itemDataList = new ObservableCollection<ListOption>();
            ushort hOpNumCM = 0;
            ushort hOpNumSafe = 0;
            ushort hOpNumFB = 0;
            EvlavanServoOPTION_MODULE[] hSvopModCM = null;
            EvlavanServoOPTION_MODULE[] hSvopModSafe = null;
            EvlavanServoOPTION_MODULE[] hSvopModFB = null;
            string selectstr;

            uint selectSeries = 0;
            ushort opSupport = 0;
            _bOpEnable[0] = false;
            _bOpEnable[1] = false;
            _bOpEnable[2] = false;

            if (selectServoInfo != null)
            {
                selectSeries = selectServoInfo.ServoID;
                if(functionServo.YeGetOptionModuleSupportIF(selectSeries, ref opSupport) != 0)
                {
                    for (icnt = 0; icnt < SVUSERLIB_MAX_OPMODULE; icnt++)
                    {
                        // Bit i of the support mask enables module i. Example: opSupport 0b101
                        // enables CM and feedback but not safety.
                        _bOpEnable[icnt] = (opSupport & (1 << icnt)) != 0;
                    }

                    // 制御モードの数を取得
                    if (functionServo.YeGetOptionModuleNumberIF(ref hOpNumCM, ref hOpNumSafe, ref hOpNumFB) != 0)
                    {
                        // 制御モードの情報を取得
                        if (hOpNumCM != 0)
                        {
                            hSvopModCM = new EvlavanServoOPTION_MODULE[hOpNumCM];
                            for (icnt = 0; icnt < hOpNumCM; icnt++)
                            {
                                hSvopModCM[icnt] = new EvlavanServoOPTION_MODULE();
                            }
                        }
                        if (hOpNumSafe != 0)
                        {
                            hSvopModSafe = new EvlavanServoOPTION_MODULE[hOpNumSafe];
                            for (icnt = 0; icnt < hOpNumSafe; icnt++)
                            {
                                hSvopModSafe[icnt] = new EvlavanServoOPTION_MODULE();
                            }
                        }
                        if (hOpNumFB != 0)
                        {
                            hSvopModFB = new EvlavanServoOPTION_MODULE[hOpNumFB];
                            for (icnt = 0; icnt < hOpNumFB; icnt++)
                            {
                                hSvopModFB[icnt] = new EvlavanServoOPTION_MODULE();
                            }
                        }

                        functionServo.YeGetOptionModuleListIF(ref hSvopModCM, ref hSvopModSafe, ref hSvopModFB);
                    }
                }
            }
            string strNonSelect = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_AcordionNonSelect");
            itemDataList = new ObservableCollection<ListOption>();
            itemDataList.Add(new ListOption() { strOption = strNonSelect, nOption = 0, strName = strNonSelect, lArea = 0, lInfo = 0 });
            if (_bOpEnable[0])
            {
                for (icnt = 0; icnt < hOpNumCM; icnt++)
                {
                    selectstr = String.Format("{0}({1})", hSvopModCM[icnt].name, hSvopModCM[icnt].comment);
                    // For series 10 and 13, reference options whose comment contains "EtherCAT"
                    // are left out.
                    if ((selectServoInfo.SeriesID == 10 || selectServoInfo.SeriesID == 13)
                        && hSvopModCM[icnt].comment.Contains("EtherCAT"))
                        continue;
                    itemDataList.Add(new ListOption() { strOption = selectstr, nOption = hSvopModCM[icnt].lID, strName = hSvopModCM[icnt].name, lArea = hSvopModCM[icnt].lArea, lInfo = hSvopModCM[icnt].lInfo });
                }
            }
            
            _listDataOPCM = new ListCollectionView(itemDataList);

            itemDataList = new ObservableCollection<ListOption>();
            itemDataList.Add(new ListOption() { strOption = strNonSelect, nOption = 0, strName = strNonSelect, lArea = 0, lInfo = 0 });
            if (_bOpEnable[1])
            {
                for (icnt = 0; icnt < hOpNumSafe; icnt++)
                {
                    selectstr = String.Format("{0}({1})", hSvopModSafe[icnt].name, hSvopModSafe[icnt].comment);
                    itemDataList.Add(new ListOption() { strOption = selectstr, nOption = hSvopModSafe[icnt].lID, strName = hSvopModSafe[icnt].name, lArea = hSvopModSafe[icnt].lArea, lInfo = hSvopModSafe[icnt].lInfo });
                }
            }
           
            _listDataOPSafety = new ListCollectionView(itemDataList);

            itemDataList = new ObservableCollection<ListOption>();
            itemDataList.Add(new ListOption() { strOption = strNonSelect, nOption = 0, strName = strNonSelect, lArea = 0, lInfo = 0 });
            if (_bOpEnable[2])
            {
                for (icnt = 0; icnt < hOpNumFB; icnt++)
                {
                    selectstr = String.Format("{0}({1})", hSvopModFB[icnt].name, hSvopModFB[icnt].comment);
                    itemDataList.Add(new ListOption() { strOption = selectstr, nOption = hSvopModFB[icnt].lID, strName = hSvopModFB[icnt].name, lArea = hSvopModFB[icnt].lArea, lInfo = hSvopModFB[icnt].lInfo });
                }
            }

            _listDataOPFeedback = new ListCollectionView(itemDataList);
        }

        /// <summary>
        /// ASMX バージョンリストを取得
        /// </summary>
        private void MakeListPrmVerOption()
        {
            // The version map is loaded once. Later calls keep the first result, and the empty
            // dictionary created first is replaced by the service's result.
            if (this.AsmxPrmVerComboInfoDict == null)
            {
            
                this.AsmxPrmVerComboInfoDict = new Dictionary<uint, List<int>>();
            
                // ASMX バージョンリスト
                this.AsmxPrmVerComboInfoDict = this._AsmxComponentService.GetAsmxPrmVerList();
            }
        }

        /// <summary>
        /// Reads true in MPE mode whatever is stored. There the CM version text is never editable,
        /// and MakeAxisInfo_Option writes latest for it.
        /// </summary>
        public bool IsCheckdCMVer
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    return true;
                }
                else
                {
                    return _IsCheckdCMVer;
                }
            }
            set
            {
                if (_IsCheckdCMVer == value) return;

                _IsCheckdCMVer = value;
                OnPropertyChanged();

                OnPropertyChanged("IsEnableCMVerEdit");
                OnPropertyChanged("AcordionHeaderText2");
            }
        }

        /// <summary>
        /// The checkbox is usable only when the servo supports this module and a real option
        /// (nOption not 0) is selected. The safety and feedback checks use the same rule.
        /// </summary>
        public bool IsEnableCMVerChk
        {
            get
            {
                if(OPCMSelectedItem == null)
                {
                    return false;
                }
                else
                {
                    return _bOpEnable[0] && OPCMSelectedItem.nOption != 0;
                }
            }
        }
        /// <summary>
        /// The text box is enabled only when the checkbox is usable and unchecked.
        /// </summary>
        public bool IsEnableCMVerEdit
        {
            get { return (IsEnableCMVerChk && !IsCheckdCMVer); }
        }

        public bool IsCheckdSafetyVer
        {
            get { return _IsCheckdSafetyVer; }
            set
            {
                if (_IsCheckdSafetyVer == value) return;

                _IsCheckdSafetyVer = value;
                OnPropertyChanged();


                OnPropertyChanged("IsEnableSafetyVerEdit");
                OnPropertyChanged("AcordionHeaderText3");
            }
        }
        public bool IsEnableSafetyVerChk
        {
            get
            {
                if (OPSafetySelectedItem == null)
                {
                    return false;
                }
                else
                {
                    return _bOpEnable[1] && OPSafetySelectedItem.nOption != 0;
                }
            }
        }
        public bool IsEnableSafetyVerEdit
        {
            get { return (IsEnableSafetyVerChk && !IsCheckdSafetyVer); }
        }

        public bool IsCheckdFeedbackVer
        {
            get { return _IsCheckdFeedbackVer; }
            set
            {
                if (_IsCheckdFeedbackVer == value) return;

                _IsCheckdFeedbackVer = value;
                OnPropertyChanged();


                OnPropertyChanged("IsEnableFeedbackVerEdit");
                OnPropertyChanged("AcordionHeaderText4");
            }
        }
        public bool IsEnableFeedbackVerChk
        {
            get
            {
                if (OPFeedbackSelectedItem == null)
                {
                    return false;
                }
                else
                {
                    return _bOpEnable[2] && OPFeedbackSelectedItem.nOption != 0;
                }
            }
        }

        public bool IsEnableFeedbackVerEdit
        {
            get { return (IsEnableFeedbackVerChk && !IsCheckdFeedbackVer); }
        }

        /// <summary>
        /// A new option rebuilds its spec list, and the list setter resets the spec index to 0. A
        /// null selection leaves the old spec list in place.
        /// </summary>
        public ListOption OPCMSelectedItem
        {
            get => _OPCMSelectedItem;
            set
            {
                _OPCMSelectedItem = value;
                if (_OPCMSelectedItem != null)
                {
                    List<ConnectComboInfo> OPSpecCombo = MakeOPSpecComboItem(OPCMSelectedItem.nOption);
                    OPCMSpecComboItem = OPSpecCombo;
                }
                OnPropertyChanged("AcordionHeaderText2");
                OnPropertyChanged();
                OnPropertyChanged("IsEnableCMVerChk");
                OnPropertyChanged("IsEnableCMVerEdit");
                OnPropertyChanged("IsEnabledCMSpecCombo");
            }
        }
        public int OPCMSelectedIndex
        {
            get { return _OPCMSelectedIndex; }
            set
            {
                _OPCMSelectedIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Safety options also drive the ASMX parameter-version row. If the map lists versions for
        /// this option, the row gets height 60 and the first version is preselected. Otherwise
        /// SelectedPrmVer becomes 0xffff and the row collapses to height 0. The map must already be
        /// loaded.
        /// </summary>
        public ListOption OPSafetySelectedItem
        {
            get => _OPSafetySelectedItem;
            set
            {
                _OPSafetySelectedItem = value;
                
                if (_OPSafetySelectedItem != null)
                {
                    List<ConnectComboInfo> OPSpecCombo = MakeOPSpecComboItem(OPSafetySelectedItem.nOption);
                    OPSafetySpecComboItem = OPSpecCombo;

                    List<PrmVerComboInfo> SpecCombo = MakePrmVerOPComboItem(OPSafetySelectedItem.nOption);
                    if (SpecCombo.Count() != 0)
                    {
                        this.PrmVerHeight = 60;
                        this.AsmxPrmVerCombo = SpecCombo;
                        this.OPSafetyPrmVerSelectedIndex = 0;
                    }
                    else
                    {
                        this.SelectedPrmVer = 0xffff;
                        this.PrmVerHeight = 0;
                    }
                }
                OnPropertyChanged("AsmxPrmVerCombo");
                OnPropertyChanged("AcordionHeaderText3");
                OnPropertyChanged();
                OnPropertyChanged("IsEnableSafetyVerChk");
                OnPropertyChanged("IsEnableSafetyVerEdit");
                OnPropertyChanged("IsEnabledSafetySpecCombo");
            }
        }
        public int OPSafetySelectedIndex
        {
            get { return _OPSafetySelectedIndex; }
            set
            {
                _OPSafetySelectedIndex = value;
                OnPropertyChanged();
            }
        }
        public double PrmVerHeight {
            get { return _PrmVerHeight; }
            set
            {
                _PrmVerHeight = value;
                OnPropertyChanged();
            }
        }

    public ListOption OPFeedbackSelectedItem
        {
            get => _OPFeedbackSelectedItem;
            set
            {
                _OPFeedbackSelectedItem = value;
                if (_OPFeedbackSelectedItem != null)
                {
                    List<ConnectComboInfo> OPSpecCombo = MakeOPSpecComboItem(OPFeedbackSelectedItem.nOption);
                    OPFeedbackSpecComboItem = OPSpecCombo;
                }
                OnPropertyChanged("AcordionHeaderText4");
                OnPropertyChanged();
                OnPropertyChanged("IsEnableFeedbackVerChk");
                OnPropertyChanged("IsEnableFeedbackVerEdit");
                OnPropertyChanged("IsEnabledFeedbackSpecCombo");
            }
        }
        public int OPFeedbackSelectedIndex
        {
            get { return _OPFeedbackSelectedIndex; }
            set
            {
                _OPFeedbackSelectedIndex = value;
                OnPropertyChanged();
            }
        }
        public int OPSafetyPrmVerSelectedIndex
        {
            get { return _OPSafetyPrmVerSelectedIndex; }
            set
            {
                _OPSafetyPrmVerSelectedIndex = value;
                OnPropertyChanged();
            }
        }
        // OPCMコンボの活性化判定
        public bool IsEnabledCMSpecCombo
        {
            get
            {
                return false;
            }
        }
        // OPSafetyコンボの活性化判定
        public bool IsEnabledSafetySpecCombo
        {
            get
            {
                return false;
            }
        }
        // OPFeedbackコンボの活性化判定
        public bool IsEnabledFeedbackSpecCombo
        {
            get
            {
                return false;
            }
        }
         /// <summary>
         /// Same hex-only rule as PowerVerText: rejected input keeps the stored text, and the
         /// notice makes the box show it again. The safety and feedback texts below follow this
         /// rule too.
         /// </summary>
         public string OPCMVerText
        {
            get { return _OPCMVerText; }
            set
            {
                if (_OPCMVerText == value) return;

                // 正規表現で16進数の数値かチェック
                if (!Regex.IsMatch(value, @"^[a-fA-F0-9]+$"))
                {
                    OnPropertyChanged();
                    return;
                }

                _OPCMVerText = value;
                OnPropertyChanged();

                OnPropertyChanged("AcordionHeaderText2");
            }
        }
        public string OPSafetyVerText
        {
            get { return _OPSafetyVerText; }
            set
            {
                if (_OPSafetyVerText == value) return;

                // 正規表現で16進数の数値かチェック
                if (!Regex.IsMatch(value, @"^[a-fA-F0-9]+$"))
                {
                    OnPropertyChanged();
                    return;
                }

                _OPSafetyVerText = value;
                OnPropertyChanged();

                OnPropertyChanged("AcordionHeaderText3");
            }
        }
        public string OPFeedbackVerText
        {
            get { return _OPFeedbackVerText; }
            set
            {
                if (_OPFeedbackVerText == value) return;

                // 正規表現で16進数の数値かチェック
                if (!Regex.IsMatch(value, @"^[a-fA-F0-9]+$"))
                {
                    OnPropertyChanged();
                    return;
                }

                _OPFeedbackVerText = value;
                OnPropertyChanged();

                OnPropertyChanged("AcordionHeaderText4");
            }
        }

        /// <summary>
        /// Spec list for one option: a "standard" entry with id 0, then "Y" plus the decimal Y-mod
        /// ID for each record returned. Example: IDs 5 and 12 give "Y5" and "Y12". It reads
        /// selectServoInfo.ServoID, so a servo must be chosen.
        /// </summary>
        private List<ConnectComboInfo> MakeOPSpecComboItem(uint nOptionId)
        {
            List<ConnectComboInfo> specCmmoList = new List<ConnectComboInfo>();
            string strContent;
            ushort cntYmod = 0;
            uint hSeriesId = this.selectServoInfo.ServoID;
            
            strContent = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_Standard");
            specCmmoList.Add(new ConnectComboInfo
            {
                Name = strContent,
                id = 0
            });
            // The list call runs only when the count call succeeds and the count is nonzero. When
            // the list call fails, only the standard entry remains.
            if (0 !=  functionServo.YeGetOptionYmodNumberIF(hSeriesId, nOptionId, ref cntYmod) && cntYmod != 0)
            { 
                uint j;
                EvlavanServoYMOF_INFO[] ymodinfo = new EvlavanServoYMOF_INFO[cntYmod];
                for (j = 0; j < cntYmod; j++)
                {
                    ymodinfo[j] = new EvlavanServoYMOF_INFO();
                }

                if (0 != functionServo.YeGetOptionYmodListIF(hSeriesId, nOptionId, ref ymodinfo))
                {
                    foreach (EvlavanServoYMOF_INFO item in ymodinfo)
                    { 
                        strContent = "Y" + item.lYmodID.ToString();
                        specCmmoList.Add(new ConnectComboInfo
                        {
                            Name = strContent,
                            id = (int)item.lYmodID
                        });
                    }
                }
            }

            return specCmmoList;
        }
        /// <summary>
        /// One entry for each version that the ASMX map lists for this option, shown as four
        /// lowercase hex digits. Example: 26 is shown as "001a".
        /// </summary>
        private List<PrmVerComboInfo> MakePrmVerOPComboItem(uint nOptionId)
        {
            List<PrmVerComboInfo> specCmmoList = new List<PrmVerComboInfo>();
            var AsmxPrmVerListOption = AsmxPrmVerComboInfoDict.Where(x => x.Key == nOptionId);
            foreach (KeyValuePair<uint, List<int>> item in AsmxPrmVerListOption)
            { 
                foreach (int item2 in item.Value)
                {
                    var PrmVerComboInfo = new PrmVerComboInfo();
                    PrmVerComboInfo.DispPrmVer = item2.ToString("x4");
                    PrmVerComboInfo.PrmVer = item2;
                    specCmmoList.Add(PrmVerComboInfo);
                }
            }
            return specCmmoList;
        }
            
        /// <summary>
        /// Replacing the list resets the selected index to 0, the standard entry. Assigning the
        /// same list instance again does nothing.
        /// </summary>
        public List<ConnectComboInfo> OPCMSpecComboItem
        {
            get { return this._OPCMSpecComboItem; }
            set
            {
                if(this._OPCMSpecComboItem != value)
                {
                    this._OPCMSpecComboItem = value;
                    OnPropertyChanged();

                    OPCMSpecSelectedIndex = 0;
                }
            }
        }
        public List<ConnectComboInfo> OPSafetySpecComboItem
        {
            get { return this._OPSafetySpecComboItem; }
            set
            {
                if (this._OPSafetySpecComboItem != value)
                {
                    this._OPSafetySpecComboItem = value;
                    OnPropertyChanged();

                    OPSafetySpecSelectedIndex = 0;
                }
            }
        }
        public List<ConnectComboInfo> OPFeedbackSpecComboItem
        {
            get { return this._OPFeedbackSpecComboItem; }
            set
            {
                if (this._OPFeedbackSpecComboItem != value)
                {
                    this._OPFeedbackSpecComboItem = value;
                    OnPropertyChanged();

                    OPFeedbackSpecSelectedIndex = 0;
                }
            }
        }
        public int OPCMSpecSelectedIndex
        {
            get { return _OPCMSpecSelectedIndex; }
            set
            {
                _OPCMSpecSelectedIndex = value;
                OnPropertyChanged();
            }
        }
        public int OPSafetySpecSelectedIndex
        {
            get { return _OPSafetySpecSelectedIndex; }
            set
            {
                _OPSafetySpecSelectedIndex = value;
                OnPropertyChanged();
            }
        }

        public int OPFeedbackSpecSelectedIndex
        {
            get { return _OPFeedbackSpecSelectedIndex; }
            set
            {
                _OPFeedbackSpecSelectedIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Checks the reference, safety and feedback modules in that order and stops at the first
        /// conflict, returning false. Each call updates _OpIFLock, so claims made by earlier checks
        /// count in later ones.
        /// </summary>
        public bool CheckOptionSetting()
        {
            short i = 0;

            bool blRet = true;
            for(i = SVUSERLIB_OPMODULE_CM; i < SVUSERLIB_MAX_OPMODULE; i++)
            {
                blRet = CheckOptionSetting(i);
                if(blRet == false)
                {
                    break;
                }
            }
            return blRet;
        }

        /// <summary>
        /// The selected option's lArea bits are the interfaces this module claims, one bit per
        /// interface index. The placeholder claims none. A null selection skips the check and
        /// returns true.
        /// </summary>
        private bool CheckOptionSetting(short nOpType)
        {
            bool blRet = true;
            bool exclusive;
            ListOption lOption = null;
            uint opArea;

            switch (nOpType)
            {
                case SVUSERLIB_OPMODULE_CM:
                    lOption = OPCMSelectedItem;
                    break;
                case SVUSERLIB_OPMODULE_SAFETY:
                    lOption = OPSafetySelectedItem;
                    break;
                case SVUSERLIB_OPMODULE_FB:
                    lOption = OPFeedbackSelectedItem;
                    break;
            }
            if (null != lOption)
            {
                opArea = 0;
                if (lOption.nOption != 0)
                {
                    opArea = lOption.lArea;
                }

                // First pass. Any interface this module holds but does not claim is set free. A claimed
                // interface held by a different module is a conflict. Example: a CM option with
                // lArea 1 locks interface 0 (lock[0] = 0). A safety option with lArea 1 then finds
                // lock[0] = 0 rather than 1, and the check fails.
                for (int i = 0; i < SVUSERLIB_MAX_OPMODULE; i++)
                {
                    exclusive = ((opArea >> i) & 0x1) != 0;
                    if (!exclusive)
                    {
                        if (_OpIFLock[i] == nOpType)
                            _OpIFLock[i] = -1;
                    }
                    else if (_OpIFLock[i] != -1 && _OpIFLock[i] != nOpType)
                    {
                        blRet = false;
                        break;
                    }
                }

                // Second pass, run only when there is no conflict. Each free or own interface is
                // claimed or released according to lArea, but only where _bOpEnable is set for
                // that index. Example: CM claiming bit 0 with _bOpEnable[0] true sets lock[0] to
                // 0. A clear bit on an enabled index frees the lock, and a disabled index keeps
                // its lock.
                if (blRet)
                {
                    for (int i = 0; i < SVUSERLIB_MAX_OPMODULE; i++)
                    {
                        // かぶっているかどうか確認
                        if (_OpIFLock[i] == -1 || _OpIFLock[i] == nOpType)
                        {
                            exclusive = ((opArea >> i) & 0x1) != 0;
                            if (_bOpEnable[i] && exclusive)
                                _OpIFLock[i] = nOpType;
                            else if (_bOpEnable[i])
                                _OpIFLock[i] = -1;
                        }
                    }
                }
            }
            return blRet;
        }
        /// <summary>
        /// MakeAxisInfo_Option reads the chosen spec entry for op_y_mod, and setting it refreshes
        /// the reference header.
        /// </summary>
        public ConnectComboInfo OPCMSpecSelectedItem
        {
            get => _OPCMSpecSelectedItem;
            set
            {
                _OPCMSpecSelectedItem = value;
                OnPropertyChanged("AcordionHeaderText2");
                OnPropertyChanged();
            }
        }
        public ConnectComboInfo OPSafetySpecSelectedItem
        {
            get => _OPSafetySpecSelectedItem;
            set
            {
                _OPSafetySpecSelectedItem = value;
                OnPropertyChanged("AcordionHeaderText3");
                OnPropertyChanged();
            }
        }
        public ConnectComboInfo OPFeedbackSpecSelectedItem
        {
            get => _OPFeedbackSpecSelectedItem;
            set
            {
                _OPFeedbackSpecSelectedItem = value;
                OnPropertyChanged("AcordionHeaderText4");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Builds the spec type list: "standard" (id 0), then Y, EX and FT, in that order, for each
        /// type found among the servo's Y-mod records. The records stay in _ymodinfo, where
        /// MakePowerSpecNumberCombo reads them.
        /// </summary>
        private void MakePowerSpecCombo()
        {
            List<ConnectComboInfo> powerCmmoList = new List<ConnectComboInfo>();

            ConnectComboInfo nonSelectPower = new ConnectComboInfo
            {
                id = 0,
                Name = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_Standard")
            };
            powerCmmoList.Add(nonSelectPower);

            uint nSeriesID = 0;
            uint hOption = 0;
            ushort mode_num = 0;
            ushort i;

            if (selectServoInfo != null)
            {
                nSeriesID = selectServoInfo.ServoID;
                hOption = selectServoInfo.OptionID;

                if (0 != functionServo.YeGetYmodNumberIF(nSeriesID, hOption, ref mode_num))
                {
                    if (mode_num > 0)
                    {
                        _ymodinfo = new EvlavanServoYMOF_INFO[mode_num];
                        for (i = 0; i < mode_num; i++)
                        {
                            _ymodinfo[i] = new EvlavanServoYMOF_INFO();
                        }
                        if (0 != functionServo.YeGetYmodListIF(nSeriesID, hOption, 0, ref _ymodinfo))
                        {
                                ushort st_mode_ch = 0;
                                for (i = 0; i < mode_num; i++)
                                {
                                    // Each record's type becomes one bit of the mask. Example:
                                    // records of types 1 and 3 give 0x0002 | 0x0008 = 0x000A,
                                    // which adds Y and then FT.
                                    st_mode_ch |= (ushort)(1 << (ushort)_ymodinfo[i].lYmofType);
                                }
                                if ((st_mode_ch & 0x0008) != 0)
                                {
                                    nonSelectPower = new ConnectComboInfo
                                    {
                                        id = ServoSpecYmodID,
                                        Name = "Y"
                                    };
                                    powerCmmoList.Add(nonSelectPower);
                                }
                                if ((st_mode_ch & 0x0004) != 0)
                                {
                                    nonSelectPower = new ConnectComboInfo
                                    {
                                        id = ServoSpecEXmodID,
                                        Name = "EX"
                                    };
                                    powerCmmoList.Add(nonSelectPower);
                                }

                                if ((st_mode_ch & 0x0002) != 0)
                                {
                                    nonSelectPower = new ConnectComboInfo
                                    {
                                        id = ServoSpecFTmodID,
                                        Name = "FT"
                                    };
                                    powerCmmoList.Add(nonSelectPower);
                                }
                        }
                    }
                }
            }
            // Resetting the type to 0 through the setter also rebuilds the number list.
            PowerSpec = powerCmmoList;
            PowerSpecSelectedID = 0;
        }
        /// <summary>
        /// The number combo is usable only when a non-standard type is chosen.
        /// </summary>
        public bool PowerSpecNumberEnable
        {
            get { return PowerSpecSelectedID != 0; }
        }
        /// <summary>
        /// Elements bound to this are collapsed in MPE mode and shown otherwise.
        /// </summary>
        public Visibility MPEVisibility
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Number list for the chosen type: "0000" with id 0 for standard, otherwise one entry per
        /// Y-mod record of that type. Example: FT with ID 0x0A gives "FT0A". Y with ID 7 gives
        /// "Y007" for ML3, ML3P and EY3, and "Y0007" otherwise. A non-standard type needs _ymodinfo
        /// to be filled by MakePowerSpecCombo.
        /// </summary>
        private void MakePowerSpecNumberCombo()
        {
            
            List<ConnectComboInfo> powerSpecNumberCmmoList = new List<ConnectComboInfo>();

            int nSpecialId = PowerSpecSelectedID;

            if (nSpecialId == 0)
            {
                powerSpecNumberCmmoList.Add(new ConnectComboInfo { id = 0, Name = "0000" });
            }
            else
            {
                string strContent = "";
                
                foreach (var item in _ymodinfo)
                {
                    if (item.lYmofType == nSpecialId)
                    {
                        switch (nSpecialId)
                        {
                            // FT
                            case 1:
                                strContent = String.Format("FT{0:X2}", item.lYmodID);
                                break;
                            // EX
                            case 2:
                                strContent = string.Format("EX{0:X2}", item.lYmodID);
                                break;
                            // Y
                            case 3:
                                {
                                    if (this.selectServoInfo.SeriesID == (uint)SeriesID.SERIES_ML3 ||
                                        this.selectServoInfo.SeriesID == (uint)SeriesID.SERIES_ML3P ||
                                        this.selectServoInfo.SeriesID == (uint)SeriesID.SERIES_EY3)
                                        strContent = String.Format("Y{0:D3}", item.lYmodID);
                                    else
                                        strContent = String.Format("Y{0:X4}", item.lYmodID);
                                }
                                break;
                            default:
                                // This continue moves on to the next record and skips the Add for
                                // types outside 1 to 3.
                                continue;

                        }
                        powerSpecNumberCmmoList.Add(new ConnectComboInfo { id = (int)item.lYmodID, Name = strContent });
                    }
                }
            }

            PowerSpecNumber = powerSpecNumberCmmoList;

            PowerSpecNumberSelectedID = powerSpecNumberCmmoList[0].id;
        }


        /// <summary>
        /// Sets the axis-count combo and the three count boxes from the chosen servo, which must be
        /// set. All boxes start enabled, and the branches then disable the ones that do not fit.
        /// Servo IDs 0x5e and 0x5f also list 4 and 8, and 0x8a also lists 3, with the servo's own
        /// motor count last. Any other servo lists only its motor count, and the combo is disabled.
        /// </summary>
        private void SetMotorDefNum()
        {
            List<string> AxisNumItemSource = new List<string>();
            RotaryNumTextBoxIsEnable = true;
            LinerNumTextBoxIsEnable = true;
            DDNumTextBoxIsEnable = true;
            AxisNumberIsEnable = true;

            if (_interprocComService.AppExecMode == AppExecMode.MPE)
            {
                if(this.selectServoInfo.ServoID == 0x5e || this.selectServoInfo.ServoID == 0x5f)
                {
                    AxisNumItemSource.Add("4");
                    AxisNumItemSource.Add("8");
                    AxisNumItemSource.Add(selectServoInfo.MotorNum.ToString());
                    AxisNumItems = AxisNumItemSource;
                }
                else if (this.selectServoInfo.ServoID == 0x8a)
                {
                    AxisNumItemSource.Add("3");
                    AxisNumItemSource.Add(selectServoInfo.MotorNum.ToString());
                    AxisNumItems = AxisNumItemSource;
                }
                else
                {
                    AxisNumItemSource.Add(selectServoInfo.MotorNum.ToString());
                    AxisNumItems = AxisNumItemSource;
                    AxisNumberIsEnable = false;
                }

                // Selects the last entry, which is the servo's own motor count.
                SelectedIndex = AxisNumItems.Count - 1;

                // In MPE mode the counts start at 0, and one axis is assigned from the MPE
                // record's control type. DD takes priority over linear, and anything else counts
                // as rotary, as does a missing record.
                RotaryNum = 0;
                LinearNum = 0;
                DDNum = 0;
                NonNum = 0;

                if (this.selectMPEServoInfo != null)
                {
                    //DD型
                    if ((this.selectMPEServoInfo.sv_control_type & DD) != 0)
                    {
                        DDNum = 1;
                        LinerNumTextBoxIsEnable = false;
                        return;
                    }
                    //リニア型
                    else if ((this.selectMPEServoInfo.sv_control_type & LINEAR) != 0)
                    {
                        LinearNum = 1;
                        RotaryNumTextBoxIsEnable = false;
                        DDNumTextBoxIsEnable = false;
                        return;
                    }
                    //ロータリ型かそれ以外
                    else
                    {
                        RotaryNum = 1;
                        LinerNumTextBoxIsEnable = false;
                        return;
                    }

                }
                else
                {
                    RotaryNum = 1;
                    LinerNumTextBoxIsEnable = false;
                    return;
                }

                    
            }
            else
            {

                // Outside MPE mode, the motor count goes to the box that matches SVControlType.
                // Example: ROTARY + DD with MotorNum 2 gives RotaryNum 2, with linear disabled and
                // DD left enabled. A control type of 0 sets one no-motor axis and disables all
                // three boxes.
                RotaryNum = 0;
                LinearNum = 0;
                DDNum = 0;
                NonNum = 0;

                if (selectServoInfo != null)
                {
                    switch (selectServoInfo.SVControlType)
                    {
                        case DD + ROTARY:
                            RotaryNum = (int)selectServoInfo.MotorNum;
                            LinerNumTextBoxIsEnable = false;
                            break;
                        case LINEAR:
                            LinearNum = (int)selectServoInfo.MotorNum;
                            RotaryNumTextBoxIsEnable = false;
                            DDNumTextBoxIsEnable = false;
                            break;
                        case ROTARY:
                            RotaryNum = (int)selectServoInfo.MotorNum;
                            LinerNumTextBoxIsEnable = false;
                            DDNumTextBoxIsEnable = false;
                            break;
                        case NON:
                            NonNum = 1;
                            RotaryNumTextBoxIsEnable = false;
                            DDNumTextBoxIsEnable = false;
                            LinerNumTextBoxIsEnable = false;
                            break;
                        default:
                            RotaryNum = (int)selectServoInfo.MotorNum;
                            break;
                    }
                }

                if (selectServoInfo.ServoID == 0x5e || selectServoInfo.ServoID == 0x5f)
                {
                    AxisNumItemSource.Add("4");
                    AxisNumItemSource.Add("8");
                    AxisNumItemSource.Add(selectServoInfo.MotorNum.ToString());
                    AxisNumItems = AxisNumItemSource;
                }
                else if (selectServoInfo.ServoID == 0x8a)
                {
                    AxisNumItemSource.Add("3");
                    AxisNumItemSource.Add(selectServoInfo.MotorNum.ToString());
                    AxisNumItems = AxisNumItemSource;
                }
                else
                {
                    AxisNumItemSource.Add(selectServoInfo.MotorNum.ToString());
                    AxisNumItems = AxisNumItemSource;
                    AxisNumberIsEnable = false;
                }

                SelectedIndex = AxisNumItems.Count - 1;
            }
        }
        /// <summary>
        /// Finds the power row matching the MPE record. The three characters after the first "-" in
        /// servo_str are the sign, and the next character is the symbol. Example: "AB-123D" gives
        /// sign "123" and symbol "D". A row matching sign, symbol and capacity is selected first,
        /// otherwise any row with the same capacity.
        /// </summary>
        private bool SelectInitMPEListPower()
        {
            bool bRet =  true;

            // MPEの場合はここで始まらないはず
            if(string.IsNullOrEmpty(selectMPEServoInfo.servo_str))
            {
                PowerSelectedIndex = 0;
                return true;
            }
            // If servo_str has no "-", IndexOf gives -1, so the sign is read from the first three
            // characters.
            string selectMPEServoSymbol = selectMPEServoInfo.servo_str.Substring(selectMPEServoInfo.servo_str.IndexOf("-") + 1, 3);
            string selectSymbol = selectMPEServoInfo.servo_str.Substring(selectMPEServoInfo.servo_str.IndexOf("-") + 4, 1);
            uint selectCapacity = selectMPEServoInfo.capacity;

            SubOfflineSelectDetailViewModel.ListPower SelectPowerConfig = _listData.Cast<SubOfflineSelectDetailViewModel.ListPower>().FirstOrDefault(x => x.strSign == selectMPEServoSymbol && x.strSymbol == selectSymbol && x.capacity == selectCapacity);
            if (SelectPowerConfig != null && !string.IsNullOrEmpty(SelectPowerConfig.strPower))
            {
                // シンボル、容量が一致
                PowerSelectedIndex = _listData.IndexOf(SelectPowerConfig);
            }
            else
            {
                // 容量のみ一致
                SubOfflineSelectDetailViewModel.ListPower OnlyCapacityMatch = _listData.Cast<SubOfflineSelectDetailViewModel.ListPower>().FirstOrDefault(x => x.capacity == selectCapacity);
                // A capacity-only match also needs a non-empty strPower. With no match at all and
                // a positive capacity, the placeholder row is selected and given the record's
                // capacity, which MakeAxisInfo then writes.
                if (OnlyCapacityMatch != null && !string.IsNullOrEmpty(OnlyCapacityMatch.strPower))
                {
                    PowerSelectedIndex = _listData.IndexOf(OnlyCapacityMatch);
                }
                else if(selectCapacity > 0)
                {
                    // ※注意
                    // BlockSelect方法でMPEサーボ情報を受け取っても、登録しているリストに仕様がないときは、
                    // "--"なdumy dataを作成、サーボ情報登録に行く前にそのリストを選択させて登録する。（AddBtnCommand.）
                    PowerSelectedIndex = 0;
                    (_listData.GetItemAt(0) as SubOfflineSelectDetailViewModel.ListPower).capacity = selectCapacity;
                }
            }

            return bRet;
        }
        /// <summary>
        /// Selects the reference option whose name equals the CM option string of the MPE record.
        /// With no match, the current selection is left as it is.
        /// </summary>
        private bool SelectInitMPEOPCMList()
        {
            bool bRet = false;
            string selectOptionString = selectMPEServoInfo.clsOption[SVUSERLIB_OPMODULE_CM].option_str;

            SubOfflineSelectDetailViewModel.ListOption SelectPowerConfig = _listDataOPCM.Cast<SubOfflineSelectDetailViewModel.ListOption>().FirstOrDefault(x => x.strName == selectOptionString);
            if (SelectPowerConfig != null && !string.IsNullOrEmpty(SelectPowerConfig.strOption))
            {
                OPCMSelectedIndex = _listDataOPCM.IndexOf(SelectPowerConfig);
            }

            return bRet;
        }
        /// <summary>
        /// Same lookup for the safety slot of the MPE record.
        /// </summary>
        private bool SelectInitMPEOPSafetyList()
        {
            bool bRet = false;
            string selectOptionString = selectMPEServoInfo.clsOption[SVUSERLIB_OPMODULE_SAFETY].option_str;

            SubOfflineSelectDetailViewModel.ListOption SelectPowerConfig = _listDataOPSafety.Cast<SubOfflineSelectDetailViewModel.ListOption>().FirstOrDefault(x => x.strName == selectOptionString);
            if (SelectPowerConfig != null && !string.IsNullOrEmpty(SelectPowerConfig.strOption))
            {
                OPSafetySelectedIndex = _listDataOPSafety.IndexOf(SelectPowerConfig);
            }

            return bRet;
        }
        /// <summary>
        /// Same lookup for the feedback slot of the MPE record.
        /// </summary>
        private bool SelectInitMPEOPFeedbackList()
        {
            bool bRet = false;
            string selectOptionString = selectMPEServoInfo.clsOption[SVUSERLIB_OPMODULE_FB].option_str;

            SubOfflineSelectDetailViewModel.ListOption SelectPowerConfig = _listDataOPFeedback.Cast<SubOfflineSelectDetailViewModel.ListOption>().FirstOrDefault(x => x.strName == selectOptionString);
            if (SelectPowerConfig != null && !string.IsNullOrEmpty(SelectPowerConfig.strOption))
            {
                OPFeedbackSelectedIndex = _listDataOPFeedback.IndexOf(SelectPowerConfig);
            }

            return bRet;
        }


        /// <summary>
        /// Reaches into the visual tree: the view's parent must be a Grid, because the cast throws
        /// otherwise, and the button is found by the name "AddBtn". With no view, parent or button,
        /// it returns without changing anything.
        /// </summary>
        private void ChangeEnableAddBtn(bool bFlg)
        {
            if(View == null || View.Parent == null)
            {
                return;
            }

            Button targetBtn = ((Grid)View.Parent).FindName("AddBtn") as Button;
            if(targetBtn == null)
            {
                return;
            }

            targetBtn.IsEnabled = bFlg;
        }

        /// <summary>
        /// MPE-only reload of the axis record alone. It presets the screen from the record, resets
        /// the counts, retakes the header snapshot and enables the add button. It reuses the lists
        /// built by UpdateProperty, so that method must have run first.
        /// </summary>
        public void UpdateMpAxisInfo()
        {
            if(_interprocComService.AppExecMode != AppExecMode.MPE)
            {
                return;
            }

            IConnectOfflineSelectServoViewModel serverVM = _container.Resolve<IConnectOfflineSelectServoViewModel>();
            selectMPEServoInfo = serverVM.GetMPEServoInfo();

            if(this.selectMPEServoInfo != null)
            {
                SetAxisInfo();
            }

            SetMotorDefNum();

            strAcordion1St1 = strAcordionNow1;
            strAcordion1St2 = strAcordionNow2;
            strAcordion1St3 = strAcordionNow3;
            strAcordion1St4 = strAcordionNow4;

            OnPropertyChanged("AcordionHeaderText1");
            OnPropertyChanged("AcordionHeaderText2");
            OnPropertyChanged("AcordionHeaderText3");
            OnPropertyChanged("AcordionHeaderText4");

            ChangeEnableAddBtn(true);
        }

        /// <summary>
        /// パワー仕様選択用プルダウンの中身用データ配列用構造体
        /// </summary>
        public class ListPower
        {
            /// <summary>
            /// MakeListData splits these fields from capacity_str. strSign and strSymbol rebuild
            /// the power code in SelectServoText and match the MPE record in
            /// SelectInitMPEListPower, and capacity goes into the axis record.
            /// </summary>
            public string strSign { get; set; }
            public string strInput { get; set; }
            public string strPower { get; set; }
            public string strMotor { get; set; }
            public uint capacity { get; set; }
            public string strSymbol { get; set; }
        }

        /// <summary>
        /// 制御モードデータの作成
        /// </summary>
        public class ListOption
        {
            /// <summary>
            /// nOption 0 marks the placeholder row. lArea holds the interface bits that
            /// CheckOptionSetting claims, and strName is matched against the MPE record's option
            /// string.
            /// </summary>
            public string strOption { get; set; }
            public uint nOption { get; set; }
            public string strName { get; set; }
            public uint lArea { get; set; }
            public uint lInfo { get; set; }
        }

        /// <summary>
        /// AaxisNumコンボ用データの構造体
        /// </summary>
        public class AxisNumComboInfo
        {
            public string[] AxisNumItemSource { get; set; }
            public int AxisNumID { get; set; }
            public string AxisNumName { get; set; }
        }

        /// <summary>
        /// ASMX PRMバージョン用データの構造体
        /// </summary>
        public class PrmVerComboInfo
        {
            /// <summary>
            /// DispPrmVer is the four-digit lowercase hex form of PrmVer.
            /// </summary>
            public string DispPrmVer { get; set; }
            public int PrmVer { get; set; }
        }


    }
}
