/*
 * Drives one axis tile in the workspace view. Setting AxisCompornentId builds a WorkspaceAxisModel
 * and fills the name, image, address and motor type from it. A WinForms timer ticks DispStatus
 * every 1000 ms; while monitorStart is true it starts the model's monitor if needed, reads monitor
 * data on a worker thread, and maps the result to the bound bit statuses, alarm text, colors and
 * TmpStatus. TmpStatus and StatusDisp decide whether the timer and monitor run: going Offline
 * stops both and resets the display, and leaving Offline restarts the timer when monitorStart is
 * set. Dispose stops the timer and nulls the model, and DispStatus checks for that after its
 * await.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.Practices.Prism.Mvvm;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;

using System.Windows;
using System.Windows.Media;

using NorroBex.Modules.Workspace.Interfaces;
using NorroBex.Modules.Workspace.Models;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Workspace.ViewModels
{
    /// <summary>
    /// View model for a single axis; raises StatusChangeEvent when its status is set and owns a
    /// timer that Dispose releases.
    /// </summary>
    class WorkspaceAxisViewModel : BindableBase, IWorkspaceAxisViewModel, IDisposable
    {
        /// <summary>
        /// Null until AxisCompornentId is first set and null again after Dispose. DispAxisName and
        /// StopTimer use it without a check, so AxisCompornentId must be set before TmpStatus or
        /// StatusDisp are assigned.
        /// </summary>
        private WorkspaceAxisModel model;
        private readonly IUnityContainer container;

        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// True only while StatusDisp is true and IsPnlCommandFlag is false. It gates StartTimer
        /// when leaving Offline and the monitoring branch of DispStatus.
        /// </summary>
        private bool monitorStart = false;
        /// <summary>
        /// Holds the result of StartSpecifiedMonitor, so the monitor is started once and
        /// StopSpecifiedMonitor is only called when a start succeeded.
        /// </summary>
        private bool _MonitorRunFlg = false;
        /// <summary>
        /// Opens a short window in which DispStatus may send one alarm reset; StartTimer opens it
        /// and dispAlarmClearCount closes it.
        /// </summary>
        public bool DispAlarmClearFlag { get; set; }
        /// <summary>
        /// Ticks left in the reset window. From 5, the check in DispStatus sees 5, 4, 3, 2, 1 on
        /// the first five ticks and clears the flag on the sixth, when it sees 0.
        /// </summary>
        public int dispAlarmClearCount = 0;

        /// <summary>
        /// Fixed IDs that IsOptionAlarm passes to YeGetAlarmIDforFixedIDIF, one query per ID.
        /// </summary>
        private const uint OpFixId1 = 3696;
        private const uint OpFixId2 = 3697;
        private const uint OpFixId3 = 3698;
        private const uint OpFixId4 = 3699;
        private const uint OpFixId5 = 3700;
        private const uint OpFixId6 = 3701;
        private const uint OpFixId7 = 3712;
        private const uint OpFixId8 = 3713;

        // Timer
        private int timerInterval = 1000;
        /// <summary>
        /// Its Tick runs DispStatus; the interval and handler are set in the constructor and it is
        /// not started until StartTimer or the TmpStatus setter starts it.
        /// </summary>
        private System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();

        // 固定番号リスト(オプションでのアラームリセット期間用
        private uint[] OptionFixedIdList = new uint[]
        {
            OpFixId1,
            OpFixId2,
            OpFixId3,
            OpFixId4,
            OpFixId5,
            OpFixId6,
            OpFixId7,
            OpFixId8,
        };

        /// <summary>
        /// Public vars *
        /// </summary>
        private uint _AxisCompornentId;

        /// <summary>
        /// Setting the ID refreshes every static display field from the model.
        /// </summary>
        public uint AxisCompornentId
        {
            get
            {
                return _AxisCompornentId;
            }
            set
            {
                this._AxisCompornentId = value;

                // Only the first assignment builds the model; later ones keep the existing model
                // but still update the stored ID that the alarm reset uses.
                if (model == null)
                {
                    model = new WorkspaceAxisModel(container, _AxisCompornentId);
                }

                DispAxisName();

                DispAxisImage();
                DispMortorType();
            }
        }

        // モデルから取得した状態を保持する仮変数
        private WorkspaceAxisModel.Status _tmpStatus = WorkspaceAxisModel.Status.Offline;
        /// <summary>
        /// The setter picks one of three paths by the new value and the old one, and raises
        /// StatusChangeEvent on every assignment, even an unchanged one.
        /// </summary>
        public WorkspaceAxisModel.Status TmpStatus
        {
            get
            {
                return this._tmpStatus;
            }
            set
            {
                // StopTimer runs before the field changes so it still sees the previous
                // non-Offline status and stops a running monitor.
                if (value == WorkspaceAxisModel.Status.Offline)
                {
                    StopTimer();
                    this._tmpStatus = value;
                    DispAxisName();
                }
                else if (this._tmpStatus == WorkspaceAxisModel.Status.Offline)
                {
                    // Leaving Offline starts the timer and monitor only when the tile is set to
                    // monitor; the name is refreshed because the model derives it from the status.
                    if (monitorStart)
                    {
                        StartTimer();
                    }
                    this._tmpStatus = value;
                    DispAxisName();
                }
                else
                {
                    // Between two non-Offline values the timer is restarted when status display is
                    // on, and the name is not recomputed.
                    if (_StatusDisp)
                    {
                        myTimer.Start();
                    }
                    this._tmpStatus = value;
                }

                if (StatusChangeEvent != null)
                {
                    StatusChangeEvent(this, new EventArgs());
                }
            }
        }

        private string _axisName = "";
        public string AxisName
        {
            get { return _axisName; }
            set { SetProperty(ref _axisName, value); }
        }

        private string _axisTypeImagePath;
        public string AxisTypeImagePath
        {
            get
            {
                return _axisTypeImagePath;
            }
            set
            {
                // A null or empty path hides the image and keeps the previous path; a non-empty
                // path is stored but does not set the visibility back.
                if (string.IsNullOrEmpty(value))
                {
                    AxisTypeVisibility = Visibility.Hidden;
                }
                else
                {
                    SetProperty(ref _axisTypeImagePath, value);
                }
            }
        }

        private Visibility _axisTypeVisibility;
        public Visibility AxisTypeVisibility
        {
            get
            {
                return _axisTypeVisibility;
            }
            set
            {
                SetProperty(ref _axisTypeVisibility, value);
            }
        }

        private string _exAddress = "";
        public string ExAddress
        {
            get
            {
                return _exAddress;
            }
            set
            {
                SetProperty(ref _exAddress, value);
            }
        }

        /// <summary>
        /// Holds "Hidden" or "Visible"; set by StatusDisp and by the mouse enter and leave
        /// commands.
        /// </summary>
        private string _axisNameDisp = "Hidden";
        public string axisNameDisp
        {
            get
            {
                return _axisNameDisp;
            }
            set
            {
                SetProperty(ref _axisNameDisp, value);
            }
        }

        private bool _isPnlCommandFlag = true;
        public bool IsPnlCommandFlag
        {
            get
            {
                return _isPnlCommandFlag;
            }
            set
            {
                SetProperty(ref _isPnlCommandFlag, value);
            }
        }

        /// <summary>
        /// StatusDisp decides whether this tile monitors the device and how the name label is
        /// shown.
        /// </summary>
        private bool _StatusDisp = true;
        /// <summary>ステータス表示の有無</summary>
        public bool StatusDisp
        {
            get
            {
                return _StatusDisp;
            }
            set
            {
                _StatusDisp = value;
                // Monitoring needs status display on and the panel command flag off; the name is
                // then hidden until hover. In any other case the name stays visible and the
                // monitor is stopped on the next tick.
                if (_StatusDisp && IsPnlCommandFlag == false)
                {
                    axisNameDisp = "Hidden";
                    monitorStart = true;
                }
                else
                {
                    axisNameDisp = "Visible";
                    monitorStart = false;
                }

                // Assigning Online while not Offline runs the TmpStatus setter again, which
                // restarts the timer if status display is on; the next tick recomputes the real
                // status, such as Alarm.
                if (TmpStatus != WorkspaceAxisModel.Status.Offline)
                {
                    TmpStatus = WorkspaceAxisModel.Status.Online;
                }
            }
        }

        private string _motorTypeName = string.Empty;
        /// <summary>モータ機種名</summary>
        public string MotorTypeName
        {
            get { return _motorTypeName; }
            set { SetProperty(ref _motorTypeName, value); }
        }
        
        private WorkspaceServoModel.Status _foregroundConvertStatus = WorkspaceServoModel.Status.Offline;
        public WorkspaceServoModel.Status ForegroundConvertStatus
        {
            get
            {
                return _foregroundConvertStatus;
            }
            set
            {
                SetProperty(ref _foregroundConvertStatus, value);
            }
        }

        /// <summary>
        /// "#FFFFFF80" is the color DispStatus sets for a level 3 alarm; text on it turns black,
        /// and on any other color it is white.
        /// </summary>
        private string alarmColor = "White";
        public string AlarmColor
        {
            get
            {
                return alarmColor;
            }
            set
            {
                SetProperty(ref alarmColor, value);
                if (alarmColor.Equals("#FFFFFF80"))
                {
                    AlarmForeColor = Brushes.Black;
                }
                else
                {
                    AlarmForeColor = Brushes.White;
                }
            }
        }

        private Brush _AlarmForeColor = Brushes.White;
        public Brush AlarmForeColor
        {
            get
            {
                return _AlarmForeColor;
            }
            set
            {
                SetProperty(ref _AlarmForeColor, value);
            }
        }

        private string _AlarmNo = "";
        public string AlarmNo
        {
            get
            {
                return _AlarmNo;
            }
            set
            {
                SetProperty(ref _AlarmNo, value);
            }
        }

        /// <summary>
        /// Shows "SVON" when the monitor reports servo on and "POWER" otherwise; DispStatus resets
        /// it to "POWER" at the start of every tick.
        /// </summary>
        private string _PowerServoOnStr = "POWER";
        public string PowerServoOnStr
        {
            get
            {
                return _PowerServoOnStr;
            }
            set
            {
                SetProperty(ref _PowerServoOnStr, value);
            }
        }

        private WorkspaceAxisModel.BitStatus _PowerServoOnStatus = WorkspaceAxisModel.BitStatus.Off;
        public WorkspaceAxisModel.BitStatus PowerServoOnStatus
        {
            get
            {
                return _PowerServoOnStatus;
            }
            set
            {
                SetProperty(ref _PowerServoOnStatus, value);
            }
        }

        private WorkspaceAxisModel.BitStatus _HBBStatus = WorkspaceAxisModel.BitStatus.Off;
        public WorkspaceAxisModel.BitStatus HBBStatus
        {
            get
            {
                return _HBBStatus;
            }
            set
            {
                SetProperty(ref _HBBStatus, value);
            }
        }

        private WorkspaceAxisModel.BitStatus _ESTPStatus = WorkspaceAxisModel.BitStatus.Off;
        public WorkspaceAxisModel.BitStatus ESTPStatus
        {
            get
            {
                return _ESTPStatus;
            }
            set
            {
                SetProperty(ref _ESTPStatus, value);
            }
        }

        private WorkspaceAxisModel.BitStatus _POTStatus = WorkspaceAxisModel.BitStatus.Off;
        public WorkspaceAxisModel.BitStatus POTStatus
        {
            get
            {
                return _POTStatus;
            }
            set
            {
                SetProperty(ref _POTStatus, value);
            }
        }

        private WorkspaceAxisModel.BitStatus _NOTStatus = WorkspaceAxisModel.BitStatus.Off;
        public WorkspaceAxisModel.BitStatus NOTStatus
        {
            get
            {
                return _NOTStatus;
            }
            set
            {
                SetProperty(ref _NOTStatus, value);
            }
        }

        /// <summary>
        /// These four brushes stay Transparent until the model lists the matching status ID in
        /// DICT_MEANING; Black then makes the label visible.
        /// </summary>
        private Brush _HBBForeground = Brushes.Transparent;
        public Brush HBBForeground
        {
            get
            {
                return _HBBForeground;
            }
            set
            {
                SetProperty(ref _HBBForeground, value);
            }
        }

        private Brush _ESTPForeground = Brushes.Transparent;
        public Brush ESTPForeground
        {
            get
            {
                return _ESTPForeground;
            }
            set
            {
                SetProperty(ref _ESTPForeground, value);
            }
        }

        private Brush _POTForeground = Brushes.Transparent;
        public Brush POTForeground
        {
            get
            {
                return _POTForeground;
            }
            set
            {
                SetProperty(ref _POTForeground, value);
            }
        }

        private Brush _NOTForeground = Brushes.Transparent;
        public Brush NOTForeground
        {
            get
            {
                return _NOTForeground;
            }
            set
            {
                SetProperty(ref _NOTForeground, value);
            }
        }

        /// <summary>
        /// Public actions *
        /// </summary>
        public WorkspaceAxisViewModel(IUnityContainer container)
        {
            this.container = container;

            this._interprocComService = container.Resolve<IInterprocessComService>();

            DispAlarmClearFlag = false;

            //Timer
            myTimer.Interval = this.timerInterval;
            myTimer.Tick += new EventHandler(DispStatus);
        }

        /// <summary>
        /// StopTimer runs while the model is still set because it may call StopSpecifiedMonitor;
        /// the nulled fields let a DispStatus call still awaiting monitor data return early.
        /// </summary>
        public void Dispose()
        {
            StopTimer();
            myTimer.Dispose();
            myTimer = null;
            model = null;
        }

        private DelegateCommand mouseEnterCommand;
        public ICommand MouseEnterCommand
        {
            get
            {
                // The command is created on first access and reused afterwards.
                if (this.mouseEnterCommand == null)
                    this.mouseEnterCommand = new DelegateCommand(this.MouseEnter);
                return this.mouseEnterCommand;
            }
        }

        private DelegateCommand mouseLeaveCommand;
        public ICommand MouseLeaveCommand
        {
            get
            {
                if (this.mouseLeaveCommand == null)
                    this.mouseLeaveCommand = new DelegateCommand(this.MouseLeave);
                return this.mouseLeaveCommand; ;
            }
        }

        public event EventHandler StatusChangeEvent;

        /// <summary>
        /// With status display on, the name appears on hover and hides again on leave.
        /// </summary>
        private void MouseEnter()
        {
            if(StatusDisp == true)
            {
                axisNameDisp = "Visible";
            }
        }

        private void MouseLeave()
        {
            if (StatusDisp == true)
            {
                axisNameDisp = "Hidden";
            }
        }




        /// <summary>
        /// Private methods *
        /// </summary>
        private void DispAxisName()
        {
            // The name depends on the current status, so it is refreshed when entering or leaving
            // Offline.
            AxisName = model.GetAxisName(this.TmpStatus);
        }

        private void DispAxisImage()
        {
            AxisTypeImagePath = model.GetAxisImagePath();
            ExAddress = model.GetExAddress();
        }

        private void DispMortorType()
        {
            // The motor type text depends on the application's execution mode from the
            // interprocess service.
            MotorTypeName = model.GetMotorTypeNM(_interprocComService.AppExecMode);
        }

        /// <summary>
        /// Starts the device monitor once, shows the labels for the status IDs the model supports,
        /// and opens a five-tick window for the alarm reset. If StartSpecifiedMonitor returns
        /// false, the next call tries again and reopens the window.
        /// </summary>
        private void StartTimer()
        {
            if (_MonitorRunFlg == false)
            {
                _MonitorRunFlg = model.StartSpecifiedMonitor();

                if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.HBB) == true)
                {
                    HBBForeground = Brushes.Black;
                }
                else
                {
                    HBBForeground = Brushes.Transparent;
                }
                if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.ESTP) == true)
                {
                    ESTPForeground = Brushes.Black;
                }
                else
                {
                    ESTPForeground = Brushes.Transparent;
                }
                if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.POT) == true)
                {
                    POTForeground = Brushes.Black;
                }
                else
                {
                    POTForeground = Brushes.Transparent;
                }
                if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.NOT) == true)
                {
                    NOTForeground = Brushes.Black;
                }
                else
                {
                    NOTForeground = Brushes.Transparent;
                }

                DispAlarmClearFlag = true;
                dispAlarmClearCount = 5;
            }

            // The timer starts whether or not the monitor start succeeded; DispStatus retries the
            // start on each tick.
            myTimer.Start();
        }

        /// <summary>
        /// Stops the timer, stops the monitor only if it is running and the status is not yet
        /// Offline, then puts every display field back to its default and closes the reset window.
        /// </summary>
        private void StopTimer()
        {
            myTimer.Stop();
            if (TmpStatus != WorkspaceAxisModel.Status.Offline)
            {
                if (_MonitorRunFlg == true)
                {
                    model.StopSpecifiedMonitor();
                    _MonitorRunFlg = false;
                }
            }

            PowerServoOnStr = "POWER";
            PowerServoOnStatus = WorkspaceAxisModel.BitStatus.Off;

            HBBStatus = WorkspaceAxisModel.BitStatus.Off;

            ESTPStatus = WorkspaceAxisModel.BitStatus.Off;

            POTStatus = WorkspaceAxisModel.BitStatus.Off;

            NOTStatus = WorkspaceAxisModel.BitStatus.Off;

            AlarmNo = "";
            AlarmColor = "White";

            DispAlarmClearFlag = false;
            dispAlarmClearCount = 0;
        }

        /// <summary>
        /// Timer tick handler. The current bit statuses are copied first and only changed values
        /// are written back at the end, so a tick with monitoring off leaves them as they were.
        /// </summary>
        private async void DispStatus(Object sender, EventArgs e)
        {
            string strAlarm = "";
            uint wAlarm = 0;
            ushort alarmLevel = 0;
            Dictionary<WorkspaceAxisModel.DispStatusID, WorkspaceAxisModel.BitStatus> arrayStatus = new Dictionary<WorkspaceAxisModel.DispStatusID, WorkspaceAxisModel.BitStatus>();

            WorkspaceAxisModel.BitStatus tmpPowerServoOnStatus = PowerServoOnStatus;
            WorkspaceAxisModel.BitStatus tmpHBBStatus = HBBStatus;
            WorkspaceAxisModel.BitStatus tmpESTPStatus = ESTPStatus;
            WorkspaceAxisModel.BitStatus tmpPOTStatus = POTStatus;
            WorkspaceAxisModel.BitStatus tmpNOTStatus = NOTStatus;

            PowerServoOnStr = "POWER";

            //アラーム表示圏外　時間切れ
            if (DispAlarmClearFlag == true)
            {
                // Post-decrement: the comparison sees the old count, so with 1 the count drops to
                // 0 and the window stays open; with 0 it closes.
                if (0 >= dispAlarmClearCount--)
                {
                    DispAlarmClearFlag = false;
                    dispAlarmClearCount = 0;
                }
            }


            // monitorStart is set only by StatusDisp. When it is false, any running device monitor
            // is stopped here on the next tick.
            if (monitorStart == true)
            {
                // Starts the monitor when monitoring was switched on while the timer was already
                // running. Unlike StartTimer, this path does not open the alarm reset window.
                if (_MonitorRunFlg == false)
                {
                    _MonitorRunFlg = model.StartSpecifiedMonitor();

                    if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.HBB) == true)
                    {
                        HBBForeground = Brushes.Black;
                    }
                    else
                    {
                        HBBForeground = Brushes.Transparent;
                    }
                    if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.ESTP) == true)
                    {
                        ESTPForeground = Brushes.Black;
                    }
                    else
                    {
                        ESTPForeground = Brushes.Transparent;
                    }
                    if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.POT) == true)
                    {
                        POTForeground = Brushes.Black;
                    }
                    else
                    {
                        POTForeground = Brushes.Transparent;
                    }
                    if (model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.NOT) == true)
                    {
                        NOTForeground = Brushes.Black;
                    }
                    else
                    {
                        NOTForeground = Brushes.Transparent;
                    }
                }

                uint statusPower = 0;
                // The monitor read runs on a worker thread and fills arrayStatus, wAlarm and
                // statusPower through ref parameters before the await resumes.
                var monitorResult = await Task.Run(() =>
                {
                    return model.GetSpecifiedMonitorData(ref arrayStatus, ref wAlarm, ref statusPower);
                });

                // Dispose may have run during the await; stop here rather than use the nulled
                // model or timer.
                if (myTimer == null || model == null)
                {
                    return;
                }

                if (monitorResult == true)
                {
                    // Relies on a successful read always filling the PowerServoOn entry; the other
                    // bits are read only when DICT_MEANING lists them and otherwise keep their
                    // previous value.
                    if (arrayStatus[WorkspaceAxisModel.DispStatusID.PowerServoOn] == WorkspaceAxisModel.BitStatus.ServoOn)
                    {
                        PowerServoOnStr = "SVON";
                    }
                    else
                    {
                        PowerServoOnStr = "POWER";
                    }

                    tmpPowerServoOnStatus = arrayStatus[WorkspaceAxisModel.DispStatusID.PowerServoOn];


                    if (model != null)
                    {
                        if(model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.HBB))
                        {
                            tmpHBBStatus = arrayStatus[WorkspaceAxisModel.DispStatusID.HBB];
                        }
                    }

                    if (model != null)
                    {
                        if(model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.ESTP))
                        {
                            tmpESTPStatus = arrayStatus[WorkspaceAxisModel.DispStatusID.ESTP];
                        }
                    }

                    if (model != null)
                    {
                        if(model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.POT))
                        {
                            tmpPOTStatus = arrayStatus[WorkspaceAxisModel.DispStatusID.POT];
                        }
                    }

                    if (model != null)
                    {
                        if(model.DICT_MEANING.ContainsKey(WorkspaceAxisModel.DispStatusID.NOT))
                        {
                            tmpNOTStatus = arrayStatus[WorkspaceAxisModel.DispStatusID.NOT];
                        }
                    }

                    // A nonzero alarm code is turned into text and a level; the level picks
                    // Warning or Alarm below.
                    if (wAlarm != 0)
                    {
                        if (model != null)
                        {
                            model.GetAlarmName(wAlarm, ref strAlarm, ref alarmLevel);
                        }
                                                
                        AlarmNo = strAlarm;
                    }
                }
                else
                {
                    // A failed read marks every bit as Err, and the status becomes Err below.
                    tmpPowerServoOnStatus = WorkspaceAxisModel.BitStatus.Err;
                    tmpHBBStatus = WorkspaceAxisModel.BitStatus.Err;
                    tmpESTPStatus = WorkspaceAxisModel.BitStatus.Err;
                    tmpPOTStatus = WorkspaceAxisModel.BitStatus.Err;
                    tmpNOTStatus = WorkspaceAxisModel.BitStatus.Err;
                }

                WorkspaceAxisModel.Status tmpStatus;
                // Order matters: a failed read gives Err, no alarm gives Online, level 3 gives
                // Warning, and any other level gives Alarm. For example, a nonzero code with level
                // 3 sets the color "#FFFFFF80" and black text, while level 1 sets "Tomato".
                if (monitorResult == false)
                {
                    tmpStatus = WorkspaceAxisModel.Status.Err;

                    AlarmNo = "";
                    AlarmColor = "White";

                }
                else if (wAlarm == 0)
                {
                    tmpStatus = WorkspaceAxisModel.Status.Online;

                    AlarmNo = "";
                    AlarmColor = "White";

                }
                else if (alarmLevel == 3)
                {
                    tmpStatus = WorkspaceAxisModel.Status.Warning;
                    AlarmColor = "#FFFFFF80";

                }
                else
                {
                    tmpStatus = WorkspaceAxisModel.Status.Alarm;
                    AlarmColor = "Tomato";

                }

                //ステータスが変化
                if (TmpStatus != tmpStatus)
                {
                    if (StatusChangeEvent != null)
                    {
                        //ステータスチェンジイベントが存在の場合、
                        //状態変化を伝える
                        TmpStatus = tmpStatus;
                        StatusChangeEvent(this, e);
                    }
                }

                //アラームリセット
                if (DispAlarmClearFlag == true && statusPower == 2 && System.Windows.Application.Current.MainWindow.IsActive)
                {
                    List<uint> ComIdList = new List<uint>();
                    ComIdList.Add(AxisCompornentId);

                    // Only alarms that match one of the fixed option IDs are reset through the
                    // function service.
                    if (IsOptionAlarm(ComIdList, wAlarm))
                    {
                        var functionService = container.Resolve<IFunctionService>();
                        functionService.FuncExecute(SigmaFuncExecuteID.SigmaFunctionChangeAlarmReset, ComIdList);
                    }

                    // The window closes after one attempt, whether or not a reset was sent.
                    DispAlarmClearFlag = false;
                }

            }
            else
            {
                // With monitoring off, a running monitor is stopped here and the display values
                // are left unchanged.
                if (_MonitorRunFlg == true)
                {
                    if (model != null)
                    {
                        model.StopSpecifiedMonitor();
                    }
                    _MonitorRunFlg = false;
                }
            }

            // Only changed values are assigned, so the view is notified only for real changes.
            if (PowerServoOnStatus != tmpPowerServoOnStatus)
            {
                PowerServoOnStatus = tmpPowerServoOnStatus;
            }
            if (HBBStatus != tmpHBBStatus)
            {
                HBBStatus = tmpHBBStatus;
            }
            if (ESTPStatus != tmpESTPStatus)
            {
                ESTPStatus = tmpESTPStatus;
            }
            if (POTStatus != tmpPOTStatus)
            {
                POTStatus = tmpPOTStatus;
            }
            if (NOTStatus != tmpNOTStatus)
            {
                NOTStatus = tmpNOTStatus;
            }
        }


        /// <summary>オプションのアラームかチェック</summary>
        private Boolean IsOptionAlarm(List<uint> ComIdList, uint alarm)
        {
            // For each component, asks IFunctionServo which alarm code each fixed ID maps to, and
            // returns true at the first result of 1 whose code equals the given alarm. An alarm
            // that matches the third fixed ID returns after three queries; an empty list or no
            // match returns false.
            uint alarmcode = 0;

            var funcService = container.Resolve<IFunctionServo>();
            foreach (uint componentId in ComIdList)
            {
                foreach (uint fixid in OptionFixedIdList)
                {
                    alarmcode = 0;
                    uint res = funcService.YeGetAlarmIDforFixedIDIF(componentId, fixid, ref alarmcode);

                    if ((res == 1) && (alarm == alarmcode))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
