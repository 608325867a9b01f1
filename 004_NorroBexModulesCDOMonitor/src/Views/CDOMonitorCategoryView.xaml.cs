/*
 * Code-behind for the category user control. The constructor loads the XAML layout, and
 * ParaCategoryViewModel exposes the control's DataContext typed as ICDOMonitorCategoryViewModel.
 * Setting it replaces the DataContext that the XAML bindings read. Because of the as cast, getting
 * it returns null when the DataContext is unset or does not implement the interface.
 */
using NorroBex.Modules.CDOMonitor.Interface;
using System.Windows.Controls;
using static NorroBex.Modules.CDOMonitor.CDOMonitorCommon;

using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using System.Windows;
using C1.WPF.FlexGridFilter;
using NorroBex.Modules.CDOMonitor.Models;
using System.Reflection.Emit;

using ContextMenu = System.Windows.Controls.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;
using NorroBex.Modules.CDOMonitor.Views;

namespace NorroBex.Modules.CDOMonitor.Views
{
    /// <summary>
    /// CDOMonitorのカテゴリビューの編集クラス
    /// </summary>
    public partial class CDOMonitorCategoryView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CDOMonitorCategoryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// カテゴリビューモデルの取得、設定
        /// </summary>
        /// <returns>カテゴリビューモデル</returns>
        public ICDOMonitorCategoryViewModel ParaCategoryViewModel
        {
            get
            {
                return DataContext as ICDOMonitorCategoryViewModel;
            }
            set
            {
                DataContext = value;
            }
        }
    }
}
