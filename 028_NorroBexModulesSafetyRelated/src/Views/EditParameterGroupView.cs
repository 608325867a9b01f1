/*
 * WPF user control that stores its view model only in DataContext and reads it back through a
 * typed property.
 */
using System.Windows.Controls;
using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views
{
    public partial class EditParameterGroupView : UserControl
    {
        public IEditParameterGroupViewModel EditParaGroupViewModel
        {
            get
            {
                // Yields null rather than throwing when DataContext is unset or is not an
                // IEditParameterGroupViewModel.
                return this.DataContext as IEditParameterGroupViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }
        public EditParameterGroupView()
        {
            InitializeComponent();
        }
    }
}
