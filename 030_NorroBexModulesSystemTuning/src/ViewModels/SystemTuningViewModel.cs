/*
 * Runs a docked screen that auto-tunes several servo axes at once. Axes are tuned either one by
 * one or in synchro mode, where slave axes copy the tuning mode of a master axis. An add-function
 * event brings in components, and AddCompornent takes them through a caution dialog, per-axis
 * checks and a trouble-shooting dialog. For each axis it builds an ItemSystemTuningAxis and a
 * TuningAxisView, then locks the axis. Panel buttons arrive as TuningBtnEvents and menu picks
 * through MenuCommand, and both work on the shared _TuningAxises list, which must stay in step
 * with TuningItems. Mode changes may rewrite speed-control and deviationless parameters and then
 * reset the hardware.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SystemTuning.Controls;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Events;
using NorroBex.Modules.SystemTuning.Interfaces;
using NorroBex.Modules.SystemTuning.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.AvalonDock.Layout;

using WinForms = System.Windows.Forms;

namespace NorroBex.Modules.SystemTuning.ViewModels
{
    /// <summary>
    /// システムチューニング画面用ビューモデル
    /// </summary>
    public class SystemTuningViewModel : BindableBase, ISystemTuningViewModel, IDisposable, IConnectService, ICloseService
    {
        /// <summary>
        /// リソースファイル名
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.SystemTuning.Properties.Resources";

        /// <summary>
        /// Infraリソースファイル名
        /// </summary>
        private readonly string _infra_resxName = "NorroBex.Infrastructure.Properties.Resources";

        /// <summary>
        /// コンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// リージョンマネージャー
        /// </summary>
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// イベント
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// コンポーネント管理サービス
        /// </summary>
        private readonly IComponentService _componentService = null;

        /// <summary>
        /// 機能実行管理サービス
        /// </summary>
        private readonly IFunctionService _funcCallService = null;

        /// <summary>
        /// MessageBoxサービス
        /// </summary>
        private readonly IMessageBoxService _msgboxService = null;

        /// <summary>
        /// リソース管理サービス
        /// </summary>
        private readonly IResourceService _resourceService = null;

        /// <summary>
        /// プロセス間通信サービス
        /// </summary>
        private readonly IInterprocessComService _interprocComService = null;

        /// <summary>
        /// プログレスサービス
        /// </summary>
        private readonly IProgressWindowService _pwService = null;

        /// <summary>
        /// エラーサービス
        /// </summary>
        private readonly IErrorService _errorService = null;

        /// <summary>
        /// 操作可能状態
        /// </summary>
        private static object syncStartTuningObject = new object();

        /// <summary>
        /// 決定可能状態
        /// </summary>
        private static object syncTuneExecObject = new object();

        /// <summary>
        /// 戻る可能状態
        /// </summary>
        private static object syncBackBtnObject = new object();

        /// <summary>
        /// 同期軸最大設定数
        /// </summary>
        private const int _MaxSynchroAxisCount = 4;

        /// <summary>
        /// コンテンツ
        /// </summary>
        private ISystemTuningMenuViewModel _systemTuningMenuViewModel;

        /// <summary>
        /// システムチューニング画面
        /// </summary>
        private SystemTuningView _pView;

        /// <summary>
        /// シチュエーションメニュー画面
        /// </summary>
        private SystemTuningMenuView _pMenuView;

        /// <summary>
        /// データモデル
        /// </summary>
        private ISystemTuningDataModel _DataModel;

        /// <summary>
        /// 親ウィンドウ
        /// </summary>
        private Window _OwnerWindow;

        /// <summary>
        /// 調整軸オートチューニングアイテムリスト
        /// </summary>
        private ObservableCollection<ItemSystemTuningAxis> _TuningAxises = new ObservableCollection<ItemSystemTuningAxis>();

        /// <summary>
        /// ディビエーションレスモード
        /// </summary>
        private const uint MODE_DEVIATIONLESS = 5;

        /// <summary>
        /// チューニング軸のビューモデルリスト
        /// </summary>
        private List<TuningAxisView> _tuningItems = new List<TuningAxisView>();

        /// <summary>
        /// 調整軸vm
        /// </summary>
        public List<TuningAxisView> TuningItems
        {
            get { return _tuningItems; }
            // SetProperty raises PropertyChanged only when the new value differs from the stored
            // one by Equals. Assigning the same list instance therefore refreshes nothing, so
            // callers that change the contents assign a new List instance instead (see
            // AddCompornent and RemoveAxis).
            set { SetProperty(ref _tuningItems, value, "TuningItems"); }
        }

        /// <summary>
        /// オン名
        /// </summary>
        private string _On_Name = string.Empty;

        /// <summary>
        /// オフ名
        /// </summary>
        private string _Off_Name = string.Empty;

        /// <summary>
        /// 操作可能状態
        /// </summary>
        private ItemMenuEnabled _MenuEnabled;

        /// <summary>
        /// 操作可能状態
        /// </summary>
        private int _StartTuningState;

        /// <summary>
        /// MpML-Reset確認が必要なリスト
        /// </summary>
        private List<uint> _MPWriteAutoParamCompList = new List<uint>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="stV">システムチューニング画面</param>
        public SystemTuningViewModel(IUnityContainer container, SystemTuningView stV)
        {
            // Every collaborator is resolved from the Unity container, so all of these services
            // must be registered before this view model is created; only the tuning view itself is
            // passed in directly.
            _container = container;
            _regionManager = _container.Resolve<IRegionManager>();
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _componentService = _container.Resolve<IComponentService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _resourceService = _container.Resolve<IResourceService>();
            _pwService = _container.Resolve<IProgressWindowService>();
            _interprocComService = _container.Resolve<IInterprocessComService>();
            _errorService = _container.Resolve<IErrorService>();
            _pView = stV;

            _DataModel = _container.Resolve<ISystemTuningDataModel>();

            // The menu view model gets its command and its enabled-state object from here. Menu
            // clicks therefore land in SelectMenu, and every Enabled flag this class changes on
            // _MenuEnabled shows up on the menu buttons.
            _systemTuningMenuViewModel = _container.Resolve<ISystemTuningMenuViewModel>();
            _systemTuningMenuViewModel.MenuCommand = new DelegateCommand<int?>(SelectMenu);
            _MenuEnabled = new ItemMenuEnabled(container);
            _systemTuningMenuViewModel.MenuEnabled = _MenuEnabled;

            // The friction on/off labels are read from this module's resource file once, at
            // construction.
            _On_Name = _resourceService.GetResourceString(_resxName, "MODESELECTION_LB_FRICTION_ON");
            _Off_Name = _resourceService.GetResourceString(_resxName, "MODESELECTION_LB_FRICTION_OFF");

            // _StartTuningState is a bit mask of the axes whose tuning has started, one bit per
            // AccessId. Zero means no axis has started and the mode buttons may be used (see
            // SetSetStartTuningMenuEnable).
            _StartTuningState = 0;

            // Passing true to Subscribe makes the event aggregator keep a strong reference to each
            // handler. This instance therefore stays reachable until Dispose unsubscribes both
            // handlers.
            _eventAggregator.GetEvent<Infrastructure.Events.ApplicationEvents.AddFunctionServoEvents>().Subscribe(AddCompornent, true);

            _eventAggregator.GetEvent<TuningBtnEvents>().Subscribe(ClickTuningBtn, true);
        }

        /// <summary>
        /// コンポーネント追加
        /// </summary>
        /// <param name="e">追加されたコンポーネント</param>
        private void AddCompornent(Infrastructure.Events.AddFunctionEventArgs e)
        {
            // The add-function event is shared by every function screen; only requests whose
            // TargetType is this view's type are handled here, all others return at once.
            if (!e.TargetType.Equals(typeof(SystemTuningView)))
            {
                return;
            }

            List<uint> targetList = new List<uint>();

            List<uint> idList = e.IDList;

            //選択されたコンポーネントの親コンポーネントから子コンポーネントを取得する
            uint parentID = _componentService.GetComponentParentID(idList[0]);
            // Only the first ID in the event is used, so IDList must not be empty. Its parent is
            // looked up, and every child of that parent becomes a candidate; targetList therefore
            // always holds exactly one parent ID.
            targetList.Add(parentID);

            //対象コンポーネントID
            List<uint> AddIdList = new List<uint>();
            //トラブルシュートのリスト
            List<ItemCauseAndWorkaround> troubleList = new List<ItemCauseAndWorkaround>();
            //調整軸オートチューニングアイテムリスト
            List<ItemSystemTuningAxis> itemAxis = new List<ItemSystemTuningAxis>();

            foreach (uint id in targetList)
            {
                // A child is skipped when it is already shown in _TuningAxises or when
                // CanFuncExecute returns non-zero for system tuning. Only the remaining children
                // go into AddIdList.
                List<uint> compList = _componentService.GetComponentList(id);
                foreach (uint compId in compList)
                {
                    //一度表示した軸は対象外
                    if (_TuningAxises.FirstOrDefault(x => x.CompornentId == compId) != null)
                    {
                        continue;
                    }
                    //実行できない場合は対象外
                    if (_funcCallService.CanFuncExecute(SigmaFuncExecuteID.SystemTuning, compId) != 0)
                    {
                        continue;
                    }
                    AddIdList.Add(compId);
                }
            }

            // With nothing new to add, the handler ends before any dialog opens, so repeating an
            // add request for axes already on screen changes nothing.
            if (AddIdList.Count <= 0)
            {
                //追加対象なし
                return;
            }
            // The menu view is looked up only once. This instance claims the first
            // SystemTuningMenuView in the region that has no view model yet. A menu already bound
            // to another instance is therefore left alone, and Dispose removes only a menu claimed
            // here.
            if (_pMenuView == null)
            {
                //メニュー画面取得
                IRegion targetViewRegion = _regionManager.Regions["SystemTuningMenuRegion"];
                if (targetViewRegion == null)
                {
                    return;
                }

                foreach (object view in targetViewRegion.Views)
                {
                    if (view.GetType().Equals(typeof(SystemTuningMenuView)))
                    {
                        SystemTuningMenuView targetview = view as SystemTuningMenuView;
                        if (targetview.SystemTuningMenuViewModel == null)
                        {
                            targetview.SystemTuningMenuViewModel = _systemTuningMenuViewModel;
                            _pMenuView = targetview;
                            break;
                        }
                    }
                }
            }

            // Dialogs use _OwnerWindow as their owner. It starts as the main window and is
            // replaced by the AvalonDock floating window that hosts this view when the screen has
            // been undocked, so modal dialogs open over the window actually showing the panels.
            _OwnerWindow = Application.Current.MainWindow;
            if (_pView != null)
            {
                var dockingManager = _pView.Parent as Xceed.Wpf.AvalonDock.DockingManager;
                if (dockingManager != null)
                {
                    // Each floating window's layout is searched for an anchorable whose Content is
                    // this view; the loop does not stop at a match, so if several windows matched,
                    // the last one found would be used.
                    foreach (Xceed.Wpf.AvalonDock.Controls.LayoutFloatingWindowControl floatingWindow in dockingManager.FloatingWindows)
                    {
                        Xceed.Wpf.AvalonDock.Layout.LayoutAnchorableFloatingWindow win = floatingWindow.Model as Xceed.Wpf.AvalonDock.Layout.LayoutAnchorableFloatingWindow;

                        if (win != null)
                        {
                            foreach (Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable panel in win.Descendents().OfType<Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable>())
                            {
                                if (panel.Content.Equals(_pView))
                                {
                                    _OwnerWindow = floatingWindow;
                                }
                            }
                        }
                    }
                }
            }

            // The safety caution appears only while no axis is on screen; axes added later to an
            // already open screen skip it.
            if (_TuningAxises.Count == 0)
            {
                //開始時注意喚起
                if (!DispStartCaution())
                {
                    //閉じる
                    CloseNoItemView();
                    return;
                }
            }

            // 対象の軸の表示
            if (!CheckAxisDispSelectionWindow(AddIdList, out troubleList))
            {
                //閉じる
                CloseNoItemView();
                return;
            }

            // Only the checked axes that have automatic gain change set are passed on; an empty
            // list returns true without asking. Every false result in this chain calls
            // CloseNoItemView, which closes the screen only when no axis from an earlier add is
            // still shown.
            if (!DispSettingAutoGainMsg(troubleList.Where(x => x.AutoGainFlg == true).ToList()))
            {
                //閉じる
                CloseNoItemView();
                return;
            }

            try
            {
                // Any progress window left open is closed before a new one is created, and the
                // finally block closes it again whether the item setup succeeds, returns early or
                // throws.
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
                _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                _pwService.ShowProgressWindow();
                // 調整軸アイテムの設定
                if (!CreateBindingAxisItem(troubleList, out itemAxis))
                {
                    //閉じる
                    CloseNoItemView();
                    return;
                }

                // 調整軸コントロールの追加
                if (!AddTuningAxisCtrl(itemAxis))
                {
                    //閉じる
                    CloseNoItemView();
                    return;
                }

                //sortされたリストをコントロールのリストにする
                List<TuningAxisView> itemlist = new List<TuningAxisView>(this.TuningItems);
                this.TuningItems.Clear();
                this.TuningItems = itemlist;
            }
            finally
            {
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
            }

            //軸のロックを開始
            foreach (ItemSystemTuningAxis axis in itemAxis)
            {
                // Each axis set up in this call is locked with the system-tuning function ID, and
                // RemoveAxis unlocks it again. Locking happens after every dialog and check has
                // passed, so an add that is cancelled or fails earlier locks nothing.
                _funcCallService.FunctionLock(SigmaFuncExecuteID.SystemTuning, axis.CompornentId);
            }
        }

        /// <summary>
        /// 開始時注意喚起
        /// </summary>
        /// <returns>True ： 成功, false :   失敗</returns>
        private bool DispStartCaution()
        {
            // Returns true only when the danger dialog ends with OK. Cancel, closing the dialog or
            // any other result gives false, and AddCompornent then closes the empty screen.
            bool retOK = true;
            string dangerName = _resourceService.GetResourceString(_resxName, "CAUTION_TITLE_DESC");
            List<SAFETY_NOTES> saftyNotes = new List<SAFETY_NOTES>()
                {
                    SAFETY_NOTES.SAFETY_NOTES_1,
                    SAFETY_NOTES.SAFETY_NOTES_2,
                    SAFETY_NOTES.SAFETY_NOTES_3,
                    SAFETY_NOTES.SAFETY_NOTES_4,
                };

            // The same four safety notes and single adjustment note are shown by DispAttentionNote
            // from the notes menu, where the dialog offers only an OK button.
            List<ADJUSTMEN_NOTES> adjustNotes = new List<ADJUSTMEN_NOTES>()
                {
                    ADJUSTMEN_NOTES.ADJUSTMEN_NOTES_1_1
                };
            //チェックボックスにチェックしてない場合は、OK,Cancel
            //チェックボックスにチェックしてある場合は、OK
            if (_msgboxService.ShowDangerMsg(
                    dangerName, true, saftyNotes, true, adjustNotes, false, null, "",
                    WinForms.MessageBoxButtons.OKCancel, WinForms.DialogResult.Cancel, System.Windows.HorizontalAlignment.Right,
                    "", Infrastructure.Service.MessageBoxService.WarningType.WARN_ONESIDE)
                != WinForms.DialogResult.OK)
            {
                retOK = false;
            }
            return retOK;
        }

        /// <summary>
        /// 対象の軸の表示
        /// </summary>
        /// <param name="idList">引数</param>
        /// <param name="troubleList">トラブルシュートのリスト</param>
        /// <returns>戻り値</returns>
        private bool CheckAxisDispSelectionWindow(List<uint> idList, out List<ItemCauseAndWorkaround> troubleList)
        {
            // Builds one ItemCauseAndWorkaround per candidate axis describing whether it can be
            // tuned. If any axis has a problem, the user picks the axes to keep in a
            // trouble-shooting dialog. On true, troubleList holds the axes to set up. On false,
            // troubleList is null after a failed query, or still holds the checked axes when the
            // dialog was cancelled.
            bool retOK = true;

            try
            {
                _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                _pwService.ShowProgressWindow();

                List<ItemCauseAndWorkaround> items = new List<ItemCauseAndWorkaround>();
                uint retEMStype = 0;
                // The connection check is made once, for the first ID only. A non-zero result is
                // passed to the error service and aborts the whole add, with troubleList set to
                // null.
                retEMStype = _DataModel.CheckConnectServo(idList[0]);
                //Slot配置エラー
                if (retEMStype != 0)
                {
                    _errorService.SetError(retEMStype);
                    troubleList = null;
                    return false;
                }

                foreach (uint target in idList)
                {
                    ItemSystemTuningAxis axisItem = _DataModel.GetSystemTuningAxis(target);
                    ItemCauseAndWorkaround item = new ItemCauseAndWorkaround();
                    item.ServoId = axisItem.ServoId;
                    item.ServoNm = axisItem.ServoNm;
                    item.CompornentId = axisItem.CompornentId;
                    item.AccessId = axisItem.AccessId;
                    item.AxisNm = axisItem.AxisNm;
                    item.MotorNm = axisItem.MotorNm;
                    // Each item starts as normal, addable and selected; the checks below may
                    // replace that with an error state, a cause text, and a check box that is
                    // cleared and disabled.
                    item.ParamCheckErrorState = 0;
                    item.CheckBoxEnableFlg = true;
                    item.SelectCheckBoxFlg = true;

                    //モータレスチェック
                    {
                        bool bMotorless = false;
                        // A failing motorless query always aborts the whole check, whereas the
                        // torque-only and tuning-less queries after it abort only when no earlier
                        // check has already marked the axis.
                        if (!_DataModel.CheckSettingMotorress(target, ref bMotorless))
                        {
                            troubleList = null;
                            return false;
                        }
                        if (bMotorless)
                        {
                            item.ParamCheckErrorState = (uint)EMS.EMS_ERROR_AXISSTART_MOTORRESS;
                            item.ParamNm = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_PNM_MOTORRESS");
                            item.Cause = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_EMS_MOTORRESS");
                            item.AddOKFlg = false;
                            item.CheckBoxEnableFlg = false;
                            item.SelectCheckBoxFlg = false;
                        }
                    }

                    //連続トルクオンリー
                    {
                        bool bTorqueOnly = false;
                        // The ParamCheckErrorState == 0 tests make the first problem found win. An
                        // axis already marked motorless keeps that cause, even if this query fails
                        // or reports torque-only.
                        if (!_DataModel.CheckSettingTRQ(target, ref bTorqueOnly) && item.ParamCheckErrorState == 0)
                        {
                            troubleList = null;
                            return false;
                        }
                        if (bTorqueOnly && item.ParamCheckErrorState == 0)
                        {
                            // Torque-only reuses the motorless error code, so only the parameter
                            // name and cause text tell the two apart in the trouble-shooting
                            // dialog.
                            item.ParamCheckErrorState = (uint)EMS.EMS_ERROR_AXISSTART_MOTORRESS;
                            item.ParamNm = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_PNM_TORQUEONLY");
                            item.Cause = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_EMS_TORQUEONLY");
                            item.AddOKFlg = false;
                            item.CheckBoxEnableFlg = false;
                            item.SelectCheckBoxFlg = false;
                        }
                    }

                    //トラブルシュート（リセット要求のチェックボックスのあるテーブルへの表示）
                    {
                        bool exit = false;
                        if (!_DataModel.CheckSettingTuningress(target, ref exit) && item.ParamCheckErrorState == 0)
                        {
                            troubleList = null;
                            return false;
                        }

                        if (exit && item.ParamCheckErrorState == 0)
                        {
                            if (!_DataModel.GetSettingTuningress(target, item))
                            {
                                item.ErrorState = (uint)EMS.EMS_ERROR_AXISSTART_ACCESSERROR;
                                item.ParamNm = "---";
                                item.AddOKFlg = false;
                                item.Cause = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_EMS_ACCESSERROR");
                                continue;
                            }
                            else if (_funcCallService.CanFuncExecute(SigmaFuncExecuteID.TuneLessParamID, target) == 0)
                            {
                                //コンポーネントが非ビジーの場合
                                item.ParamCheckErrorState = (uint)EMS.EMS_ERROR_AXISSTART_NG_TUNINGRESS;
                                // If the tuning-less parameter function can run on the axis
                                // (CanFuncExecute returns 0), the axis stays selectable and gets a
                                // cause asking for a reset. Otherwise it gets the motorless code,
                                // a cause saying the soft reset cannot be used, and a disabled,
                                // cleared check box.
                                item.AddOKFlg = true;
                                item.Cause = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_EMS_TUNINGRESS");
                            }
                            else
                            {
                                item.ParamCheckErrorState = (uint)EMS.EMS_ERROR_AXISSTART_MOTORRESS;
                                item.AddOKFlg = false;
                                item.Cause = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_EMS_TUNINGRESS_NOTUSESOFTRESET");
                                item.CheckBoxEnableFlg = false;
                                item.SelectCheckBoxFlg = false;
                            }
                        }
                    }

                    // 自動ゲインチェンジチェック
                    {
                        bool bExist = false;
                        // Automatic gain change does not block the axis. It only sets AutoGainFlg,
                        // so that AddCompornent asks for confirmation after this method returns.
                        if (!_DataModel.CheckSettingAutoGain(target, ref bExist))
                        {
                            troubleList = null;
                            return false;
                        }
                        if (bExist)
                        {
                            item.AutoGainFlg = true;
                        }
                    }

                    // An axis that no check has marked gets the normal cause text, a "---"
                    // parameter name and the addable flag.
                    if (item.ParamCheckErrorState == 0)
                    {
                        item.ParamNm = "---";
                        item.Cause = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_EMS_NORMAL");
                        item.AddOKFlg = true;
                    }

                    items.Add(item);
                }

                troubleList = items;
            }
            finally
            {
                // The progress window is closed here even on the early returns above, because a
                // return inside try still runs the finally block.
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
            }

            //軸チェックエラー
            if (troubleList.Where(x => x.ParamCheckErrorState != 0).ToList().Count > 0)
            {
                // The trouble-shooting dialog appears only when at least one axis has a problem;
                // when all pass, every axis goes on without asking. The dialog's ItemsResult then
                // replaces troubleList, so only the axes the user kept are set up.
                using (var dlg = new ucTroubleShootingWindow(
                        new ucTroubleShootingWindowViewModel(_container, troubleList)))
                {
                    dlg.Owner = _OwnerWindow;
                    dlg.ShowDialog();

                    //元々はチェックボックスでコンポーネントを削除したりしたが、
                    //なぜか、外部照合を行った時に、キャンセルしても呼ばれる
                    //そのため、チェックリストに１つもなかったらキャンセルボタンが押されたと判断するようにした。
                    if (dlg.TroubleShootingVM.ItemsResult.Count == 0)
                    {
                        retOK = false;
                        return false;
                    }
                    else
                    {
                        troubleList = new List<ItemCauseAndWorkaround>(dlg.TroubleShootingVM.ItemsResult);
                    }
                }
            }
            return retOK;
        }

        /// <summary>
        /// 自動ゲインチェンジ設定有りの確認
        /// </summary>
        /// <param name="troubleList">引数</param>
        /// <returns>True ： 成功, false :   失敗</returns>
        private bool DispSettingAutoGainMsg(List<ItemCauseAndWorkaround> troubleList)
        {
            // Builds one message from a title resource and a note resource separated by a blank
            // line and asks OK/Cancel. Any answer but OK returns false, and the caller closes the
            // screen.
            bool retOK = true;
            string msgText = string.Empty;
            WinForms.MessageBoxIcon iconState = WinForms.MessageBoxIcon.Exclamation;

            if (troubleList == null || troubleList.Count == 0)
            {
                //トラブル無し
                return true;
            }

            msgText =
                msgText +
                _resourceService.GetResourceString(_resxName, "DISP_SETTING_AUTO_GAIN_MSG_TITLE_DESC") +
                Environment.NewLine + Environment.NewLine;

            msgText =
                msgText +
                _resourceService.GetResourceString(_resxName, "DISP_SETTING_AUTO_GAIN_MSG_DESC_NOTE") +
                Environment.NewLine;

            if (_msgboxService.ShowMsg(
                msgText,
                WinForms.MessageBoxButtons.OKCancel,
                iconState,
                WinForms.MessageBoxDefaultButton.Button1
                ) != WinForms.DialogResult.OK)
            {
                retOK = false;
            }
            return retOK;
        }

        /// <summary>
        /// 調整軸アイテムの設定
        /// </summary>
        /// <param name="troubleList">トラブルシュートのリスト</param>
        /// <param name="itemAxis">調整軸オートチューニングアイテムリスト</param>
        /// <returns>戻り値</returns>
        private bool CreateBindingAxisItem(List<ItemCauseAndWorkaround> troubleList, out List<ItemSystemTuningAxis> itemAxis)
        {
            // Turns each selected trouble-list entry into an ItemSystemTuningAxis, stores its
            // series ID and reads its tuning mode, then wires the axis's commands back to handlers
            // in this class. The first axis whose mode cannot be read stops the loop and returns
            // false, and itemAxis then holds only the axes before it.
            bool retOK = true;

            itemAxis = new List<ItemSystemTuningAxis>();

            //アイテムソース作成
            foreach (ItemCauseAndWorkaround item in troubleList)
            {
                var axisItem = new ItemSystemTuningAxis(item);

                EvlavanServoAXIS_INFO info = _componentService.GetComponentAxisInfo(axisItem.CompornentId);
                axisItem.SeriesID = info.lSeriesID;
                if (!SetTuningModeInfo(axisItem))
                {
                    retOK = false;
                    break;
                }

                // 同期モードフラグの設定
                axisItem.SynchroModeFlg = IsSynchroMode;
                // 操作可能フラグの設定(同期モードではなく、エラーがない場合に操作可能とする)
                if ((!axisItem.SynchroModeFlg) && (axisItem.ErrorState == 0))
                {
                    // In synchro mode a newly added axis starts disabled, and so does an axis with
                    // a non-zero ErrorState; only enabled axes take part in the group operations
                    // that filter on AxisCtrlEnabeld.
                    axisItem.AxisCtrlEnabeld = true;
                }

                // These commands are how each axis item reports tuning start, tuning execution,
                // mode-button clicks and master or axis check changes back to this class.
                axisItem.SetStartTuningMenuEnableCommand = new DelegateCommand<TuneExecEventArgs>(SetSetStartTuningMenuEnable);
                axisItem.SetTuneExecMenuEnableCommand = new DelegateCommand<TuneExecEventArgs>(SetTuneExecMenuEnable);
                axisItem.ClickSetTuningModeCommand =  new DelegateCommand<uint?>(ClickSetTuningMode);
                axisItem.MasterAxisSelectedCommand = new DelegateCommand<AxisSelectedEventArgs>(ChangeCheckMasterAxis);
                axisItem.AxisSelectedCommand = new DelegateCommand<AxisSelectedEventArgs>(ChangeCheckAxis);

                itemAxis.Add(axisItem);
            }

            return retOK;
        }

        /// <summary>
        /// チューニングモード情報の設定
        /// </summary>
        /// <param name="axis">調整軸アイテム</param>
        /// <returns>戻り値</returns>
        private bool SetTuningModeInfo(ItemSystemTuningAxis axis)
        {
            // Re-opens the one-axis parameter session so the values are read fresh: an open
            // session is ended first, then a new one is begun. A failed begin marks the axis with
            // EMS_READ_ERROR and returns false.
            bool bRet = false;
            // 1軸調整の終了
            if (axis.OneParaBeginFlg == true)
            {
                _DataModel.OneParaEnd(axis.CompornentId, true);

                axis.OneParaBeginFlg = false;
            }

            // 1軸調整パラメータの読み出し
            if (axis.OneParaBeginFlg == false)
            {
                if (_DataModel.OneParaBegin(axis.CompornentId, true) == false)
                {
                    axis.ErrorState = (uint)EMS.EMS_READ_ERROR;
                    return bRet;
                }
                axis.OneParaBeginFlg = true;
            }

            //モード選択画面
            ucModeSelectionWindowViewModel viewModel = new ucModeSelectionWindowViewModel(_container, _DataModel, axis, true);
            // No window is shown here: the mode-selection view model is only constructed for this
            // axis with true as its last argument, and its ErrorFlg after construction decides the
            // result.
            if (viewModel.ErrorFlg == false)
            {
                // 成功時は継続
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// 調整軸コントロールの追加
        /// </summary>
        /// <param name="itemAxis">調整軸アイテム</param>
        /// <returns>戻り値</returns>
        private bool AddTuningAxisCtrl(List<ItemSystemTuningAxis> itemAxis)
        {
            // Creates one TuningAxisView per new axis, binds a TuningAxisViewModel to it and
            // appends it to the current TuningItems list. The axis is added to _TuningAxises in
            // the same step, keeping both lists in step. Axes already in _TuningAxises are
            // skipped, and the method always returns true.
            bool bRet = true;

            //チューニング軸
            List<TuningAxisView> itemlist = TuningItems;

            foreach (ItemSystemTuningAxis axisItem in itemAxis)
            {
                //すでに調整軸リストに情報がある場合は、追加しない
                if (_TuningAxises.Contains(axisItem))
                {
                    continue;
                }
                //調整軸ビューを作成
                TuningAxisView Tav = new TuningAxisView();
                var viewmodel = new TuningAxisViewModel(_container, axisItem, _DataModel);
                viewmodel.NoteVisibility = Visibility.Collapsed;
                // The delete button on each panel routes to DeleteAxis, which asks for
                // confirmation before RemoveAxis takes the panel and the axis out together.
                viewmodel.AxisDelCommand = new DelegateCommand<uint?>(DeleteAxis);

                Tav.DataContext = viewmodel;

                itemlist.Add(Tav);
                //調整軸リストに軸情報格納
                _TuningAxises.Add(axisItem);
            }

            // itemlist is the same instance TuningItems already holds, so this assignment raises
            // no change notification; AddCompornent replaces the list afterwards to refresh the
            // view.
            TuningItems = itemlist;

            return bRet;
        }

        /// <summary>
        /// 調整軸コントロールの整列
        /// </summary>
        private void SortCtrlList()
        {
            //sortされたリストをコントロールのリストにする
            TuningItems = TuningItems.OrderByDescending<TuningAxisView, bool>(x => ((TuningAxisViewModel)x.DataContext).CtrlEnabeld)
                                                                              .ThenByDescending<TuningAxisView, bool>(x => ((TuningAxisViewModel)x.DataContext).MasterCheck)
                                                                              .ThenByDescending<TuningAxisView, bool>(x => ((TuningAxisViewModel)x.DataContext).AxisCheck)
                                                                              .ThenBy<TuningAxisView, uint>(x => ((TuningAxisViewModel)x.DataContext).CompornentId).ToList();
        }

        /// <summary>
        /// メニュー処理
        /// </summary>
        /// <param name="menuId">メニューID</param>
        private void SelectMenu(int? menuId)
        {
            //メニューID取得
            if (menuId == null)
            {
                return;
            }

            // A null menu ID is ignored above; any ID that matches none of the five menu kinds
            // falls through the switch and does nothing.
            switch (menuId)
            {
                case (int)SystemTuningMenuViewModel.SystemTuningMenuKind.MENU_BARA:
                    Menu_Bara();
                    break;

                case (int)SystemTuningMenuViewModel.SystemTuningMenuKind.MENU_SYNCRO:
                    Menu_Synchro();
                    break;

                case (int)SystemTuningMenuViewModel.SystemTuningMenuKind.MENU_AXIS_SELECTION:
                    Menu_Axis_Selection();
                    break;

                case (int)SystemTuningMenuViewModel.SystemTuningMenuKind.MENU_NOTES:
                    Menu_Notes();
                    break;

                case (int)SystemTuningMenuViewModel.SystemTuningMenuKind.MENU_HIGH_LOAD:
                    Menu_HighLoad();
                    break;
            }
        }

        /// <summary>
        /// バラ調整メニュー選択時処理
        /// </summary>
        private void Menu_Bara()
        {
            // Switching to individual tuning clears the synchro and master flags on every axis and
            // lets each panel update through ChangeModeCommand. The axis-selection menu is
            // disabled because it is enabled only in synchro mode.
            if (IsSynchroMode == false)
            {
                //すでにバラ調整になっているので、処理を抜ける
                return;
            }

            IsSynchroMode = false;
            _MenuEnabled.AxisSelectionEnabled = false;

            List<uint> idList = _TuningAxises.Select(x => x.CompornentId).ToList<uint>();
            foreach (uint id in idList)
            {
                ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == id);
                if (viewitem != null)
                {
                    viewitem.SynchroModeFlg = false;
                    viewitem.MasterFlg = false;
                    if (viewitem.ChangeModeCommand != null)
                    {
                        viewitem.ChangeModeCommand.Execute(null);
                    }
                }
            }
        }

        /// <summary>
        /// 同期調整メニュー選択時処理
        /// </summary>
        private void Menu_Synchro()
        {
            // Entering synchro mode first disables every axis and clears any master. It then asks
            // which axes take part through the axis-selection dialog with bCommandExecute false,
            // so the dialog call itself writes no parameters and publishes no events.
            if (IsSynchroMode == true)
            {
                //すでに同期調整になっているので、処理を抜ける
                return;
            }

            IsSynchroMode = true;
            _MenuEnabled.AxisSelectionEnabled = true;
            foreach (ItemSystemTuningAxis viewitem in _TuningAxises)
            {
                viewitem.SynchroModeFlg = true;
                viewitem.MasterFlg = false;
                viewitem.AxisCtrlEnabeld = false;
                if (viewitem.ChangeModeCommand != null)
                {
                    viewitem.ChangeModeCommand.Execute(null);
                }
            }

            // If the dialog is cancelled or returns no axes, the method returns here with synchro
            // mode still set and every axis still disabled.
            if (Menu_Axis_Selection(false) == false)
            {
                return;
            }

            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

                // A second ChangeModeCommand pass runs after the dialog has closed, so each panel
                // sees the flags as they stand after the selection.
                List<uint> idList = _TuningAxises.Select(x => x.CompornentId).ToList<uint>();
                foreach (uint id in idList)
                {
                    ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == id);
                    if (viewitem != null && viewitem.ChangeModeCommand != null)
                    {
                        viewitem.ChangeModeCommand.Execute(null);
                    }
                }

                // When a master exists, its speed-control setting is pushed to the slaves. If that
                // wrote anything, the affected parents are reset, and the master's panel is told
                // about the mode change only when its own parent was reset. SyncroMaster then
                // copies the master's tuning mode to the slaves.
                ItemSystemTuningAxis masteritem = _TuningAxises.FirstOrDefault(x => x.MasterFlg == true);
                if (masteritem != null)
                {
                    List<uint> resetServoIDs = null;

                    //スピードコントロール設定変更
                    ChangeSpeedControlSetting(masteritem.CompornentId, out resetServoIDs);
                    if (resetServoIDs != null && resetServoIDs.Count > 0)
                    {
                        // ソフトウェアリセット
                        ExecuteSoftwareReset(resetServoIDs);

                        // GetComponentParentID returns uint.MaxValue for a component without a
                        // parent, which is then its own reset target, matching how
                        // ChangeSpeedControlSetting builds resetServoIDs.
                        uint parentID = _componentService.GetComponentParentID(masteritem.CompornentId);
                        if (parentID == uint.MaxValue)
                        {
                            parentID = masteritem.CompornentId;
                        }
                        if (resetServoIDs.Contains(parentID))
                        {
                            _eventAggregator.GetEvent<ChangeTuningModeEvents>().Publish(new ChangeTuningModeEventArgs() { CompornentId = masteritem.CompornentId, IsSynchroMode = true, IsMaster = true });
                        }
                    }

                    SyncroMaster(masteritem.CompornentId);
                }
            }
            finally
            {
                // The finally block restores the arrow cursor even if a reset or the sync throws.
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// 軸選択メニュー選択時処理
        /// </summary>
        /// <param name="bCommandExecute">戻り値</param>
        /// <returns>戻り値</returns>
        private bool Menu_Axis_Selection(bool bCommandExecute = true)
        {
            // Returns true when the dialog returns at least one axis; it returns false when no
            // axis is on screen or the dialog returns none.
            bool retOk = false;
            if ((_TuningAxises == null) || (_TuningAxises.Count == 0))
            {
                //画面表示時にここを通るが、一軸目が表示されてからスタートを押すまでの間に呼ばれてしまう。
                return retOk;
            }

            //軸選択より前に表示されていたコンポーネントを記憶しておく
            List<uint> prevAxisIndexList = _TuningAxises.Select(x => x.CompornentId).ToList<uint>();

            // The dialog starts from the IDs currently on screen, with check-all disabled and at
            // most _MaxSynchroAxisCount (4) axes selectable. The embedded master-axis sub view
            // gets the same axis items, so the master is picked in the same dialog.
            string axisNm = _resourceService.GetResourceString(_resxName, "AXIS_SELECTION_TITLE");
            string comment = _resourceService.GetResourceString(_resxName, "AXIS_SELECTION_COMMENT");
            string setBtn = _resourceService.GetResourceString(_resxName, "AXIS_SELECTION_SET_BTN_NAME");
            using (var axisSelectionWindowDlg = new ucAxisSelectionWindowView())
            {
                axisSelectionWindowDlg.AxisSelectionWindowVM = new ucAxisSelectionWindowViewModel(_container, prevAxisIndexList, axisNm, comment, setBtn);
                axisSelectionWindowDlg.AxisSelectionWindowVM.VisibilityItemMessageRegion = Visibility.Visible;
                axisSelectionWindowDlg.AxisSelectionWindowVM.CheckAllEnabled = false;
                axisSelectionWindowDlg.AxisSelectionWindowVM.LimitMaxSelection = _MaxSynchroAxisCount;

                //SubViewViewModelの生成
                var subViewModel = new ucMasterAxisSelectionViewModel(
                                        _container,
                                        _TuningAxises.ToList());
                //SubViewを生成してDataContextにSubViewModelをBind
                var subView = new ucMasterAxisSelectionView()
                {
                    MasterAxisSelectionVM = subViewModel
                };
                //軸選択ダイアログのSubViewに設定
                axisSelectionWindowDlg.AxisSelectionWindowVM.SubView = subView;


                axisSelectionWindowDlg.Owner = _OwnerWindow;
                axisSelectionWindowDlg.ShowDialog();


                // With bCommandExecute false, as called from Menu_Synchro, only the result is
                // reported, and the caller then does the parameter writing and syncing itself.
                if (axisSelectionWindowDlg.AxisSelectionWindowVM.ResultAxisIndexList != null &&
                    axisSelectionWindowDlg.AxisSelectionWindowVM.ResultAxisIndexList.Count > 0)
                {
                    if (bCommandExecute)
                    {
                        List<uint> resetServoIDs = null;

                        // Only a master that is both enabled and flagged can drive the
                        // speed-control change; without one, no parameters are written and no
                        // reset takes place.
                        ItemSystemTuningAxis masteritem = _TuningAxises.FirstOrDefault(x => x.AxisCtrlEnabeld == true && x.MasterFlg == true);
                        if (masteritem != null)
                        {
                            //スピードコントロール設定変更
                            ChangeSpeedControlSetting(masteritem.CompornentId, out resetServoIDs);
                            if (resetServoIDs != null && resetServoIDs.Count > 0)
                            {
                                // ソフトウェアリセット
                                ExecuteSoftwareReset(resetServoIDs);
                            }
                        }

                        try
                        {
                            // プログレスバー
                            _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
                            _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                            _pwService.ShowProgressWindow();

                            // AutoLoop終了を通知する
                            foreach (uint id in prevAxisIndexList)
                            {
                                // ChangeModeCommand runs for the axes that were on screen before
                                // the dialog, looked up by the IDs saved at the start.
                                ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == id);
                                if (viewitem != null && viewitem.ChangeModeCommand != null)
                                {
                                    viewitem.ChangeModeCommand.Execute(null);
                                }
                            }

                            ItemSystemTuningAxis masterAxis = _TuningAxises.FirstOrDefault(x => x.AxisCtrlEnabeld == true && x.MasterFlg == true);

                            if (masterAxis != null)
                            {
                                // IsMaster is true because masterAxis was found by its MasterFlg;
                                // SyncroMaster follows so the slaves take the master's tuning
                                // mode.
                                _eventAggregator.GetEvent<ChangeTuningModeEvents>().Publish(new ChangeTuningModeEventArgs() { CompornentId = masterAxis.CompornentId, IsSynchroMode = IsSynchroMode, IsMaster = true });

                                SyncroMaster(masterAxis.CompornentId);
                            }
                        }
                        finally
                        {
                            _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
                        }
                    }
                    retOk = true;
                }
            }
            return retOk;
        }

        /// <summary>
        /// 注記メニュー選択時処理
        /// </summary>
        private void Menu_Notes()
        {
            // DispAttentionNote always returns true, and this handler does not use its result.
            DispAttentionNote();
        }


        /// <summary>
        /// 高負荷時解析メニュー選択時処理
        /// </summary>
        private void Menu_HighLoad()
        {
            // DispHighLoad returns false when the dialog's OkFlg is not set, but this handler
            // ignores the result.
            DispHighLoad();
        }


        /// <summary>
        /// 注記ダイアログ表示
        /// </summary>
        /// <returns>戻り値</returns>
        private bool DispAttentionNote()
        {
            bool retOK = true;
            string dangerName = _resourceService.GetResourceString(_resxName, "ATTENTION_TITLE_DESC");
            List <SAFETY_NOTES> saftyNotes = new List<SAFETY_NOTES>()
                {
                    SAFETY_NOTES.SAFETY_NOTES_1,
                    SAFETY_NOTES.SAFETY_NOTES_2,
                    SAFETY_NOTES.SAFETY_NOTES_3,
                    SAFETY_NOTES.SAFETY_NOTES_4,
                };

            List<ADJUSTMEN_NOTES> adjustNotes = new List<ADJUSTMEN_NOTES>()
                {
                    ADJUSTMEN_NOTES.ADJUSTMEN_NOTES_1_1
                };

            //チェックボックスにチェックしてない場合は、OK,Cancel
            //チェックボックスにチェックしてある場合は、OK
            _msgboxService.ShowDangerMsg(
                    dangerName, true, saftyNotes, true, adjustNotes, false, null, null,
                    WinForms.MessageBoxButtons.OK, WinForms.DialogResult.OK, System.Windows.HorizontalAlignment.Right,
                    "", Infrastructure.Service.MessageBoxService.WarningType.WARN_ONESIDE);

            return retOK;
        }

        /// <summary>
        /// 高負荷時解析ダイアログ表示
        /// </summary>
        /// <returns>戻り値</returns>
        private bool DispHighLoad()
        {
            bool retOK = true;

            // The dialog is modal over _OwnerWindow and is disposed by the using block after it
            // closes.
            using (var dlg = new ucHighLoad())
            {
                dlg.HighLoadWindowVM = new ucHighLoadViewModel(_container);
                dlg.Owner = _OwnerWindow;
                dlg.ShowDialog();

                if (dlg.HighLoadWindowVM.OkFlg == false)
                {
                    retOK = false;
                }
            }

            return retOK;
        }

        /// <summary>
        /// 操作画面ボタンクリック
        /// </summary>
        /// <param name="arg">ClickCommandの引数</param>
        private void ClickTuningBtn(TuningBtnEventArgs arg)
        {
            //引数の受け取り
            if (arg == null)
            {
                return;
            }
            // Buttons from every axis panel arrive through the one TuningBtnEvents subscription:
            // CompornentId names the axis and BtnKind picks the action. Unknown kinds are ignored.
            uint axisId = arg.CompornentId;
            uint btnKind = arg.BtnKind;

            switch (btnKind)
            {
                case (uint)BtnId.Start:
                    Adj_Start(axisId);
                    break;

                case (uint)BtnId.Completion:
                    // Completion is honoured only for an axis whose tuning has started.
                    // RunMpMLinkReset then asks about the components collected by Adj_Completed,
                    // so the two calls must stay in this order.
                    ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == axisId);
                    if (viewitem != null && viewitem.StartTuningFlg == true)
                    {
                        Adj_Completed(axisId);
                        RunMpMLinkReset();
                    }
                    break;

                case (uint)BtnId.Reset:
                    Adj_Reinstate(axisId);
                    break;

                case (uint)BtnId.Error:
                    Error_DeleteAxis(axisId);
                    break;
            }

        }

        /// <summary>
        /// 調整開始
        /// </summary>
        /// <param name="compId">引数</param>
        private void Adj_Start(uint compId)
        {
            // In individual mode at most _MaxSynchroAxisCount axes may be tuning at once.
            // GetTuningExecAxisCount counts every axis with StartTuningFlg, so with 4 already
            // started, a fifth start shows MSG_ADJUST_AXIS_MAX_ERROR formatted with 4 and nothing
            // starts. Synchro mode skips this check.
            if (IsSynchroMode == false)
            {
                int execCnt = GetTuningExecAxisCount();
                if (_MaxSynchroAxisCount <= execCnt)
                {
                    String strErrMsg = String.Format(_resourceService.GetResourceString(_resxName, "MSG_ADJUST_AXIS_MAX_ERROR"), _MaxSynchroAxisCount);
                    _msgboxService.ShowMsg(strErrMsg, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Information, WinForms.MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            try
            {
                // プログレスバー
                _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                _pwService.ShowProgressWindow();

                // Individual mode starts only the pressed axis; synchro mode ignores compId and
                // starts every enabled axis that has not started yet.
                if (IsSynchroMode == false)
                {
                    ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
                    if (viewitem != null && viewitem.StartTuningCommand != null)
                    {
                        viewitem.StartTuningCommand.Execute(null);
                    }
                }
                else
                {
                    List<ICommand> execCommand = new List<ICommand>();
                    // 開始ボタンが押されてない軸が対象
                    List<ItemSystemTuningAxis> viewitems = _TuningAxises.Where(
                        delegate(ItemSystemTuningAxis x)
                        {
                            return (x.StartTuningFlg == false && x.AxisCtrlEnabeld == true);
                        }
                        ).ToList<ItemSystemTuningAxis>();
                    foreach (ItemSystemTuningAxis viewitem in viewitems)
                    {
                        execCommand.Add(viewitem.StartTuningCommand);
                    }

                    // 同期調整の場合は開始完了を同時に行いたいので、あとでまとめて発火する。
                    foreach (ICommand icmd in execCommand)
                    {
                        if (icmd != null)
                        {
                            icmd.Execute(null);
                        }
                    }
                }
            }
            finally
            {
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
            }

        }

        /// <summary>
        /// 調整終了
        /// </summary>
        /// <param name="compId">引数</param>
        private void Adj_Completed(uint compId)
        {
            // プログレスバー
            try
            {
                _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                _pwService.ShowProgressWindow();

                // 再起動促進処理対象軸クリア
                _MPWriteAutoParamCompList = new List<uint>();
                // In individual mode only compId is completed; in synchro mode compId is ignored
                // and every started, enabled axis is completed. The list built here is replaced on
                // each completion, so RunMpMLinkReset sees only this press. An axis enters it when
                // CheckMPWriteAutoParamNecessary reports its ServoId, but the list stores its
                // component ID.
                if (IsSynchroMode == false)
                {
                    ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
                    if (viewitem != null && viewitem.CompTuningCommand != null)
                    {
                        viewitem.CompTuningCommand.Execute(null);

                        // 再起動促進処理対象軸
                        if (_DataModel.CheckMPWriteAutoParamNecessary(viewitem.ServoId) == true)
                        {
                            _MPWriteAutoParamCompList.Add(viewitem.CompornentId);
                        }
                    }
                }
                else
                {
                    // Both the command list and the reset-candidate list are filled in one pass
                    // before any completion command runs.
                    List<ICommand> execCommand = new List<ICommand>();
                    List<ItemSystemTuningAxis> viewitems = _TuningAxises.Where(
                        delegate(ItemSystemTuningAxis x)
                        {
                            return (x.StartTuningFlg == true && x.AxisCtrlEnabeld == true);
                        }
                        ).ToList<ItemSystemTuningAxis>();
                    foreach (ItemSystemTuningAxis viewitem in viewitems)
                    {
                        execCommand.Add(viewitem.CompTuningCommand);
                        // 再起動促進処理対象軸
                        if (_DataModel.CheckMPWriteAutoParamNecessary(viewitem.ServoId) == true)
                        {
                            _MPWriteAutoParamCompList.Add(viewitem.CompornentId);
                        }
                    }

                    // 同期調整の場合は完了を同時に行いたいので、あとでまとめて発火する。
                    foreach (ICommand icmd in execCommand)
                    {
                        if (icmd != null)
                        {
                            icmd.Execute(null);
                        }
                    }
                }
            }
            finally
            {
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
            }
        }

        /// <summary>
        /// やり直し
        /// </summary>
        /// <param name="compId">引数</param>
        private void Adj_Reinstate(uint compId)
        {
            try
            {
                // プログレスバー
                _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                _pwService.ShowProgressWindow();

                // Redo follows the same pattern as completion: one axis in individual mode, or
                // every started and enabled axis in synchro mode, with the commands gathered first
                // and then run together.
                if (IsSynchroMode == false)
                {
                    ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
                    if (viewitem != null && viewitem.ResetTuningCommand != null)
                    {
                        viewitem.ResetTuningCommand.Execute(null);
                    }
                }
                else
                {
                    List<ICommand> execCommand = new List<ICommand>();
                    List<ItemSystemTuningAxis> viewitems = _TuningAxises.Where(
                        delegate(ItemSystemTuningAxis x)
                        {
                            return (x.StartTuningFlg == true && x.AxisCtrlEnabeld == true);
                        }
                        ).ToList<ItemSystemTuningAxis>();
                    foreach (ItemSystemTuningAxis viewitem in viewitems)
                    {
                        execCommand.Add(viewitem.ResetTuningCommand);
                    }

                    // 同期調整の場合はやり直しを同時に行いたいので、あとでまとめて発火する。
                    foreach (ICommand icmd in execCommand)
                    {
                        if (icmd != null)
                        {
                            icmd.Execute(null);
                        }
                    }
                }
            }
            finally
            {
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
            }
        }

        /// <summary>
        /// 調整軸削除
        /// </summary>
        /// <param name="compId">引数</param>
        private void Error_DeleteAxis(uint compId)
        {
            //初期化
            string message = string.Empty;
            // Reports a tuning error and takes axes off the screen. In individual mode only compId
            // is affected. In synchro mode every enabled axis is listed in the message and
            // removed, because those axes tune as one group.
            List<string> message_list = new List<string>();

            //エラーメッセージ
            message = _resourceService.GetResourceString(_resxName, "ERROR_DELETE_MSG") + Environment.NewLine + Environment.NewLine;
            //ポップアップの削除
            _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
            // The progress window has just been closed, so the modal error message that follows is
            // not stacked with it.
            if (IsSynchroMode == false)
            {
                if (_TuningAxises != null)
                {
                    ItemSystemTuningAxis ErrorItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
                    if (ErrorItem != null)
                    {
                        //エラーの調整軸情報を記憶する
                        message_list.Add(ErrorItem.AxisNm + " : " + ErrorItem.ServoNm);
                        foreach (string item in message_list)
                        {
                            message += item + Environment.NewLine;
                        }
                        // Removal happens only after the user acknowledges the message; the wait
                        // cursor covers the removal and is reset in finally.
                        _msgboxService.ShowMsg(message, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Hand, WinForms.MessageBoxDefaultButton.Button1);
                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                        // A started, enabled axis first runs its ErrorDeleteCommand. RemoveAxis
                        // then ends its parameter session, drops its panel and unlocks it; an axis
                        // that never started goes straight to RemoveAxis.
                        try
                        {
                            if (_TuningAxises == null)
                            {
                                return;
                            }
                            //エラーでメッセージが表示された軸は自動的に削除を行うようにする
                            if (ErrorItem == null)
                            {
                                return;
                            }

                            //調整開始しているコンポーネントは同時に閉じる
                            if (ErrorItem.StartTuningFlg == true && ErrorItem.AxisCtrlEnabeld == true)
                            {
                                if (_TuningAxises == null)
                                {
                                    return;
                                }
                                ItemSystemTuningAxis eItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
                                if (eItem != null && eItem.ErrorDeleteCommand != null)
                                {
                                    eItem.ErrorDeleteCommand.Execute(null);
                                }
                            }
                            //削除を行う
                            RemoveAxis(compId);
                        }
                        finally
                        {
                            System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                        }
                    }
                }
            }
            else
            {
                //同期モードでは現在表示されている対象全ての
                //DeleteAxisコマンドを発行する
                if (_TuningAxises != null)
                {
                    //NGとなっているコンポーネントリストを取得
                    foreach (ItemSystemTuningAxis eItem in _TuningAxises.Where(x => x.AxisCtrlEnabeld == true))
                    {
                        //エラーの調整軸情報を記憶する
                        message_list.Add(eItem.AxisNm + " : " + eItem.ServoNm);
                    }
                    // In synchro mode the message lists every enabled axis rather than only
                    // compId, since all of them are removed below.
                    foreach (string item in message_list)
                    {
                        message += item + Environment.NewLine;
                    }
                    _msgboxService.ShowMsg(message, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Hand, WinForms.MessageBoxDefaultButton.Button1);
                    System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                    try
                    {
                        if (_TuningAxises == null)
                        {
                            return;
                        }
                        // compId must still be on screen; if the error axis is already gone,
                        // nothing is removed.
                        ItemSystemTuningAxis eItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
                        if (eItem == null)
                        {
                            return;
                        }

                        //調整開始しているコンポーネントは同時に閉じる
                        if (eItem.StartTuningFlg == true && eItem.AxisCtrlEnabeld == true)
                        {
                            if (_TuningAxises == null)
                            {
                                return;
                            }
                            // If the error axis had started, every started and enabled axis runs
                            // ErrorDeleteCommand, since in synchro mode they were started
                            // together.
                            foreach (ItemSystemTuningAxis viewitem in _TuningAxises.Where(
                                x => x.StartTuningFlg == true && x.AxisCtrlEnabeld == true
                                ))
                            {
                                if (viewitem.ErrorDeleteCommand != null)
                                {
                                    viewitem.ErrorDeleteCommand.Execute(null);
                                }
                            }
                        }
                        if (_TuningAxises == null)
                        {
                            return;
                        }
                        else
                        {
                            // 表示している全軸を削除する
                            List<uint> idList = new List<uint>();
                            // The IDs are copied into idList first. RemoveAxis removes items from
                            // _TuningAxises, and changing an ObservableCollection while a foreach
                            // over it is running throws InvalidOperationException.
                            foreach (ItemSystemTuningAxis viewitem in _TuningAxises.Where(x => x.AxisCtrlEnabeld == true))
                            {
                                idList.Add(viewitem.CompornentId);
                            }
                            foreach (uint id in idList)
                            {
                                RemoveAxis(id);
                            }
                        }
                    }
                    finally
                    {
                        System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
                    }
                }
            }
        }

        /// <summary>
        /// 調整モード設定
        /// </summary>
        /// <param name="arg">ClickCommandの引数</param>
        private void ClickSetTuningMode(uint? arg)
        {
            //引数の受け取り
            if (arg == null)
            {
                return;
            }
            // Handles an axis's tuning-mode button: it shows the mode dialog, adjusts dependent
            // parameters and resets hardware if needed. It then informs the panels and, in synchro
            // mode, copies the mode to the slaves. A cancelled dialog returns quietly; a dialog
            // that reports an error removes the axis through Error_DeleteAxis.
            uint axisId = (uint)arg;

            bool bErrorFlg = false;
            if (!DispModeSelection(axisId, ref bErrorFlg))
            {
                //エラー処理
                if (bErrorFlg == true)
                {
                    Error_DeleteAxis(axisId);
                }
                return;
            }

            List<uint> resetServoIDs = new List<uint>();
            List<uint> deviationlessResetServoIDs = new List<uint>();
            // If either parameter step returns false, the method stops before any reset or event,
            // for example when the user cancels the deviationless confirmation.
            if (!ChangeSpeedControlSetting(axisId, out resetServoIDs))
            {
                return;
            }
            if (!ChangeParamForDeviationlessSetting(axisId, out deviationlessResetServoIDs))
            {
                return;
            }
            if (resetServoIDs == null)
            {
                resetServoIDs = new List<uint>();
            }
            // The two reset lists are merged without duplicates. Example: speed control gives [10]
            // and deviationless gives [10, 20]; the merged list is [10, 20], so each parent is
            // reset once.
            foreach (uint id in deviationlessResetServoIDs)
            {
                if (!resetServoIDs.Contains(id))
                {
                    resetServoIDs.Add(id);
                }
            }

            // ソフトウェアリセット
            if (resetServoIDs != null && resetServoIDs.Count > 0)
            {
                ExecuteSoftwareReset(resetServoIDs);
            }

            try
            {
                _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                _pwService.ShowProgressWindow();

                //調整モード変更通知イベント発行
                bool IsMasterAxis = false;
                // IsMaster is true only if this axis carries MasterFlg and has both an open
                // parameter session and a tuning mode set; Menu_Bara clears MasterFlg, so after
                // switching to individual mode it is false.
                if (_TuningAxises.FirstOrDefault(x => x.CompornentId == axisId && x.MasterFlg == true && x.OneParaBeginFlg && x.TuningModeSetFlg == true) != null)
                {
                    IsMasterAxis = true;
                }
                _eventAggregator.GetEvent<ChangeTuningModeEvents>().Publish(new ChangeTuningModeEventArgs() { CompornentId = axisId, IsSynchroMode = IsSynchroMode, IsMaster = IsMasterAxis });

                if (IsSynchroMode == true)
                {
                    // SyncroMaster treats axisId as the master; it returns early unless that axis
                    // has an open parameter session and a tuning mode set.
                    SyncroMaster(axisId);
                }
            }
            finally
            {
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
            }
        }

        /// <summary>
        /// 同期対象軸の調整モードをマスター軸に合わせる
        /// </summary>
        /// <param name="compId">同調機能のマスター軸を表現したComponentID</param>
        private void SyncroMaster(uint compId)
        {
            // Copies the tuning mode of axis compId to every enabled, non-master synchro axis that
            // can take it. A slave qualifies when ExistTuningModeParam confirms the master's mode
            // on it and the NETMC rule holds: a NETMC master only takes NETMC slaves. Slaves that
            // fail are listed in a message and disabled.
            if (_TuningAxises == null)
            {
                return;
            }

            //同調機能のマスター軸を取得
            ItemSystemTuningAxis masterItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId && x.OneParaBeginFlg == true && x.TuningModeSetFlg == true);
            if (masterItem == null)
            {
                return;
            }


            // The master's panel is needed for its FF and FB sources, which go out with the event
            // at the end; without that panel nothing is synced.
            TuningAxisView modelItem = TuningItems.FirstOrDefault(x => ((TuningAxisViewModel)x.DataContext).CompornentId == compId);

            if (modelItem == null)
            {
                return;
            }

            TuningAxisViewModel viewmodel = modelItem.DataContext as TuningAxisViewModel;

            if (_TuningAxises == null)
            {
                return;
            }

            // The series ID is read fresh from the component service here, while
            // ChangeSpeedControlSetting uses the SeriesID that CreateBindingAxisItem stored on
            // each item from the same call.
            uint masterSeriesID = _componentService.GetComponentAxisInfo(compId).lSeriesID;

            List<ItemSystemTuningAxis> errSyncroAxisList = new List<ItemSystemTuningAxis>();

            List<uint> syncroTargetCompIdList = new List<uint>();
            //同期位置モード対象の軸をリストに格納
            foreach (ItemSystemTuningAxis axis in
                _TuningAxises.Where(
                    delegate(ItemSystemTuningAxis x)
                    {
                        return (x.AxisCtrlEnabeld == true && x.SynchroModeFlg == true && x.MasterFlg == false);
                    }))
            {
                bool bRet = true;
                var axisInfo = _componentService.GetComponentAxisInfo(axis.CompornentId);
                //マスターの軸がNETMCの場合に、同期調整対象の軸がNETMC以外の場合は同期調整をNGとする
                if ((masterSeriesID == (uint)eSeriesID.SERIESID_NETMC)
                        && (axisInfo.lSeriesID != (uint)eSeriesID.SERIESID_NETMC))
                {
                    bRet = false;
                }

                //実行前情報チェック
                if(_DataModel.ExistTuningModeParam(axis.CompornentId, masterItem.TuningMode) && bRet == true)
                {
                    //同期可能リストに追加
                    syncroTargetCompIdList.Add(axis.CompornentId);
                }
                else
                {
                    //同期不可リストに追加
                    errSyncroAxisList.Add(axis);
                }
            }

            //同期不可軸があれば表示
            if (errSyncroAxisList.Count > 0)
            {
                List<string> err_axis_message_list = new List<string>();
                string message;

                foreach (ItemSystemTuningAxis item in errSyncroAxisList)
                {
                    //エラーの調整軸情報を記憶する
                    err_axis_message_list.Add(item.AxisNm + " : " + item.ServoNm);
                }

                //エラーメッセージ
                message = _resourceService.GetResourceString(_resxName, "ERROR_NOT_SYNCRO_AXIS") + Environment.NewLine + Environment.NewLine;
                foreach (string item in err_axis_message_list)
                {
                    message += item + Environment.NewLine;
                }
                //メッセージ表示
                _msgboxService.ShowMsg(message, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.None, WinForms.MessageBoxDefaultButton.Button1);

                // A slave that fails the test is disabled and runs ChangeModeCommand, which takes
                // it out of every later group operation filtered on AxisCtrlEnabeld.
                foreach (ItemSystemTuningAxis item in errSyncroAxisList)
                {
                    item.AxisCtrlEnabeld = false;
                    if (item.ChangeModeCommand != null)
                    {
                        item.ChangeModeCommand.Execute(null);
                    }
                }
            }

            //同期可能軸に対して
            bool bOneParaBeginErrFlg = false;
            // Each qualifying slave's parameter session is re-opened before the copy. A failed
            // begin marks the slave with EMS_READ_ERROR and skips it. A failed GetNctV calls
            // Error_DeleteAxis, which in synchro mode removes every enabled axis, and the method
            // ends without publishing the event.
            foreach (uint target in syncroTargetCompIdList)
            {
                ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == target);

                //1軸調整の終了
                if (viewitem.OneParaBeginFlg == true)
                {
                    _DataModel.OneParaEnd(viewitem.CompornentId, true);
                    viewitem.OneParaBeginFlg = false;
                }

                // 1軸調整パラメータの読み出し
                if (viewitem.OneParaBeginFlg == false)
                {
                    if (_DataModel.OneParaBegin(viewitem.CompornentId, true) == false)
                    {
                        viewitem.ErrorState = (uint)EMS.EMS_READ_ERROR;
                        continue;
                    }
                    viewitem.OneParaBeginFlg = true;
                }

                if (!_DataModel.GetNctV(viewitem, true))
                {
                    Error_DeleteAxis(viewitem.CompornentId);
                    bOneParaBeginErrFlg = true;
                    break;
                }

                viewitem.TuningType = masterItem.TuningType;
                viewitem.TuningMode = masterItem.TuningMode;
                viewitem.FilterMode = masterItem.FilterMode;
                viewitem.FrictionEnabled = masterItem.FrictionEnabled;
                viewitem.UseFriction = masterItem.UseFriction;
                viewitem.Friction.ServoValue = masterItem.Friction.ServoValue;
                viewitem.SpeedControlEnabled = masterItem.SpeedControlEnabled;
                viewitem.SpeedControlIP = masterItem.SpeedControlIP;
                viewitem.SpeedControl.ServoValue = masterItem.SpeedControl.ServoValue;
                viewitem.TuningModeNote = masterItem.TuningModeNote;
                viewitem.TuningModeSetFlg =  masterItem.TuningModeSetFlg;
                viewitem.BackupTuningType = masterItem.TuningType;
                viewitem.BackupTuningMode = masterItem.TuningMode;
                viewitem.BackupFilterMode = masterItem.FilterMode;
                viewitem.BackupUseFriction = masterItem.UseFriction;
                viewitem.BackupSpeedControlIP = masterItem.SpeedControlIP;
                viewitem.BackupTuningModeNote = masterItem.TuningModeNote;
            }

            //1軸調整パラメータの読込に失敗した場合
            if (bOneParaBeginErrFlg == true)
            {
                return;
            }

            // The event names the master's ID with IsMaster false and carries the first FF and FB
            // source of the master's panel, or null when a list is empty.
            ItemSegmentDispSource masterFFSource = null;
            ItemSegmentDispSource masterFBSource = null;

            if (viewmodel.FFSource.Count > 0)
            {
                masterFFSource = viewmodel.FFSource[0];
            }
            if (viewmodel.FBSource.Count > 0)
            {
                masterFBSource = viewmodel.FBSource[0];
            }

            // イベント発行
            _eventAggregator.GetEvent<ChangeTuningModeEvents>().Publish(new ChangeTuningModeEventArgs() { CompornentId = compId, IsSynchroMode = IsSynchroMode, IsMaster = false, SyncroFFSource = masterFFSource, SyncroFBSource = masterFBSource });
        }

        /// <summary>
        /// 調整モード変更ダイアログ表示
        /// </summary>
        /// <param name="compId">引数</param>
        /// <param name="ErrorFlg">戻り値</param>
        /// <returns>戻り値</returns>
        private bool DispModeSelection(uint compId, ref bool ErrorFlg)
        {
            // Returns true only when the user confirms the mode dialog (NextFlg). ErrorFlg is set
            // when the parameter session cannot be re-opened or when the dialog reports an error;
            // the caller then removes the axis.
            bool retOk = false;
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

                ItemSystemTuningAxis changeItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
                if (changeItem == null)
                {
                    return retOk;
                }
                if (changeItem.OneParaBeginFlg == true)
                {
                    _DataModel.OneParaEnd(changeItem.CompornentId, true);
                    changeItem.OneParaBeginFlg = false;
                }
                if (changeItem.OneParaBeginFlg == false)
                {
                    if (_DataModel.OneParaBegin(changeItem.CompornentId, true) == false)
                    {
                        changeItem.ErrorState = (uint)EMS.EMS_READ_ERROR;
                        ErrorFlg = true;
                        return retOk;
                    }
                    changeItem.OneParaBeginFlg = true;
                }

                using (var modeSelectionWindowDlg = new ucModeSelectionWindow())
                {
                    modeSelectionWindowDlg.ModeSelectionWindowVM = new ucModeSelectionWindowViewModel(_container, _DataModel, changeItem, false);
                    modeSelectionWindowDlg.Owner = _OwnerWindow;
                    // The wait cursor set above would stay over the modal dialog, so it is reset
                    // to the arrow before ShowDialog.
                    Mouse.OverrideCursor = Cursors.Arrow;
                    modeSelectionWindowDlg.ShowDialog();
                    Mouse.OverrideCursor = Cursors.Arrow;

                    //キャンセル、Xボタンの場合は何もしない
                    if (modeSelectionWindowDlg.ModeSelectionWindowVM.NextFlg == false)
                    {
                        ErrorFlg = modeSelectionWindowDlg.ModeSelectionWindowVM.ErrorFlg;
                        return retOk;
                    }
                }

                //調整モードに変更成功した場合はOK
                retOk = true;
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Arrow;
            }
            return retOk;
        }

        /// <summary>
        /// Master軸がチェックされた時の動作
        /// </summary>
        /// <param name="arg">poperty変更時の引数</param>
        private void ChangeCheckMasterAxis(AxisSelectedEventArgs arg)
        {
            //同期位置モードでないときは何もしない
            if (IsSynchroMode == false)
            {
                // Master selection matters only in synchro mode; in individual mode check changes
                // are ignored.
                return;
            }
            if (arg == null || TuningItems == null || TuningItems.Count == 0)
            {
                return;
            }

            // Only one master is allowed: checking a master disables the master check box on every
            // other panel, and unchecking enables them all again.
            foreach (TuningAxisView item in TuningItems)
            {
                TuningAxisViewModel viewmodel = item.DataContext as TuningAxisViewModel;
                if (viewmodel != null)
                {
                    //自分が押されていない時は別の項目
                    if (viewmodel.CompornentId != arg.CompornentId)
                    {
                        viewmodel.MasterCheckEnabled = (arg.IsCheck == true) ? false : true;
                    }
                }
            }


            if (arg.IsCheck == true)
            {
                //プログレス表示
                try
                {
                    _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                    _pwService.ShowProgressWindow();
                    //マスター軸の設定を同期対象軸に反映する
                    SyncroMaster(arg.CompornentId);
                }
                finally
                {
                    _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
                }
            }

            //Master軸チェックOFFの場合は、初期化する。
            else
            {
                // Unchecking publishes a non-master event with null sources for that axis, then
                // re-syncs to any enabled synchro axis that still carries MasterFlg.
                _eventAggregator.GetEvent<ChangeTuningModeEvents>().Publish(new ChangeTuningModeEventArgs() { CompornentId = arg.CompornentId, IsSynchroMode = IsSynchroMode, IsMaster = false, SyncroFFSource = null, SyncroFBSource = null });

                ItemSystemTuningAxis item = _TuningAxises.FirstOrDefault(x => x.SynchroModeFlg == true && x.AxisCtrlEnabeld == true && x.MasterFlg == true);
                if (item != null)
                {
                    SyncroMaster(item.CompornentId);
                }
            }
        }

        /// <summary>
        /// checkされた時の動作
        /// </summary>
        /// <param name="arg">poperty変更時の引数</param>
        private void ChangeCheckAxis(AxisSelectedEventArgs arg)
        {
            //同期位置モードでないときは何もしない
            if (IsSynchroMode == false)
            {
                return;
            }
            if (arg == null || TuningItems == null || TuningItems.Count == 0)
            {
                return;
            }

            TuningAxisViewModel masterAxisViewmodel = null;
            // The first pass counts checked axes and finds the panel whose master box is checked;
            // the second pass enables or disables check boxes against _MaxSynchroAxisCount.
            int checkedAxisCount = 0;   //チェックされた軸数

            //チェックされている軸数とMaster軸の情報を取得
            foreach (TuningAxisView item in TuningItems)
            {
                TuningAxisViewModel viewmodel = item.DataContext as TuningAxisViewModel;
                if (viewmodel != null)
                {
                    if (viewmodel.AxisCheck == true)
                    {
                        checkedAxisCount++;
                    }
                    if (viewmodel.MasterCheck == true)
                    {
                        masterAxisViewmodel = viewmodel;
                    }
                }
            }

            // Example: with the limit 4 and four axes checked, every unchecked panel loses both
            // check boxes, so no fifth axis can join. When one is cleared and the count drops to
            // 3, each non-master panel gets its axis box back, and its master box too if no master
            // is checked.
            foreach (TuningAxisView item in TuningItems)
            {
                TuningAxisViewModel viewmodel = item.DataContext as TuningAxisViewModel;
                if (viewmodel != null)
                {
                    // チェックボックスのEnabled制御
                    if (checkedAxisCount >= _MaxSynchroAxisCount)
                    {
                        // ここに来る場合はMaster軸も必ずチェックされている
                        // 自軸の場合はチェックを外すために常に True
                        // それ以外はOFF
                        if (viewmodel.AxisCheck == false)
                        {
                            viewmodel.MasterCheckEnabled = false;
                            viewmodel.AxisCheckEnabled = false;
                        }
                    }
                    else
                    { 
                        if (viewmodel.MasterCheck == false)
                        {
                            // MasterがチェックされていなければMaster対象を有効
                            if (masterAxisViewmodel == null)
                            {
                                viewmodel.MasterCheckEnabled = true;
                            }

                            // 軸チェックを有効
                            viewmodel.AxisCheckEnabled = true;
                        }
                    }
                }
            }

            //Master軸があり、対象の軸の場合に処理をする
            if (masterAxisViewmodel != null && masterAxisViewmodel.CompornentId != arg.CompornentId)
            {
                // Checking a slave while a master exists re-runs SyncroMaster so the new slave
                // takes the master's mode; unchecking a slave, or a change on the master itself,
                // does nothing here.
                if (arg.IsCheck == true)
                {
                    //プログレス表示
                    try
                    {
                        _pwService.CreateProgressWindow(ProgressType.APPLICATION);
                        _pwService.ShowProgressWindow();

                        SyncroMaster(masterAxisViewmodel.CompornentId);
                    }
                    finally
                    {
                        _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);
                    }
                }
            }
        }

        /// <summary>
        /// 選択した軸の削除
        /// </summary>
        /// <param name="compId">引数</param>
        private void DeleteAxis(uint? compId)
        {
            if (compId == null)
            {
                return;
            }
            // Deletion can ask twice: first a confirmation with Cancel as the default button,
            // then, if the axis has started tuning, CheckClose in delete wording (mode 1), which
            // resets the tuning on OK. Cancel at either step leaves the axis in place.
            ItemSystemTuningAxis viewitem = _TuningAxises.FirstOrDefault(x => x.CompornentId == (uint)compId);
            if (viewitem == null)
            {
                return;
            }


            //軸削除確認
            string message = _resourceService.GetResourceString(_resxName, "AXIS_DELETE");
            message = message + Environment.NewLine + Environment.NewLine + viewitem.AxisNm + ": " + viewitem.ServoNm;
            if (_msgboxService.ShowMsg(message, WinForms.MessageBoxButtons.OKCancel, WinForms.MessageBoxIcon.None, WinForms.MessageBoxDefaultButton.Button2) != WinForms.DialogResult.OK)
            {
                return;
            }

            List<uint> compIdList = new List<uint>();
            compIdList.Add((uint)compId);
            //調整中、調整終了後(やり直し可能な場合)のみ行う
            if (CheckClose(compIdList, 1) != true)
            {
                return;
            }

            RemoveAxis((uint)compId);
        }

        /// <summary>
        /// 調整軸削除
        /// </summary>
        /// <param name="compId">引数</param>
        private void RemoveAxis(uint compId)
        {
            // Removes one axis from both lists in step: the panel from TuningItems and the item
            // from _TuningAxises. It also ends the parameter session and disposes the panel's view
            // model. A new list instance is assigned so the view refreshes, and removing the last
            // panel closes the screen. The FunctionLock from AddCompornent is undone at the end.
            if (_TuningAxises == null)
            {
                return;
            }
            ItemSystemTuningAxis torikesiItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == compId);
            if (torikesiItem == null)
            {
                return;
            }

            //引数のcompIdに対応するコントロールを画面要素から削除する。
            List<TuningAxisView> itemlist = new List<TuningAxisView>(TuningItems);
            TuningAxisView trView = null;
            // Panels are matched to the axis by the CompornentId of their view model.
            foreach (TuningAxisView trctrl in itemlist)
            {
                if (((TuningAxisViewModel)trctrl.DataContext).CompornentId == compId)
                {
                    trView = trctrl;
                    break;
                }
            }
            if (trView != null)
            {
                //かつ開始ONならば調整終了
                if (torikesiItem.OneParaBeginFlg == true)
                {
                    _DataModel.OneParaEnd(compId, true);
                }
                itemlist.Remove(trView);
                //ビューの削除
                ((TuningAxisViewModel)trView.DataContext).Dispose();
                //データモデルの削除
                _TuningAxises.Remove(torikesiItem);
            }
            //アイテムが空になったら画面を閉じる
            if (itemlist.Count > 0)
            {
                //ここで格納庫のデータを戻す(メモリ情報自体が変わっていないと、ダメっぽい)
                TuningItems = itemlist;
            }
            else
            {
                CloseNoItemView();
            }

            _funcCallService.FunctionUnlock(SigmaFuncExecuteID.SystemTuning, compId);
        }

        /// <summary>
        /// 再起動促進処理実行
        /// </summary>
        private void RunMpMLinkReset()
        {
            // MPWriteAutoParamが必要なリストが0の場合
            if (_MPWriteAutoParamCompList == null || _MPWriteAutoParamCompList.Count == 0)
            {
                // Runs after a completion. When any completed axis needs it, the user is asked
                // once, and OK writes the auto parameters to each listed component. The list is
                // cleared whatever the answer, so the same completion never asks twice.
                return;
            }

            string msgText = _resourceService.GetResourceString(_resxName, "MSG_MPWRITEAUTOPARAM_CHECK");
            if (_msgboxService.ShowMsg(
                msgText,
                WinForms.MessageBoxButtons.OKCancel,
                WinForms.MessageBoxIcon.Exclamation,
                WinForms.MessageBoxDefaultButton.Button1
                ) == WinForms.DialogResult.OK)
            {
                foreach (uint compId in _MPWriteAutoParamCompList)
                {
                    _DataModel.MPWriteAutoParam(compId, true);
                }
            }

            _MPWriteAutoParamCompList.Clear();
        }

        /// <summary>
        /// 閉じることが出来るかどうかのチェック
        /// </summary>
        /// <param name="compIdList">引数</param>
        /// <param name="bMode">戻り値</param>
        /// <returns>戻り値</returns>
        private bool CheckClose(List<uint> compIdList, int bMode = 0)
        {
            // Asks before closing or deleting axes whose tuning has started. Only IDs on screen
            // with tuning started and control enabled are listed; with none, it returns true
            // without asking. On OK each listed axis gets StartTuningFlg cleared and its
            // ResetTuningCommand run; on Cancel it returns false and nothing is reset.
            bool ret = true;

            //初期化
            List<uint> idx = new List<uint>();
            List<string> message_list = new List<string>();
            if (_TuningAxises != null)
            {
                // 表示中の軸idを取得する
                //「保存して終了しますか？」は調整動作中または、開始前の調整したボタンが押された場合に表示
                foreach (uint id in compIdList)
                {
                    ItemSystemTuningAxis tmpItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == id);
                    if (tmpItem != null && tmpItem.StartTuningFlg == true && tmpItem.AxisCtrlEnabeld == true)
                    {
                        idx.Add(id);
                        message_list.Add(tmpItem.AxisNm + " : " + tmpItem.ServoNm);
                    }
                }
                if (idx.Count != 0)
                {
                    //リソースから文言を取り出す
                    //調整軸削除
                    string message = string.Empty;
                    WinForms.MessageBoxIcon iconState = WinForms.MessageBoxIcon.None;
                    // bMode 0 words the question for closing the screen and 1 for deleting an
                    // axis; any other value leaves only the axis list in the message.
                    switch(bMode)
                    {
                        case 0:
                            message = message + _resourceService.GetResourceString(_resxName, "SAVE_CHECK") + Environment.NewLine;
                            message = message + _resourceService.GetResourceString(_resxName, "RETURN_EXIT") + Environment.NewLine + Environment.NewLine;
                            break;
                        case 1:
                            message = message + _resourceService.GetResourceString(_resxName, "SAVE_CHECK") + Environment.NewLine;
                            message = message + _resourceService.GetResourceString(_resxName, "RETURN_DELETE") + Environment.NewLine + Environment.NewLine;
                            break;
                    }
                    foreach (string item in message_list)
                    {
                        message += item + Environment.NewLine;
                    }
                    //ポップアップ呼び出し
                    if (_msgboxService.ShowMsg(message, WinForms.MessageBoxButtons.OKCancel, iconState, WinForms.MessageBoxDefaultButton.Button1) ==
                        WinForms.DialogResult.OK)
                    {
                        foreach (uint id in idx)
                        {
                            ItemSystemTuningAxis torikesiItem = _TuningAxises.FirstOrDefault(x => x.CompornentId == id);
                            if (torikesiItem != null && torikesiItem.ResetTuningCommand != null)
                            {
                                torikesiItem.StartTuningFlg = false;
                                torikesiItem.ResetTuningCommand.Execute(null);
                            }
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 調整軸が１つもなかった場合は画面を閉じる
        /// </summary>
        private void CloseNoItemView()
        {
            // Closing only when _TuningAxises is empty lets every failure path in AddCompornent
            // call this freely: a screen already showing axes from an earlier add stays open.
            if (_TuningAxises.Count == 0)
            {
                //画面を閉じる
                _funcCallService.DockingRegionViewClose(typeof(SystemTuningView).ToString(), this);
            }
        }

        /// <summary>
        /// 調整実行イベントハンドラ
        /// </summary>
        /// <param name="arg">引数</param>
        private void SetTuneExecMenuEnable(TuneExecEventArgs arg)
        {
            // The lock object is static, so this handler is serialised across every instance.
            // While an axis executes, the axis-selection, high-load and notes menus are disabled.
            // When it stops, only high-load and notes come back; axis selection is left to
            // SetSetStartTuningMenuEnable.
            Monitor.Enter(syncTuneExecObject);
            try
            {
                if (arg == null)
                {
                    return;
                }

                if (arg.TuneExecFlg == true)
                {
                    _MenuEnabled.AxisSelectionEnabled = false;
                    _MenuEnabled.HighLoadBtn = false;
                    _MenuEnabled.NotesBtn = false;
                }
                else
                {
                    _MenuEnabled.HighLoadBtn = true;
                    _MenuEnabled.NotesBtn = true;
                }
            }
            finally
            {
                Monitor.Exit(syncTuneExecObject);
            }
        }

        /// <summary>
        /// 調整開始イベントハンドラ
        /// </summary>
        /// <param name="arg">引数</param>
        private void SetSetStartTuningMenuEnable(TuneExecEventArgs arg)
        {
            Monitor.Enter(syncStartTuningObject);
            try
            {
                if (arg == null)
                {
                    return;
                }

                // Each axis owns bit 1 << AccessId in _StartTuningState. Example: axes with
                // AccessId 0 and 2 started give 0b101 = 5. When axis 2 stops, 5 & ~4 = 1, so the
                // menus stay locked until axis 0 stops too and the mask is 0.
                int nAccessId = (int)arg.AccessId;

                if (arg.TuneExecFlg == true)
                {
                    _StartTuningState |= (1 << nAccessId);
                }
                else
                {
                    _StartTuningState &= ~(1 << nAccessId);
                }

                // 調整開始中の軸がある場合、操作不可
                if (_StartTuningState == 0)
                {
                    // 操作可能
                    _MenuEnabled.BaraBtnEnabled = true;
                    // With no axis started, both mode buttons come back, and axis selection
                    // returns only in synchro mode, since Menu_Bara keeps it disabled in
                    // individual mode.
                    _MenuEnabled.SynchroBtnEnabled = true;
                    if (IsSynchroMode)
                    {
                        _MenuEnabled.AxisSelectionEnabled = true;
                    }
                }
                else
                {
                    // 操作不可
                    _MenuEnabled.BaraBtnEnabled = false;
                    _MenuEnabled.SynchroBtnEnabled = false;
                    _MenuEnabled.AxisSelectionEnabled = false;
                }
            }
            finally
            {
                Monitor.Exit(syncStartTuningObject);
            }
        }

        /// <summary>
        /// 調整開始されている軸数の取得
        /// </summary>
        /// <returns>戻り値</returns>
        private int GetTuningExecAxisCount()
        {
            // Counts every axis with StartTuningFlg, enabled or not; Adj_Start compares the count
            // with _MaxSynchroAxisCount.
            int count = 0;

            foreach (ItemSystemTuningAxis item in _TuningAxises)
            {
                if (item.StartTuningFlg == true)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// スピードコントロール設定変更
        /// </summary>
        /// <param name="componentID">引数</param>
        /// <param name="resetServoIDs">戻り値</param>
        /// <returns>戻り値</returns>
        private bool ChangeSpeedControlSetting(uint componentID, out List<uint> resetServoIDs)
        {
            // Makes the speed-control setting of the slaves match axis componentID and returns the
            // parent components that then need a reset. resetServoIDs stays null when
            // _TuningAxises is null or a read fails; otherwise it is a list, possibly empty.
            resetServoIDs = null;
            if (_TuningAxises == null)
            {
                return false;
            }

            // 調整モード設定を行っている、Masterの軸の情報を取得する。
            List<ItemSystemTuningAxis> items = new List<ItemSystemTuningAxis>();
            // In synchro mode the targets are the master plus each enabled slave passing the same
            // NETMC and ExistTuningModeParam tests as SyncroMaster; in individual mode it is the
            // axis alone. Either way the axis needs an open parameter session and a tuning mode
            // set, or nothing is written.
            if (IsSynchroMode)
            {
                ItemSystemTuningAxis masterItem = _TuningAxises.FirstOrDefault(x =>
                            x.CompornentId == componentID && x.OneParaBeginFlg == true && x.TuningModeSetFlg == true);
                if (masterItem != null)
                {
                    items.Add(masterItem);
                }

                //同期位置モード対象の軸でチューニングモード設定を行っていない軸をリストに格納する
                foreach (ItemSystemTuningAxis item in _TuningAxises.Where(x =>
                                    masterItem != null && x.AxisCtrlEnabeld == true && x.SynchroModeFlg == true && x.MasterFlg == false))
                {
                    bool bRet = true;
                    //マスターの軸がNETMCの場合に、同期調整対象の軸がNETMC以外の場合は同期調整をNGとする
                    if ((masterItem.SeriesID == (uint)eSeriesID.SERIESID_NETMC)
                            && (item.SeriesID != (uint)eSeriesID.SERIESID_NETMC))
                    {
                        bRet = false;
                    }
                    //調整実行前情報の取得
                    if (_DataModel.ExistTuningModeParam(item.CompornentId, masterItem.TuningMode) && bRet == true)
                    {
                        items.Add(item);
                    }
                }
            }
            else
            {
                //バラの場合は自分の情報を取ってくる
                ItemSystemTuningAxis item = _TuningAxises.FirstOrDefault(x =>
                            x.CompornentId == componentID && x.OneParaBeginFlg == true && x.TuningModeSetFlg == true);
                if (item != null)
                {
                    items.Add(item);
                }
            }

            if (items.Count <= 0)
            {
                resetServoIDs = new List<uint>();
                return true;
            }

            List<uint> writeParamAxises = new List<uint>();
            // items[0] is the axis componentID itself, and only its POSITION or SPEED mode leads
            // to any writing; among the targets, only NETMC axes are compared and written.
            if ((items[0].TuningMode == (uint)eTuningMode.POSITION) || (items[0].TuningMode == (uint)eTuningMode.SPEED))
            {
                foreach (ItemSystemTuningAxis item in items)
                {
                    // NETMCのみ対象
                    if (item.SeriesID == (uint)eSeriesID.SERIESID_NETMC)
                    {
                        // A temporary item holding just the ID and series receives the value read
                        // back, so the fields on the live item are not overwritten by the read.
                        ItemSystemTuningAxis tmpAxisItem = new ItemSystemTuningAxis();
                        tmpAxisItem.CompornentId = item.CompornentId;
                        tmpAxisItem.SeriesID = item.SeriesID;
                        // スピードコントロール設定情報を取得
                        if (!_DataModel.GetSpeedControl(tmpAxisItem, true))
                        {
                            return false;
                        }

                        // 調整モード設定を行っている軸のスピードコントロール設定と異なる場合
                        if (items[0].SpeedControlIP != tmpAxisItem.SpeedControl.IsSettingDigit())
                        {
                            // 書き込み実行
                            if (!_DataModel.WriteSpeedControl(item, items[0].SpeedControl.ServoValue, true))
                            {
                                // A failed write ends the loop; axes written before it still go
                                // into the reset list, and the method still returns true.
                                break;
                            }

                            writeParamAxises.Add(item.CompornentId);
                        }
                    }
                }
            }

            List<uint> targetServoIDs = new List<uint>();
            // Written axes are mapped to their parent, or to themselves when GetComponentParentID
            // returns uint.MaxValue, and each parent appears once. Example: axes 11 and 12 under
            // parent 10 plus axis 30 without a parent give [10, 30].
            writeParamAxises.ForEach(x =>
                                     {
                                         uint parentID = _componentService.GetComponentParentID(x);
                                         if (parentID == uint.MaxValue)
                                         {
                                             parentID = x;
                                         }

                                         if (!targetServoIDs.Contains(parentID))
                                         {
                                             targetServoIDs.Add(parentID);
                                         }
                                     }
            );

            resetServoIDs = targetServoIDs;

            return true;
        }


        /// <summary>
        /// ディビエーションレスタブ設定変更
        /// </summary>
        /// <param name="componentID">引数</param>
        /// <param name="resetServoIDs">戻り値</param>
        /// <returns>戻り値</returns>
        private bool ChangeParamForDeviationlessSetting(uint componentID, out List<uint> resetServoIDs)
        {
            // Keeps the deviationless-related parameters in line with the tuning mode:
            // MODE_DEVIATIONLESS needs them on, and any other mode needs deviationless off. It
            // returns the parents needing a reset. False means no open session or set mode, a
            // failed read or write, or a cancel; ClickSetTuningMode then stops.
            resetServoIDs = new List<uint>();
            if (_TuningAxises == null)
            {
                return false;
            }

            // 調整モード設定を行っている、Masterの軸の情報を取得する。
            ItemSystemTuningAxis masterItem = _TuningAxises.FirstOrDefault(x =>
                        x.CompornentId == componentID && x.OneParaBeginFlg == true && x.TuningModeSetFlg == true);
            if (masterItem == null)
            {
                return false;
            }


            List<ItemSystemTuningAxis> items = new List<ItemSystemTuningAxis>();

            items.Add(masterItem);

            // A synchro slave is included only if it passes the NETMC rule and supports both the
            // master's mode and MODE_DEVIATIONLESS; a slave that fails is skipped silently rather
            // than reported.
            if (IsSynchroMode)
            {
                // 同期位置モード対象の軸でチューニングモード設定を行っていない軸をリストに格納する
                foreach (ItemSystemTuningAxis item in _TuningAxises.Where(x =>
                                                    x.AxisCtrlEnabeld == true && x.SynchroModeFlg == true && x.MasterFlg == false))
                {
                    //マスターの軸がNETMCの場合に、同期調整対象の軸がNETMC以外の場合は対象外とする
                    if ((masterItem.SeriesID == (uint)eSeriesID.SERIESID_NETMC)
                            && (item.SeriesID != (uint)eSeriesID.SERIESID_NETMC))
                    {
                        continue;
                    }

                    if (_DataModel.ExistTuningModeParam(item.CompornentId, masterItem.TuningMode)
                            && _DataModel.ExistTuningModeParam(item.CompornentId, MODE_DEVIATIONLESS))
                    {
                        items.Add(item);
                    }
                }
            }

            // bChangeLessPara collects the axes whose current settings differ from what the mode
            // needs; it decides both whether the user is asked and which parents are reset.
            List<ItemSystemTuningAxis> bChangeLessPara = new List<ItemSystemTuningAxis>();

            // マスターがディビエーションレスモードの場合
            if (masterItem.TuningMode == MODE_DEVIATIONLESS)
            {
                // 対象軸のディビエーションレス関連設定を取得
                foreach (ItemSystemTuningAxis item in items)
                {
                    // NETMCのみ対象
                    if (item.SeriesID == (uint)eSeriesID.SERIESID_NETMC)
                    {
                        // ディビエーションレス設定情報を取得
                        if (!_DataModel.GetSettingDeviationLess(item, true))
                        {
                            return false;
                        }

                        // 常時トルクフィードフォワード状態か？
                        if (!_DataModel.GetCompensationSwitchInfo(item, true))
                        {
                            return false;
                        }
                        // 自動ゲインチェンジ状態か？
                        if (!_DataModel.GetAutoGainChangeInfo(item, true))
                        {
                            return false;
                        }
                        // フィードフォワード状態か？
                        if (!_DataModel.GetFeedFowordInfo(item))
                        {
                            return false;
                        }

                        // 設定変更が必要か
                        if ((item.DeviationLess.ServoValue == 0) ||
                            (item.CompSwch.ServoValue == 1) ||
                            (item.AutoGain.ServoValue != 0) ||
                            (item.FeedFoword.ServoValue != 0))
                        {
                            // In deviationless mode a NETMC axis needs a change when deviationless
                            // is off (0), the compensation switch reads 1, or automatic gain
                            // change or feed-forward is non-zero; any one condition is enough.
                            bChangeLessPara.Add(item);
                        }
                    }
                }
                // 設定変更が必要な軸が１つでもあった場合
                if (bChangeLessPara.Count >= 1)
                {
                    // 機能停止確認
                    if (_msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "DEVIATIONLESS_PARAM_CHANGE"),
                            WinForms.MessageBoxButtons.OKCancel,
                            WinForms.MessageBoxIcon.Exclamation,
                            WinForms.MessageBoxDefaultButton.Button2
                            ) != WinForms.DialogResult.OK)
                    {
                        return false;
                    }
                    // After OK the settings are written to every axis in items, including axes
                    // that needed no change and non-NETMC axes; the first failing write shows its
                    // own message and returns false.
                    foreach (ItemSystemTuningAxis item in items)
                    {
                        // バックアップは行わない
                        // ディビエーションレス設定を行う
                        if (!_DataModel.SetSettingDeviationLessON(item, true))
                        {
                            _msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "DEVIATIONLESS_PARAM_CHANGE_NG_MASSAGE"),
                            WinForms.MessageBoxButtons.OK,
                            WinForms.MessageBoxIcon.Exclamation,
                            WinForms.MessageBoxDefaultButton.Button1
                            );
                            return false;
                        }

                        // 常時トルクフィードフォワード設定を行う
                        if (!_DataModel.SetCompensationSwitchSetting(item, true))
                        {
                            _msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "COMPENSATION_PARAM_CHANGE_NG_MASSAG"),
                            WinForms.MessageBoxButtons.OK,
                            WinForms.MessageBoxIcon.Exclamation,
                            WinForms.MessageBoxDefaultButton.Button1
                            );
                            return false;
                        }
                        // 自動ゲインチェンジ設定を行う
                        if (!_DataModel.SetAutoGainChangeSetting(item, true))
                        {
                            _msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "AUTOGAIN_PARAM_CHANGE_NG_MASSAGE"),
                            WinForms.MessageBoxButtons.OK,
                            WinForms.MessageBoxIcon.Exclamation,
                            WinForms.MessageBoxDefaultButton.Button1
                            );
                            return false;
                        }
                        // フィードフォワード設定を行う
                        if (!_DataModel.SetFeedFowordSetting(item, true))
                        {
                            _msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "FEEDFORWARD_PARAM_CHANGE_NG_MASSAGE"),
                            WinForms.MessageBoxButtons.OK,
                            WinForms.MessageBoxIcon.Exclamation,
                            WinForms.MessageBoxDefaultButton.Button1
                            );
                            return false;
                        }
                    }
                }
            }
            // マスターがディビエーションレスモード以外の場合
            else
            {

                //ディビエーション機能をONにしている軸が１つでもあるか
                foreach (ItemSystemTuningAxis item in items)
                {
                    // Outside deviationless mode, the setting is read only for NETMC axes whose
                    // tuning-mode list offers MODE_DEVIATIONLESS; a read value of 1 marks
                    // deviationless as on and the axis as needing a change.
                    bool bChangeDevLess = false;
                    // NETMCのみ対象
                    List<ItemComboInfo> tuningItems = _DataModel.GetTuningModeItems(item);
                    if (item.SeriesID == (uint)eSeriesID.SERIESID_NETMC)
                    {
                        for (int i = 0; i < tuningItems.Count; i++)
                        {
                            if (tuningItems[i].Id == MODE_DEVIATIONLESS)
                            {
                                bChangeDevLess = true;
                            }
                        }

                        // ディビエーションレスの設定される可能性がある場合
                        if (bChangeDevLess)
                        {
                            // ディビエーションレス設定情報を取得
                            if (!_DataModel.GetSettingDeviationLess(item, true))
                            {
                                return false;
                            }
                        }

                        if (item.DeviationLess.ServoValue == 1)
                        {
                            bChangeLessPara.Add(item);
                        }
                    }
                }

                // 設定変更が必要な軸が１つでもあった場合
                if (bChangeLessPara.Count >= 1)
                {
                    // 機能停止確認
                    if (_msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "NOTDEVIATIONLESS_PARAM_CHANGE"),
                            WinForms.MessageBoxButtons.OKCancel,
                            WinForms.MessageBoxIcon.Exclamation,
                            WinForms.MessageBoxDefaultButton.Button2
                            ) != WinForms.DialogResult.OK)
                    {
                        return false;
                    }

                    // ここに来る場合はディビエーションレスモードではないのでOFFにする
                    foreach (ItemSystemTuningAxis item in items)
                    {
                        // ディビエーションレス設定を行う
                        if (!_DataModel.SetSettingDeviationLessOFF(item, true))
                        {
                            _msgboxService.ShowMsg(
                            _resourceService.GetResourceString(_resxName, "NOTDEVIATIONLESS_PARAM_CHANGE_NG_MASSAGE"),
                            WinForms.MessageBoxButtons.OK,
                            WinForms.MessageBoxIcon.Exclamation,
                            WinForms.MessageBoxDefaultButton.Button1
                            );
                            return false;
                        }
                    }
                }
            }


            // 修正するコンポーネントを格納
            List<uint> targetServoIDs = new List<uint>();
            // Reset targets come only from axes that needed a change, mapped to parents without
            // duplicates in the same way as ChangeSpeedControlSetting.
            bChangeLessPara.ForEach(x =>
                                     {
                                         uint parentID = _componentService.GetComponentParentID(x.CompornentId);
                                         if (parentID == uint.MaxValue)
                                         {
                                             parentID = x.CompornentId;
                                         }

                                         if (!targetServoIDs.Contains(parentID))
                                         {
                                             targetServoIDs.Add(parentID);
                                         }
                                     }
            );

            //リセットを行うコンポーネント
            resetServoIDs = targetServoIDs;

            return true;
        }

        /// <summary>
        /// ソフトウェアリセット実行
        /// </summary>
        /// <param name="componentIDs">引数</param>
        /// <returns>戻り値</returns>
        private bool ExecuteSoftwareReset(List<uint> componentIDs)
        {
            List<Tuple<uint, bool, bool>> resetList = new List<Tuple<uint, bool, bool>>();

            // For each parent component, an MpML reset takes priority when
            // CheckMpMlinkResetNecessary says so; otherwise a plain software reset is chosen if
            // the component supports one. Item2 and Item3 of each tuple record those two choices.
            foreach (uint componentID in componentIDs)
            {
                bool bMLinkReset = false;
                bool bSoftwareReset = false;
                if (_DataModel.CheckMpMlinkResetNecessary(componentID) == true)
                {
                    bMLinkReset = true;
                }
                else if (_DataModel.IsFunctionSupportSoftwareReset(componentID) == true)
                {
                    bSoftwareReset = true;
                }

                resetList.Add(new Tuple<uint, bool, bool>(componentID, bMLinkReset, bSoftwareReset));
            }

            //MPLinkReset or SoftwareResetを適用できないコンポーネントが存在する場合は通知
            if (resetList.FindIndex(x =>
                (x.Item2 == false) && (x.Item3 == false)) >= 0)
            {
                // If any component supports neither reset, nothing is reset at all: the user is
                // told to cycle the power, and the method returns true.
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "TUNINGMODESELECTION_DEV_POWEROFFON"), WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Exclamation, WinForms.MessageBoxDefaultButton.Button1);
                return true;
            }

            // The confirmation switches to the MpML wording when at least one component needs that
            // reset; Cancel returns false before anything is reset.
            string message = _resourceService.GetResourceString(_resxName, "TUNINGMODESELECTION_DEV_CONFIRMSOFTWARERESET");
            //MPLinkResetが必要なコンポーネントが一つでも存在する場合
            if (resetList.FindIndex(x =>
                (x.Item2 == true)) >= 0)
            {
                message = _resourceService.GetResourceString(_resxName, "TUNINGMODESELECTION_DEV_CONFIRMMLINKRESET");
            }
            // ソフトウェアリセット確認
            if (_msgboxService.ShowMsg(
                message,
                WinForms.MessageBoxButtons.OKCancel,
                WinForms.MessageBoxIcon.Exclamation,
                WinForms.MessageBoxDefaultButton.Button1
                ) != WinForms.DialogResult.OK)
            {
                return false;
            }

            bool ret = true;
            bool bReset = false;

            try
            {
                string msgText = _resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_EXECUTION");
                _pwService.CreateProgressWindow(ProgressType.APPLICATION, msgText);
                _pwService.ShowProgressWindow();

                foreach (Tuple<uint, bool, bool> resetItem in resetList)
                {
                    // The servo to reset is the first child returned by GetComponentList; a
                    // component without children, or a failed servo reset, stops the loop with
                    // false. For MpML components every child then goes through MPlinkReset.
                    List<uint> singalServoID = _componentService.GetComponentList(resetItem.Item1);

                    if (singalServoID.Count == 0 || !SResetServo(singalServoID[0]))
                    {
                        ret = false;
                        break;
                    }

                    // MpMLinkReset実施
                    if (resetItem.Item2 == true)
                    {
                        if (!MPlinkReset(singalServoID))
                        {
                            ret = false;
                            break;
                        }
                    }

                    // After resetting a USB-connected device, the data model refreshes its USB
                    // connection.
                    if (_componentService.GetComponentDeviceType(resetItem.Item1) == ComponentInfo.DeviceTypeNum.DEVICE_USB)
                    {
                        _DataModel.UpdateConnectUSBDevice();
                    }

                    // 戻り値上、正常に完了する可能性があるので、ここでbReset=trueとする
                    bReset = true;
                }
            }
            finally
            {
                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);

                // ソフトウェアリセット実行後は、電源の再投入が必要である旨をポップアップで表示する。
                if (bReset == true)
                {
                    // The power-cycle warning appears once at least one component has been reset,
                    // even if a later one failed, and only after the progress window has closed.
                    string msgText = _resourceService.GetResourceString(_infra_resxName, "MSG_SWRESET_WARNING");

                    _msgboxService.ShowMsg(
                        msgText,
                        WinForms.MessageBoxButtons.OK,
                        WinForms.MessageBoxIcon.Exclamation,
                        WinForms.MessageBoxDefaultButton.Button1
                    );
                }
            }

            return ret;
        }

        /// <summary>
        /// サーボのソフトウェアリセット実行
        /// </summary>
        /// <param name="nComponentID">引数</param>
        /// <returns>戻り値</returns>
        private bool SResetServo(uint nComponentID)
        {
            // Begins a reset session, starts the reset, then polls the state every 200 ms. State 2
            // ends with true; 0 and 1 keep polling; any other state ends with false; a failed poll
            // returns false at once. SResetEnd runs in finally on every path, even when
            // SResetBegin itself fails.
            bool ret = false;
            bool fError = false;
            uint state = 0;
            uint emtype = 0;

            try
            {
                if (!_DataModel.SResetBegin(nComponentID, true))
                {
                    return ret;
                }
                if (!_DataModel.SResetExecute(nComponentID, true))
                {
                    return ret;
                }

                // Example: polls reading 1, 1 and then 2 take about 600 ms of sleeping and return
                // true; a state of 3 on the first poll returns false after about 200 ms.
                do
                {
                    Thread.Sleep(200);  // [ms]
                    if (!_DataModel.SResetExecuteComplete(nComponentID, ref state, ref emtype, true))
                    {
                        return ret;
                    }

                    switch (state)
                    {
                        case 2: // 完了
                            ret = true;
                            break;
                        case 0:
                        case 1: // 実行中
                            break;
                        default:    // エラー
                            fError = true;
                            break;
                    }
                } while (ret == false && fError == false);
            }
            finally
            {
                _DataModel.SResetEnd(nComponentID, true);
            }

            return ret;
        }

        /// <summary>
        /// MpML-Resetの実行
        /// </summary>
        /// <param name="idList">引数</param>
        /// <returns>戻り値</returns>
        private bool MPlinkReset(List<uint> idList)
        {
            // For each child ID this begins a reset session, writes the auto parameters, then runs
            // MPMechatroLinkReset. The first failure stops the loop with false, and the finally
            // block still ends the session for that ID before the break leaves the loop.
            bool ret = true;

            foreach (uint nComponentID in idList)
            {
                try
                {
                    if (!_DataModel.SResetBegin(nComponentID, true))
                    {
                        ret = false;
                        break;
                    }

                    if (!_DataModel.MPWriteAutoParam(nComponentID, true))
                    {
                        ret = false;
                        break;
                    }

                    if (!_DataModel.MPMechatroLinkReset(nComponentID, true))
                    {
                        ret = false;
                        break;
                    }
                }
                finally
                {
                    _DataModel.SResetEnd(nComponentID, true);
                }
            }

            return ret;
        }

        #region IConnectService メンバー

        /// <summary>
        /// 接続状態に遷移できるかどうか
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        /// <returns>接続状態に遷移できるかどうか</returns>
        public bool CanConnect(uint nComponentID)
        {
            // Connecting needs no consent from this screen: this always returns true, and the
            // other connect callbacks do nothing.
            return true;
        }

        /// <summary>
        /// 非接続状態から接続状態に遷移する前に呼ばれる
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        public void BeginConnect(uint nComponentID)
        {
        }

        /// <summary>
        /// 接続状態に遷移した際に呼ばれる
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        public void Connected(uint nComponentID)
        {
        }

        #endregion

        #region IDisconnectService メンバー

        /// <summary>
        /// 非接続状態に遷移できるかどうか
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        /// <returns>非接続状態に遷移できるかどうか</returns>
        public bool CanDisconnect(uint nComponentID)
        {
            // Disconnecting is refused on every path: the enabled axes are listed in a message and
            // false is returned, and when _TuningAxises is null, false is returned without the
            // message.
            string message = _resourceService.GetResourceString(_resxName, "DURINGSTARTUP_MSG_DISCONNECT");
            message = message + Environment.NewLine + Environment.NewLine;
            if (_TuningAxises == null)
            {
                return false;
            }

            foreach (ItemSystemTuningAxis item in _TuningAxises.Where(x => x.AxisCtrlEnabeld == true))
            {
                message = message + (item.AxisNm + " : " + item.ServoNm) + Environment.NewLine;
            }
            _msgboxService.ShowMsg(message, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Exclamation, WinForms.MessageBoxDefaultButton.Button1);

            return false;
        }

        /// <summary>
        /// 接続状態から非接続状態に遷移する前に呼ばれる
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        public void BeginDisconnect(uint nComponentID)
        {
        }

        /// <summary>
        /// 非接続状態に遷移した際に呼ばれる
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        public void Disconnected(uint nComponentID)
        {
        }

        #endregion

        #region IDeleteService メンバー

        /// <summary>
        /// 削除前確認処理
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        /// <param name="bMsgVisible">引数</param>
        /// <returns>削除前確認処理</returns>
        public bool CanDelete(uint nComponentID, bool bMsgVisible = true)
        {
            // Like CanDisconnect, deletion is refused on every path, with the enabled axes listed
            // in the message whenever _TuningAxises is not null.
            string message = _resourceService.GetResourceString(_resxName, "DURINGSTARTUP_MSG_DELETE");
            message = message + Environment.NewLine + Environment.NewLine;
            if (_TuningAxises == null)
            {
                return false;
            }

            //操作中のコンポーネントリストを取得
            foreach (ItemSystemTuningAxis item in _TuningAxises.Where(x => x.AxisCtrlEnabeld == true))
            {
                message = message + (item.AxisNm + " : " + item.ServoNm) + Environment.NewLine;
            }
            _msgboxService.ShowMsg(message, WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Exclamation, WinForms.MessageBoxDefaultButton.Button1);


            return false;
        }

        /// <summary>
        /// 削除前処理
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        public void Delete(uint nComponentID)
        {
        }

        /// <summary>
        /// 削除後処理
        /// </summary>
        /// <param name="nComponentID">実行対象コンポーネントID</param>
        public void Deleted(uint nComponentID)
        {
        }

        #endregion

        /// <summary>
        /// 閉じることが出来るかどうか
        /// </summary>
        /// <returns>戻り値</returns>
        public bool CanClose()
        {
            // Checks every axis on screen with CheckClose in closing wording (mode 0); false keeps
            // the screen open.
            List<uint> idList = new List<uint>();
            foreach (ItemSystemTuningAxis viewitem in _TuningAxises)
            {
                idList.Add(viewitem.CompornentId);
            }
            return CheckClose(idList);
        }

        /// <summary>
        /// 実際に閉じる前の処理
        /// </summary>
        public void Close()
        {
            // Removes each axis through RemoveAxis, which ends its parameter session, disposes its
            // panel and unlocks it; removing the last one also calls CloseNoItemView.
            if (_TuningAxises == null)
            {
                return;
            }
            // 一時リストを作り、そのリストをforeach文で操作することで対応
            List<ItemSystemTuningAxis> tmpList = new List<ItemSystemTuningAxis>(_TuningAxises);
            foreach (ItemSystemTuningAxis item in tmpList)
            {
                RemoveAxis(item.CompornentId);
            }
        }

        #region IDisposable メンバー

        /// <summary>
        /// 重複して呼ばないようにするのに使っている
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Dispose(Finalize)
        /// </summary>
        /// <param name="disposing">アプリケーション管理解放対象リソース破棄フラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            // _disposed makes repeated calls harmless; the finalizer path (disposing false) only
            // sets the flag and releases nothing.
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            // The menu view and its region are removed only if this instance claimed a menu view
            // in AddCompornent and the region still exists.
            if (disposing)
            {
                // 他のInstanceも存在する場合はRemoveできないので確認が必要
                if ((_pMenuView != null) &&
                    _regionManager.Regions.ContainsRegionWithName("SystemTuningMenuRegion"))
                {
                    //ビューの解放
                    _regionManager.Regions["SystemTuningMenuRegion"].Remove(_pMenuView);
                    _regionManager.Regions.Remove("SystemTuningMenuRegion");
                }

                // イベントの破棄
                _eventAggregator.GetEvent<Infrastructure.Events.ApplicationEvents.AddFunctionServoEvents>().Unsubscribe(AddCompornent);
                // Unsubscribing matters because both subscriptions were made with strong
                // references to this instance.
                _eventAggregator.GetEvent<TuningBtnEvents>().Unsubscribe(ClickTuningBtn);

                //コンテンツ解放
                _systemTuningMenuViewModel.Dispose();
                _systemTuningMenuViewModel = null;
                _pMenuView = null;

                _pwService.CloseProgressWindow((int)SigmaAppThreadID.THREADID_BASE);

                // After this, TuningItems and _TuningAxises are null; several handlers check
                // _TuningAxises for null and return early instead of using it.
                TuningItems.Clear();
                TuningItems = null;

                _TuningAxises.Clear();
                _TuningAxises = null;
            }

        }

        /// <summary>
        /// Finalize
        /// </summary>
        ~SystemTuningViewModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// 非アプリケーション管理解放対象リソース破棄
        /// </summary>
        public void Dispose()
        {
            // GC.SuppressFinalize skips the finalizer, since the managed cleanup has already run
            // here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Property
        /// <summary>
        /// 同期位置モードフラグ
        /// </summary>
        private bool _isSynchroMode = false;
        /// <summary>
        /// フォーカスされているアイテム
        /// </summary>
        private TuningAxisView _selectedViewItem;

        /// <summary>
        /// フォーカスされているアイテム
        /// </summary>
        public TuningAxisView SelectedViewItem
        {
            get { return _selectedViewItem; }
            set { SetProperty(ref _selectedViewItem, value, "SelectedViewItem"); }
        }
        /// <summary>
        /// 同期位置モード
        /// </summary>
        public bool IsSynchroMode
        {
            get { return _isSynchroMode; }
            // SetProperty raises PropertyChanged only on an actual change; Menu_Bara and
            // Menu_Synchro also return early when the mode already matches.
            set { SetProperty(ref _isSynchroMode, value, "IsSynchroMode"); }
        }
        #endregion
    }
}
