/*
 * View model for the error window shown when parameters are copied between axes. The constructor
 * resolves the resource service, loads the title and caption strings, and wires three commands. It
 * then builds one tab- and CRLF-separated text report from the check results. Continue sets
 * ClickContinue and then CloseWindow; Cancel sets only CloseWindow, so ClickContinue stays false
 * unless Continue was pressed. IsAdvanceCheck switches which button set is visible:
 * Continue/Cancel or OK, never both.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// 軸間パラメータコピー時のエラー確認ウィンドウ用ViewModel
    /// </summary>
    public class AxisValueCopyErrorWindowViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// Resource set base name passed to every GetResourceString call in this class.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Parameter.Properties.Resources";
        /// <summary>
        /// Tab separates servo from axis name and user constant from parameter name in the report;
        /// CRLF ends each line.
        /// </summary>
        private const string TAB_CODE = "\t";
        private const string CRLF_CODE = "\r\n";

        private readonly IResourceService _resourceService;
        private readonly IObservableParameterModel _observableParameterModel;
        private string _axisValErrInfo;
        private bool _isAdvanceCheck;
        private bool _closeWindow;
        /// <summary>
        /// The initial visibilities match IsAdvanceCheck being false: OK is shown and Continue is
        /// hidden.
        /// </summary>
        private Visibility _continueVisibility = Visibility.Collapsed;
        private Visibility _okVisibility = Visibility.Visible;

        /// <summary>ウィンドウタイトル</summary>
        public string WindowTitle { get; private set; }

        /// <summary>エラー一覧の説明</summary>
        public string WindowInfo { get; private set; }

        /// <summary>コピー元の軸</summary>
        public uint BaseComponentID { get; set; }

        /// <summary>コピー元のサーボ名</summary>
        public string SrvoInfoName { get; set; }

        /// <summary>コピー元の軸名</summary>
        public string AxisInfoName { get; set; }

        /// <summary>サーボ・軸ごとのエラー情報</summary>
        public string AxisValErrInfo
        {
            get { return _axisValErrInfo; }
            set { SetProperty(ref _axisValErrInfo, value); }
        }

        /// <summary>
        /// 事前確認（true：続行・中止を選ぶ、false：OKのみ）
        /// </summary>
        public bool IsAdvanceCheck
        {
            get { return _isAdvanceCheck; }
            set
            {
                SetProperty(ref _isAdvanceCheck, value);
                // These two assignments sit outside SetProperty's change check, so both
                // visibilities are re-applied on every set, even when the value is unchanged.
                ContinueVisibility = value ? Visibility.Visible : Visibility.Collapsed;
                OkVisibility = value ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public Visibility ContinueVisibility
        {
            get { return _continueVisibility; }
            set { SetProperty(ref _continueVisibility, value); }
        }

        public Visibility OkVisibility
        {
            get { return _okVisibility; }
            set { SetProperty(ref _okVisibility, value); }
        }

        /// <summary>続行が押された</summary>
        public bool ClickContinue { get; private set; }

        /// <summary>ウィンドウを閉じる</summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }

        public ICommand BtnContinueCommand { get; private set; }
        public ICommand BtnCancelCommand { get; private set; }
        public ICommand BtnErrInfoCopyCommand { get; private set; }

        /// <summary>
        /// checkInfoList must not be null, because the report builder enumerates it directly.
        /// </summary>
        public AxisValueCopyErrorWindowViewModel(IUnityContainer container, List<ItemAxisCopyCheckInfo> checkInfoList, IObservableParameterModel observableParameterModel)
        {
            _resourceService = container.Resolve<IResourceService>();
            _observableParameterModel = observableParameterModel;
            WindowTitle = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_TITLE");
            WindowInfo = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_LB_ERR_LIST");
            // ClickContinue is set before CloseWindow, so the result is already in place when the
            // close flag is raised.
            BtnContinueCommand = new DelegateCommand(() => { ClickContinue = true; CloseWindow = true; });
            BtnCancelCommand = new DelegateCommand(() => { CloseWindow = true; });
            // Copies whatever report text is current; the constructor always assigns it, even if
            // only an empty string.
            BtnErrInfoCopyCommand = new DelegateCommand(() => Clipboard.SetText(AxisValErrInfo));
            // Runs last because the formatter reads both _resourceService and
            // _observableParameterModel, which are assigned above.
            SetAxisValErrInfo(checkInfoList);
        }

        /// <summary>
        /// チェック情報をサーボ・軸ごとに「サーボ名\t軸名」と種別毎のパラメータ一覧に整形する
        /// </summary>
        private void SetAxisValErrInfo(List<ItemAxisCopyCheckInfo> checkInfoList)
        {
            // The two kind headings are loaded once, before the loop, and reused for every group.
            string errSize = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_ERR_KND_DATA_SIZE");
            string errRange = _resourceService.GetResourceString(_resxName, "COPYERRWINDOW_ERR_KND_OUT_OF_RANGE");
            var dictAxis = _observableParameterModel.DictAxisInfo;
            string text = string.Empty;
            // Entries whose component ID is missing from DictAxisInfo, or maps to null, are
            // dropped before grouping. GroupBy keeps groups in the order each component ID first
            // appears.
            foreach (var group in checkInfoList.Where(x => dictAxis.ContainsKey(x.CompornentId) && dictAxis[x.CompornentId] != null).GroupBy(x => x.CompornentId))
            {
                ItemParameterHeader axis = dictAxis[group.Key];
                // Each group opens with one header line, for example servo name, tab, axis name,
                // CRLF.
                text += axis.ServoNm + TAB_CODE + axis.AxisNm + CRLF_CODE;
                // The order is fixed: data-size errors print before out-of-range errors. Entries
                // with any other ErrType are not printed.
                foreach (var kind in new[] { new { Type = AxisCopyErrType.Err_DataSize, Name = errSize }, new { Type = AxisCopyErrType.Err_OutofRange, Name = errRange } })
                {
                    var items = group.Where(x => x.ErrType == kind.Type).ToList();
                    // A kind with no entries prints nothing. Example: a group with two size errors
                    // and no range errors yields the header line, the size heading, two "constant
                    // TAB name" lines and one blank line.
                    if (items.Count > 0)
                    {
                        text += kind.Name + CRLF_CODE;
                        items.ForEach(x => text += x.UserConstant + TAB_CODE + x.ParameterName + CRLF_CODE);
                        text += CRLF_CODE;
                    }
                }
            }
            // An empty or fully filtered input leaves the report as an empty string.
            AxisValErrInfo = text;
        }

        public void Dispose()
        {
        }
    }
}
