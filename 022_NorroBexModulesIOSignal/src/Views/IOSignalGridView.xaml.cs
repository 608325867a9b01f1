/*
 * Grid user control whose ViewModel property is a typed view of DataContext. Setting ViewModel
 * replaces DataContext. Reading it returns null whenever DataContext is not an
 * IIOSignalGridViewModel.
 */
using System.Windows.Controls;
using NorroBex.Modules.IOSignal.Interface;

namespace NorroBex.Modules.IOSignal.Views
{
    /// <summary>
    /// IOSignalGridView.xaml の相互作用ロジック
    /// </summary>
    public partial class IOSignalGridView : UserControl
    {
        public IOSignalGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// グリッドのビューモデル
        /// </summary>
        public IIOSignalGridViewModel ViewModel
        {
            get { return DataContext as IIOSignalGridViewModel; }
            set { DataContext = value; }
        }
    }
}
