/*
 * User control for a trace file message, built around a supplied view model so it can be hosted by
 * ucPopupBaseWindow.
 */
using System.Windows.Controls;

namespace NorroBex.Modules.AnomalyDetection.Controls
{
    /// <summary>
    /// トレースファイルのメッセージ表示（ucPopupBaseWindowの内容）
    /// </summary>
    public partial class ucTraceFileMsgView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewModel">メッセージとファイル名を持つビューモデル</param>
        public ucTraceFileMsgView(ucTraceFileMsgViewModel viewModel)
        {
            // The DataContext is assigned before InitializeComponent and inside the constructor,
            // so bindings see it while loading and ucPopupBaseWindow finds it when given this
            // control.
            this.DataContext = viewModel;
            InitializeComponent();
        }
    }
}
