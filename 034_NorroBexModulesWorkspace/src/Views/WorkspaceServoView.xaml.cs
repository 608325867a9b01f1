/*
 * Code-behind for a single servo entry. It resolves its own view model and binds it as
 * DataContext, and WorkspaceView later casts that DataContext back to WorkspaceServoViewModel on
 * double-click. It has the same help and NextFind properties as the other workspace views and
 * marks right-button presses on list items as handled.
 */
using NorroBex.Modules.Workspace.Interfaces;
using Microsoft.Practices.Unity;
using System.Windows.Controls;
using System.Windows.Input;
using NorroBex.Modules.Workspace.ViewModels;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Workspace.Views
{
    /// <summary>
    /// WorkspaceServoView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class WorkspaceServoView : UserControl, IWorkspaceServoView, IHelpParameter
	{
		private readonly IWorkspaceServoViewModel _viewmodel;

		private bool _nextFind = false;
        private string _helpFileName = "0297";
        private string _helpIdName = "ID10303";

        public WorkspaceServoView(IUnityContainer container)
        {
            // Here InitializeComponent runs before DataContext is set, so bindings are first
            // evaluated without this view model and update once it is assigned.
            InitializeComponent();
			this._viewmodel = container.Resolve<IWorkspaceServoViewModel>();
			this.DataContext = _viewmodel;
		}

        public string HelpFileName
        {
            get { return this._helpFileName; }
            set { this._helpFileName = value; }
        }

        public string HelpIdName
        {
            get { return this._helpIdName; }
            set { this._helpIdName = value; }
        }

        public bool NextFind
        {
            get { return _nextFind; }
            set { _nextFind = value; }
        }

        public void ListViewItem_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Setting Handled stops right-button presses from routing any further, while left and
			// middle presses go through unchanged.
			if (e.RightButton == MouseButtonState.Pressed)
			{
				e.Handled = true;
			}
		}
	}

}
