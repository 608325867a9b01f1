/*
 * Sets the injected view model as DataContext before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;

namespace NorroBex.Modules.Tuning.Controls.MultiTuning
{
    /// <summary>
    /// 2軸チューニングの注意事項画面
    /// </summary>
    public partial class ucMultiTuningDangerNotesView : UserControl
    {
        public ucMultiTuningDangerNotesView(ucMultiTuningDangerNotesViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
