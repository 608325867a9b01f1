/*
 * Code-behind for the settings page: after loading its XAML it installs
 * AxisSettingGridGridCellFactory on AxisSettingGrid, which supplies that grid's bordered cells,
 * configuration buttons and check boxes.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    /// <summary>
    /// Interaction logic for MultiTuningSettingPage.xaml
    /// </summary>
    public partial class MultiTuningSettingPage : UserControl
    {
        public MultiTuningSettingPage()
        {
            InitializeComponent();

            //初期設定
            InitDataGrid();
        }

        #region メソッド
        private void InitDataGrid()
        {
            var factory = new AxisSettingGridGridCellFactory();
            // The factory's VM is not set here; its buttons reach a view model only once VM is
            // assigned.
            AxisSettingGrid.CellFactory = factory;
        }
        #endregion
    }
}
