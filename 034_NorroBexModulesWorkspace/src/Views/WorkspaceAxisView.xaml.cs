/*
 * Code-behind for an axis view. It takes its view model from the Unity container and sets it as
 * DataContext before InitializeComponent, so bindings in the markup find the model as they are
 * created. It also carries a help file name, a help ID name and a NextFind flag as plain get/set
 * properties for IHelpParameter.
 */
using NorroBex.Modules.Workspace.Interfaces;
using Microsoft.Practices.Unity;
using System.Windows.Controls;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Workspace.Views
{
    /// <summary>
    /// WorkspaceAxisView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class WorkspaceAxisView : UserControl, IWorkspaceAxisView, IHelpParameter
    {
        private readonly IWorkspaceAxisViewModel _viewmodel;
        private readonly IUnityContainer _container;

        private bool _nextFind = false;
        private string _helpFileName = "0297";
        private string _helpIdName = "ID10303";

        public WorkspaceAxisView(IUnityContainer container)
        {
            this._container = container;
            // WorkspaceModule registers this type with no lifetime manager, so each Resolve
            // returns a new view model and every axis view gets its own.
            this._viewmodel = _container.Resolve<IWorkspaceAxisViewModel>();

            this.DataContext = _viewmodel;
            InitializeComponent();

            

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
    }
}
