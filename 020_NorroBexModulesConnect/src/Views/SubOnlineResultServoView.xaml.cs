/*
 * Shows the search result list as an IConnectOnlineView. It creates its own view model from the
 * injected services, registers itself as that model's view and binds to it. Each detection result
 * it receives is then passed straight through to the model. Mode and device changes are not
 * handled here, so those interface calls have no effect on this view.
 */
namespace NorroBex.Modules.Connect.Views
{
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Unity;
    using NorroBex.Infrastructure.Interfaces;
    using NorroBex.Modules.Connect.Interfaces;
    using NorroBex.Modules.Connect.ViewModels;
    using static NorroBex.Infrastructure.Interfaces.ComponentInfo;

    /// <summary>
    /// SubOnlineResultServoView.xaml の相互作用ロジック（検索結果の一覧）
    /// </summary>
    public partial class SubOnlineResultServoView : UserControl, IConnectOnlineView
    {
        private readonly SubOnlineResultServoViewModel _viewModel;

        public SubOnlineResultServoView(IUnityContainer container, IEventAggregator eventAggregator, IComponentService componentService,
            IResourceService resourceService, IMessageBoxService messageBoxService, IFunctionProject functionProject)
        {
            // The view model is linked as View and DataContext before InitializeComponent, so XAML
            // bindings see it from the start.
            _viewModel = new SubOnlineResultServoViewModel(container, eventAggregator, componentService, resourceService, messageBoxService, functionProject);
            _viewModel.View = this;
            this.DataContext = _viewModel;
            InitializeComponent();
        }

        // 表示の切り替えはメイン画面が行う
        public void SetViewMode(ViewMode mode)
        {
        }

        /// <summary>
        /// Also ignored, so this call through IConnectOnlineView leaves the view unchanged.
        /// </summary>
        public void SetSelectDevice(SelectDevice device)
        {
        }

        /// <summary>
        /// Each update overload hands its arguments unchanged to the matching view model method;
        /// the arrays are passed as references and not copied here.
        /// </summary>
        public void UpdateDetectAxisInfo(EvlavanServoDETECT_INFO[] info, ushort[] nSerchStatus, StartTypes starttype, SelectType selectType)
        {
            _viewModel.UpdateDetectAxisInfo(info, nSerchStatus, starttype, selectType);
        }

        public void UpdateDetectAxisInfo(EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            _viewModel.UpdateDetectAxisInfo(MPOpenInfo, info, axisName, stationComment, nSerchStatus, starttype, cmdevType, selectType);
        }

        /// <summary>
        /// The HD and Ethernet variants follow the same pattern with their own view model methods.
        /// </summary>
        public void UpdateDetectAxisInfoHD(string strTempPath, EvlavanServoMP_OPEN_INFO[] MPOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            _viewModel.UpdateDetectAxisInfoHD(strTempPath, MPOpenInfo, info, axisName, stationComment, nSerchStatus, starttype, cmdevType, selectType);
        }

        public void UpdateDetectEthernetAxisInfo(EvlavanServoMP_OPEN_INFO[] EthernetOpenInfo, EvlavanServoAXIS_INFO[] info, EvlavanServoAXIS_NAME[] axisName, string[] stationComment, ushort[] nSerchStatus, StartTypes starttype, CMDeviceTypeNum cmdevType, SelectType selectType)
        {
            _viewModel.UpdateDetectEthernetAxisInfo(EthernetOpenInfo, info, axisName, stationComment, nSerchStatus, starttype, cmdevType, selectType);
        }
    }
}
