/*
 * WPF user control for the monitor's status grid, built like the motion and I/O grids. At
 * construction it loads the XAML and reads the TITLE_STATUS caption. Its view model lives in the
 * DataContext, and its help values are exposed through IHelpParameter. The container holds a
 * single instance, so the title, DataContext and help values are shared wherever the view is
 * resolved.
 */
using NorroBex.Modules.Monitor.Interface;
using NorroBex.Infrastructure.Interfaces;

using System.Windows.Controls;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Monitor.Views
{
    /// <summary>
    /// MonStatusGrid.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MonStatusGrid : UserControl, ISwView, IHelpParameter
    {
        /// <summary>
        /// win.Title 과는 다른 view 단에서 사용하는 title이다.
        /// </summary>
        private string _title;
        /// <summary>
        /// Default help file and ID, kept in fields so the settable HelpFileName and HelpIdName
        /// properties can override them.
        /// </summary>
        private string _helpFileName = "0168";
        private string _helpIdName = "ID10171";
        private bool _nextFind = true;

        /// <summary>
        /// 초기화 함수
        /// 화면 Title 설정
        /// </summary>
        public MonStatusGrid(IResourceService resourceService, IUnityContainer container)
        {
            InitializeComponent();

            // Looked up once here; if the key is changed in resources, the new caption appears
            // only in instances created later.
            _title = resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "TITLE_STATUS");
        }

        /// <summary>
        /// 모니터 상태 그리드 뷰모델
        /// </summary>
        public IMonStatusGridViewModel StatusGridViewModel
        {
            // Gives null when no status grid view model has been assigned, because of the as cast.
            get => DataContext as IMonStatusGridViewModel;
            set => DataContext = value;
        }
        public string Title { get => _title; }
        /// <summary>
        /// Always empty, so this view takes the default dock position.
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
