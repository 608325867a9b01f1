/*
 * Builds the error-confirmation view model shown when an axis-to-axis parameter copy finds
 * problems. The constructor resolves services from the Unity container and loads the title and
 * caption from resources. SetAxisValErrInfo then groups the check entries by servo and axis into
 * one tab- and CRLF-separated string, held in AxisValErrInfo, which the copy button puts on the
 * clipboard. Setting IsAdvanceCheck switches the visible buttons between continue/stop and OK.
 * Each closing button sets its result flag before CloseWindow, so the flag is already in place
 * when CloseWindow raises its change notification.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// 軸間パラメータコピー時のエラー確認ウィンドウ用ViewModel
    /// </summary>
    public class AxisValueCopyErrorWindowViewModel : BindableBase, IDisposable
    {
        #region Fields
        /// <summary>
        /// リソース名
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.CDOMonitor.Properties.Resources";

        private readonly IUnityContainer _container;
        /// <summary>
        /// Supplies every display string here, through GetResourceString with _resxName as the
        /// resource base name.
        /// </summary>
        private readonly IResourceService _resourceService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;
        private readonly IComponentService _componentService;
        private readonly IFunctionCompatible _functionCompatible;
        private readonly IProgressWindowService _pwService;
        private readonly IMessageBoxService _messageService;
        private readonly IFunctionServo _functionServo;
        /// <summary>
        /// Passed in rather than resolved; its DictAxisInfo maps a component ID to the servo name,
        /// axis name and axis index used to head each error section.
        /// </summary>
        private readonly IObservableCDOMonitorModel _observableParameterModel;

        private DelegateCommand _BtnErrInfoCopyCommand;
        private DelegateCommand _BtnContinueCommand;
        private DelegateCommand _BtnCancelCommand;
        private DelegateCommand _BtnOkCommand;
        /// <summary>
        /// Written only through Owner, whose setter stores exact AxisValueCopyWindowViewModel
        /// instances only.
        /// </summary>
        private AxisValueCopyWindowViewModel _owner;
        private string _windowTitle;
        private uint _baseComponentID;
        private string _windowInfo;
        private string _srvoInfoName;
        private string _axisInfoName;
        private string _axisValErrInfo;
        /// <summary>
        /// Starts as an empty collection, so ChangeCheckBox can iterate it before anything is
        /// assigned.
        /// </summary>
        private ObservableCollection<ItemAxisCopyToInfo> _ItemsAxisCopyTo = new ObservableCollection<ItemAxisCopyToInfo>();
        private int _dataSizeSkipMode;
        private int _outofRangeSkipMode;
        private bool _isErrInfoCopyBtn;
        private bool _isCopyBtn;
        /// <summary>
        /// Raises a change notification when set, unlike the two result flags below, which are
        /// plain fields behind their properties.
        /// </summary>
        private bool _closeWindow;
        private bool _clikContinueflg;
        private bool _clikCancelflg;
        /// <summary>
        /// These four hold the default Visibility.Visible (enum value 0) until IsAdvanceCheck is
        /// first assigned.
        /// </summary>
        private Visibility _expositionVisibility;
        private Visibility _continueVisibility;
        private Visibility _cancelVisibility;
        private Visibility _okVisibility;
        private bool _isAdvanceCheck;

        /// <summary>
        /// Set by the first Dispose call; later calls return at once.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Tab separates the two columns in a line of the error text, and CRLF ends each line.
        /// </summary>
        private const string TAB_CODE = "\t";
        private const string CRLF_CODE = "\r\n";
        #endregion

        #region Delegate Property
        /// <summary>
        /// エラー情報のコピーボタンコマンド
        /// </summary>
        /// <returns></returns>
        public System.Windows.Input.ICommand BtnErrInfoCopyCommand
        {
            get
            {
                // Created lazily on first read and cached, so every later read returns the same
                // command instance.
                if (_BtnErrInfoCopyCommand == null)
                {
                    _BtnErrInfoCopyCommand = new DelegateCommand(ClickErrInfoCopyBtn);
                }
                return _BtnErrInfoCopyCommand;
            }
        }
        /// <summary>
        /// 続行ボタンコマンド
        /// </summary>
        /// <returns></returns>
        public System.Windows.Input.ICommand BtnContinueCommand
        {
            get
            {
                if (_BtnContinueCommand == null)
                {
                    // Runs ClickContinueBtn, which sets ClickContinue and then closes.
                    _BtnContinueCommand = new DelegateCommand(ClickContinueBtn);
                }
                return _BtnContinueCommand;
            }
        }
        /// <summary>
        /// 中止ボタンコマンド
        /// </summary>
        /// <returns></returns>
        public System.Windows.Input.ICommand BtnCancelCommand
        {
            get
            {
                if (_BtnCancelCommand == null)
                {
                    // Runs ClickCancelBtn, which sets ClickCancel and then closes.
                    _BtnCancelCommand = new DelegateCommand(ClickCancelBtn);
                }
                return _BtnCancelCommand;
            }
        }

        /// <summary>
        /// OKボタンコマンド
        /// </summary>
        /// <returns></returns>
        public System.Windows.Input.ICommand BtnOkCommand
        {
            get
            {
                if (_BtnOkCommand == null)
                {
                    // Runs ClickOkBtn, which sets the same ClickCancel flag as the stop button.
                    _BtnOkCommand = new DelegateCommand(ClickOkBtn);
                }
                return _BtnOkCommand;
            }
        }
        #endregion

        #region プロパティ(クラス)
        #region プロパティ(パブリック)
        /// <summary>
        /// 親ViewModel
        /// </summary>
        public AxisValueCopyWindowViewModel Owner
        {
            // The getter is private, so code outside this class can assign the parent but cannot
            // read it back.
            private get { return _owner; }
            set
            {
                // Compares exact runtime types, so a subclass instance is ignored and _owner keeps
                // its previous value; a null value throws NullReferenceException from GetType.
                if (value.GetType().Equals(typeof(AxisValueCopyWindowViewModel)))
                {
                    _owner = value;
                }
            }
        }
        /// <summary>
        /// ウィンドウのタイトル
        /// </summary>
        public string WindowTitle
        {
            get { return _windowTitle; }
            set { this.SetProperty(ref _windowTitle, value); }
        }
        /// <summary>
        /// 表示コンポーネントID
        /// </summary>
        public uint BaseComponentID
        {
            get { return _baseComponentID; }
            set { this.SetProperty(ref _baseComponentID, value); }
        }
        /// <summary>
        /// システム軸番号の情報
        /// </summary>
        public string WindowInfo
        {
            get { return _windowInfo; }
            set { this.SetProperty(ref _windowInfo, value); }
        }
        /// <summary>
        /// サーボ名称情報
        /// </summary>
        public string SrvoInfoName
        {
            get { return _srvoInfoName; }
            set { this.SetProperty(ref _srvoInfoName, value); }
        }
        /// <summary>
        /// 軸番号の情報
        /// </summary>
        public string AxisInfoName
        {
            get { return _axisInfoName; }
            set { this.SetProperty(ref _axisInfoName, value); }
        }
        /// <summary>
        /// 軸間パラメータコピー時のエラー情報
        /// </summary>
        public string AxisValErrInfo
        {
            get { return _axisValErrInfo; }
            set { this.SetProperty(ref _axisValErrInfo, value); }
        }
        /// <summary>
        /// 軸へコピー時の情報
        /// </summary>
        public ObservableCollection<ItemAxisCopyToInfo> ItemsAxisCopyTo
        {
            get { return _ItemsAxisCopyTo; }
            set
            {
                // Replacing the whole collection raises a change notification; adding to or
                // removing from it relies on ObservableCollection's own notifications.
                this.SetProperty(ref _ItemsAxisCopyTo, value);
            }
        }
        /// <summary>
        /// 「データサイズ異常項目はスキップする」チェック状態
        /// </summary>
        public int DataSizeSkipMode
        {
            get { return _dataSizeSkipMode; }
            set { this.SetProperty(ref _dataSizeSkipMode, value); }
        }
        /// <summary>
        /// 「設定値範囲外項目はスキップする」チェック状態
        /// </summary>
        public int OutofRangeSkipMode
        {
            get { return _outofRangeSkipMode; }
            set { this.SetProperty(ref _outofRangeSkipMode, value); }
        }
        /// <summary>
        /// エラー情報をコピーボタンのEnableフラグ
        /// </summary>
        public bool IsErrInfoCopyBtn
        {
            get { return _isErrInfoCopyBtn; }
            set { this.SetProperty(ref _isErrInfoCopyBtn, value); }
        }
        /// <summary>
        /// コピーボタンのEnableフラグ
        /// </summary>
        public bool IsCopyBtn
        {
            get { return _isCopyBtn; }
            set { this.SetProperty(ref _isCopyBtn, value); }
        }
        /// <summary>
        /// ウィンドウの表示終了
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { this.SetProperty(ref _closeWindow, value); }
        }
        /// <summary>
        /// 続行ボタンクリックフラグ
        /// </summary>
        public bool ClickContinue
        {
            get { return _clikContinueflg; }
            // No change notification is raised here, so a binding would not see updates to this
            // flag.
            set { _clikContinueflg = value; }
        }
        /// <summary>
        /// 中止ボタンクリックフラグ
        /// </summary>
        public bool ClickCancel
        {
            get { return _clikCancelflg; }
            set { _clikCancelflg = value; }
        }
        /// <summary>
        /// 安全確認チェックボックスVisibility
        /// </summary>
        public Visibility ExpositionVisibility
        {
            get { return _expositionVisibility; }
            set { this.SetProperty(ref _expositionVisibility, value); }
        }
        /// <summary>
        /// 続行ボタンVisibility
        /// </summary>
        public Visibility ContinueVisibility
        {
            get { return _continueVisibility; }
            set { this.SetProperty(ref _continueVisibility, value); }
        }
        /// <summary>
        /// 中止ボタンVisibility
        /// </summary>
        public Visibility CancelVisibility
        {
            get { return _cancelVisibility; }
            set { this.SetProperty(ref _cancelVisibility, value); }
        }
        /// <summary>
        /// OKボタンVisibility
        /// </summary>
        public Visibility OkVisibility
        {
            get { return _okVisibility; }
            set { this.SetProperty(ref _okVisibility, value); }
        }
        /// <summary>
        /// 安全確認チェックボックスのフラグ
        /// </summary>
        public bool IsAdvanceCheck
        {
            get { return _isAdvanceCheck; }
            set
            {
                // The checkbox value is stored and announced before the button visibilities
                // change.
                this.SetProperty(ref _isAdvanceCheck, value);
                // Runs on every assignment, even when the value is unchanged, so assigning the
                // same value applies the visibilities again.
                if (value == true)
                {
                    advanceCheck();
                }
                else
                {
                    afterCheck();
                }
            }
        }
        #endregion
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="checkInfoList">チェック情報</param>
        /// <param name="observableParameterModel">ObservableCDOMonitorModelオブジェクト</param>
        public AxisValueCopyErrorWindowViewModel(IUnityContainer container, List<ItemAxisCopyCheckInfo> checkInfoList,
            IObservableCDOMonitorModel observableParameterModel)
        {
            this._container = container;
            // Each Resolve throws if the container has no registration for that interface, which
            // stops construction.
            this._eventAggregator = container.Resolve<IEventAggregator>();
            this._resourceService = container.Resolve<IResourceService>();
            this._funcCallService = container.Resolve<IFunctionService>();
            this._componentService = container.Resolve<IComponentService>();
            this._functionCompatible = container.Resolve<IFunctionCompatible>();
            this._pwService = container.Resolve<IProgressWindowService>();
            this._messageService = container.Resolve<IMessageBoxService>();
            this._functionServo = container.Resolve<IFunctionServo>();
            this._observableParameterModel = observableParameterModel;

            // The resource service must be assigned before this point, because both lookups and
            // SetAxisValErrInfo use it.
            this.WindowTitle = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_TITLE");
            this.WindowInfo = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_LB_ERR_LIST");

            // エラー情報の整形
            this.SetAxisValErrInfo(checkInfoList);
            // Set only after the error text has been built; nothing in this class clears it again.
            this.IsErrInfoCopyBtn = true;
        }
        /// <summary>
        /// チェック情報からサーボ・軸ごとのエラー情報を整形して設定する
        /// </summary>
        private void SetAxisValErrInfo(List<ItemAxisCopyCheckInfo> checkInfoList)
        {
            // Walks the entries once and keeps the current servo and axis as a group. For entries
            // (component 5, data size, A), (5, out of range, B), (7, data size, C), the text is:
            // servo 5 TAB axis 5 CRLF, the data-size heading, A's line, a blank line, the
            // out-of-range heading, B's line, a blank line, then servo 7 TAB axis 7 CRLF, the
            // data-size heading, C's line and a blank line.
            string axisValErrInfo = string.Empty;
            string appendStr1 = string.Empty;
            string srvoNm = string.Empty;
            string axisNm = string.Empty;
            // Section headings, looked up once and reused for every group.
            string errInfo = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_ERR_KND_DATA_SIZE");
            string errOut = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_ERR_KND_OUT_OF_RANGE");
            string errInfoStr1 = string.Empty;
            string errOutStr1 = string.Empty;
            // Zero means no group has been started yet.
            uint componentId = 0;
            short axisIndex = 0;

            // A null list throws here; an empty list goes straight to the final flush.
            foreach (ItemAxisCopyCheckInfo itemAxisCheckInfo in checkInfoList)
            {
                Dictionary<uint, ItemParameterHeader> dictAxis = _observableParameterModel.DictAxisInfo;
                // Entries whose component ID is missing from DictAxisInfo, or maps to null, are
                // skipped and add nothing to the text.
                if (dictAxis.ContainsKey(itemAxisCheckInfo.CompornentId))
                {
                    ItemParameterHeader itemAxis = dictAxis[itemAxisCheckInfo.CompornentId];
                    if (itemAxis != null)
                    {
                        // The first usable entry opens the first group without writing anything.
                        if (componentId == 0)
                        {
                            componentId = itemAxisCheckInfo.CompornentId;
                            srvoNm = itemAxis.ServoNm;
                            axisNm = itemAxis.AxisNm;
                            axisIndex = itemAxis.AxisIndex;
                        }

                        // A new section starts only when this entry's component or axis index
                        // differs from the previous usable entry's. Only neighbouring entries are
                        // compared, so an axis that appears again later gets a second section.
                        if ((componentId != itemAxisCheckInfo.CompornentId) ||
                            (componentId == itemAxisCheckInfo.CompornentId && axisIndex != itemAxis.AxisIndex))
                        {
                            // Section header: servo name TAB axis name CRLF, followed by each
                            // non-empty list.
                            appendStr1 = srvoNm;    // サーボ名
                            appendStr1 += TAB_CODE;
                            appendStr1 += axisNm;   // 軸情報名
                            appendStr1 += CRLF_CODE;
                            // A heading is written only when its list has lines. Each list line
                            // already ends in CRLF, so the extra CRLF leaves a blank line after
                            // the list.
                            if (errInfoStr1 != "")
                            {
                                appendStr1 += errInfo;
                                appendStr1 += CRLF_CODE;
                                appendStr1 += errInfoStr1;
                                appendStr1 += CRLF_CODE;
                            }

                            if (errOutStr1 != "")
                            {
                                appendStr1 += errOut;
                                appendStr1 += CRLF_CODE;
                                appendStr1 += errOutStr1;
                                appendStr1 += CRLF_CODE;
                            }

                            axisValErrInfo += appendStr1;
                            // The new group takes this entry's names, and both lists are cleared
                            // so its lines start fresh.
                            componentId = itemAxisCheckInfo.CompornentId;
                            srvoNm = itemAxis.ServoNm;
                            axisNm = itemAxis.AxisNm;
                            axisIndex = itemAxis.AxisIndex;

                            errInfoStr1 = string.Empty;
                            errOutStr1 = string.Empty;
                        }

                        // Adds one line to the data-size list: UserConstant TAB ParameterName
                        // CRLF.
                        if (itemAxisCheckInfo.ErrType == AxisCopyErrType.Err_DataSize)
                        {
                            errInfoStr1 += itemAxisCheckInfo.UserConstant;  // ユーザー定数
                            errInfoStr1 += TAB_CODE;
                            errInfoStr1 += itemAxisCheckInfo.ParameterName; //　パラメータ名
                            errInfoStr1 += CRLF_CODE;
                        }

                        // Adds one line to the out-of-range list in the same format. An entry with
                        // any other ErrType adds no line but can still start a new section.
                        if (itemAxisCheckInfo.ErrType == AxisCopyErrType.Err_OutofRange)
                        {
                            errOutStr1 += itemAxisCheckInfo.UserConstant;   // ユーザー定数
                            errOutStr1 += TAB_CODE;
                            errOutStr1 += itemAxisCheckInfo.ParameterName;  // パラメータ名
                            errOutStr1 += CRLF_CODE;
                        }
                    }
                }
            }

            // Writes out the last group, which the loop never closes. If no entry was usable, the
            // names are empty and the text is just a tab and a CRLF.
            appendStr1 = srvoNm;    // サーボ名
            appendStr1 += TAB_CODE;
            appendStr1 += axisNm;   // 軸情報名
            appendStr1 += CRLF_CODE;
            if (errInfoStr1 != "")
            {
                appendStr1 += errInfo;
                appendStr1 += CRLF_CODE;
                appendStr1 += errInfoStr1;
                appendStr1 += CRLF_CODE;
            }

            if (errOutStr1 != "")
            {
                appendStr1 += errOut;
                appendStr1 += CRLF_CODE;
                appendStr1 += errOutStr1;
                appendStr1 += CRLF_CODE;
            }

            axisValErrInfo += appendStr1;

            // Assigned in one step, so the binding sees only the finished text.
            this.AxisValErrInfo = axisValErrInfo;
        }

        /// <summary>
        /// 続行ボタンクリック時
        /// </summary>
        private void ClickContinueBtn()
        {
            // The flag is set first, so it is already true when the CloseWindow notification
            // fires.
            ClickContinue = true;
            CloseWindow = true;
        }
        /// <summary>
        /// エラー情報のコピーボタンクリック時
        /// </summary>
        private void ClickErrInfoCopyBtn()
        {
            // AxisValErrInfo is always a non-null string after construction, which
            // Clipboard.SetText requires. The call can still throw if the clipboard cannot be
            // opened.
            Clipboard.SetText(this.AxisValErrInfo);
        }
        /// <summary>
        /// 中止ボタンクリック時
        /// </summary>
        private void ClickCancelBtn()
        {
            ClickCancel = true;
            CloseWindow = true;
        }
        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        private void ClickOkBtn()
        {
            // OK reports the same result as the stop button, so code reading ClickCancel cannot
            // tell the two apart.
            ClickCancel = true;
            CloseWindow = true;
        }
        /// <summary>
        /// 安全確認チェックボックスONの時
        /// </summary>
        private void advanceCheck()
        {
            // Checked state: shows the explanation, continue and stop, and hides OK.
            this.ExpositionVisibility = Visibility.Visible;
            this.ContinueVisibility = Visibility.Visible;
            this.CancelVisibility = Visibility.Visible;
            this.OkVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// 安全確認チェックボックスOFFの時
        /// </summary>
        private void afterCheck()
        {
            // Unchecked state: the reverse, with only OK shown.
            this.ExpositionVisibility = Visibility.Collapsed;
            this.ContinueVisibility = Visibility.Collapsed;
            this.CancelVisibility = Visibility.Collapsed;
            this.OkVisibility = Visibility.Visible;
        }
        /// <summary>
        /// チェックボックス変更時
        /// </summary>
        private void ChangeCheckBox()
        {
            // IsCopyBtn becomes true when at least one item has SelectCheckBoxFlg set; an empty
            // collection gives false.
            bool copyBtnEnable = false;

            foreach (ItemAxisCopyToInfo axisCopyToInfo in ItemsAxisCopyTo)
            {
                if (axisCopyToInfo.SelectCheckBoxFlg == true)
                {
                    copyBtnEnable = true;
                }
            }

            if (copyBtnEnable)
            {
                this.IsCopyBtn = true;
            }
            else
            {
                this.IsCopyBtn = false;
            }

        }
        /// <summary>
        /// publicのDisposeメソッドにより物理・論理両方の解放処理
        /// </summary>
        /// <param name="disposing">物理解放処理を実行するかどうか</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag; disposing is not consulted and no resource is released.
            if (this._disposed)
            {
                return;
            }
            this._disposed = true;
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~AxisValueCopyErrorWindowViewModel()
        {
            // 物理的解放で公開されているのはこちらのみであるコトを利用して、物理解放処理実行を禁止する
            this.Dispose(false);
        }

        #region IDisposable メンバ
        /// <summary>
        /// 物理的解放を行います。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose the finalizer is suppressed, so Dispose(false) runs only
            // for an instance that was never disposed.
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
    }
}
