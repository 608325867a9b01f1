/*
 * Builds a parameter viewer from three child view models (edit grid, category, menu) and their
 * views, all sharing one observable parameter model. The constructor cross-wires the children's
 * commands so selections in one pane drive the others, then subscribes to the servo add event.
 * When that event targets ParameterViewerView, the views are placed into named sub-regions of the
 * docking region, and each qualifying servo component's parameter file is loaded before the
 * handler unsubscribes itself. CanClose stays false while a load is running. Close tears the
 * regions down and publishes the first servo id, while Dispose detaches every link and disposes
 * the children and the model.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.Views;
using System.ComponentModel;

namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// Acts as both the close target (CanClose/Close) and a disposable owner of the model, the
    /// three child view models and their views.
    /// </summary>
    public class ParameterViewerViewModel : BindableBase, IParameterViewerViewModel, IParameterViewModel, IDisposable, ICloseService
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Used to find the components linked to each servo component id received in the add event.
        /// </summary>
        private readonly IComponentService _componentService;                   // [8508] 2022/10/03 chg 引数追加
        /// <summary>
        /// Used to remove the docked viewer, both from viewClose and from Close.
        /// </summary>
        private readonly IFunctionService _funcCallService;                     // [8510] 2022/10/03 chg IWindowServiceから変更

        /// <summary>
        /// Model
        /// </summary>
        private IObservableParameterModel _oparameterModel;
        /// <summary>
        /// EditGrid VM
        /// </summary>
        private IParameterEditGridViewModel _parameterEditGridViewModel;          // [8506] 2022/09/26 Add Interface
        /// <summary>
        /// Category VM
        /// </summary>
        private IParameterCategoryViewModel _parameterCategoryViewModel;          // [8506] 2022/09/26 Add Interface
        /// <summary>
        /// Menu VM
        /// </summary>
        private IParameterMenuViewModel _parameterMenuViewModel;          // [8506] 2022/09/26 Add Interface

        /// <summary>
        /// 表示領域を保持するLocalRegionManager
        /// </summary>
        private IRegionManager _localRegionManager;
        /// <summary>
        /// EditGrid用VIEW
        /// </summary>
        private ParameterEditGridView _pEditView;
        /// <summary>
        /// Category用VIEW
        /// </summary>
        private ParameterCategoryView _pCategoryView;
        /// <summary>
        /// Menu用VIEW
        /// </summary>
        private ParameterMenuView _pMenuView;
        /// <summary>
        /// パラメータパス
        /// </summary>
        private string _openFilePath;
		/// <summary>
		/// Servo ids that had at least one linked component, in event order; index 0 picks the
		/// component for a single-file open and is the id published when closing.
		/// </summary>
		private List<uint> _servoCmpId;        // [8545] 2022/12/02 add

		/// <summary>
		/// View操作中Flg
		/// </summary>
		private volatile bool _CloseFlg;

		/// 開き方モード:1固定
		private const int _OPEN_MODE = 1;

        /// <summary>
        /// Set at the start of Dispose(bool) so a second call returns at once.
        /// </summary>
        private bool _disposed = false;

        #region コンストラクタ
        /// <summary>
        /// ParameterViewViewModelクラス
        /// </summary>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        public ParameterViewerViewModel(IUnityContainer container,
                IRegionManager regionManager)          //  [8324] 2022/07/15 Add regionManager
        {
            // The model is resolved before the children because each child is handed that same
            // instance and the same fixed OpenMode.
            _container = container;
            _regionManager = regionManager;

            //イベント関連取得
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _componentService = _container.Resolve<IComponentService>();    // [8508] 2022/10/03 add
            _funcCallService = _container.Resolve<IFunctionService>();      // [8510] 2022/10/03 add

            //Prism.Unity使っていないからViewModelLocation使っていない
            //ModelはContainerで解決
            _oparameterModel = _container.Resolve<IObservableParameterModel>();
			_oparameterModel.OpenMode = _OPEN_MODE;                         // [8541] 2022/11/24 add

			//EditGrid VM
			_parameterEditGridViewModel = _container.Resolve<IParameterEditGridViewModel>();         // [8506] 2022/09/26 Add Interface
            // All three view models reference this one model object, and Dispose clears each of
            // these references before disposing the model.
            _parameterEditGridViewModel.ObservableParameterM = _oparameterModel;
			_parameterEditGridViewModel.OpenMode = _OPEN_MODE;                          // [8541] 2022/11/24 add

			//Category VM
			_parameterCategoryViewModel = _container.Resolve<IParameterCategoryViewModel>();            // [8506] 2022/09/26 Add Interface
            _parameterCategoryViewModel.ObservableParameterM = _oparameterModel;
			_parameterCategoryViewModel.OpenMode = _OPEN_MODE;                          // [8541] 2022/11/24 add

			//Menu VM
			_parameterMenuViewModel = _container.Resolve<IParameterMenuViewModel>();                // [8506] 2022/09/26 Add Interface
            _parameterMenuViewModel.ObservableParameterM = _oparameterModel;
			_parameterMenuViewModel.OpenMode = _OPEN_MODE;                          // [8541] 2022/11/24 add

			//各VIEW生成
			_pEditView = new ParameterEditGridView();
            // The views are created here but only added to regions once a matching add event
            // arrives.
            _pEditView.ParaEditViewModel = _parameterEditGridViewModel;

            _pCategoryView = new ParameterCategoryView();
            _pCategoryView.ParaCategoryViewModel = _parameterCategoryViewModel;

            _pMenuView = new ParameterMenuView();
            _pMenuView.ParaMenuViewModel = _parameterMenuViewModel;

            //各VMイベント登録
            _parameterMenuViewModel.MenuEnabled = _parameterEditGridViewModel.MenuEnabled;
            // The menu reuses the edit grid's MenuEnabled, out-of-range and menu commands, so menu
            // actions run the edit grid's handlers.
            _parameterMenuViewModel.SelectOutOfRangeCommand = _parameterEditGridViewModel.SelectOutOfRangeCommand;
            // Lets the edit grid request closing through viewClose; this handler is removed again
            // in Dispose.
            _parameterEditGridViewModel.ViewCloseHandler += viewClose;
            _parameterMenuViewModel.MenuCommand = _parameterEditGridViewModel.MenuCommand;

            //Edit_Grid -> Category   Edit_GridでEventを受けて、Categoryを更新への代理処理
            _parameterEditGridViewModel.CategoryUpdateCommand = _parameterCategoryViewModel.CategoryUpdateCommand;

            //Category -> Edit_Grid    Categoryで選択されたカテゴリ情報をEdit_Gridに伝える
            _parameterCategoryViewModel.CategorySelectedCommand = _parameterEditGridViewModel.CategorySelectedCommand;
            //Category -> Edit_Grid    Categoryで選択された情報をEdit_Gridに伝える
            _parameterCategoryViewModel.ClassSelectedCommand = _parameterEditGridViewModel.ClassSelectedCommand;
            //Category -> Edit_Grid    Categoryで選択された情報をEdit_Gridに伝える
            _parameterCategoryViewModel.ChoiceSelectedCommand = _parameterEditGridViewModel.ChoiceSelectedCommand;
            //Category -> Edit_Grid    Categoryで選択された情報をEdit_Gridに伝える
            _parameterCategoryViewModel.RefUnitSelectedCommand = _parameterEditGridViewModel.RefUnitSelectedCommand;
            //Category -> Edit_Grid    Categoryで選択された情報をEdit_Gridに伝える
            _parameterCategoryViewModel.CtrlValSelectedCommand = _parameterEditGridViewModel.CtrlValSelectedCommand;
            //Edit_Grid -> Category    Edit_Gridで選択されたCtrlVal情報をCategoryに伝える
            _parameterEditGridViewModel.SetCtrlValOnIsCheckedCommand = _parameterCategoryViewModel.SetCtrlValOnIsCheckedCommand;
            //Category -> Edit_Grid    Categoryで選択された情報をEdit_Gridに伝える
            _parameterCategoryViewModel.CompSelectedCommand = _parameterEditGridViewModel.CompSelectedCommand;
            //Edit_Grid -> Category    Edit_Gridで選択された違いのあるCtrlVal情報をCategoryに伝える
            _parameterEditGridViewModel.SetCompDiffIsCheckedCommand = _parameterCategoryViewModel.SetCompDiffIsCheckedCommand;
            //Category -> Edit_Grid    Categoryで選択された情報をEdit_Gridに伝える
            _parameterCategoryViewModel.ValSelectedCommand = _parameterEditGridViewModel.ValSelectedCommand;
            //Category -> Edit_Grid    Categoryで選択されたServoVal情報をEdit_Gridに伝える
            _parameterCategoryViewModel.ServoValSelectedCommand = _parameterEditGridViewModel.ServoValSelectedCommand;
            //Edit_Grid -> Category    Edit_Gridで選択されたServoVal情報をCategoryに伝える
            _parameterEditGridViewModel.SetServoValOnIsCheckedCommand = _parameterCategoryViewModel.SetServoValOnIsCheckedCommand;
            //Category -> Edit_Grid    Categoryで選択されたBothVal情報をEdit_Gridに伝える
            _parameterCategoryViewModel.BothValSelectedCommand = _parameterEditGridViewModel.BothValSelectedCommand;
            //Edit_Grid -> Category    Edit_Gridで選択されたBothVal情報をCategoryに伝える
            _parameterEditGridViewModel.SetBothValOnIsCheckedCommand = _parameterCategoryViewModel.SetBothValOnIsCheckedCommand;

            // SERVOコンポーネントの追加パブリッシュイベント購入
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(AddCompornent, true);
        }

        #endregion

        /// <summary>
        /// SERVOコンポーネントの追加
        /// </summary>
        /// <param name="e"></param>
        private void AddCompornent(AddFunctionEventArgs e)
        {
            // Events for other target types are ignored, and the handler stays subscribed (it was
            // subscribed with keepSubscriberReferenceAlive true, so it is held strongly).
            if (!e.TargetType.Equals(typeof(ParameterViewerView)))
            {
                return;
            }

            List<uint> cmpIds = e.IDList;
            // An empty id list is ignored without changing any state.
            if (cmpIds.Count <= 0)
            {
                return;
            }
            // Reset each time an event gets past the checks above.
            _servoCmpId = new List<uint>();
            List<uint> cmpId = new List<uint>();
            Dictionary<uint, List<uint>> SCcmpId = new Dictionary<uint, List<uint>>();
            // Cleared before loading so CanClose reports false; it is set back to true only at the
            // end of this method, so any early return below leaves it false.
            _CloseFlg = false;
            //SERVOコンポーネント一覧
            foreach (uint scCmpId in cmpIds)
            {
                // SERVOコンポーネントからリンクされているコンポーネントを取得
                List<uint> subCmpId = _componentService.GetComponentList(scCmpId);
                // Servos with a null or empty linked list are skipped. For example, ids {10, 11,
                // 12} where 11 has no links give _servoCmpId = {10, 12}. A repeated id with links
                // makes Dictionary.Add throw.
                if (subCmpId != null && subCmpId.Count > 0)
                {
                    _servoCmpId.Add(scCmpId);
                    SCcmpId.Add(scCmpId, new List<uint>(subCmpId));
                }
            }
            // Nothing to show if no servo had links, and the subscription remains.
            if (SCcmpId.Count <= 0)
            {
                return;
            }

            // A viewer that already has a file path ignores further events.
            if (!string.IsNullOrEmpty(_openFilePath))
            {
                return;
            }

            IRegion displayRegion = _regionManager.Regions["DockingRegion"];
            // Without a docking region nothing is added or loaded.
            if (displayRegion == null)
            {
                return;
            }
            //表示領域に対応したLocalRegionManagerを抽出
            _localRegionManager = displayRegion.RegionManager;
            //追加View指定
            _localRegionManager.Regions["ParameterViewerEditGridRegion"].Add(_pEditView, null, true);
            // Each view is added with the third argument true, which asks Prism to create a new
            // region manager scope for it.
            _localRegionManager.Regions["ParameterViewerCategoryRegion"].Add(_pCategoryView, null, true);
            _localRegionManager.Regions["ParameterViewerMenuRegion"].Add(_pMenuView, null, true);
            //処理完了したので表示領域のRegionManagerを元に戻す
            displayRegion.RegionManager = _regionManager;
            // A path in Arg loads only the first qualifying servo: with _servoCmpId {10, 12}, the
            // links of 10 are opened with that file.
            if (!string.IsNullOrEmpty(e.Arg))
            {
                // 開くファイルを指定された場合、Argで指定されたファイルだけを開く
                // 同時立上げの場合はFirst()だけでは不十分
                cmpId = SCcmpId[_servoCmpId[0]];
                _openFilePath = e.Arg;

                // The same order (begin, set path, category init, edit init, axis columns) is
                // repeated for each file in the Arg2 branch below.
                _oparameterModel.ParameterBegin(cmpId, SigmaFuncExecuteID.ParameterView);
                _oparameterModel.OpenFilePath = _openFilePath;
                _oparameterModel.CategoryInit(cmpId);
                _oparameterModel.ParameterEditInit(cmpId, false);
                _parameterEditGridViewModel.SetAxisCol();           // [8627] 2023/4/13 upd Array to Method
                // In the single-file case the error message is shown whenever the error count is
                // above zero.
                if (_oparameterModel.IsYMW7CoopErrorCount > 0)
                {
                    _oparameterModel.ShowReadUsrsFileErrorMsg_YMW7();
                }
            }
            else
            {
                // 開くファイルが指定されていない為、サーボコンポーネントに対応する
                // ユーザズファイルを開く
                if (e.Arg2 != null && e.Arg2.Count > 0)
                {
                    // Arg2 entries are paired with qualifying servos by position. With {10, 12}
                    // qualifying and Arg2 {"a", "b", "c"}, servo 10 gets "a" and 12 gets "b". An
                    // Arg2 shorter than the qualifying list throws ArgumentOutOfRangeException.
                    int iFileIndex = 0;
                    foreach (uint i in _servoCmpId)
                    {
                        cmpId = SCcmpId[i];
                        // After the loop _openFilePath holds the last path opened, which blocks
                        // later events at the path check.
                        _openFilePath = e.Arg2[iFileIndex++];

                        _oparameterModel.ParameterBegin(cmpId, SigmaFuncExecuteID.ParameterView);
                        _oparameterModel.OpenFilePath = _openFilePath;
                        _oparameterModel.CategoryInit(cmpId);
                        _oparameterModel.ParameterEditInit(cmpId, false);
                        _parameterEditGridViewModel.SetAxisCol();           // [8627] 2023/4/13 upd Array to Method
                    }
                    // The comparison is against cmpIds.Count, the count of all received ids
                    // including skipped ones, not the count of files opened.
                    if (_oparameterModel.IsYMW7CoopErrorCount == cmpIds.Count)
                    {
                        _oparameterModel.ShowReadUsrsFileErrorMsg_YMW7();
                    }
                }
            }
            // Reached even when neither Arg nor Arg2 provides a file, so the viewer then
            // unsubscribes and becomes closable with nothing loaded.
            _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddCompornent);
            _CloseFlg = true;
        }

        /// <summary>
        /// Adapts the edit grid's ViewCloseHandler event signature to the parameterless close.
        /// </summary>
        private void viewClose(object s, EventArgs e)
        {
            viewClose();
        }

        private void viewClose()
        {
            // The docked view is closed only when the edit grid has set its ViewCloseFlg.
            if (_parameterEditGridViewModel != null && _parameterEditGridViewModel.ViewCloseFlg)
            {
                _funcCallService.DockingRegionViewClose(typeof(ParameterViewerView).ToString(), this);
            }
        }

        /// <summary>
        /// Returns false from the start of a load until AddCompornent finishes; before any event
        /// arrives the flag is still at its default of false.
        /// </summary>
        public bool CanClose()
        {
            if (!_CloseFlg)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The children are closed first, then the regions are torn down only if the views were
        /// placed.
        /// </summary>
        public void Close()
        {
            if (_parameterEditGridViewModel != null)
            {
                _parameterEditGridViewModel.Close();
            }
            if (_parameterCategoryViewModel != null)
            {
                _parameterCategoryViewModel.Close();
            }
            if (_parameterMenuViewModel != null)
            {
                _parameterMenuViewModel.Close();
            }

            // _localRegionManager is set only after at least one servo qualified, so
            // _servoCmpId[0] below exists whenever this branch runs.
            if (_localRegionManager != null)
            {
                _localRegionManager.Regions.Remove("ParameterViewerEditGridRegion");
                _localRegionManager.Regions.Remove("ParameterViewerCategoryRegion");
                _localRegionManager.Regions.Remove("ParameterViewerMenuRegion");
                // Cleared so a repeated Close skips the region removal, the docking close and the
                // publish.
                _localRegionManager = null;

                _funcCallService.DockingRegionViewClose(typeof(ParameterViewerView).ToString(), this);
                // Announces which viewer closed by its first servo id.
                _eventAggregator.GetEvent<ViewerViewCloseEvents>().Publish(_servoCmpId[0]);
            }
        }

        /// <summary>
        /// Finalizer calls pass false, so only the flag is set; all detaching and disposing happens
        /// on explicit Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                // Needed here as well because the handler unsubscribes itself only after a load
                // that reaches its end.
                _eventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(AddCompornent);
                //各VMイベント解除
                _parameterEditGridViewModel.ViewCloseHandler -= viewClose;
                _parameterEditGridViewModel.ParmView = null;                // [9058] [#8436] 2023/10/30 add

                // Model and command references are cleared before the children are disposed, so no
                // child still points at the model or another child's command.
                _parameterEditGridViewModel.ObservableParameterM = null;                    // Model
                _parameterCategoryViewModel.ObservableParameterM = null;
                _parameterMenuViewModel.ObservableParameterM = null;

                _parameterEditGridViewModel.MenuCommand = null;                             // Model内の関数
                _parameterEditGridViewModel.CategoryUpdateCommand = null;
                _parameterEditGridViewModel.CategorySelectedCommand = null;
                _parameterEditGridViewModel.ClassSelectedCommand = null;
                _parameterEditGridViewModel.ChoiceSelectedCommand = null;
                _parameterEditGridViewModel.RefUnitSelectedCommand = null;
                _parameterEditGridViewModel.CtrlValSelectedCommand = null;
                _parameterEditGridViewModel.ServoValSelectedCommand = null;
                _parameterEditGridViewModel.BothValSelectedCommand = null;
                _parameterEditGridViewModel.ValSelectedCommand = null;
                _parameterEditGridViewModel.CompSelectedCommand = null;
                _parameterEditGridViewModel.SelectOutOfRangeCommand = null;

                _parameterCategoryViewModel.CategoryUpdateCommand = null;
                _parameterCategoryViewModel.SetCtrlValOnIsCheckedCommand = null;
                _parameterCategoryViewModel.SetServoValOnIsCheckedCommand = null;
                _parameterCategoryViewModel.SetBothValOnIsCheckedCommand = null;
                _parameterCategoryViewModel.SetCompDiffIsCheckedCommand = null;

                _parameterEditGridViewModel.Dispose();
                _parameterEditGridViewModel = null;
                _parameterCategoryViewModel.Dispose();
                _parameterCategoryViewModel = null;
                _parameterMenuViewModel.Dispose();
                _parameterMenuViewModel = null;
                // The model is disposed only after all three view models have dropped their
                // reference to it.
                _oparameterModel.Dispose();
                _oparameterModel = null;

                // Unlinks each view from its view model before the view references are dropped.
                _pEditView.ParaEditViewModel = null;
                _pCategoryView.ParaCategoryViewModel = null;
                _pMenuView.ParaMenuViewModel = null;
                _pEditView = null;
                _pCategoryView = null;
                _pMenuView = null;
            }
        }

        /// <summary>
        /// Finalizer path only marks the object as disposed.
        /// </summary>
        ~ParameterViewerViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already done the cleanup, so finalization is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
