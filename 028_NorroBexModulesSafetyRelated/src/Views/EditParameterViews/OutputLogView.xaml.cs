/*
 * Log-output window that asks for confirmation before closing while the log has been neither saved
 * nor explicitly canceled. The constructor resolves the resource, message box and application-info
 * services and sets the title. The data context is assigned from outside, and OnClosing reads the
 * OutputLogViewModel state from it. Declining the prompt cancels the close.
 */
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    public partial class OutputLogView : Window, IOutputLogView
    {
        /// <summary>
        /// リソース情報サービス
        /// </summary>
        private readonly IResourceService _ResourceService;

        private readonly IMessageBoxService _MessageBoxService;

        private readonly IApplicationInfoService _ApplicationInfoService;

        /// <summary>
        /// OutputLogSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public OutputLogView(IUnityContainer container)
        {
            _ResourceService = container.Resolve<IResourceService>();
            _MessageBoxService = container.Resolve<IMessageBoxService>();
            _ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            Title = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "TITLE_OF_OUTPUT_LOG");

            this.InitializeComponent();
        }

        /// <summary>
        /// base.OnClosing runs first, so Closing event handlers act before the prompt; a Cancel
        /// they set is never cleared here, and the prompt can only add a cancel.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // The as cast yields null for any other data context type, and in that case the window
            // closes with no prompt.
            OutputLogViewModel viewModel = this.DataContext as OutputLogViewModel;
            if(viewModel != null)
            {
                if (!viewModel.IsLogFileSaved && !viewModel.IsLogFileCanceled)
                {
                    string message = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MSG_WRITEPARAM_OUTPUT_LOG_CANCEL_CONFIRM");
                    string title = _ApplicationInfoService.GetApplicationTitle();

                    // Uses the Windows Forms MessageBox, fully qualified to avoid the WPF one; any
                    // answer other than OK, including dismissing the box, keeps the window open.
                    if(System.Windows.Forms.MessageBox.Show(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
