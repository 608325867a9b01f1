/*
 * Code-behind for the menu user control: it loads its XAML and exposes the DataContext as
 * ICDOMonitorMenuViewModel. The getter returns null for a DataContext that does not implement that
 * interface, and the setter changes what the XAML bindings use.
 */
using C1.WPF.Toolbar;
using NorroBex.Modules.CDOMonitor.Interface;
using System.Windows.Controls;
using static NorroBex.Modules.CDOMonitor.CDOMonitorCommon;

namespace NorroBex.Modules.CDOMonitor.Views
{
    /// <summary>
    /// CDOMonitorのメニュービューの編集クラス
    /// </summary>
    public partial class CDOMonitorMenuView : UserControl
    {
        /// <summary>
        /// コンストラクタクラスを初期化します
        /// </summary>
        public CDOMonitorMenuView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// メニュービューモデルの取得、設定
        /// </summary>
        /// <returns>メニュービューモデル</returns>
        public ICDOMonitorMenuViewModel ParaMenuViewModel
        {
            get
            {
                return DataContext as ICDOMonitorMenuViewModel;
            }
            set
            {
                DataContext = value;
            }
        }
    }
}
