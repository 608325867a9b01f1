/*
 * Lists the axes a servo offers, each pre-checked when the current settings already measure that
 * axis number. OK refuses to close unless at least one axis is checked, then sets m_OK and
 * CloseWindow; Cancel sets only CloseWindow, so m_OK is what tells the two outcomes apart after
 * the window closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;

namespace NorroBex.Modules.Trace.Controls
{
    /// <summary>
    /// 測定軸選択画面のViewModel
    /// </summary>
    public class ucAxisSelectWindowViewModel : BindableBase
    {
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly string _resxName = "NorroBex.Modules.Trace.Properties.Resources";

        /// <summary>OKで閉じたかどうか</summary>
        public bool m_OK = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="servoInfo">サーボ情報(選択できる軸)</param>
        /// <param name="listData">設定データ(測定中の軸)</param>
        public ucAxisSelectWindowViewModel(IUnityContainer container, ItemServoInfo servoInfo, MaTraceFileData listData)
        {
            _resourceService = container.Resolve<IResourceService>();
            _messageBoxService = container.Resolve<IMessageBoxService>();
            // The title is looked up by resource key once, at construction.
            Title = _resourceService.GetResourceString(_resxName, "WINDOW_TITLE_SELECT_MEASUREAXIS");
            // Selection is matched on axis number between ReserveAxesInfo and MeasureAxes; a servo
            // axis absent from MeasureAxes starts unchecked.
            AxisListInfo = servoInfo.ReserveAxesInfo.Select(x => new AxisListItem
            {
                Disp = x.DisplayAxisName,
                Val = x.AxisNo,
                IsSelect = listData.MeasureAxes.Any(m => m.No == x.AxisNo)
            }).ToList();
        }

        public string Title { get; private set; }

        /// <summary>軸一覧</summary>
        public List<AxisListItem> AxisListInfo { get; private set; }

        private bool _CloseWindow;
        /// <summary>
        /// Both OK and Cancel set this to true, so its change notification alone does not say which
        /// button was used.
        /// </summary>
        public bool CloseWindow { get { return _CloseWindow; } set { SetProperty(ref _CloseWindow, value); } }

        private DelegateCommand _CommandOK;
        public ICommand CommandOK { get { return _CommandOK ?? (_CommandOK = new DelegateCommand(ClickOK)); } }

        private DelegateCommand _CommandCancel;
        public ICommand CommandCancel { get { return _CommandCancel ?? (_CommandCancel = new DelegateCommand(() => CloseWindow = true)); } }

        /// <summary>
        /// OK(1軸以上の選択が必要)
        /// </summary>
        private void ClickOK()
        {
            // With every item unchecked, an error message is shown and the window stays open with
            // m_OK still false.
            if (!AxisListInfo.Exists(x => x.IsSelect))
            {
                _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SELECTAXISERROR"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;
            }
            // m_OK is set before CloseWindow so anything reacting to CloseWindow's change already
            // sees the OK result.
            m_OK = true;
            CloseWindow = true;
        }
    }
}
