using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SystemTuning.ViewModels;
using System;
using System.Windows.Controls;

namespace NorroBex.Modules.SystemTuning.Views
{
    /// <summary>
    /// SystemTuningView.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemTuningView : UserControl, ISwView, IDisposable
    {
        private readonly string _Title;          // ビューのタイトル
        private SystemTuningViewModel _pvm;      // ViewModel

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="resourceService">リソースサービス</param>
        public SystemTuningView(IUnityContainer container, IResourceService resourceService)
        {
            InitializeComponent();

            _Title = resourceService.GetResourceString("NorroBex.Modules.SystemTuning.Properties.Resources", "SYSTEMTUNING_TITLE");
            // The view model subscribes to AddFunctionServoEvents, which FuncCallService publishes
            // right after this view has been added to its region.
            _pvm = new SystemTuningViewModel(container, this);
            DataContext = _pvm;
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get { return _Title; }
        }

        /// <summary>
        /// ドッキング位置
        /// </summary>
        public string DockPosition
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// リソース開放
        /// </summary>
        public void Dispose()
        {
            if (_pvm != null)
            {
                _pvm.Dispose();
                _pvm = null;
                DataContext = null;
            }
        }
    }
}
