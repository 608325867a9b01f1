/*
 * Shows the tuning menu for one axis and turns each menu choice into an action: it swaps in the
 * embedded auto adjust or inertia wizard, opens a modal popup (inertia edit, real-time estimate,
 * custom adjust), or publishes the event that ends tuning of this axis. The wizard buttons forward
 * to the IWizardView found in InsertUc.DataContext, and any non-null button state returned
 * replaces BtnState. Leaving a shown wizard requires its CanClose to return true. The two wizard
 * view models are created on first use, reused, and disposed with this object. Each popup gets a
 * fresh view model that is disposed once its dialog closes, and some popups share m_DataModel.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Events;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;
using NorroBex.Modules.Tuning.ViewModels.Inertia;
using NorroBex.Modules.Tuning.Views;
using NorroBex.Modules.Tuning.Views.AutoAdjust;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace NorroBex.Modules.Tuning.ViewModels
{
    /// <summary>
    /// 軸ごとの調整画面 ViewModel
    /// 調整メニューを持ち、選んだメニューのウィザード画面（InsertUc）を表示する。ポップアップのメニューはダイアログで開く。
    /// </summary>
    public class TuningsAjstViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// Resource base name used for the menu titles and popup titles.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IComponentService _componentService;
        private readonly IFunctionCompatible _functionCompatible;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>調整対象の軸コンポーネントID</summary>
        private readonly uint m_AxisCompID;

        /// <summary>チューニング画面</summary>
        private readonly TuningMainView m_mainView;

        /// <summary>自動調整・イナーシャ画面で共有するデータモデル</summary>
        private readonly AutoAdjustWizardModel m_DataModel;

        /// <summary>自動調整ウィザード</summary>
        private ucAutoAdjustWizardViewModel m_AutoAdjustVm;

        /// <summary>イナーシャ同定ウィザード</summary>
        private InertiaWizardViewModel m_InertiaVm;

        #region プロパティ

        /// <summary>
        /// Filled in the constructor in display order. Entry 0 is the auto adjust without command
        /// input mode, which the constructor and OnNext select.
        /// </summary>
        private ObservableCollection<ItemAjstMenu> _MenuList = new ObservableCollection<ItemAjstMenu>();
        /// <summary>調整メニュー</summary>
        public ObservableCollection<ItemAjstMenu> MenuList
        {
            get { return _MenuList; }
            set { SetProperty(ref _MenuList, value); }
        }

        private ItemAjstMenu _SelectMenu;
        /// <summary>選択中の調整メニュー（設定するとその画面を表示する）</summary>
        public ItemAjstMenu SelectMenu
        {
            get { return _SelectMenu; }
            // ShowMenu runs before SetProperty so that it can still compare against the previously
            // selected mode. The value is stored only when ShowMenu returns true, which happens
            // only for the wizard menus; popup and end menus leave the old selection.
            set
            {
                if (value != null && ShowMenu(value.MenuID))
                {
                    SetProperty(ref _SelectMenu, value);
                }
                // The flags are re-synced even when a selection is rejected, so a clicked popup
                // item does not stay highlighted after its dialog closes.
                foreach (var menu in MenuList)
                {
                    menu.MenuSelect = (menu == _SelectMenu);
                }
            }
        }

        private UserControl _InsertUc;
        /// <summary>表示中のウィザード画面（DataContextはIWizardView）</summary>
        public UserControl InsertUc
        {
            get { return _InsertUc; }
            set { SetProperty(ref _InsertUc, value); }
        }

        private ItemWizardBtnState _BtnState = new ItemWizardBtnState();
        /// <summary>ウィザードボタンの表示状態</summary>
        public ItemWizardBtnState BtnState
        {
            get { return _BtnState; }
            set { SetProperty(ref _BtnState, value); }
        }

        /// <summary>
        /// 機能の実行を終了できるか（この軸から起動したカスタム調整が動作していなければtrue）
        /// </summary>
        public bool FuncExecuteClose
        {
            get
            {
                // True only when neither the ONE_PARA nor the GAIN_SW function is launched for
                // this axis index.
                ushort axis = (ushort)_componentService.GetComponent(m_AxisCompID).GetAxisIndex();
                return !_functionCompatible.SwIsLaunchFunc(SigmaFuncExecuteID.ONE_PARA, axis)
                    && !_functionCompatible.SwIsLaunchFunc(SigmaFuncExecuteID.GAIN_SW, axis);
            }
        }

        #endregion

        #region コマンド

        /// <summary>メニュー選択</summary>
        public ICommand CommandMenu { get; private set; }
        /// <summary>戻る</summary>
        public ICommand CommandBack { get; private set; }
        /// <summary>次へ</summary>
        public ICommand CommandNext { get; private set; }
        /// <summary>適用</summary>
        public ICommand CommandApply { get; private set; }
        /// <summary>閉じる</summary>
        public ICommand CommandCancel { get; private set; }
        /// <summary>注意事項</summary>
        public ICommand CommandDengerNotes { get; private set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityインスタンス</param>
        /// <param name="axisCompId">調整対象の軸コンポーネントID</param>
        /// <param name="main">チューニング画面</param>
        public TuningsAjstViewModel(IUnityContainer container, uint axisCompId, TuningMainView main)
        {
            _container = container;
            _resourceService = container.Resolve<IResourceService>();
            _componentService = container.Resolve<IComponentService>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();
            _eventAggregator = container.Resolve<IEventAggregator>();
            m_AxisCompID = axisCompId;
            m_mainView = main;
            // One data model per axis view, passed to the inertia edit and real-time estimate
            // popups.
            m_DataModel = new AutoAdjustWizardModel(container);
            m_DataModel.SetAxisCompID(axisCompId);

            // Menu clicks go through the SelectMenu setter, so they follow the same close checks
            // as code-driven selection.
            CommandMenu = new DelegateCommand<ItemAjstMenu>(x => SelectMenu = x);
            CommandBack = new DelegateCommand(OnBack);
            CommandNext = new DelegateCommand(OnNext);
            CommandApply = new DelegateCommand(OnApply);
            CommandCancel = new DelegateCommand(OnCancel);
            // Does nothing while no wizard is shown.
            CommandDengerNotes = new DelegateCommand(() => { if (WizardVm != null) WizardVm.OnDengerNotes(); });

            // The three auto adjust entries share one main title and differ by subtitle, and all
            // of them map to the same wizard in ShowMenu.
            AddMenu(TuningCommon.MENU_ID_AUTOADJUST_WITHOUT, "MSG_MAIN_AUTOADJUST", "TXT_AUTO_RADIO_NASHI");
            AddMenu(TuningCommon.MENU_ID_AUTOADJUST_WITH, "MSG_MAIN_AUTOADJUST", "TXT_AUTO_RADIO_ARI");
            AddMenu(TuningCommon.MENU_ID_AUTOADJUST_PRGJOB, "MSG_MAIN_AUTOADJUST", "BTN_START_PRGJOG");
            AddMenu(TuningCommon.MENU_ID_INERTIA, "MSG_MAIN_INERTIA");
            AddMenu(TuningCommon.MENU_ID_INERTIA_EDIT, "MSG_MAIN_INERTIA_EDIT");
            AddMenu(TuningCommon.MENU_ID_ESTIMATE, "TITLE_REALTIME_ESTIMATED");
            AddMenu(TuningCommon.MENU_ID_CUSTOM_ADJUST, "BTN_CUSTOM");
            AddMenu(TuningCommon.MENU_ID_AJUSTEND, "MSG_MAIN_AJUSTEND");
            // Selecting the first entry opens the auto adjust wizard as soon as the view is
            // created.
            SelectMenu = MenuList[0];
        }

        private void AddMenu(int menuId, string resKey, string subResKey = null)
        {
            // Example: keys "MSG_MAIN_AUTOADJUST" and "TXT_AUTO_RADIO_NASHI" give the first text,
            // a space, then the second text.
            string title = _resourceService.GetResourceString(_resxName, resKey);
            if (subResKey != null)
            {
                title += " " + _resourceService.GetResourceString(_resxName, subResKey);
            }
            MenuList.Add(new ItemAjstMenu { MenuID = menuId, MenuTitle = title, MenuSelect = false });
        }

        /// <summary>表示中ウィザードのViewModel</summary>
        private IWizardView WizardVm
        {
            // Null when no wizard is shown or when the host's DataContext does not implement
            // IWizardView.
            get { return InsertUc != null ? InsertUc.DataContext as IWizardView : null; }
        }

        /// <summary>
        /// メニューの画面を表示する
        /// </summary>
        /// <returns>true:ウィザード画面を切り替えた false:切り替えていない</returns>
        private bool ShowMenu(int menuId)
        {
            switch (menuId)
            {
                case TuningCommon.MENU_ID_AUTOADJUST_WITHOUT:
                case TuningCommon.MENU_ID_AUTOADJUST_WITH:
                case TuningCommon.MENU_ID_AUTOADJUST_PRGJOB:
                    // One view model serves all three auto adjust modes, and SetAjstMode switches
                    // it between them.
                    if (m_AutoAdjustVm == null)
                    {
                        m_AutoAdjustVm = new ucAutoAdjustWizardViewModel(_container, m_AxisCompID, this);
                    }
                    // 別の調整モードからの切り替えは、表示中のモードを閉じてから
                    if (WizardVm == m_AutoAdjustVm && SelectMenu != null && SelectMenu.MenuID != menuId && !m_AutoAdjustVm.CanClose())
                    {
                        return false;
                    }
                    if (!ChangeWizard(m_AutoAdjustVm))
                    {
                        return false;
                    }
                    m_AutoAdjustVm.SetAjstMode(menuId);
                    // Overrides the state that ChangeWizard set, because the buttons depend on the
                    // mode just applied.
                    BtnState = m_AutoAdjustVm.GetInitBtnState();
                    return true;
                case TuningCommon.MENU_ID_INERTIA:
                    if (m_InertiaVm == null)
                    {
                        m_InertiaVm = new InertiaWizardViewModel(_container, m_AxisCompID);
                    }
                    return ChangeWizard(m_InertiaVm);
                case TuningCommon.MENU_ID_INERTIA_EDIT:
                    {
                        // Popup menus build a new view model and view on each selection. ShowPopup
                        // blocks until the dialog closes, and then the view model is disposed.
                        var vm = new AutoAdjust.ucInertiaEditViewModel(_container, m_AxisCompID, m_DataModel, (int)InertiaEditType.InertiaEdit);
                        var view = new ucInertiaEditView(vm);
                        // The view model receives the view's numeric inertia text box.
                        vm.SetInit(view.uiNumTxtInertia);
                        ShowPopup("MSG_MAIN_INERTIA_EDIT", view);
                        vm.Dispose();
                    }
                    break;
                case TuningCommon.MENU_ID_ESTIMATE:
                    {
                        var vm = new ucRealTimeEstimateViewModel(_container, m_AxisCompID, m_DataModel, m_mainView);
                        var view = new ucRealTimeEstimate(vm);
                        ShowPopup("TITLE_REALTIME_ESTIMATED", view);
                        vm.Dispose();
                    }
                    break;
                case TuningCommon.MENU_ID_AJUSTEND:
                    // この軸の調整を終了する（チューニング画面が軸を閉じる）
                    _eventAggregator.GetEvent<DeleteAjstAxisEvent>().Publish(m_AxisCompID);
                    break;
                case TuningCommon.MENU_ID_CUSTOM_ADJUST:
                    {
                        var vm = new ucCustomAjustmentViewModel(_container, m_AxisCompID);
                        ShowPopup("BTN_CUSTOM", new ucCustomAjustment(vm));
                        vm.Dispose();
                    }
                    break;
            }
            // Popup, end and unknown menu IDs reach here, so SelectMenu keeps the wizard that is
            // still shown.
            return false;
        }

        /// <summary>
        /// ウィザード画面を切り替える（表示中のウィザードが閉じられない場合は切り替えない）
        /// </summary>
        private bool ChangeWizard(IWizardView vm)
        {
            // Reselecting the shown wizard keeps its host and its current page.
            if (WizardVm == vm)
            {
                return true;
            }
            if (WizardVm != null && WizardVm.CanClose() == false)
            {
                return false;
            }
            // The host's ContentControl binds to the view model's WizardView property, so page
            // changes inside the wizard appear without replacing InsertUc.
            var host = new UserControl { DataContext = vm };
            var content = new ContentControl();
            content.SetBinding(ContentControl.ContentProperty, new Binding("WizardView"));
            host.Content = content;
            InsertUc = host;
            BtnState = vm.GetInitBtnState();
            return true;
        }

        /// <summary>
        /// ポップアップでメニュー画面を表示する
        /// </summary>
        private void ShowPopup(string titleKey, UserControl view)
        {
            // The popup window is disposed as soon as ShowDialog returns.
            using (var popup = new ucPopupBaseWindow(_resourceService.GetResourceString(_resxName, titleKey), view, _container, false))
            {
                // The owner is the window that actually holds this view, so the dialog stays over
                // a floating tuning window.
                popup.Owner = GetOwnerWindow();
                popup.ShowDialog();
            }
        }

        #region ウィザードボタン

        /// <summary>
        /// The state returned by the wizard goes through SetBtnState, where a null result leaves
        /// the buttons as they are.
        /// </summary>
        private void OnBack()
        {
            if (WizardVm != null && WizardVm.CanBack())
            {
                SetBtnState(WizardVm.OnBack());
            }
        }

        private void OnNext()
        {
            if (WizardVm != null && WizardVm.CanNext())
            {
                SetBtnState(WizardVm.OnNext());
            }
            // イナーシャ画面で自動調整・オンライン推定を選んだ場合はそのメニューへ
            if (WizardVm != null && WizardVm == m_InertiaVm)
            {
                if (m_InertiaVm.VMInertiaMain.IsAutoAjust)
                {
                    // Going through the setter runs the close check on the inertia wizard before
                    // auto adjust is shown.
                    SelectMenu = MenuList[0];
                }
                else if (m_InertiaVm.VMInertiaMain.IsOnlineEstimateParam)
                {
                    // Opens the estimate popup directly, so SelectMenu still points at the inertia
                    // entry.
                    ShowMenu(TuningCommon.MENU_ID_ESTIMATE);
                }
            }
        }

        private void OnApply()
        {
            if (WizardVm != null && WizardVm.CanApply())
            {
                WizardVm.OnApply();
                // After Apply the buttons are reset to the wizard's initial state, built with
                // false as its argument.
                SetBtnState(WizardVm.GetInitBtnState(false));
            }
        }

        private void OnCancel()
        {
            if (WizardVm != null && WizardVm.CanCancel())
            {
                WizardVm.OnCancel();
                // 自動調整は中止したモードを開始し直す
                if (WizardVm == m_AutoAdjustVm)
                {
                    // SelectMenu holds the auto adjust mode here, because that wizard is shown
                    // only through the setter, which stores the chosen item.
                    m_AutoAdjustVm.SetAjstMode(SelectMenu.MenuID);
                }
                SetBtnState(WizardVm.GetInitBtnState());
            }
        }

        /// <summary>nullはボタン状態を変えない</summary>
        private void SetBtnState(ItemWizardBtnState state)
        {
            if (state != null)
            {
                BtnState = state;
            }
        }

        #endregion

        /// <summary>
        /// 調整対象の軸コンポーネントIDを取得する
        /// </summary>
        public uint GetAxisComponentID()
        {
            return m_AxisCompID;
        }

        /// <summary>
        /// 閉じられるか（表示中のウィザードに問い合わせる）
        /// </summary>
        public bool CanClose()
        {
            // True when no wizard is shown.
            return WizardVm == null || WizardVm.CanClose();
        }

        /// <summary>
        /// チェック機能の実行状態を取得する
        /// </summary>
        public FuncExecuteStatus GetFuncStatus(SigmaFunc.ExecuteID id)
        {
            ushort axis = (ushort)_componentService.GetComponent(m_AxisCompID).GetAxisIndex();
            // The ID is cast between two enum types, so both must use the same numbers. Only
            // Running or Finished is ever returned.
            return _functionCompatible.SwIsLaunchFunc((SigmaFuncExecuteID)id, axis) ? FuncExecuteStatus.Running : FuncExecuteStatus.Finished;
        }

        /// <summary>
        /// ダイアログのオーナーウィンドウを取得する
        /// （チューニング画面がフローティングウィンドウにある場合はそのウィンドウ）
        /// </summary>
        public Window GetOwnerWindow()
        {
            // The main window is the default when the view is not directly inside a DockingManager
            // or no floating window holds it.
            Window win = Application.Current.MainWindow;
            var parentWindow = m_mainView.Parent as DockingManager;
            if (parentWindow != null)
            {
                foreach (LayoutFloatingWindowControl item in parentWindow.FloatingWindows)
                {
                    var model = item.Model as LayoutAnchorableFloatingWindow;
                    // A floating window matches when any anchorable in its layout has this view as
                    // content. If several match, the last one wins.
                    if (model != null && model.Descendents().OfType<LayoutAnchorable>().Any(x => m_mainView.Equals(x.Content)))
                    {
                        win = item;
                    }
                }
            }
            return win;
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Disposes the cached wizards and clears InsertUc. Popup view models were already disposed
        /// when their dialogs closed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (m_AutoAdjustVm != null) m_AutoAdjustVm.Dispose();
                    if (m_InertiaVm != null) ((IDisposable)m_InertiaVm).Dispose();
                    m_AutoAdjustVm = null;
                    m_InertiaVm = null;
                    InsertUc = null;
                }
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
