/*
 * Drives the workspace panel that lists servo views. It resolves its services from the Unity
 * container and subscribes to aggregator events that add a servo, delete one, clear all before a
 * project opens, or request a servo-pack deletion, and it exposes bindable properties and lazily
 * built commands to the view. The servo list in Items is never edited in place: each change copies
 * it, edits the copy and assigns it back. Each servo view's DataContext is cast to its view model
 * to read its component ID or set its display state. Warning and Alarm states from servo view
 * models are kept in alarmList, from which the banner text and colours are recomputed.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using static NorroBex.Infrastructure.Events.HomeModuleEvents;
using static NorroBex.Infrastructure.Events.InterprocessComEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Workspace.Interfaces;
using NorroBex.Modules.Workspace.Models;
using static NorroBex.Modules.Workspace.Models.WorkspaceServoModel;

namespace NorroBex.Modules.Workspace.ViewModels
{
    /// <summary>
    /// Implements ICloseService so the host can ask CanClose and then call Close; Close empties the
    /// list through the same path used when a project is about to open.
    /// </summary>
    public class WorkspaceViewModel : BindableBase, IWorkspaceViewModel, ICloseService
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public WorkspaceViewModel(IUnityContainer container)
        {
            //依存解決
            this.eventAggregator = container.Resolve<IEventAggregator>();
            // Every service is resolved once here and kept in a readonly field; funcCallService is
            // also cast to IConnectService wherever delete checks and notifications are needed, so
            // the resolved IFunctionService must implement that interface too or those casts
            // throw.
            this.funcCallService = container.Resolve<IFunctionService>();
            this.componentService = container.Resolve<IComponentService>();
            this.functionConnect = container.Resolve<IFunctionConnect>();
            this.messageBoxService = container.Resolve<IMessageBoxService>();
            this.resourceService = container.Resolve<IResourceService>();
            this.errorService = container.Resolve<IErrorService>();
            this.functionProject = container.Resolve<IFunctionProject>();
            // The interprocess service supplies the execution mode and the MPE temp path; the
            // application info service supplies the MPE status string that decides button
            // visibility and how the delete button behaves.
            this._interprocComService = container.Resolve<IInterprocessComService>();
            this._applicationInfoService = container.Resolve<IApplicationInfoService>();

            // The container itself is kept because AddServo resolves a fresh IWorkspaceServoView
            // for every servo it adds.
            this.container = container;

            //イベント
            this.eventAggregator.GetEvent<AddComponentedEvents>().Subscribe(AddServo);
            // This class both publishes and subscribes to DeleteEvents: each component ID it
            // publishes while removing servos from the list also reaches DeleteServo here, which
            // disconnects that servo and deletes its servo pack.
            this.eventAggregator.GetEvent<DeleteEvents>().Subscribe(DeleteServo);
            // The uint payload of PreOpenProjectEvents is ignored; any project-open request clears
            // the whole list.
            this.eventAggregator.GetEvent<PreOpenProjectEvents>().Subscribe(DeleteAllServo);
            this.eventAggregator.GetEvent<DeleteServoPackReqEvents>().Subscribe(DeleteServoPackReq);

            //サーボ状態表示ステータスのデフォルト値は状態表示ON
            StatusOn = true;
            // Setting StatusOn to true first gives alarm height 25 and monitor height 0; setting
            // StatusOff to false afterwards keeps those heights, because its setter only changes
            // them when given true.
            StatusOff = false;

            // Items is not initialised and stays null until the first servo is added, which is why
            // several methods test it for null; SelectedItems starts as an empty list so
            // DeleteButtonClick can read its Count.
            SelectedItems = new List<IWorkspaceServoView>();
        }

        /// <summary>
        /// ViewModelを閉じれ良いか判定する
        /// </summary>
        /// <returns>大丈夫true</returns>
        public bool CanClose()
        {
            // Closing is never refused.
            return true;
        }

        /// <summary>
        /// Viewを閉じたときの処理を入れる
        /// </summary>
        public void Close()
        {
            //リストのサーボを削除する
            DeleteAllItem();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// アラーム表示タイトル
        /// </summary>
        public string AlarmStr
        {
            // Bound to the banner title; ServoAlarmChangeEvent sets it to an empty string or to
            // the AlarmString or WarningString resource.
            set { SetProperty(ref alarmStr, value); }
            get { return alarmStr; }
        }

        /// <summary>
        /// アラーム表示Gridの高さ
        /// </summary>
        public int AlamHeight
        {
            set { SetProperty(ref alamHeight, value); }
            get { return alamHeight; }
        }

        /// <summary>
        /// アラーム表示Gridの色
        /// </summary>
        public string AlarmColor
        {
            // Holds a colour name or hex string rather than a Brush; it starts as WhiteSmoke and
            // is set back to that whenever alarmList becomes empty.
            set { SetProperty(ref alarmColor, value); }
            get { return alarmColor; }
        }
        /// <summary>
        /// アラーム表示文字の色
        /// </summary>
        private Brush _AlarmForeColor = Brushes.White;
        /// <summary>
        /// ServoAlarmChangeEvent sets this to White for the cleared and Alarm banners and to Black
        /// for the Warning banner.
        /// </summary>
        public Brush AlarmForeColor { get => _AlarmForeColor; set => SetProperty(ref _AlarmForeColor, value); }

        /// <summary>
        /// モニタ表示Gridの高さ
        /// </summary>
        public int MonitorHeight
        {
            set { SetProperty(ref monitorHeight, value); }
            get { return monitorHeight; }
        }

        /// <summary>
        /// 被選択アイテム郡
        /// </summary>
        public List<IWorkspaceServoView> SelectedItems {
            // Bound from the view; DeleteButtonClick reads it to know which servo views to dispose
            // and remove.
            set { SetProperty(ref selectedItems, value); }
            get { return selectedItems; }
        }

        /// <summary>
        /// サーボ郡
        /// </summary>
        public List<IWorkspaceServoView> Items
        {
            // Assign a new list rather than mutating the current one: List raises no change
            // events, and SetProperty only notifies when the reference changes.
            set { SetProperty(ref this._items, value); }
            get { return this._items; }
        }

        /// <summary>
        /// 状態表示Onのフラグ
        /// </summary>
        public bool StatusOn
        {
            set
            {
                // Only a true value changes the grid heights, giving the alarm row 25 and the
                // monitor row 0; setting false just stores the flag.
                SetProperty(ref statusOn, value);
                if (value)
                {
                    AlamHeight = 25;
                    MonitorHeight = 0;
                }
            }
            get { return statusOn; }
        }

        /// <summary>
        /// 状態表示Offのフラグ
        /// </summary>
        public bool StatusOff
        {
            set
            {
                // Mirror of StatusOn: true sets the alarm row to 0 and the monitor row to 25,
                // false only stores the flag.
                SetProperty(ref statusOff, value);
                if (value)
                {
                    AlamHeight = 0;
                    MonitorHeight = 25;
                }
            }
            get { return statusOff; }
        }

        /// <summary>
        /// ファンクションメニュー解除
        /// </summary>
        public bool DropDownOpen
        {
            set { SetProperty(ref dropDownOpen, value); }
            get { return dropDownOpen; }
        }

        /// <summary>
        /// Recomputed on every read and never announced through PropertyChanged by this class; the
        /// save button is hidden whenever the interprocess service reports MPE execution mode.
        /// </summary>
        public System.Windows.Visibility VisibilitySaveButton
        {
            get
            {
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    return System.Windows.Visibility.Hidden;
                }
                return System.Windows.Visibility.Visible;
            }
        }

        public System.Windows.Visibility VisibilityAddSvpButton
        {
            get
            {
                // Hidden only when running in MPE mode and the MPE status string is null or empty;
                // a non-empty status keeps the button visible.
                if (_interprocComService.AppExecMode == AppExecMode.MPE && string.IsNullOrEmpty(_applicationInfoService.GetApplicationMPEStatus()))
                {
                    return System.Windows.Visibility.Hidden;
                }
                return System.Windows.Visibility.Visible;
            }
        }
        /// <summary>
        /// This property and the next are complementary: a non-empty MPE status collapses the
        /// ordinary add menu and shows the MPE one, while a null or empty status does the reverse.
        /// </summary>
        public System.Windows.Visibility VisibilityAddSvpButtonMenu
        {
            get
            {
                if (!string.IsNullOrEmpty(_applicationInfoService.GetApplicationMPEStatus()))
                {
                    return System.Windows.Visibility.Collapsed;
                }
                return System.Windows.Visibility.Visible;
            }
        }
        public System.Windows.Visibility VisibilityAddSvpButtonMPEMenu
        {
            get
            {
                if (!string.IsNullOrEmpty(_applicationInfoService.GetApplicationMPEStatus()))
                {
                    return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Collapsed;
            }
        }
        #endregion

        #region コマンド

        /// <summary>
        /// オンラインサーボ追加
        /// </summary>
        public ICommand OnLineAddButtonCommand
        {
            get
            {
                // Commands are built on first read and reused afterwards; none is given a
                // CanExecute predicate, so each stays enabled.
                if (onLineAddButtonCommand == null)
                {
                    onLineAddButtonCommand = new DelegateCommand(OnLineAdd);
                }
                return onLineAddButtonCommand;
            }
        }
        /// <summary>
        /// オフラインサーボ追加
        /// </summary>
        public ICommand OffLineAddButtonCommand
        {
            get
            {
                if (offLineAddButtonCommand == null)
                {
                    offLineAddButtonCommand = new DelegateCommand(OffLineAdd);
                }
                return offLineAddButtonCommand;
            }
        }
        /// <summary>
        /// サーボ追加クリック
        /// </summary>
        public ICommand AddAxisMPEButtonCommand
        {
            get
            {
                if (addAxisMPEButtonCommand == null)
                {
                    // Runs Mpe720Add, which unlike the other add commands may pass an extra
                    // argument string to the online function.
                    addAxisMPEButtonCommand = new DelegateCommand(Mpe720Add);
                }
                return addAxisMPEButtonCommand;
            }
        }
        /// <summary>
        /// サーボ削除クリック
        /// </summary>
        public ICommand DeleteButtonCommand
        {
            get
            {
                if (deleteButtonCommand == null)
                {
                    deleteButtonCommand = new DelegateCommand(DeleteButtonClick);
                }
                return deleteButtonCommand;
            }
        }
        /// <summary>
        /// ステータスONラジオボタンクリック
        /// </summary>
        public ICommand StatusOnRadioButtonCommand
        {
            get
            {
                if (statusOnRadioButtonCommand == null)
                {
                    statusOnRadioButtonCommand = new DelegateCommand(StatusOnChecked);
                }
                return statusOnRadioButtonCommand;
            }
        }
        /// <summary>
        /// ステータスOFFラジオボタンクリック
        /// </summary>
        public ICommand StatusOffRadioButtonCommand
        {
            get
            {
                if (statusOffRadioButtonCommand == null)
                {
                    statusOffRadioButtonCommand = new DelegateCommand(StatusOffChecked);
                }
                return statusOffRadioButtonCommand;
            }
        }
        /// <summary>
        /// 保存ボタンクリック
        /// </summary>
        public ICommand SaveButtonCommand
        {
            get
            {
                if (saveButtonCommand == null)
                {
                    saveButtonCommand = new DelegateCommand(Save);
                }
                return saveButtonCommand;
            }
        }

        #endregion


        #region 非公開メソッド

        /// <summary>
        /// オンラインサーボ追加処理
        /// </summary>
        private void OnLineAdd()
        {
            // The slave list passed here is always empty; OnLineAdd and OffLineAdd differ only in
            // the function ID they execute.
            List<uint> slaveArray = new List<uint>();
            funcCallService.FuncExecute(SigmaFuncExecuteID.Online, slaveArray);
        }
        /// <summary>
        /// オフラインサーボ追加処理
        /// </summary>
        private void OffLineAdd()
        {
            List<uint> slaveArray = new List<uint>();
            funcCallService.FuncExecute(SigmaFuncExecuteID.Offline, slaveArray);
        }
        /// <summary>
        /// サーボ状態表示ON
        /// </summary>
        private void StatusOnChecked()
        {
            if (Items == null)
            {
                return;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                IWorkspaceServoView ServoView = Items[i];
                // Each list entry is a FrameworkElement whose DataContext holds its servo view
                // model; the casts throw if either assumption fails.
                IWorkspaceServoViewModel servoViewModel = (IWorkspaceServoViewModel)((System.Windows.FrameworkElement)ServoView).DataContext;

                // Pushes the current StatusOn flag into every servo so each servo's status display
                // follows the radio buttons.
                servoViewModel.StatusDisp = StatusOn;
            }
        }
        /// <summary>
        /// サーボ状態表示OFF
        /// </summary>
        private void StatusOffChecked()
        {
            if (Items == null)
            {
                return;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                IWorkspaceServoView ServoView = Items[i];
                IWorkspaceServoViewModel servoViewModel = (IWorkspaceServoViewModel)((System.Windows.FrameworkElement)ServoView).DataContext;

                // Also copies StatusOn, not StatusOff, into each servo, so both handlers apply
                // whatever value StatusOn holds when the command runs.
                servoViewModel.StatusDisp = StatusOn;
            }
        }
        /// <summary>
        /// サーボ初期状態保存
        /// </summary>
        private void Save()
        {
            // Nothing is published for a null or empty list; otherwise a SaveEvents request with
            // SaveOverWrite goes out to whichever subscriber handles saving.
            if (Items == null || Items.Count < 1)
            {
                return;
            }
            eventAggregator.GetEvent<SaveEvents>().Publish(SaveType.SaveOverWrite);
        }
        /// <summary>
        /// サーボ追加アイコン用イベントハンドラ
        /// </summary>
        /// <param name="arg">イベント引数</param>
        public void AddServo(AddComponentedEventArgs arg)
        {
            IComponent newServoComponent;

            //指定したオンラインコンポーネントが存在しているか確認
            newServoComponent = componentService.GetComponent(arg.ServoCompornentId);
            // An unknown component ID ends the handler with no change to the list.
            if (newServoComponent != null)
            {
                //天秤ボードの場合は処理中断
                if (newServoComponent.GetAxisInfo().servo == 0u)
                {
                    // A component whose axis info has servo equal to 0 is never shown: errors are
                    // cleared for every ID in its component list and for the component itself, it
                    // is disconnected and its servo pack is deleted before returning.
                    foreach (uint item in componentService.GetComponentList(arg.ServoCompornentId))
                    {
                        errorService.DeleteAll(item);
                    }
                    errorService.DeleteAll(arg.ServoCompornentId);

                    //切断
                    ConnectedEventArgs eCnecArgs = new ConnectedEventArgs();
                    eCnecArgs.ServoCompornentId = arg.ServoCompornentId;
                    eCnecArgs.ErrCode = functionConnect.Disconnect(eCnecArgs.ServoCompornentId);
                    // A non-zero Disconnect code is reported to the error service, but the servo
                    // pack is deleted regardless.
                    if (eCnecArgs.ErrCode != 0u)
                    {
                        errorService.SetError(eCnecArgs.ErrCode);
                    }

                    // SVPを削除する。
                    functionProject.DeleteServoPack((int)arg.ServoCompornentId);
                    return;
                }
            }
            else
            {
                return;
            }

            //サーボリストを保持
            List<IWorkspaceServoView> servos = null;
            // On the first add Items is still null, so a new list is started instead of copying.
            if (Items == null)
            {
                servos = new List<IWorkspaceServoView>();
            }
            else
            {
                servos = new List<IWorkspaceServoView>(Items);
            }

            //サーボを追加
            IWorkspaceServoView servoView = container.Resolve<IWorkspaceServoView>();
            // The new view model is wired to ServoAlarmChangeEvent so its later status changes
            // update alarmList and the banner.
            IWorkspaceServoViewModel servoViewModel = (IWorkspaceServoViewModel)((System.Windows.FrameworkElement)servoView).DataContext;
            servoViewModel.AlarmChangeEvent += new EventHandler(ServoAlarmChangeEvent);
            // The initial status comes from the event's online flag, and the display flag follows
            // the current StatusOn setting.
            if (arg.isOnline)
            {
                servoViewModel.Status = WorkspaceServoModel.Status.Online;
            }
            else
            {
                servoViewModel.Status = WorkspaceServoModel.Status.Offline;
            }
            servoViewModel.ServoCompornentId = arg.ServoCompornentId;
            servoViewModel.StatusDisp = StatusOn;
            // The servo is appended at the end; nothing checks whether its component ID is already
            // listed, so a repeated event adds a second view.
            servos.Add(servoView);

            //リスト変更
            Items = servos;
        }

        /// <summary>
        /// サーボ削除のイベント：他の画面を閉じ、切断してからSVPを削除する
        /// </summary>
        /// <param name="id">サーボのコンポーネントID</param>
        private void DeleteServo(uint id)
        {
            // Delete is called before disconnecting and Deleted after the servo pack is removed,
            // bracketing the whole removal for the connect service.
            IConnectService connectService = (IConnectService)funcCallService;
            connectService.Delete(id);

            uint errCode = functionConnect.Disconnect(id);
            // A disconnect error is recorded but does not stop the servo-pack deletion or the
            // Deleted notification.
            if (errCode != 0u)
            {
                errorService.SetError(errCode);
            }
            functionProject.DeleteServoPack((int)id);

            connectService.Deleted(id);
        }

        /// <summary>
        /// サーボがアラーム発報したときのハンドラ
        /// </summary>
        /// <param name="sender">サーボvieモデル</param>
        /// <param name="e">イベント引数</param>
        private void ServoAlarmChangeEvent(object sender, EventArgs e)
        {
            // A null sender skips the alarmList update and only recomputes the banner; the removal
            // paths call it that way after removing an ID themselves. A non-null sender must be
            // the concrete WorkspaceServoViewModel or the cast throws.
            if (sender != null)
            {
                WorkspaceServoViewModel servoViewModel = (WorkspaceServoViewModel)sender;
                Status status = servoViewModel.Status;
                uint servoComponentID = servoViewModel.ServoCompornentId;
                switch (status)
                {
                    // Warning and Alarm replace any earlier entry for the same ID, so each servo
                    // has at most one entry; any other status removes it.
                    case Status.Warning:
                    case Status.Alarm:
                        // Alarmの場合
                        if (alarmList.ContainsKey(servoComponentID))
                        {
                            alarmList.Remove(servoComponentID);
                        }
                        alarmList.Add(servoComponentID, status);
                        break;
                    default:
                        if (alarmList.ContainsKey(servoComponentID))
                        {
                            alarmList.Remove(servoComponentID);
                        }
                        break;
                }
            }

            // Priority is: an empty list clears the banner, otherwise any Alarm wins over any
            // Warning. For example, one servo in Warning and another in Alarm give the AlarmString
            // text on a Tomato background.
            if (alarmList.Count == 0)
            {
                // アラーム表示をクリアする
                AlarmStr = "";
                AlarmColor = "WhiteSmoke";
                AlarmForeColor = Brushes.White;
                return;
            }

            if (alarmList.ContainsValue(Status.Alarm) == true)
            {
                // 1つでもアラームがあったら
                AlarmStr = resourceService.GetResourceString(resxName, "AlarmString");
                AlarmColor = "Tomato";
                AlarmForeColor = Brushes.White;
                return;
            }

            // Only Warnings remain at this point, shown with black text on the #FFFFFF80
            // background.
            if (alarmList.ContainsValue(Status.Warning) == true)
            {
                // 1つでもWarningがあったら
                AlarmStr = resourceService.GetResourceString(resxName, "WarningString");
                AlarmColor = "#FFFFFF80";
                AlarmForeColor = Brushes.Black; //黒
                return;
            }

            // ここには来ないはず
            AlarmStr = resourceService.GetResourceString(resxName, "AlarmString");
            AlarmColor = "Tomato";
            AlarmForeColor = Brushes.White;
        }
        /// <summary>
        /// サーボ削除クリック
        /// </summary>
        private void DeleteButtonClick()
        {
            if (SelectedItems.Count < 1)
            {
                return;
            }
            // With a non-empty MPE status, selecting every remaining servo closes the main window
            // without asking or deleting; for example 3 items with 3 selected gives 3 - 3 = 0 and
            // closes.
            if (!string.IsNullOrEmpty(_applicationInfoService.GetApplicationMPEStatus()) &&
                ((Items.Count - selectedItems.Count) <= 0))
            {
                System.Windows.SystemCommands.CloseWindow(System.Windows.Application.Current.MainWindow);
                return;
            }

            //確認メッセージ
            string mes = resourceService.GetResourceString(resxName, "DeleteMsg");
            // Cancel stops here; any other result continues with the deletion.
            if (messageBoxService.ShowMsg(mes, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            //サーボリストを保持
            List<IWorkspaceServoView> servos = new List<IWorkspaceServoView>(Items);

            //指定されたコンポーネントを削除できるか確認
            for (int i = 0; i < SelectedItems.Count; i++)
            {
                // Every selected servo is checked before any is touched, with the second argument
                // true, and a single refusal aborts the whole delete so no servo is removed.
                if (!((IConnectService)funcCallService).CanDelete(((IWorkspaceServoViewModel)((System.Windows.FrameworkElement)SelectedItems[i]).DataContext).ServoCompornentId, true))
                {
                    return;
                }
            }

            // Per servo the order is: dispose its view model, drop it from the copy, clear its
            // alarm entry and refresh the banner, then publish DeleteEvents, which also runs
            // DeleteServo in this class.
            for (int i = 0; i < SelectedItems.Count; i++)
            {
                // 指定されたコンポーネントを削除
                IWorkspaceServoViewModel servoViewModel = (IWorkspaceServoViewModel)((System.Windows.FrameworkElement)SelectedItems[i]).DataContext;

                //モニタタブなどの処理を止めておく
                servoViewModel.Dispose();

                //リストから削除
                servos.Remove(SelectedItems[i]);

                if (alarmList.ContainsKey(servoViewModel.ServoCompornentId))
                {
                    alarmList.Remove(servoViewModel.ServoCompornentId);
                    ServoAlarmChangeEvent(null, null);
                }

                //他の画面のクローズをかけるイベント
                eventAggregator.GetEvent<DeleteEvents>().Publish(servoViewModel.ServoCompornentId);
            }

            //リスト変更
            Items = servos;
        }

        /// <summary>
        ///  コンポーネント削除のイベント
        /// </summary>
        /// <param name="buf"></param>
        private void DeleteAllServo(uint buf)
        {
            // The event payload is unused.
            DeleteAllItem();
        }
        private void DeleteAllItem()
        {
            // A null list means there is nothing to clear.
            if (Items != null)
            {
                //サーボリストを保持
                var servos = new List<IWorkspaceServoView>(Items);

                // Iterates the current Items while removing from the copy, so the indices stay
                // valid; here the alarm entry is cleared before Dispose, the reverse of
                // DeleteButtonClick.
                for (int i = 0; i < Items.Count; i++)
                {
                    //指定されたコンポーネントを削除
                    IWorkspaceServoViewModel ServoViewModel = (IWorkspaceServoViewModel)((System.Windows.FrameworkElement)Items[i]).DataContext;

                    if (alarmList.ContainsKey(ServoViewModel.ServoCompornentId))
                    {
                        alarmList.Remove(ServoViewModel.ServoCompornentId);
                        ServoAlarmChangeEvent(null, null);
                    }

                    //モニタタブなどの処理を止めておく
                    ServoViewModel.Dispose();

                    //リストから削除
                    servos.Remove(Items[i]);

                    //他の画面のクローズをかけるイベント
                    eventAggregator.GetEvent<DeleteEvents>().Publish(ServoViewModel.ServoCompornentId);
                }

                //リスト変更
                Items = servos;
            }
        }

        /// <summary>
        /// Handles a request for one component ID: the first servo view with that ID is either
        /// removed or its component flagged, and the handler returns right after; an ID not in the
        /// list changes nothing.
        /// </summary>
        private void DeleteServoPackReq(DeleteServoPackReqEventArgs eArgs)
        {
            //サーボリストを保持
            List<IWorkspaceServoView> servos = new List<IWorkspaceServoView>(Items);

            for (int i = 0; i < Items.Count; i++)
            {
                //指定されたコンポーネントを削除
                IWorkspaceServoViewModel ServoViewModel = (IWorkspaceServoViewModel)((System.Windows.FrameworkElement)Items[i]).DataContext;

                if (eArgs.unServonCmpoId == ServoViewModel.ServoCompornentId)
                {
                    string mes;
                    // CanDelete is called with false here. When it returns true the
                    // DeleteServoPackComp message is shown and the servo is removed as in the
                    // other delete paths; otherwise the DeleteServoPackFailed message is shown and
                    // the servo stays in the list.
                    if (((IConnectService)funcCallService).CanDelete(ServoViewModel.ServoCompornentId, false))
                    {
                        mes = resourceService.GetResourceString(resxName, "DeleteServoPackComp");
                        messageBoxService.ShowMsg(mes, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                        //モニタタブなどの処理を止めておく
                        ServoViewModel.Dispose();

                        //リストから削除
                        servos.Remove(Items[i]);

                        if (alarmList.ContainsKey(ServoViewModel.ServoCompornentId))
                        {
                            alarmList.Remove(ServoViewModel.ServoCompornentId);
                            ServoAlarmChangeEvent(null, null);
                        }

                        //他の画面のクローズをかけるイベント
                        eventAggregator.GetEvent<DeleteEvents>().Publish(ServoViewModel.ServoCompornentId);

                        //リスト変更
                        Items = servos;
                        
                    }
                    else
                    {
                        mes = resourceService.GetResourceString(resxName, "DeleteServoPackFailed");
                        messageBoxService.ShowMsg(mes, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);

                        // MPE切断処理失敗した軸番号にMPEのSVP削除失敗のフラグを設定
                        IComponent component = componentService.GetComponent(eArgs.unServonCmpoId);
                        component.SetIsMPEDeletedFlag(true);
                    }
                    return;                    
                }
            }
        }


        private void Mpe720Add()
        {
            // PRGまでパスを取得します。
            string oSetting = "";
            // Builds an argument for the online function: a non-empty MPE temp path T becomes
            // "T\PRG /Add", while an empty or null path is left as it came back.
            oSetting = _interprocComService.GetMPETempPath();
            if (!string.IsNullOrEmpty(oSetting))
            {
                oSetting = oSetting + "\\PRG";

                // Add
                oSetting = oSetting + " /Add";
            }

            // If any component in the list returned for uint.MaxValue is online, the argument is
            // replaced by an empty string, so the /Add form is only sent when none is online.
            foreach (uint i in componentService.GetComponentList(uint.MaxValue))
            {
                if (componentService.GetComponentIsOnline(i))
                {
                    oSetting = string.Empty;
                }
            }
            List<uint> slaveArray = new List<uint>();
            // Unlike OnLineAdd, this call also passes the argument string built above.
            funcCallService.FuncExecute(SigmaFuncExecuteID.Online, slaveArray, oSetting);
        }

        #endregion

        #region フィールド

        /// <summary>
        /// 依存解決用フィールド
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        private readonly IFunctionService funcCallService;
        private readonly IComponentService componentService;
        private readonly IUnityContainer container;
        private readonly IFunctionConnect functionConnect;
        private readonly IMessageBoxService messageBoxService;
        private readonly IErrorService errorService;
        private readonly IResourceService resourceService;
        private readonly IFunctionProject functionProject;
        private readonly IInterprocessComService _interprocComService;
        private readonly IApplicationInfoService _applicationInfoService;

        /// <summary>
        /// リソースファイルへの直パス
        /// </summary>
        private readonly string resxName = "NorroBex.Modules.Workspace.Properties.Resources";

        /// <summary>
        /// 被選択時のサーボ郡
        /// </summary>
        private List<IWorkspaceServoView> selectedItems;

        /// <summary>
        /// サーボ郡
        /// </summary>
        private List<IWorkspaceServoView> _items;

        /// <summary>
        /// アラーム表示タイトル
        /// </summary>
        private string alarmStr;

        /// <summary>
        /// アラーム表示grid高さ
        /// </summary>
        private int alamHeight;

        /// <summary>
        /// モニタ表示grid高さ
        /// </summary>
        private int monitorHeight;

        /// <summary>
        /// アラーム表示grid色
        /// </summary>
        private string alarmColor = "WhiteSmoke";

        /// <summary>
        /// 状態表示OnのRaidoButtonのフラグ
        /// </summary>
        private bool statusOn;

        /// <summary>
        /// 状態表示OffのRaidoButtonのフラグ
        /// </summary>
        private bool statusOff;

        /// <summary>
        /// 機能のPopupを開けるかどうかのフラグ
        /// </summary>
        private bool dropDownOpen;

        #region コマンド

        /// <summary>
        /// Backing fields for the lazily created commands; each stays null until its property is
        /// first read.
        /// </summary>
        private DelegateCommand onLineAddButtonCommand;
        private DelegateCommand offLineAddButtonCommand;
        private DelegateCommand addAxisMPEButtonCommand;
        private DelegateCommand deleteButtonCommand;
        private DelegateCommand statusOnRadioButtonCommand;
        private DelegateCommand statusOffRadioButtonCommand;
        private DelegateCommand saveButtonCommand;

        #endregion

        /// <summary>
        /// Alarm状態のサーボコンポーネントを保持
        /// </summary>
        private Dictionary<uint, WorkspaceServoModel.Status> alarmList = new Dictionary<uint, WorkspaceServoModel.Status>();
        #endregion
    }
}
