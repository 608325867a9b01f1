using System.Windows.Controls;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.Controls
{
    /// <summary>
    /// WaitProgressControl.xaml の相互作用ロジック
    /// </summary>
    public partial class WaitProgressControl : UserControl, IProgressControl
    {
        public WaitProgressControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is the DataContext itself.
        /// </summary>
        public IProgressControlViewModel ViewModel
        {
            get { return this.DataContext as IProgressControlViewModel; }
            set { this.DataContext = value; }
        }
    }
}
