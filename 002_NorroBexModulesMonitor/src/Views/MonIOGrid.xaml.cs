/*
 * WPF user control for the monitor's I/O grid. It reads its caption from the module's resources,
 * carries its view model as the DataContext, and exposes help values through IHelpParameter. The
 * module registers it as a container singleton, so every resolve shares this one title and
 * DataContext.
 */
using NorroBex.Modules.Monitor.Interface;
using NorroBex.Infrastructure.Interfaces;

using System.Windows.Controls;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Monitor.Views
{
    /// <summary>
    /// MonIOGrid.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MonIOGrid : UserControl, ISwView, IHelpParameter
    {
        /// <summary>
        /// win.Title 과는 다른 view 단에서 사용하는 title이다.
        /// </summary>
        private string _title;
        /// <summary>
        /// Default help file and help ID; both are settable, so a caller can replace them after
        /// construction.
        /// </summary>
        private string _helpFileName = "0169";
        private string _helpIdName = "ID10172";
        /// <summary>
        /// Starts true and is only stored and returned by NextFind.
        /// </summary>
        private bool _nextFind = true;

        /// <summary>
        /// 초기화 함수
        /// 화면 Title 설정
        /// </summary>
        public MonIOGrid(IResourceService resourceService, IUnityContainer container)
        {
            InitializeComponent();

            // Runs after InitializeComponent; the key TITLE_IO picks this grid's caption out of
            // the shared resource set.
            _title = resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", "TITLE_IO");
        }

        /// <summary>
        /// 모니터 IO 그리드 뷰모델
        /// </summary>
        public IMonIOGridViewModel IOGridViewModel
        {
            // The as cast returns null when the DataContext is unset or is another type, rather
            // than throwing.
            get => DataContext as IMonIOGridViewModel;
            set => DataContext = value;
        }
        public string Title { get => _title; }
        /// <summary>
        /// Always empty, which MonitorView's own comment describes as the default left dock
        /// position.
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
