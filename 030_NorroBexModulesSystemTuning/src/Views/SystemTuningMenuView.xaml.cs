/*
 * Code-behind of the menu view; its view model is reached through DataContext. The getter returns
 * null whenever the DataContext, which WPF can inherit from a parent, does not implement
 * ISystemTuningMenuViewModel.
 */
using NorroBex.Modules.SystemTuning.Interfaces;
using System.Windows.Controls;

namespace NorroBex.Modules.SystemTuning.Views
{
    /// <summary>
    /// SystemTuningMenuView.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemTuningMenuView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemTuningMenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ViewModel（未設定の間は null。システムチューニング画面が設定する）
        /// </summary>
        public ISystemTuningMenuViewModel SystemTuningMenuViewModel
        {
            get { return DataContext as ISystemTuningMenuViewModel; }
            set { DataContext = value; }
        }
    }
}
