/*
 * Takes its view model through the constructor and binds it before the XAML loads.
 */
using System.Windows.Controls;

namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// 注意事項画面
    /// </summary>
    public partial class ucDengerNotesView : UserControl
    {
        public ucDengerNotesView(ucDengerNotesViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
