/*
 * Binds this screen to the given view model, then passes that view model the txtEstimate element.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// リアルタイムイナーシャ推定画面
    /// </summary>
    public partial class ucRealTimeEstimate : UserControl
    {
        public ucRealTimeEstimate(ucRealTimeEstimateViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
            // txtEstimate is assigned inside InitializeComponent, so this call must come after it.
            vm.SetInit(txtEstimate);
        }
    }
}
