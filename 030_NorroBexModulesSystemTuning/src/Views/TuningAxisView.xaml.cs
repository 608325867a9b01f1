using System.Windows.Controls;

namespace NorroBex.Modules.SystemTuning.Views
{
    /// <summary>
    /// TuningAxisView.xaml の相互作用ロジック（DataContext は TuningAxisViewModel）
    /// </summary>
    public partial class TuningAxisView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TuningAxisView()
        {
            InitializeComponent();
        }
    }
}
