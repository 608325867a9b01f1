/*
 * A grid control for editing parameters, whose view model lives in DataContext. ParaEditViewModel
 * writes it there and reads it back with an as-cast.
 */
using System.Windows.Controls;
using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// ParameterEditGridView.xaml の相互作用ロジック
    /// </summary>
    public partial class ParameterEditGridView : UserControl
    {
        public ParameterEditGridView()
        {
            InitializeComponent();
        }

        public IParameterEditGridViewModel ParaEditViewModel
        {
            get
            {
                // This returns null when DataContext is unset or is not an
                // IParameterEditGridViewModel.
                return this.DataContext as IParameterEditGridViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}
