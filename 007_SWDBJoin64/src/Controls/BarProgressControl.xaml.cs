/*
 * WPF user control that displays progress bars. Its view model is kept in DataContext, so the
 * ViewModel property and the XAML bindings share the same object.
 */
using System.Windows;
using System.Windows.Controls;

namespace SWDBJoin64.Controls
{
    /// <summary>
    /// BarProgressControl.xaml の相互作用ロジック
    /// </summary>
    public partial class BarProgressControl : UserControl, Interfaces.IProgressControl
    {
        public BarProgressControl()
        {
            InitializeComponent();
        }

        public Interfaces.IProgressControlViewModel ViewModel
        {
            get
            {
                // Returns null when DataContext holds an object that does not implement the view
                // model interface.
                return this.DataContext as Interfaces.IProgressControlViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
