/*
 * Code-behind for a parameter menu control that exposes its view model as a typed view over the
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;

using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.Views
{
    /// <summary>
    /// ParameterMenuView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ParameterMenuView : UserControl
    {
        public ParameterMenuView()
        {
            InitializeComponent();
        }

        public IParameterMenuViewModel ParaMenuViewModel
        {
            // Returns null when DataContext is unset or holds an object that does not implement
            // IParameterMenuViewModel.
            get { return DataContext as IParameterMenuViewModel; }
            set { DataContext = value; }
        }
    }
}
