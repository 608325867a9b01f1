/*
 * Code-behind for a grid editing control that exposes its view model as a typed view over the
 * control's DataContext.
 */
using System.Windows.Controls;

using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.Views
{
    /// <summary>
    /// ParameterEditGridView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ParameterEditGridView : UserControl
    {
        public ParameterEditGridView()
        {
            InitializeComponent();
        }

        public IParameterEditGridViewModel ParaEditViewModel
        {
            // Returns null when DataContext is unset or holds an object that does not implement
            // IParameterEditGridViewModel.
            get { return DataContext as IParameterEditGridViewModel; }
            set { DataContext = value; }
        }
    }
}
