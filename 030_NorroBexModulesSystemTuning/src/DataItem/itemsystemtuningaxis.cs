/*
 * Holds one axis's state for the system tuning screen as a bindable item: identity values, tuning
 * settings, and paired Backup* values that BackUpSet copies back over the live settings. Most
 * properties raise change notification through SetProperty. The StartTuningFlg, TuneExecFlg and
 * BackBtnEnabledFlg setters also execute an injected command, passing this axis's AccessId and the
 * new value, so the owning screen can update its menu. The other ICommand properties are settable
 * slots with no default, so clicks bound to them reach whatever the owner assigns. The
 * SystemTuningPrmInfo fields group parameter records per tuning area.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Input;
using NorroBex.Modules.SystemTuning.Events;

namespace NorroBex.Modules.SystemTuning.DataItem
{
    public class ItemSystemTuningAxis :
        BindableBase
    {
        #region メンバ変数
        bool _synchroModeFlg = false;

        bool _masterFlg = false;

        bool _oneParaBeginFlg = false;

        bool _axisCtrlEnabeld = false;
        bool _tuningModeSetFlg = false;

        /// <summary>
        /// Copied from the cause-and-workaround item by the second constructor; zero otherwise
        /// until set.
        /// </summary>
        uint _ErrorState = 0;

        /// <summary>
        /// サーボ名
        /// </summary>
        string _servoNm = string.Empty;
        /// <summary>
        /// 軸名
        /// </summary>
        string _axisNm = string.Empty;
        /// <summary>
        /// Motor名
        /// </summary>
        string _motorNm = string.Empty;
        /// <summary>
        /// チューニング方式
        /// </summary>
        ushort _tuningType = 0;
        /// <summary>
        /// Restore source for TuningType. Nothing in this class fills it, so callers must set
        /// BackupTuningType before BackUpSet can restore a meaningful value.
        /// </summary>
        ushort _backuptuningType = 0;

        /// <summary>
        /// ｵｰﾄﾁｭｰﾆﾝｸﾞ方式（SERVO ﾊﾟﾗﾒｰﾀ 226Fh Bit3,2）
        /// 0:ｽﾃｯﾌﾟ 1
        /// 1:ｽﾃｯﾌﾟ 2
        /// 2:ｽﾃｯﾌﾟ 3
        /// 3:ｽﾃｯﾌﾟ 独立
        /// </summary>
        uint _tuningMode = 0;
        /// <summary>
        /// Restore source for TuningMode, read by BackUpSet.
        /// </summary>
        uint _backupTuningMode = 0;
        /// <summary>
        /// チューニングモード備考
        /// </summary>
        string _tuningModeNote = string.Empty;
        /// <summary>
        /// Restore source for TuningModeNote, read by BackUpSet.
        /// </summary>
        string _backuptuningModeNote = string.Empty;

        /// <summary>
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞﾓｰﾄﾞ（SERVO ﾊﾟﾗﾒｰﾀ 2268h 7～0Bit）
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ時の退避用
        /// </summary>
        uint _filterMode = 0;
        /// <summary>
        /// Restore source for FilterMode, read by BackUpSet.
        /// </summary>
        uint _backupFilterMode = 0;

        /// <summary>
        /// 前備考<br/>
        /// 1:有り 0:無し<br/>
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ時の退避用 
        /// </summary>
        bool _frictionEnabled = false;

        /// <summary>
        /// [2276h]bit2:N型摩擦補正値利用設定<br/>
        /// 0:N型摩擦補正値無効
        /// 1:N型摩擦補正値有効(初期値)
        /// </summary>
        bool _friction = true;
        /// <summary>
        /// [2276h].2:N型摩擦補正値利用設定<br/>
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ時の退避用
        /// </summary>
        bool _backupfriction = true;

        /// <summary>
        /// 速度制御ﾓｰﾄﾞx
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞ開始時以下の項目をPGにて設定するための備考値<br/>
        /// ・[2265h].18	速度制御ﾓｰﾄﾞ<br/>
        /// ・[2263h].9	制御モード切り替え(P/PI 優先選択)1<br/>
        /// </summary>
        bool _speedControlIP = true;
        /// <summary>
        /// 速度制御ﾓｰﾄﾞx
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ時の退避用
        /// </summary>
        bool _backupSpeedControlIP = true;

        /// <summary>
        /// 速度制御ﾓｰﾄﾞ
        /// </summary>
        bool _speedControlEnabled = false;

        /// <summary>
        /// チューニング開始チェックボックスフラグ
        /// </summary>
        bool _startTuningFlg = false;

        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞ実行許可フラグ
        /// </summary>
        bool _tuneExecFlg = false;

        /// <summary>
        /// Backing field for the back-button flag; false by default, so the back button starts out
        /// reported as disabled.
        /// </summary>
        bool _backBtnEnabledFlg = false;

        bool _messageAriaFlg = false;
        /// <summary>
        /// Default message-area colour as a hex colour string (white), exposed as text through
        /// MessageAriaColorText.
        /// </summary>
        string _messageAriaColorText = "#FFFFFF";
        string _messageText = string.Empty;
        #endregion

        /// <summary>
        /// Leaves every field at its declared default.
        /// </summary>
        public ItemSystemTuningAxis()
        {
        }

        public ItemSystemTuningAxis(ItemCauseAndWorkaround icaw)
        {
            // Copies only identity, names and error state; the tuning settings and backups keep
            // their defaults. ServoId, CompornentId and AccessId are plain auto-properties and
            // raise no PropertyChanged, while the name and error assignments do. A null argument
            // throws here.
            ServoId = icaw.ServoId;
            ServoNm = icaw.ServoNm;
            CompornentId = icaw.CompornentId;
            AccessId = icaw.AccessId;
            AxisNm = icaw.AxisNm;
            ErrorState = icaw.ErrorState;
            MotorNm = icaw.MotorNm;
        }

        /// <summary>
        /// マウスクリック行為の通知イベント
        /// </summary>
        public ICommand ChangeModeCommand { get; set; }

        /// <summary>
        /// 同期モードフラグ
        /// </summary>
        public bool SynchroModeFlg
        {
            get { return _synchroModeFlg; }
            // SetProperty raises PropertyChanged only when the value actually differs.
            set { SetProperty(ref _synchroModeFlg, value); }
        }

        /// <summary>
        /// マスター軸フラグ
        /// </summary>
        public bool MasterFlg
        {
            get { return _masterFlg; }
            set { SetProperty(ref _masterFlg, value); }
        }

        /// <summary>
        /// 一括チューニング開始フラグ
        /// </summary>
        public bool OneParaBeginFlg
        {
            get { return _oneParaBeginFlg; }
            set { SetProperty(ref _oneParaBeginFlg, value); }
        }

        /// <summary>
        /// 個別軸操作可能フラグ
        /// </summary>
        public bool AxisCtrlEnabeld
        {
            get { return _axisCtrlEnabeld; }
            set { SetProperty(ref _axisCtrlEnabeld, value); }
        }

        /// <summary>
        /// チューニングモード設定済みフラグ
        /// </summary>
        public bool TuningModeSetFlg
        {
            get { return _tuningModeSetFlg; }
            set { SetProperty(ref _tuningModeSetFlg, value); }
        }

        public uint ErrorState
        {
            get { return _ErrorState; }
            set { SetProperty(ref _ErrorState, value); }
        }

        /// <summary>
        /// サーボID
        /// </summary>
        public uint ServoId { get; set; } = 0;

        /// <summary>
        /// サーボ名
        /// </summary>
        public string ServoNm
        {
            get { return _servoNm; }
            set
            {
                SetProperty(ref _servoNm, value);
            }
        }

        /// <summary>
        /// コンポーネントID
        /// </summary>
        public uint CompornentId { get; set; }

        /// <summary>
        /// アクセスID
        /// </summary>
        public uint AccessId { get; set; }

        /// <summary>
        /// 軸名
        /// </summary>
        public string AxisNm
        {
            get { return _axisNm; }
            set
            {
                SetProperty(ref _axisNm, value);
            }
        }

        /// <summary>
        /// Motor名
        /// </summary>
        public string MotorNm
        {
            get { return _motorNm; }
            set
            {
                SetProperty(ref _motorNm, value);
            }
        }

        /// <summary>
        /// チューニング方式
        /// </summary>
        public ushort TuningType
        {
            get { return _tuningType; }
            set
            {
                SetProperty(ref _tuningType, value);
            }
        }
        public ushort BackupTuningType
        {
            get { return _backuptuningType; }
            set
            {
                SetProperty(ref _backuptuningType, value);
            }
        }


        /// <summary>
        /// ｵｰﾄﾁｭｰﾆﾝｸﾞ方式（SERVO ﾊﾟﾗﾒｰﾀ 226Fh Bit3,2）
        /// 0:ｽﾃｯﾌﾟ 1
        /// 1:ｽﾃｯﾌﾟ 2
        /// 2:ｽﾃｯﾌﾟ 3
        /// 3:ｽﾃｯﾌﾟ 独立
        /// </summary>
        public uint TuningMode
        {
            get { return _tuningMode; }
            set
            {
                SetProperty(ref _tuningMode, value);
            }
        }
        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ処理用チューニングモード退避
        /// </summary>
        public uint BackupTuningMode
        {
            get { return _backupTuningMode; }
            set
            {
                SetProperty(ref _backupTuningMode, value);
            }
        }

        /// <summary>
        /// チューニングモード備考
        /// </summary>
        public string TuningModeNote
        {
            get { return _tuningModeNote; }
            set
            {
                SetProperty(ref _tuningModeNote, value);
            }
        }
        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ処理用チューニングモード備考退避
        /// </summary>
        public string BackupTuningModeNote
        {
            get { return _backuptuningModeNote; }
            set
            {
                SetProperty(ref _backuptuningModeNote, value);
            }
        }

        /// <summary>
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞﾓｰﾄﾞ（SERVO ﾊﾟﾗﾒｰﾀ 2268h 7～0Bit）
        /// </summary>
        public uint FilterMode
        {
            get { return _filterMode; }
            set
            {
                SetProperty(ref _filterMode, value);
            }
        }
        /// <summary>
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ時の退避用
        /// </summary>
        public uint BackupFilterMode
        {
            get { return _backupFilterMode; }
            set
            {
                SetProperty(ref _backupFilterMode, value);
            }
        }

        /// <summary>
        /// 前備考<br/>
        /// 1:有り 0:無し<br/>
        /// </summary>
        public bool FrictionEnabled
        {
            get { return _frictionEnabled; }
            set
            {
                SetProperty(ref _frictionEnabled, value);
            }
        }

        /// <summary>
        /// [2276h]bit2:N型摩擦補正値利用設定<br/>
        /// 0:N型摩擦補正値無効
        /// 1:N型摩擦補正値有効(初期値)
        /// </summary>
        public bool UseFriction
        {
            get { return _friction; }
            set
            {
                SetProperty(ref _friction, value);
            }
        }
        /// <summary>
        /// [2276h].2:N型摩擦補正値利用設定<br/>
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ時の退避用
        /// </summary>
        public bool BackupUseFriction
        {
            get { return _backupfriction; }
            set
            {
                SetProperty(ref _backupfriction, value);
            }
        }

        /// <summary>
        /// 速度制御ﾓｰﾄﾞx
        /// </summary>
        public bool SpeedControlEnabled
        {
            get { return _speedControlEnabled; }
            set
            {
                SetProperty(ref _speedControlEnabled, value);
            }
        }

        /// <summary>
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞ開始時以下の項目をPGにて設定するための備考値<br/>
        /// ・[2265h].18 速度制御ﾓｰﾄﾞ<br/>
        /// ・[2263h].9	制御モード切り替え(P/PI 優先選択)1<br/>
        /// </summary>
        public bool SpeedControlIP
        {
            get { return _speedControlIP; }
            set
            {
                SetProperty(ref _speedControlIP, value);
            }
        }
        /// <summary>
        /// 速度制御ﾓｰﾄﾞx
        /// ﾌｨﾙﾀﾁｭｰﾆﾝｸﾞｷｬﾝｾﾙ時の退避用
        /// </summary>
        public bool BackupSpeedControlIP
        {
            get { return _backupSpeedControlIP; }
            set
            {
                SetProperty(ref _backupSpeedControlIP, value);
            }
        }

        /// <summary>
        /// チューニング開始チェックボックスフラグ
        /// </summary>
        public bool StartTuningFlg
        {
            get { return _startTuningFlg; }
            set
            {
                SetProperty(ref _startTuningFlg, value);
                // The command runs even when the same value is assigned again, because the call
                // sits outside SetProperty's change check. When no command has been assigned, only
                // the stored value changes.
                if (SetStartTuningMenuEnableCommand != null)
                {
                    // The args carry AccessId so that one shared handler can tell which axis
                    // changed.
                    SetStartTuningMenuEnableCommand.Execute(new TuneExecEventArgs { AccessId = this.AccessId, TuneExecFlg = value });
                }
            }
        }
        /// <summary>
        /// マウスクリック行為の通知イベント
        /// </summary>
        public ICommand StartTuningCommand { get; set; }
        /// <summary>
        /// Called from StartTuningFlg with TuneExecEventArgs; here the args' TuneExecFlg field
        /// carries the start-tuning flag, not the tuning permission.
        /// </summary>
        public ICommand SetStartTuningMenuEnableCommand { get; set; }

        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞをやり直すボタンを押した
        /// </summary>
        public ICommand ResetTuningCommand { get; set; }

        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞ完了ダイアログで状態を取得してからNCT-Vに抜けるボタンを押した
        /// </summary>
        public ICommand CompTuningCommand { get; set; }

        public ICommand ChangeUDBtnCommand { get; set; }

        /// <summary>
        /// 軸選択処理
        /// </summary>
        public ICommand MasterAxisSelectedCommand { get; set; }
        public ICommand AxisSelectedCommand { get; set; }

        public ICommand SelectedCommand { get; set; }

        public ICommand ErrorDeleteCommand { get; set; }

        /// <summary>
        /// ﾁｭｰﾆﾝｸﾞ実行許可フラグ
        /// </summary>
        public bool TuneExecFlg
        {
            get { return _tuneExecFlg; }
            set
            {
                SetProperty(ref _tuneExecFlg, value);
                if (SetTuneExecMenuEnableCommand != null)
                {
                    // Like StartTuningFlg, this runs on every assignment, including a repeat of
                    // the same value, and does nothing when the command is unset.
                    SetTuneExecMenuEnableCommand.Execute(new TuneExecEventArgs { AccessId = this.AccessId, TuneExecFlg = value });
                }
            }
        }
        /// <summary>
        /// マウスクリック行為の通知イベント
        /// </summary>
        public ICommand SetTuneExecMenuEnableCommand { get; set; }

        /// <summary>
        /// 戻るボタン活性化フラグ
        ///
        /// チューニング実施中できないようにするために追加
        /// </summary>
        public bool BackBtnEnabledFlg
        {
            get { return _backBtnEnabledFlg; }
            set
            {
                SetProperty(ref _backBtnEnabledFlg, value);
                if (SetMenuBackBtnEnableCommand != null)
                {
                    // The back-button state reuses TuneExecEventArgs, so for this command the
                    // args' TuneExecFlg field holds the back-button enabled value.
                    SetMenuBackBtnEnableCommand.Execute(new TuneExecEventArgs { AccessId = this.AccessId, TuneExecFlg = value });
                }
            }
        }
        /// <summary>
        /// マウスクリック時の通知先
        /// </summary>
        public ICommand SetMenuBackBtnEnableCommand { get; set; }

        public ICommand ClickSetTuningModeCommand { get; set; }

        /// <summary>
        /// Saved segment values, zero until set; BackUpSet does not touch them.
        /// </summary>
        public uint BackupFFSegmentValue { get; set; } = 0;

        public uint BackupFBSegmentValue { get; set; } = 0;

        public uint NotchPrmID_Step1 { get; set; } = 0;

        public uint NotchPrmID_Step2 { get; set; } = 0;

        /// <summary>
        /// These are public fields rather than properties, so WPF bindings cannot target them and
        /// no change notification is raised; each item gets its own instances.
        /// </summary>
        public SystemTuningPrmInfo Inertia = new SystemTuningPrmInfo();

        public SystemTuningPrmInfo ModelFollow = new SystemTuningPrmInfo();

        public SystemTuningPrmInfo TuningRess = new SystemTuningPrmInfo();

        public SystemTuningPrmInfo NctV = new SystemTuningPrmInfo();

        public uint SeriesID { get; set; } = 0;

        public SystemTuningPrmInfo Friction = new SystemTuningPrmInfo();

        public SystemTuningPrmInfo SpeedControl = new SystemTuningPrmInfo();
        
        public SystemTuningPrmInfo Dmp1PrmOFF = new SystemTuningPrmInfo();

        /// <summary>
        /// Each item gets its own list, which starts empty.
        /// </summary>
        public List<ItemOneParaValue> OneParaValueList = new List<ItemOneParaValue>();
        
        public SystemTuningPrmInfo DeviationLess = new SystemTuningPrmInfo();
        public SystemTuningPrmInfo CompSwch = new SystemTuningPrmInfo();
        public SystemTuningPrmInfo AutoGain = new SystemTuningPrmInfo();
        public SystemTuningPrmInfo FeedFoword = new SystemTuningPrmInfo();
        /// <summary>
        /// Restores six live settings from their Backup* counterparts; each assignment notifies
        /// only if the value differs. For example, TuningMode 2 with BackupTuningMode 0 becomes 0.
        /// The backups are left unchanged, so a second call has the same effect. FrictionEnabled,
        /// SpeedControlEnabled and the segment values are not restored.
        /// </summary>
        public void BackUpSet()
        {
            TuningType = this.BackupTuningType;
            TuningMode = this.BackupTuningMode;
            FilterMode = this.BackupFilterMode;
            UseFriction = this.BackupUseFriction;
            SpeedControlIP = this.BackupSpeedControlIP;
            TuningModeNote = this.BackupTuningModeNote;
        }

        /// <summary>
        /// Message-area flag, colour and text are plain notifying properties with no side effects
        /// beyond the change notification.
        /// </summary>
        public bool MessageAriaFlg
        {
            get { return _messageAriaFlg; }
            set
            {
                SetProperty(ref _messageAriaFlg, value);
            }
        }

        public string MessageAriaColorText
        {
            get { return _messageAriaColorText; }
            set
            {
                SetProperty(ref  _messageAriaColorText, value);
            }
        }

        public string MessageText
        {
            get { return _messageText; }
            set
            {
                SetProperty(ref _messageText, value);
            }
        }
    }
}
