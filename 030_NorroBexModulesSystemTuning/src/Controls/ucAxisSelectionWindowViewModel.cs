/*
 * Drives the axis-selection dialog. It takes a list of axis indices and builds one
 * ucSystemTuningAxisView row per index, each with its own ucSystemTuningAxisViewModel whose
 * checkbox command calls back into ClickSelectionAxisIsChecklist. That method and AllCheckBoxClick
 * work over the shared SelectionAxisItems list to keep the select-all box, each row's enabled
 * state and the LimitMaxSelection cap consistent. The add button gathers the CompornentId of each
 * checked row into ResultAxisIndexList, and cancel sets that list to null; both then set
 * CloseWindow, which disposes the sub view and the row view models. Clicking a list entry
 * publishes the matching component id through the event aggregator.
 */
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SystemTuning.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Windows.Input;
using NorroBex.Modules.SystemTuning.Interfaces;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Models;
using NorroBex.Modules.SystemTuning.Events;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SystemTuning.Controls
{
    public class ucAxisSelectionWindowViewModel : BindableBase
    {
        #region Variables

        /// <summary>
        /// Resource base name that InitView passes to the resource service to look up the title and
        /// the add-button text.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.SystemTuning.Properties.Resources";

        private readonly IUnityContainer _container;

        private readonly IMessageBoxService _msgboxService;

        private readonly IResourceService _resourceService;

        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Created once per dialog in the constructor; SetAxisSelectionList asks it for one
        /// ItemSelectionAxis per input index.
        /// </summary>
        private IAxisSelectionWindowDataModel _DataModel;

        #region デリゲートコマンド

        private DelegateCommand _BtnAddAxisCommand;
        public ICommand BtnAddAxisCommand
        {
            get
            {
                // Created lazily, so every binding read returns the same command instance.
                if (this._BtnAddAxisCommand == null)
                    this._BtnAddAxisCommand = new DelegateCommand(ClickAddAxisBtn);
                return this._BtnAddAxisCommand;
            }
        }
        private DelegateCommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (this._CancelCommand == null)
                    this._CancelCommand = new DelegateCommand(ClickCancelBtn);
                return this._CancelCommand;
            }
        }

        private DelegateCommand _AllCheckBoxCommand;
        public ICommand AllCheckBoxCommand
        {
            get
            {
                if (this._AllCheckBoxCommand == null)
                {
                    this._AllCheckBoxCommand = new DelegateCommand(AllCheckBoxClick);
                    // Creating the command also raises IsButtonCheckFlag, so the flag turns true
                    // the first time a binding reads this property; nothing in this class sets it
                    // back to false.
                    this.IsButtonCheckFlag = true;
                }
                return this._AllCheckBoxCommand;
            }
        }
        private DelegateCommand _SelectionChangedCommand;
        public ICommand SelectionChangedCommand
        {
            get
            {
                if (this._SelectionChangedCommand == null)
                {
                    this._SelectionChangedCommand = new DelegateCommand(ChangeSelectAxis);
                    // Same side effect as the select-all command: the first read of this property
                    // raises IsButtonCheckFlag.
                    this.IsButtonCheckFlag = true;
                }
                return this._SelectionChangedCommand;
            }
        }
        #endregion

        /// <summary>
        /// Indices handed to the constructor. SetAxisSelectionList enumerates this list, so it has
        /// to be assigned before InitView runs.
        /// </summary>
        private List<uint> _selectionAxisIndexList = null;
        /// <summary>
        /// 選択している軸のインデックスリスト
        /// </summary>
        public List<uint> SelectionAxisIndexList
        {
            set { _selectionAxisIndexList = value; }
            get { return _selectionAxisIndexList; }
        }

        /// <summary>
        /// Upper bound on checked rows. With the default of 16, once 16 rows are checked,
        /// ClickSelectionAxisIsChecklist disables every unchecked row and AllCheckBoxClick stops
        /// checking further rows.
        /// </summary>
        int _limitMaxSelection = 16;
        public int LimitMaxSelection
        {
            get { return _limitMaxSelection; }
            set { _limitMaxSelection = value; }
        }

        /// <summary>
        /// Dialog result. After the add button it holds the checked component ids, possibly an
        /// empty list; after cancel it is null. It stays null until one of those runs, so null
        /// means cancelled and an empty list means nothing was checked.
        /// </summary>
        private List<uint> _resultAxisIndexList = null;
        public List<uint> ResultAxisIndexList
        {
            get { return _resultAxisIndexList; }
            set { _resultAxisIndexList = value; }
        }


        private List<ItemSelectionAxis> _SelectionAxisInfoList = null;
        public List<ItemSelectionAxis> SelectionAxisInfoList
        {
            set { _SelectionAxisInfoList = value; }
            get { return _SelectionAxisInfoList; }
        }

        /// <summary>
        /// A position within SelectionAxisItems, not a component id; ChangeSelectAxis turns it into
        /// a component id.
        /// </summary>
        private uint _SelectedAxisIndex = 0;
        public uint SelectedAxisIndex
        {
            set { _SelectedAxisIndex = value; }
            get { return _SelectedAxisIndex; }
        }

        private List<ucSystemTuningAxisView> _SelectionAxisItems = null;
        public List<ucSystemTuningAxisView> SelectionAxisItems
        {
            // Goes through SetProperty so that assigning a new list rebinds the list control;
            // adding to the existing List in place raises no notification.
            set { SetProperty(ref _SelectionAxisItems, value); }
            get { return _SelectionAxisItems; }
        }

        string _axisSelectionTitleText = string.Empty;
        public string AxisSelectionTitleText
        {
            set { SetProperty(ref _axisSelectionTitleText, value); }
            get { return _axisSelectionTitleText; }
        }
        string _axisSelectionText = string.Empty;
        public string AxisSelectionText
        {
            set { SetProperty(ref _axisSelectionText, value); }
            get { return _axisSelectionText; }
        }
        string _setBtnNameText = string.Empty;
        public string SetBtnNameText
        {
            set { SetProperty(ref _setBtnNameText, value); }
            get { return _setBtnNameText; }
        }

        /// <summary>
        /// Mode 0 means there is no sub view: the sub region is hidden and every existing row is
        /// forced to checked. Any other value shows the sub region and leaves the rows unchanged.
        /// </summary>
        private int _OpenMode = 0;
        public int OpenMode
        {
            set
            {
                _OpenMode = value;
                if(_OpenMode == 0)
                {
                    VisibilitySubRegion = Visibility.Collapsed;
                    // When the rows have not been built yet, only the visibility changes.
                    if (SelectionAxisItems != null)
                    {
                        foreach (var axisItem in SelectionAxisItems)
                        {
                            ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                            vm.IsCheck = true;
                        }
                    }

                }
                else
                {
                    VisibilitySubRegion = Visibility.Visible;
                }
            }
            get { return _OpenMode; }
        }


        private Visibility _VisibilitySubRegion = Visibility.Collapsed;
        public Visibility VisibilitySubRegion
        {
            set { SetProperty(ref _VisibilitySubRegion, value); }
            get { return _VisibilitySubRegion; }
        }

        private IAxisSelectionSubView _subView = null;
        public IAxisSelectionSubView SubView
        {
            set
            {
                // The SubView setter drives the mode: a non-null view selects mode 1 and shows the
                // sub region, while null selects mode 0, which hides it again and re-checks every
                // row.
                SetProperty(ref _subView, value);
                if (value != null)
                {
                    this.OpenMode = 1;
                }
                else
                {
                    this.OpenMode = 0;
                }
            }
            get { return _subView; }
        }


        private bool _closeWindow;
        public bool CloseWindow
        {
            set
            {
                // Cleanup runs only when true is assigned, and before the change notification is
                // raised. The view therefore sees CloseWindow turn true only after the sub view
                // and each row view model have been disposed. Assigning false just stores the
                // value.
                if (value == true)
                {
                    if(SubView != null)
                    {
                        this.SubView.Dispose();
                    }
                    foreach (var axisItem in SelectionAxisItems)
                    {
                        ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                        if (vm != null)
                        {
                            vm.Dispose();
                        }
                    }
                }
                SetProperty(ref _closeWindow, value);
            }
            get { return _closeWindow; }
        }


        #region 全選択チェックボックス
        /// <summary>
        /// 全選択チェックボックスがクリックされた
        /// </summary>
        private void AllCheckBoxClick()
        {
            // Does nothing until the rows exist.
            if (SelectionAxisItems != null)
            {
                // Reads the backing field that the IsChecked binding has already updated, so every
                // enabled row follows the new state of the select-all checkbox, up to the cap.
                bool IsCheck = _isAllCheck;
                // The first pass counts the rows that are already checked, so the cap includes
                // them. For example, with 14 rows checked and a cap of 16, checking all adds only
                // two more rows.
                int nChkCount = 0;
                foreach (var axisItem in SelectionAxisItems)
                {
                    ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                    if (vm.IsCheck)
                    {
                        nChkCount += 1;
                    }
                }
                foreach (var axisItem in SelectionAxisItems)
                {
                    ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                    // Rows whose checkbox is disabled, and rows already in the target state, are
                    // skipped and keep their current check.
                    if (!vm.CheckEnabled || vm.IsCheck == IsCheck)
                    {
                        continue;
                    }
                    // Only checking is capped: once the count reaches the limit the loop stops,
                    // while unchecking always runs through every row.
                    if (IsCheck && nChkCount >= this.LimitMaxSelection)
                    {
                        break;
                    }
                    vm.IsCheck = IsCheck;
                    if (IsCheck)
                    {
                        nChkCount += 1;
                    }
                }
                // Recomputes the select-all state and each row's enabled state from the new
                // checks. Passing null is fine because that method never reads its argument.
                ClickSelectionAxisIsChecklist(null);
            }
        }
        private bool _isAllCheck = false;
        public bool IsAllCheck
        {
            set
            {
                // While CheckAllEnabled is false, writes coming from the binding are dropped and
                // the stored value stays as it was; this also applies to the assignments in
                // ClickSelectionAxisIsChecklist.
                if (this.CheckAllEnabled)
                {
                    SetProperty(ref _isAllCheck, value);
                }
            }
            get { return _isAllCheck; }
        }
        private bool _checkAllEnabled = true;
        public bool CheckAllEnabled
        {
            set { SetProperty(ref _checkAllEnabled, value); }
            get { return _checkAllEnabled; }
        }
        /// <summary>
        /// Copied from IsAllCheck at the start of each recount, and cleared together with
        /// IsAllCheck when an unchecked row is found.
        /// </summary>
        private bool _isAllCheckFlag = true;
        public bool IsAllCheckFlag
        {
            set { SetProperty(ref _isAllCheckFlag, value); }
            get { return _isAllCheckFlag; }
        }
        private bool _isButtonCheckFlag = false;
        public bool IsButtonCheckFlag
        {
            set { SetProperty(ref _isButtonCheckFlag, value); }
            get { return _isButtonCheckFlag; }
        }

        Visibility _VisibilityItemMessageRegion = Visibility.Collapsed;
        public Visibility VisibilityItemMessageRegion
        {
            set
            {
                // Pushes the value into every current row before storing it. Rows built later by
                // SetAxisSelectionList copy the stored value, so all rows end up showing the same
                // message region.
                foreach (var axisItem in SelectionAxisItems)
                {
                    ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                    vm.VisibilityMessageRegion = value;
                }

                _VisibilityItemMessageRegion = value;
            }
            get { return _VisibilityItemMessageRegion; }
        }

        #endregion

        #endregion
        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="inputIDList"></param>
        public ucAxisSelectionWindowViewModel(IUnityContainer container, List<uint> inputIDList, string sTitle = "", string sAxisSelectionComment = "", string sSetBtnName = "")
        {
            // The services are resolved before InitView runs, because InitView reads resource
            // strings and builds row view models that need the container.
            _container = container;
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _resourceService = _container.Resolve<IResourceService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _DataModel = new AxisSelectionWindowDataModel(container);

            // Must be assigned before InitView, whose list building enumerates it.
            SelectionAxisIndexList = inputIDList;

            InitView();

            // Each non-empty argument overwrites the text InitView just set; a null or empty
            // argument keeps the default.
            if (!string.IsNullOrEmpty(sTitle))
            {
                this.AxisSelectionTitleText = sTitle;
            }
            if (!string.IsNullOrEmpty(sAxisSelectionComment))
            {
                this.AxisSelectionText = sAxisSelectionComment;
            }
            if (!string.IsNullOrEmpty(sSetBtnName))
            {
                this.SetBtnNameText = sSetBtnName;
            }
        }


        #region 初期化


        private void InitView()
        {
            this.AxisSelectionTitleText = _resourceService.GetResourceString(_resxName, "AXISSELECTION_TITLE");
            this.AxisSelectionText = "追加する軸を選択してください。(仮)";
            this.SetBtnNameText = _resourceService.GetResourceString(_resxName, "AXISSELECTION_BTN_ADDAXIS");

            SetAxisSelectionList();

        }

        /// <summary>
        /// 選択リスト作成処理
        /// </summary>
        /// <returns></returns>
        private bool SetAxisSelectionList()
        {
            // The result is always true, and InitView ignores it.
            bool rtn = true;
            List<ucSystemTuningAxisView> selectionAxisList = new List<ucSystemTuningAxisView>();
            foreach (var axisIndex in SelectionAxisIndexList)
            {
                // One row is built per index, in input order, so duplicate indices produce
                // duplicate rows.
                ItemSelectionAxis selectionAxis = _DataModel.GetSelectionAxis(axisIndex);
                

                ucSystemTuningAxisViewModel itemVM = new ucSystemTuningAxisViewModel(_container,selectionAxis);
                // New rows copy the current message-region visibility so they match rows already
                // updated through VisibilityItemMessageRegion.
                itemVM.VisibilityMessageRegion = this.VisibilityItemMessageRegion;

                ucSystemTuningAxisView selectionAxisView = new ucSystemTuningAxisView();
                // Every row reports checkbox changes back here, so the cap and the select-all
                // state are recomputed after each click.
                itemVM.ChangeCheckboxCommand = new DelegateCommand<SelectionAxisEventArgs>(ClickSelectionAxisIsChecklist);
                selectionAxisView.DataContext = itemVM;
                selectionAxisList.Add(selectionAxisView);
            }
            // The whole list is assigned in one step, so a single change notification rebinds the
            // view.
            SelectionAxisItems = selectionAxisList;
            return rtn;

        }
        #endregion


        /// <summary>
        /// 追加するボタンがクリックされた
        /// 
        /// </summary>
        private void ClickAddAxisBtn()
        {
            // Collects ids in display order and skips rows whose DataContext is not an axis view
            // model. When nothing is checked the result is an empty list rather than null, which
            // keeps it distinct from cancel.
            List<uint> checkAxisList = new List<uint>();
            foreach (var axisItem in SelectionAxisItems)
            {
                ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                if (vm != null)
                {
                    if (vm.IsCheck)
                    {
                        checkAxisList.Add(vm.CompornentId);
                    }
                }
            }
            this.ResultAxisIndexList = checkAxisList;
            // The result is gathered first, because setting CloseWindow disposes the row view
            // models whose IsCheck was just read.
            this.CloseWindow = true;
        }

        /// <summary>
        /// キャンセルボタン処理
        /// </summary>
        private void ClickCancelBtn()
        {
            // A null result marks the dialog as cancelled.
            this.ResultAxisIndexList = null;
            this.CloseWindow = true;
        }

        private void ClickSelectionAxisIsChecklist(SelectionAxisEventArgs args)
        {
            // Snapshot of the select-all state taken before the recount; it is cleared below if
            // any row turns out to be unchecked.
            IsAllCheckFlag = IsAllCheck;
            //全選択ﾁｪｯｸﾎﾞｯｸｽの制御
            bool bAllCheck = true;
            int nChkCount = 0;
            foreach (var axisItem in SelectionAxisItems)
            {
                ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                if (vm != null)
                {
                    //ﾁｪｯｸﾎﾞｯｸｽが外されたとき
                    //全選択ﾁｪｯｸﾎﾞｯｸｽを外す
                    if ((!vm.IsCheck) && (IsAllCheck))
                    {
                        // An unchecked row clears select-all, unless CheckAllEnabled is false, in
                        // which case the IsAllCheck setter ignores the write.
                        IsAllCheck = false;
                        IsAllCheckFlag = false;
                    }

                    if (!vm.IsCheck)
                    {
                        bAllCheck = false;
                     }
                    if (vm.IsCheck)
                    {
                        nChkCount += 1;
                    }
                }
            }
            //全部ﾁｪｯｸがついていたら全選択ﾁｪｯｸﾎﾞｯｸｽ入れる
            if (bAllCheck)
            {
                // Also true for an empty row list, since bAllCheck starts true and no row clears
                // it.
                IsAllCheck = true;
            }

            //指定表示数になったら新規にﾁｪｯｸを入れるのを不可にする
            foreach (var axisItem in SelectionAxisItems)
            {
                ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                if (vm != null)
                {
                    // With a cap of 16 and 16 rows checked, each unchecked row is disabled and the
                    // checked rows stay enabled so they can still be unchecked. At 15 checked,
                    // each non-master row is re-enabled, and master rows keep whatever
                    // CheckEnabled they already had.
                    if (nChkCount >= this.LimitMaxSelection)
                    {
                        if (!vm.IsCheck)
                        {
                            vm.CheckEnabled = false;
                        }
                    }
                    else
                    {
                        if (!vm.IsMaster)
                        {
                            vm.CheckEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// リストで選択された軸を通知する
        /// </summary>
        private void ChangeSelectAxis()
        {
            // iIdx counts only rows that carry an axis view model, and SelectedAxisIndex is
            // compared against that count.
            int iIdx = 0;

            SelectListAxisEventArgs args = new SelectListAxisEventArgs();
            uint nListindex = this.SelectedAxisIndex;
            foreach (var axisItem in SelectionAxisItems)
            {
                ucSystemTuningAxisViewModel vm = axisItem.DataContext as ucSystemTuningAxisViewModel;
                if (vm != null)
                {
                    if (iIdx == nListindex)
                    {
                        args.CompornentId = vm.CompornentId;
                        break;
                    }
                    iIdx += 1;
                }
            }
            // Published even when no row matches the index; the args then keep whatever
            // CompornentId a new SelectListAxisEventArgs starts with.
            _eventAggregator.GetEvent<SelectionAxisFromListBoxEvent>().Publish(args);
        }
    }
}
