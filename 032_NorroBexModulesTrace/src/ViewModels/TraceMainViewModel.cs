/*
 * Drives the waveform trace screen by connecting to an external trace program over a duplex WCF
 * service, starting the program if needed, and showing one chart per servo. Servos arrive through
 * AddFunctionServoEvents and are registered with the program through the callback object. Each
 * servo then gets a SWServoInfo entry with its own chart and commands. Trace status and data
 * events are matched to these entries by servo component ID. The callback object is shared with
 * this class and calls back into it to show the setting dialog, remove a servo or close the view.
 * Dispose unsubscribes the events, closes the connection, and then disposes the callback, the
 * charts and the model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.Controls;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.MaServiceRef;
using NorroBex.Modules.Trace.Models;
using NorroBex.Modules.Trace.Views;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Modules.Trace.Events.TraceEvents;
using NorroBex.Modules.Trace.Events;
using MaServoInfo = NorroBex.Modules.Trace.DataItem.MaServoInfo;

namespace NorroBex.Modules.Trace.ViewModels
{
    /// <summary>
    /// 波形トレース画面のViewModel。
    /// トレースプログラムを起動して接続し、選択されたサーボを追加して、サーボ毎に最新のトレース結果をグラフに表示する。
    /// </summary>
    public class TraceMainViewModel : BindableBase, ICloseService, IDisposable
    {
        #region フィールド
        private readonly IUnityContainer _unityContainer;
        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationInfoService _applicationInfoService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IResourceService _resourceService;
        private readonly IFunctionService _funcCallService;
        /// <summary>
        /// Base name of this module's resource set; every message and combo text below is looked up
        /// under it.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Trace.Properties.Resources";

        /// <summary>
        /// Model resolved per instance; it is shared with the callback, its servo list decides
        /// CanClose, and it is disposed last.
        /// </summary>
        private TraceModel m_TraceModel;
        /// <summary>
        /// Callback object of the duplex channel, which also carries the servo add, start, stop,
        /// setting and delete requests.
        /// </summary>
        private MaServiceCallback m_Callback;
        /// <summary>
        /// Null until ConnectTraceProgram succeeds, and set back to null by Close.
        /// </summary>
        private MaServiceClient m_Client;
        /// <summary>
        /// Guards Dispose so that its cleanup runs only once.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>ダイアログの親ウィンドウ</summary>
        public Window m_OwnerWindow;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Resolves services, wires the callback's hooks back into this instance, and then
        /// subscribes to the three events.
        /// </summary>
        public TraceMainViewModel(IUnityContainer container)
        {
            _unityContainer = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();
            _messageBoxService = container.Resolve<IMessageBoxService>();
            _resourceService = container.Resolve<IResourceService>();
            _funcCallService = container.Resolve<IFunctionService>();
            // Main window captured at construction; ShowTraceSetting uses it as the owner of the
            // modal setting dialog.
            m_OwnerWindow = Application.Current.MainWindow;

            // Resolved as a new instance because the type is registered without a lifetime
            // manager, and the same object is handed to the callback.
            m_TraceModel = container.Resolve<TraceModel>();
            m_Callback = new MaServiceCallback(_eventAggregator, m_TraceModel);
            // The callback opens the setting dialog through this delegate and receives whether it
            // was closed with OK.
            m_Callback.ShowTraceSetting = ShowTraceSetting;
            m_Callback.ServoDeleted += RemoveServo;
            // When the trace program exits, this view asks the docking region to close it, passing
            // itself as the view model.
            m_Callback.AppExited += () => _funcCallService.DockingRegionViewClose(typeof(TraceMainView).FullName, this);

            ServoList = new ObservableCollection<SWServoInfo>();

            // The true argument keeps strong references to these handlers, so Dispose has to
            // unsubscribe them or the aggregator keeps this instance alive.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddServo, true);
            _eventAggregator.GetEvent<SetTraceStatusEvent>().Subscribe(SetTraceStatus, true);
            _eventAggregator.GetEvent<SetTraceDataEvent>().Subscribe(SetTraceData, true);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 追加されたサーボ(サーボ毎のグラフ)
        /// </summary>
        public ObservableCollection<SWServoInfo> ServoList { get; private set; }
        #endregion

        #region サーボの追加・削除
        /// <summary>
        /// 選択されたサーボをトレースプログラムに追加する
        /// </summary>
        private void AddServo(AddFunctionEventArgs e)
        {
            // The event goes to every function screen; only requests aimed at TraceMainView are
            // handled here.
            if (!e.TargetType.Equals(typeof(TraceMainView)))
            {
                return;
            }
            // If no connection can be made, no servo is added and an error message is shown
            // instead.
            if (!ConnectTraceProgram())
            {
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MESSAGE_OPENTRACE_FAIL"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // Each ID is registered separately; the callback fills info and data by ref, and a
            // chart is built only when it reports success, so a failed ID is skipped without
            // stopping the rest.
            foreach (uint id in e.IDList)
            {
                MaServoInfo info = null;
                MaTraceFileData data = null;
                if (m_Callback.AddServo(id, ref info, ref data))
                {
                    AddServoChart(info, data);
                }
            }
            // Called once after the loop, whether or not any ID was added.
            m_Client.MaActive();
        }

        /// <summary>
        /// トレースプログラムを起動して接続する(起動済みならそのまま接続する)
        /// </summary>
        /// <returns>true:接続した</returns>
        private bool ConnectTraceProgram()
        {
            // An open client is reused; a closed or faulted client falls through, and a new
            // connection is tried.
            if (m_Client != null && m_Client.State == CommunicationState.Opened)
            {
                return true;
            }
            string exePath = _applicationInfoService.GetMAExePath();
            // The program is started only when no process with the executable's name is running
            // and the file exists; if the file is missing, the loop below still tries to connect.
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath)).Length == 0 && File.Exists(exePath))
            {
                Process.Start(exePath);
            }
            // 起動直後はサービスが開くまで待つ
            for (int i = 0; i < 50; i++)
            {
                // Up to 50 tries with 200 ms pauses, about 10 seconds plus call time, block the
                // calling thread; each try builds a new client around the same callback.
                MaServiceClient client = new MaServiceClient(new InstanceContext(m_Callback));
                try
                {
                    if (client.InitializeService() == MaReturnCode.OK)
                    {
                        m_Client = client;
                        // The callback gets the same client, so its own requests use this
                        // connection.
                        m_Callback.Service = client;
                        return true;
                    }
                }
                catch (CommunicationException)
                {
                }
                // Reached when the call returns a code other than OK or throws
                // CommunicationException; other exceptions are not caught here and leave the
                // method.
                client.Abort();
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>
        /// サーボのグラフを作成する
        /// </summary>
        private void AddServoChart(MaServoInfo info, MaTraceFileData data)
        {
            // Adding a servo that already has a chart replaces it: the old entry is removed and
            // its chart view model disposed before the new one is built.
            SWServoInfo swInfo = ServoList.FirstOrDefault(x => x.ServoData.ServoCompornentID == info.ServoCompornentID);
            if (swInfo != null)
            {
                ServoList.Remove(swInfo);
                swInfo.SWChartCtrlVM.Dispose();
            }
            // The ID is copied into a local so that the command lambdas below capture a plain
            // value.
            uint id = info.ServoCompornentID;
            swInfo = new SWServoInfo { DispCategoly = DispDataType.ONLINE_SERVO, ServoData = info, ServoName = info.ServoNm, IsOnline = info.IsOnline, DispSettingData = data };
            swInfo.SWChartCtrl = new SWChartControl();
            swInfo.SWChartCtrlVM = new SWChartControlViewModel(_unityContainer, this, swInfo, swInfo.SWChartCtrl);
            // Setting data is applied to the chart only for online servos; offline servos still
            // keep it in DispSettingData.
            if (info.IsOnline)
            {
                swInfo.SWChartCtrlVM.SetSettingDispData(data);
            }
            // Toggles on IsTraceStart, which SetTraceStatus updates from status events; each
            // request carries one-element arrays for this servo only.
            swInfo.ServoTraceCommand = new DelegateCommand(() =>
            {
                if (swInfo.IsTraceStart)
                {
                    m_Callback.StopTraceSW(new[] { id });
                }
                else
                {
                    m_Callback.StartTraceSW(new[] { (MaServiceRef.MaTraceType)swInfo.SelectTraceType }, new[] { id });
                }
            });
            swInfo.ServoTraceSettingCommand = new DelegateCommand(() =>
            {
                bool bChange = false;
                // The current setting goes in as a one-element array by ref; the entry and the
                // chart are updated only when the callback sets bChange, using the element it may
                // have replaced.
                MaTraceFileData[] fileData = { swInfo.DispSettingData };
                m_Callback.SetSWTraceSetting(new[] { id }, ref bChange, ref fileData);
                if (bChange)
                {
                    swInfo.DispSettingData = fileData[0];
                    swInfo.SWChartCtrlVM.SetSettingDispData(fileData[0]);
                }
            });
            swInfo.ServoTraceParamCommand = new DelegateCommand(() =>
            {
                // Passes the data stored by SetTraceData, which stays unset until the first trace
                // data arrives for this servo.
                m_Callback.OpenParamView(swInfo.ServoName, swInfo.ServoLatestFileData);
            });
            swInfo.ServoDeleteCommand = new DelegateCommand(() =>
            {
                // The entry is not removed here; removal from ServoList happens in RemoveServo,
                // which is wired to the callback's ServoDeleted event.
                if (m_Client.CanDeleteServo(id) == MaReturnCode.OK)
                {
                    m_Client.SetServoStatus(MaServoOperationStatus.DELETE, info);
                    m_Callback.DeleteServo(id);
                }
            });
            // Each item pairs a trace type's numeric value with its resource text; the trace
            // command casts the selected Id back to MaTraceType.
            swInfo.TraceTypeItem = new List<ItemComboInfo>
            {
                new ItemComboInfo { Id = (int)MaServiceRef.MaTraceType.Single, Name = _resourceService.GetResourceString(_resxName, "SW_TRACEMODE_SINGLE") },
                new ItemComboInfo { Id = (int)MaServiceRef.MaTraceType.Succession, Name = _resourceService.GetResourceString(_resxName, "SW_TRACEMODE_SUCCESSION") },
            };
            // Added only after all commands and items are set, so bindings never see a partly
            // built entry.
            ServoList.Add(swInfo);
        }

        /// <summary>
        /// サーボのグラフを削除する
        /// </summary>
        private void RemoveServo(uint servoCompId)
        {
            // IDs with no chart are ignored.
            SWServoInfo swInfo = ServoList.FirstOrDefault(x => x.ServoData.ServoCompornentID == servoCompId);
            if (swInfo != null)
            {
                ServoList.Remove(swInfo);
                swInfo.SWChartCtrlVM.Dispose();
            }
        }
        #endregion

        #region トレース状態と結果の表示
        /// <summary>
        /// Status events for servos with no chart are dropped.
        /// </summary>
        private void SetTraceStatus(SetTraceStatusArgs arg)
        {
            SWServoInfo swInfo = ServoList.FirstOrDefault(x => x.ServoData.ServoCompornentID == arg.ServoCompID);
            if (swInfo == null)
            {
                return;
            }
            // Any status other than done, cancel or failure counts as running, so a status with no
            // name here also shows as running.
            swInfo.IsTraceStart = arg.status != MaServiceRef.MaTraceStatus.DONE_TRACE
                               && arg.status != MaServiceRef.MaTraceStatus.CANCEL_TRACE
                               && arg.status != MaServiceRef.MaTraceStatus.FAILURE_TRACE;
            // The status is forwarded as an int with the servo ID for the progress LED, even when
            // the running state did not change.
            _eventAggregator.GetEvent<SetOnProgressLEDEvent>().Publish(new SetOnProgressLEDArgs { ServoCompID = arg.ServoCompID, status = (int)arg.status });
        }

        private void SetTraceData(SetTraceDataArgs arg)
        {
            SWServoInfo swInfo = ServoList.FirstOrDefault(x => x.ServoData.ServoCompornentID == arg.ServoCompID);
            if (swInfo == null)
            {
                return;
            }
            // The raw data is kept for the parameter view, and a RecentData wrapper becomes
            // BaseData before the chart is refreshed through SetSingleDispData.
            swInfo.ServoLatestFileData = arg.data;
            RecentData recent = new RecentData();
            recent.SetData(new MaTraceFileDataEx(arg.data));
            swInfo.BaseData = recent;
            swInfo.SWChartCtrlVM.SetSingleDispData();
        }
        #endregion

        #region トレース設定
        /// <summary>
        /// トレース設定画面を表示する
        /// </summary>
        /// <returns>true:OKで閉じた</returns>
        private bool ShowTraceSetting(List<ItemServoInfo> servos, List<MaTraceFileData> datas)
        {
            // ShowDialog blocks until the window closes, and m_OK is read inside the using block,
            // before the view model is disposed.
            using (TraceSettingViewModel viewModel = new TraceSettingViewModel(_unityContainer, servos, datas, -1))
            {
                TraceSettingView view = new TraceSettingView(viewModel);
                view.Owner = m_OwnerWindow;
                view.ShowDialog();
                return viewModel.m_OK;
            }
        }
        #endregion

        #region ICloseService
        public bool CanClose()
        {
            // If any servo is still tracing, closing is refused with a warning.
            if (m_TraceModel.m_ServoInfo.Exists(x => x.RunTrace))
            {
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "SW_MESSAGE_STOPTRACE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }
            // With no open connection, closing is allowed; otherwise the trace program decides
            // through its CanClose reply.
            return m_Client == null || m_Client.State != CommunicationState.Opened || m_Client.CanClose() == MaReturnCode.OK;
        }

        public void Close()
        {
            m_TraceModel.ExitApp();
            if (m_Client != null)
            {
                // The client is aborted rather than closed gracefully, and it is cleared so that a
                // later ConnectTraceProgram opens a new connection.
                m_Client.Abort();
                m_Client = null;
            }
        }
        #endregion

        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddServo);
                    _eventAggregator.GetEvent<SetTraceStatusEvent>().Unsubscribe(SetTraceStatus);
                    _eventAggregator.GetEvent<SetTraceDataEvent>().Unsubscribe(SetTraceData);
                    // Close runs while the callback still exists; the model is disposed last,
                    // after the callback that was given it and the charts.
                    Close();
                    m_Callback.Dispose();
                    foreach (SWServoInfo swInfo in ServoList)
                    {
                        swInfo.SWChartCtrlVM.Dispose();
                    }
                    ServoList.Clear();
                    m_TraceModel.Dispose();
                }
                // Set even when disposing is false, so any later call does nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
