/*
 * Servo view code-behind: it binds to a view model from the container, clears its axis list
 * selection after each pick, and exposes help settings through IHelpParameter. The help file and
 * ID default to the same values as FunctionView's, and all three help properties are plain
 * read-write fields with no checks.
 */
using System.Windows.Controls;
using NorroBex.Modules.Function.Interfaces;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    /// <summary>
    /// 機能ダイアログでサーボ名と軸制御のビュー
    /// </summary>
    public partial class FunctionServoView : UserControl, IFunctionServoView, IHelpParameter
    {
        /// <summary>
        /// ヘルプファイル名
        /// </summary>
        private string _helpFileName = "0297";
        /// <summary>
        /// ヘルプID
        /// </summary>
        private string _helpIdName = "ID10287";
        /// <summary>
        /// 検索フラグ
        /// </summary>
        private bool _nextFind = false;
        public FunctionServoView(IUnityContainer container)
        {
            this.DataContext = container.Resolve<IFunctionServoViewModel>();
            InitializeComponent();
        }
        /// <summary>
        /// Clearing the index after every change leaves no axis item highlighted; the reset fires
        /// the event once more and stops there.
        /// </summary>
        private void ListAxisControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 選択状態を解除する
            ListAxisControl.SelectedIndex = -1;
        }
        #region IHelpParameter 実装
        /// <summary>
        /// ヘルプファイル名
        /// </summary>
        public string HelpFileName
        {
            get { return _helpFileName; }
            set { _helpFileName = value; }
        }
        /// <summary>
        /// ヘルプID
        /// </summary>
        public string HelpIdName
        {
            get { return _helpIdName; }
            set { _helpIdName = value; }
        }
        /// <summary>
        /// Only stored here; no code in this class acts on this flag.
        /// </summary>
        public bool NextFind
        {
            get { return _nextFind; }
            set { _nextFind = value; }
        }
        #endregion
    }
}
