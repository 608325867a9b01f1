/*
 * WPF user control for the monitor's motion grid. It builds its XAML, takes its title from the
 * resource key TITLE_MOTION, and holds its view model in the DataContext. Because the module
 * registers this view with a container-controlled lifetime, each resolve returns the same
 * instance, so a view model assigned through MotionGridViewModel applies to every place that shows
 * it.
 */
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.Interface;

using System.Windows.Controls;

namespace NorroBex.Modules.Monitor.Views
{
    /// <summary>
    /// MonMotionGrid.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MonMotionGrid : UserControl, ISwView, IHelpParameter
    {
        /// <summary>
        /// win.Title 과는 다른 view 단에서 사용하는 title이다.
        /// </summary>
        private string _title;
        /// <summary>
        /// Default help file and help ID returned through IHelpParameter; the setters below allow
        /// them to be changed later.
        /// </summary>
        private string _helpFileName = "0167";
        private string _helpIdName = "ID10170";
        private bool _nextFind = true;


        /// <summary>
        /// 초기화 함수
        /// 화면 Title 설정
        /// </summary>
        public MonMotionGrid(IResourceService resourceService, IUnityContainer container)
        {

            InitializeComponent();

            // The title is fixed at construction; Title has no setter, so it cannot change
            // afterwards.
            _title = resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "TITLE_MOTION");
        }

        /// <summary>
        /// 모니터 모션 그리드 뷰모델
        /// </summary>
        public IMonMotionGridViewModel MotionGridViewModel
        {
            // Yields null instead of throwing if the DataContext holds something other than an
            // IMonMotionGridViewModel.
            get => DataContext as IMonMotionGridViewModel;
            set => DataContext = value;
        }
        public string Title { get => _title; }
        /// <summary>
        /// Empty string, the same default dock position used by the other monitor views.
        /// </summary>
        public string DockPosition { get => ""; }


        public string HelpFileName
        {
            get => _helpFileName;
            set => _helpFileName = value;
        }
        public string HelpIdName
        {
            get => _helpIdName;
            set => _helpIdName = value;
        }
        public bool NextFind
        {
            get => _nextFind;
            set => _nextFind = value;
        }
    }
}
