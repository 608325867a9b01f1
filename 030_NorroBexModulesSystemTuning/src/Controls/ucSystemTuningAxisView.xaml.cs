/*
 * Code-behind for the ucSystemTuningAxisView user control; it exposes its DataContext as a typed
 * view model, and Dispose detaches that view model by clearing the DataContext.
 */
using System.Windows.Controls;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// ucSystemTuningAxisView.xaml の相互作用ロジック
    /// </summary>
    public partial class ucSystemTuningAxisView : UserControl
    {
        public ucSystemTuningAxisView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null when the DataContext is unset or holds another type.
        /// </summary>
        internal ucSystemTuningAxisViewModel SystemTuningAxisVM
        {
            get { return this.DataContext as ucSystemTuningAxisViewModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// Only clears the DataContext; nothing is called on the view model itself.
        /// </summary>
        public void Dispose()
        {
            SystemTuningAxisVM = null;
        }
    }
}
