/*
 * Takes its view model through the constructor and binds it before the XAML loads.
 */
using System.Windows.Controls;

namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// 調整がうまくいかない場合の案内画面
    /// </summary>
    public partial class ucAjstCorrectView : UserControl
    {
        public ucAjstCorrectView(ucAjstCorrectViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
