/*
 * Runs a dialog in which the user picks a tuning mode, a filter entry, friction compensation on or
 * off, and PI or IP speed control for one servo axis. The constructor resolves services.
 * InitialItems then reads the axis's current settings through the data model into bindable
 * properties. The TuningModeSelected setter keeps the friction and speed-control options in line
 * with the chosen mode and the axis series. ClickNextBtn writes the choices and a formatted note
 * back onto the shared axis object. Both commands set CloseWindow, which the Close attached
 * behavior turns into closing a Window. With bNotViewBinding set, the same read-then-write path
 * runs at once without prompts.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace NorroBex.Modules.SystemTuning.Controls
{
    public class ucModeSelectionWindowViewModel : BindableBase
    {
        #region Members
        /// <summary>
        /// Resolved from the container in the constructor, before anything reads resources or shows
        /// messages.
        /// </summary>
        private readonly IResourceService _resourceService = null;
        private readonly IApplicationInfoService _applicationInfoService = null;
        private readonly IMessageBoxService _messageService = null;

        /// <summary>
        /// Resource base name for most lookups; several calls pass the same literal directly
        /// instead.
        /// </summary>
        private readonly string _resxName = @"NorroBex.Modules.SystemTuning.Properties.Resources";

        /// <summary>
        /// The data model reads device values, and the axis item receives both the values read and
        /// the values chosen; both are held for the dialog's whole life.
        /// </summary>
        private ISystemTuningDataModel _DataModel;
        private ItemSystemTuningAxis _Axis;
        /// <summary>
        /// True when constructed with bNotViewBinding. It skips the window texts and every
        /// confirmation prompt in ClickNextBtn, and makes ClickNextBtn also store the note as
        /// BackupTuningModeNote.
        /// </summary>
        private bool _InitOnly = false;

        private string _On_Name = string.Empty;
        private string _Off_Name = string.Empty;
        private string _PIControlName = string.Empty;
        private string _IPControlName = string.Empty;

        /// <summary>
        /// Stays at ushort.MaxValue until InitialItems finds the combo item matching the loaded
        /// mode. If none matches, any item whose TuningType is not MaxValue counts as a type change
        /// in ClickNextBtn.
        /// </summary>
        private ushort _initTuningType = ushort.MaxValue;

        /// <summary>
        /// Mode Ids compared with combo item Ids. Comparisons such as below MODE_POSITIONING group
        /// modes 0 and 1, while at or above it covers 2, 3, 5, 6 and any higher Id.
        /// </summary>
        private const UInt32 MODE_STABILITY = 0;
        private const UInt32 MODE_RESPONSE = 1;
        private const UInt32 MODE_POSITIONING = 2;
        private const UInt32 MODE_OVERSHOOTING = 3;
        private const UInt32 MODE_DEVIATIONLESS = 5;
        private const UInt32 MODE_FLUCTUATIONS = 6;
        #endregion
        #region Commands

        private DelegateCommand _NextCommand;
        /// <summary>
        /// Created on first access and reused afterwards, so the binding always sees the same
        /// command instance.
        /// </summary>
        public ICommand NextCommand
        {
            get
            {
                if (_NextCommand == null)
                {
                    _NextCommand = new DelegateCommand(this.ClickNextBtn);
                }
                return _NextCommand;
            }
        }

        private DelegateCommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new DelegateCommand(this.ClickCancelBtn);
                }
                return _CancelCommand;
            }
        }
        #endregion
        #region Items

        private string _windowTitle;
        public string WindowTitle
        {
            get { return _windowTitle; }
            set { SetProperty(ref _windowTitle, value); }
        }

        private string _tuningModeSelectionDisp;
        public string TuningModeSelectionDisp
        {
            get { return _tuningModeSelectionDisp; }
            set { SetProperty(ref _tuningModeSelectionDisp, value); }
        }

        private bool _closeWindow;
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }

        /// <summary>
        /// Set true only at the end of a successful ClickNextBtn; it stays false after cancel,
        /// after an aborted prompt or after a failed load, so the caller can tell Next from Cancel
        /// once the window is closed.
        /// </summary>
        public bool NextFlg { get; set; }

        private string _axisInfoName;
        public string AxisInfoName
        {
            get { return _axisInfoName; }
            set { SetProperty(ref _axisInfoName, value); }
        }

        private string _axisName;
        public string AxisName
        {
            get { return _axisName; }
            set { SetProperty(ref _axisName, value); }
        }

        /// <summary>
        /// The tuning type of the mode selected at load time; ClickNextBtn compares the final
        /// choice against it to decide whether to warn.
        /// </summary>
        public UInt16 InitTuningType
        {
            get { return _initTuningType; }
            set { SetProperty(ref _initTuningType, value); }
        }

        private List<ItemComboInfo> _TuningModeItems;
        /// <summary>
        /// Has no setter notification and stays null until InitialItems assigns it, which happens
        /// inside the constructor before the view can bind.
        /// </summary>
        public List<ItemComboInfo> TuningModeItems
        {
            get { return _TuningModeItems; }
        }

        private UInt32 _TuningModeSelected;
        /// <summary>
        /// The side effects below run on every assignment, even when the value is unchanged, and
        /// they read _Axis, so _Axis must be set before the first assignment.
        /// </summary>
        public UInt32 TuningModeSelected
        {
            get { return _TuningModeSelected; }
            set
            {
                SetProperty(ref _TuningModeSelected, value);
                //摩擦補償
                if (_TuningModeSelected < MODE_POSITIONING || _TuningModeSelected == MODE_DEVIATIONLESS)
                {
                    // Only modes 0, 1 and 5 let the user choose friction compensation.
                    this.FrictionEnabled = true;
                }
                else
                {
                    this.FrictionEnabled = false;
                }
                // 速度制御
                if (_TuningModeSelected < MODE_POSITIONING)
                {
                    // Only modes 0 and 1 let the user choose between PI and IP; every other mode
                    // forces PI. For example, selecting 5 disables the choice and checks PI.
                    this.SpeedControlEnabled = true;
                }
                else
                {
                    this.SpeedControlEnabled = false;
                    this.PIControlChecked = true;
                    this.IPControlChecked = false;
                }

                //AVD
                if (_Axis.SeriesID == 0x0D)
                {
                    // Series 0x0D and 0x0E follow the same rule: modes 2 and 3 hide speed control,
                    // and other modes show it. For modes 0 and 1 the IP/PI choice is reset to what
                    // the axis reported, dropping any earlier toggle by the user. For modes 5 and
                    // 6 it stays visible but keeps the PI forced above.
                    if (_TuningModeSelected == MODE_POSITIONING || _TuningModeSelected == MODE_OVERSHOOTING)
                    {
                        this.IsVisibleSpeedControl = false;
                    }
                    else
                    {
                        this.IsVisibleSpeedControl = true;
                        if (_TuningModeSelected == MODE_STABILITY || _TuningModeSelected == MODE_RESPONSE)
                        {
                            if (_Axis.SpeedControl.IsSettingDigit() == true)
                            {
                                this.IPControlChecked = true;
                                this.PIControlChecked = false;
                            }
                            else
                            {
                                this.IPControlChecked = false;
                                this.PIControlChecked = true;
                            }
                        }
                    }
                }
                //AVD-S
                else if (_Axis.SeriesID == 0x0E)
                {
                    if (_TuningModeSelected == MODE_POSITIONING || _TuningModeSelected == MODE_OVERSHOOTING)
                    {
                        this.IsVisibleSpeedControl = false;
                    }
                    else
                    {
                        this.IsVisibleSpeedControl = true;
                        if (_TuningModeSelected == MODE_STABILITY || _TuningModeSelected == MODE_RESPONSE)
                        {
                            if (_Axis.SpeedControl.IsSettingDigit() == true)
                            {
                                this.IPControlChecked = true;
                                this.PIControlChecked = false;
                            }
                            else
                            {
                                this.IPControlChecked = false;
                                this.PIControlChecked = true;
                            }
                        }
                    }
                }
                else
                {
                    // For any other series the speed-control option is never shown.
                    this.IsVisibleSpeedControl = false;
                }
            }
        }

        private string _TuningModeText = string.Empty;
        public string TuningModeText
        {
            get { return _TuningModeText; }
            set { SetProperty(ref _TuningModeText, value); }
        }

        private List<ItemComboInfo> _MechanismSelectionItems;
        public List<ItemComboInfo> MechanismSelectionItems
        {
            get { return _MechanismSelectionItems;}
        }

        private UInt32 _MechanismSelected;
        public UInt32 MechanismSelected
        {
            get { return _MechanismSelected; }
            set
            {
                SetProperty(ref _MechanismSelected, value); 
                // Updates the description only when the Id exists in the list, so an unknown Id
                // leaves the previous text in place. This reads _MechanismSelectionItems, so the
                // list must be loaded before the first assignment.
                if (_MechanismSelectionItems.Exists(x => x.Id == value))
                {
                    ItemComboInfo info = _MechanismSelectionItems.Where(x => x.Id == value).FirstOrDefault();
                    if (info != null)
                    {
                        this.MechanismSelectionText = info.Comment;
                    }
                }
            }
        }
        private string _MechanismSelectionText;
        public string MechanismSelectionText
        {
            get { return _MechanismSelectionText; }
            set { SetProperty(ref _MechanismSelectionText, value); }
        }
        private bool _FrictionONChecked = true;
        public bool FrictionONChecked
        {
            get { return _FrictionONChecked; }
            set { SetProperty(ref _FrictionONChecked, value); }
        }
        private bool _FrictionOFFChecked = false;
        public bool FrictionOFFChecked
        {
            get { return _FrictionOFFChecked; }
            set { SetProperty(ref _FrictionOFFChecked, value); }
        }
        private bool _FrictionEnabled = false;
        public bool FrictionEnabled
        {
            get { return _FrictionEnabled; }
            set { SetProperty(ref _FrictionEnabled, value); }
        }

        /// <summary>
        /// Set by InitialItems when any device read fails; the constructor clears it first.
        /// </summary>
        public bool ErrorFlg { get; set; }

        private bool _PIControlChecked = true;
        public bool PIControlChecked
        {
            get { return _PIControlChecked; }
            set { SetProperty(ref _PIControlChecked, value); }
        }

        private bool _IPControlChecked = false;
        public bool IPControlChecked
        {
            get { return _IPControlChecked; }
            set { SetProperty(ref _IPControlChecked, value); }
        }


        private bool _SpeedControlEnabled = false;
        public bool SpeedControlEnabled
        {
            get { return _SpeedControlEnabled; }
            set { SetProperty(ref _SpeedControlEnabled, value); }
        }

        private bool _IsVisibleSpeedControl = false;
        public bool IsVisibleSpeedControl
        {
            get { return _IsVisibleSpeedControl; }
            set { SetProperty(ref _IsVisibleSpeedControl, value); }
        }
        #endregion

        /// <summary>
        /// Assigns _Axis before InitialItems runs, because the selection setters dereference it. If
        /// loading fails, the constructor requests a close with NextFlg still false.
        /// </summary>
        public ucModeSelectionWindowViewModel(IUnityContainer container, ISystemTuningDataModel dataModel, ItemSystemTuningAxis ista, bool bNotViewBinding = false)
        {
            this._resourceService = container.Resolve<IResourceService>();
            this._applicationInfoService = container.Resolve<IApplicationInfoService>();
            this._messageService = container.Resolve<IMessageBoxService>();

            _DataModel = dataModel;
            _Axis = ista;
            _InitOnly = bNotViewBinding;
            ErrorFlg = false;

            // Init-only path: no titles or axis names, just load and write back.
            if (_InitOnly == true)
            {
                OnlyGetDefInfo();
                return;
            }

            this.WindowTitle = this._resourceService.GetResourceString(_resxName, @"TUNINGMODESELECTION_TITLE");
            // The header text differs for an axis in synchro mode.
            if (_Axis.SynchroModeFlg == true)
            {
                this.TuningModeSelectionDisp = this._resourceService.GetResourceString(_resxName, @"TUNINGMODESELECTION_BTN_SYNCHRO");
            }
            else
            {
                this.TuningModeSelectionDisp = this._resourceService.GetResourceString(_resxName, @"TUNINGMODESELECTION_DISP_NOMAL");
            }
            this.AxisInfoName = _Axis.ServoNm;
            this.AxisName = _Axis.AxisNm;
            this._On_Name = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_FRICTION_ON");
            this._Off_Name = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_FRICTION_OFF");
            this._PIControlName = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_SPEEDCONTROL_PI");
            this._IPControlName = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_SPEEDCONTROL_IP");
            this.NextFlg = false;
            this.FrictionONChecked = true;
            this.FrictionOFFChecked = false;
            this.PIControlChecked = true;
            this.IPControlChecked = false;
            if (this.InitialItems() == false)
            {
                this.CloseWindow = true;
            }

        }

        /// <summary>
        /// Applies the same defaults as the interactive path, loads the current values, then calls
        /// ClickNextBtn directly, so the axis receives its current settings and a note without any
        /// prompt. If loading fails it returns with ErrorFlg set and nothing written.
        /// </summary>
        private void OnlyGetDefInfo()
        {
            this._On_Name = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_FRICTION_ON");
            this._Off_Name = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_FRICTION_OFF");
            this._PIControlName = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_SPEEDCONTROL_PI");
            this._IPControlName = this._resourceService.GetResourceString(@"NorroBex.Modules.SystemTuning.Properties.Resources", "MODESELECTION_LB_SPEEDCONTROL_IP");

            this.NextFlg = false;
            this.FrictionONChecked = true;
            this.FrictionOFFChecked = false;
            this.PIControlChecked = true;
            this.IPControlChecked = false;
            if (this.InitialItems() == false)
            {
                return;
            }
            ClickNextBtn();
        }

        private bool SetInfo()
        {
            bool ret = false;
            return ret;
        }

        /// <summary>
        /// Reads in a fixed order: NCT-V, the two item lists, tuning mode, filter type, friction,
        /// speed control. The first failing read sets ErrorFlg and jumps to exit, leaving later
        /// properties at their defaults. Returns true only when every read succeeds.
        /// </summary>
        private bool InitialItems()
        {
            bool ret = false;

            // NCT-V(APVのチューニングデータ)取得
            if (_DataModel.GetNctV(_Axis, true) == false)
            {
                this.ErrorFlg = true;
                goto exit;
            }

            // コンボボックス設定
            this._TuningModeItems = this._DataModel.GetTuningModeItems(_Axis);
            // Joins every item comment into one string; an empty list gives an empty string.
            string strTuning = string.Empty;
            foreach (ItemComboInfo item in _TuningModeItems)
            {
                strTuning += item.Comment;
            }
            this.TuningModeText = strTuning;    // 負荷形状選択のサイズ調整に使用。

            // コンボボックス設定
            this._MechanismSelectionItems = _DataModel.GetMechanismSelectionItems(_Axis.CompornentId);

            // Tuning mode(EA30h) チューニングモード取得
            this.TuningModeSelected = 0;
            // The selection is first reset to 0, which runs the setter rules. It is replaced by
            // the axis's BackupTuningMode only when an item with that Id exists, so an unknown
            // stored mode shows as mode 0.
            if (_DataModel.GetTuningMode(_Axis, true) == true)
            {
                if (_TuningModeItems.Exists(x => x.Id == _Axis.BackupTuningMode) == true)
                {
                    this.TuningModeSelected = _Axis.BackupTuningMode;
                }
                // 変更したときチューニング種別を比較に使用するため保存する。
                foreach(ItemComboInfo item in _TuningModeItems)
                {
                    // Records the type of the shown mode for the later change check. If no item
                    // matches, both values keep their previous contents.
                    if (item.Id == this.TuningModeSelected)
                    {
                        this.InitTuningType = item.TuningType;
                        _Axis.BackupTuningType = item.TuningType;
                        break;
                    }
                }
            }
            else
            {
                this.ErrorFlg = true;
                goto exit;
            }

            // Filter parameter selection(EA54h) フィルタパラメタ選択
            this.MechanismSelected = 0;
            // Same pattern as the tuning mode: defaults to 0 and takes BackupFilterMode only when
            // that Id is listed.
            if (_DataModel.GetFilterType(_Axis, true) == true)
            {
                if (_MechanismSelectionItems.Exists(x => x.Id == _Axis.BackupFilterMode) == true)
                {
                    this.MechanismSelected = _Axis.BackupFilterMode;
                }
            }
            else
            {
                this.ErrorFlg = true;
                goto exit;
            }

            // 摩擦補償
            if (_DataModel.GetFriction(_Axis, true) == true)
            {
                // UIからはONOFFで設定できるため、内部変数は1/0でもって判定する。
                if (_Axis.Friction.IsSettingDigit() == true)
                {
                    // A set digit means friction compensation is on; the Backup value keeps what
                    // the device reported.
                    this.FrictionONChecked = true;
                    this.FrictionOFFChecked = false;
                    _Axis.BackupUseFriction = true;
                }
                else
                {
                    this.FrictionONChecked = false;
                    this.FrictionOFFChecked = true;
                    _Axis.BackupUseFriction = false;
                }
                // Modes 2, 3, 6 and higher force friction ON and disable the choice, and mode 5
                // keeps the value read while enabling it. For example, friction read as OFF in
                // mode 3 ends up ON, disabled, with BackupUseFriction true. Enablement for modes 0
                // and 1 was already set by the TuningModeSelected setter.
                if (this.TuningModeSelected >= MODE_POSITIONING)
                {
                    if (TuningModeSelected == MODE_DEVIATIONLESS)
                    {
                        this.FrictionEnabled = true;
                    }
                    else
                    {
                        this.FrictionONChecked = true;
                        this.FrictionOFFChecked = false;
                        this.FrictionEnabled = false;
                        _Axis.BackupUseFriction = true;
                    }
                }
            }
            else
            {
                this.ErrorFlg = true;
                goto exit;
            }

            // 速度制御
            if (_DataModel.GetSpeedControl(_Axis, true) == true)
            {
                // UIからはIP/Fで判断するため、内部変数は1/0でもって判定する。
                if (_Axis.SpeedControl.IsSettingDigit() == true)
                {
                    // A set digit means IP control; the Backup value keeps what the device
                    // reported.
                    this.IPControlChecked = true;
                    this.PIControlChecked = false;
                    _Axis.BackupSpeedControlIP = true;
                }
                else
                {
                    this.IPControlChecked = false;
                    this.PIControlChecked = true;
                    _Axis.BackupSpeedControlIP = false;
                }
                // Only series 0x0D and 0x0E show the speed-control option at all.
                if (_Axis.SeriesID == 0x0D)
                {
                    this.IsVisibleSpeedControl = true;
                }
                else if (_Axis.SeriesID == 0x0E)
                {
                    this.IsVisibleSpeedControl = true;
                }
                else
                {
                    this.IsVisibleSpeedControl = false;
                }
                // Modes at 2 or above force PI, disable the choice and record the backup as PI.
                // Modes 2 and 3 also hide it, matching the setter's rule.
                if (this.TuningModeSelected >= MODE_POSITIONING)
                {
                    this.PIControlChecked = true;
                    this.IPControlChecked = false;
                    this.SpeedControlEnabled = false;
                    _Axis.BackupSpeedControlIP = false;
                    if (this.TuningModeSelected == MODE_POSITIONING || this.TuningModeSelected == MODE_OVERSHOOTING)
                    {
                        this.IsVisibleSpeedControl = false;
                    }
                }
            }
            else
            {
                this.ErrorFlg = true;
                goto exit;
            }
            ret = true;
        exit:
            return ret;
        }

        /// <summary>
        /// NextCommandハンドラ
        /// </summary>
        private void ClickNextBtn() 
        {
            string strNote = string.Empty;
            // Filled with the tuning mode Id and filter Id; a friction part is appended further
            // down when friction is selectable.
            string strNoteTuningModeFormat = this._resourceService.GetResourceString(_resxName, "NOTE_FORMAT_MODE_MECHANISM");

            string strNoteTuningMode = string.Empty;
            string strNoteFriction = string.Empty;
            string strNoteFrictionOnOff = string.Empty;

            // チューニングモード、チューニングパラメータの変更を行った時に、
            // チューようモードは種別に依存するので、メッセージを表す。チューニングパラメータはMC側での再計算が発生
            // するので、メッセージを表す。
            bool chgFlg = true;
            bool frictionFlag = false;

            // Confirmations are asked only in the interactive dialog; the init-only path goes
            // straight to writing.
            if (_InitOnly == false)
            {
                foreach (ItemComboInfo info in _TuningModeItems)
                {
                    // チューニングモード
                    if (info.Id == this.TuningModeSelected)
                    {
                        // A change of tuning type triggers an OK/Cancel warning whose default
                        // button is Cancel. Anything but OK puts the selection back to
                        // BackupTuningMode and returns without writing, so the window stays open.
                        // For example, a mode loaded with type 1 switched to a type-2 mode
                        // prompts.
                        if (this.InitTuningType != info.TuningType)
                        {
                            if (this._messageService.ShowMsg(this._resourceService.GetResourceString(_resxName, "TUNINGMODESELECTION_MSB_CHANGEMODE"),
                                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                                        System.Windows.Forms.MessageBoxIcon.Warning,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button2)
                                != System.Windows.Forms.DialogResult.OK)
                            {
                                this.TuningModeSelected = _Axis.BackupTuningMode;
                                return;
                            }
                        }
                    }
                }
                // Mode 6 on series 0x0D or 0x0E asks for a servo off/on confirmation. Cancelling
                // returns without writing but keeps the selection.
                if (_Axis.SeriesID == 0x0D && this.TuningModeSelected == MODE_FLUCTUATIONS)
                {
                    if (this._messageService.ShowMsg(this._resourceService.GetResourceString(_resxName, "TUNINGMODESELECTION_MSB_SERVOOFFON"),
                                System.Windows.Forms.MessageBoxButtons.OKCancel,
                                System.Windows.Forms.MessageBoxIcon.Warning,
                                System.Windows.Forms.MessageBoxDefaultButton.Button2)
                        != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
                else if (_Axis.SeriesID == 0x0E && this.TuningModeSelected == MODE_FLUCTUATIONS)
                {
                    if (this._messageService.ShowMsg(this._resourceService.GetResourceString(_resxName, "TUNINGMODESELECTION_MSB_SERVOOFFON"),
                                System.Windows.Forms.MessageBoxButtons.OKCancel,
                                System.Windows.Forms.MessageBoxIcon.Warning,
                                System.Windows.Forms.MessageBoxDefaultButton.Button2)
                        != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
                if (chgFlg == false)
                {
                    return;
                }
            }

            // The friction on/off value is written as 1 or 0 even when the friction choice is
            // disabled.
            this._Axis.Friction.ServoValue = (UInt32)(this.FrictionONChecked ? 1 : 0);
            this._Axis.TuningMode = this.TuningModeSelected;
            // The tuning type and the mode text for the note are set only when the selected Id is
            // listed. Otherwise TuningType keeps its value and the mode part of the note is empty.
            if (_TuningModeItems.Exists(x => x.Id == this.TuningModeSelected) == true)
            {
                ItemComboInfo info = this._TuningModeItems.Where(x => x.Id == this.TuningModeSelected).FirstOrDefault();
                if (info != null)
                {
                    this._Axis.TuningType = info.TuningType;
                    strNoteTuningMode = this.TuningModeSelected.ToString();
                }
            }
            // The filter Id is written even if unlisted; only the note text depends on the lookup.
            this._Axis.FilterMode = this.MechanismSelected;

            if (_MechanismSelectionItems.Exists(x => x.Id == this.MechanismSelected) == true)
            {
                if (this._MechanismSelectionItems.Where(x => x.Id == this.MechanismSelected).FirstOrDefault() != null)
                {
                    strNoteFriction = this.MechanismSelected.ToString();
                }
            }
            // When friction is selectable, the format gains the friction resource and the On or
            // Off label is passed as an extra argument to string.Format below.
            this._Axis.FrictionEnabled = this.FrictionEnabled;
            if (this._Axis.FrictionEnabled == true)
            {
                frictionFlag = true;
                strNoteTuningModeFormat = strNoteTuningModeFormat + this._resourceService.GetResourceString(_resxName, "NOTE_FORMAT_FRICTION");
                strNoteFrictionOnOff = this.FrictionONChecked ? this._On_Name : this._Off_Name;
            }
            this._Axis.UseFriction = this.FrictionONChecked;

            // IP is stored as 1 and PI as 0.
            _Axis.SpeedControl.ServoValue = (UInt32)(this.IPControlChecked ? 1 : 0);
            _Axis.SpeedControlIP = this.IPControlChecked;

            // Both enabled and visible are required. For example, mode 1 on a series other than
            // 0x0D or 0x0E is enabled but hidden, so the axis gets false and no speed-control text
            // is added.
            this._Axis.SpeedControlEnabled = this.SpeedControlEnabled && this.IsVisibleSpeedControl;
            string strSpeedCtrlParam = string.Empty;
            if (this._Axis.SpeedControlEnabled == true)
            {
                string strSpeedContronFormat = this._resourceService.GetResourceString(_resxName, "NOTE_FORMAT_SPEEDCONTROL");
                if (this.IPControlChecked == true)
                {
                    strSpeedCtrlParam += string.Format(strSpeedContronFormat, this._resourceService.GetResourceString(_resxName, "MODESELECTION_LB_SPEEDCONTROL_IP"));
                }
                else
                {
                    strSpeedCtrlParam += string.Format(strSpeedContronFormat, this._resourceService.GetResourceString(_resxName, "MODESELECTION_LB_SPEEDCONTROL_PI"));
                }
            }

            if (frictionFlag == true)
            {
                strNote = string.Format(strNoteTuningModeFormat, strNoteTuningMode, strNoteFriction, strNoteFrictionOnOff);
            }
            else
            {
                strNote = string.Format(strNoteTuningModeFormat, strNoteTuningMode, strNoteFriction);
            }
            strNote = strNote + strSpeedCtrlParam;
            // In init-only mode the note is also kept as the backup note.
            this._Axis.TuningModeNote = strNote;
            if (this._InitOnly == true)
            {
                this._Axis.BackupTuningModeNote = strNote;
            }
            // Marks the axis as configured and reports success before asking the window to close.
            this._Axis.TuningModeSetFlg = true;
            this.NextFlg = true;

            this.CloseWindow = true;
        }
        /// <summary>
        /// CancelCommandハンドラ
        /// </summary>
        private void ClickCancelBtn() 
        {
            // Cancel writes nothing to the axis; it only reports failure and requests a close.
            this.NextFlg = false;

            this.CloseWindow = true;
        }
    }
    /// <summary>
    /// 別ウインドウでEnterまたはCancelボタン押下時、答えをメインウインドウへ返すための添付ビヘイビア
    /// </summary>
    public class CloseModeSelectionWindowAttachedBehavior
    {
        /// <summary>
        /// An attached bool, false by default; a change runs OnCloseChanged.
        /// </summary>
        public static readonly DependencyProperty CloseProperty
            = DependencyProperty.RegisterAttached(
            "Close", typeof(bool), typeof(CloseModeSelectionWindowAttachedBehavior),
            new PropertyMetadata(false, new PropertyChangedCallback(OnCloseChanged)));

        public static bool GetClose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CloseProperty);
        }

        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        /// <summary>
        /// Closes only when the target is a Window and the new value is true. Setting false, or
        /// attaching the property to any other element, does nothing.
        /// </summary>
        private static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window != null)
            {
                if (GetClose(d) == true) 
                {
                    window.Close();
                }
            }
        }
    }

}
