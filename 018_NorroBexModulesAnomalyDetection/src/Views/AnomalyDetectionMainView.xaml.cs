/*
 * Main window view. Its constructor builds the main view model from the container and itself,
 * reads the window title from the module's resources, and sets the view model as data context. It
 * loads the XAML only after that, so bindings created by InitializeComponent resolve against the
 * view model. Disposing the view disposes the view model once.
 */
using Microsoft.Practices.Unity;
using NorroBex.Modules.AnomalyDetection.ViewModels;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows.Controls;

namespace NorroBex.Modules.AnomalyDetection.Views
{
    /// <summary>
    /// AnomalyDetectionMainView.xaml の相互作用ロジック
    /// </summary>
    public partial class AnomalyDetectionMainView : UserControl, ISwView, IDisposable
    {
        #region メンバ変数
        /// <summary>
        /// Set once in the constructor; Title returns it unchanged.
        /// </summary>
        private string m_Title;
        /// <summary>メインVM</summary>
        private AnomalyDetectionMainViewModel m_MainVm;
        /// <summary>リソース参照サービス</summary>
        private IResourceService _resourceService;

        #endregion


        #region 公開プロパティ

        /// <summary>ドッキング状態</summary>
        public string DockPosition { get { return string.Empty; } }

        /// <summary>
        /// タイトル取得
        /// </summary>
        public string Title { get { return m_Title; } }

        #endregion


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AnomalyDetectionMainView(IUnityContainer container, IResourceService resourceService)
        {
            _resourceService = resourceService;

            //メインVM作成
            m_MainVm = new AnomalyDetectionMainViewModel(container, this);

            // The title is looked up under the key TITLE_MAIN in the resource named by
            // RESOURCE_NAME.
            var title = _resourceService.GetResourceString(AnomalyDetectionCommon.RESOURCE_NAME, "TITLE_MAIN");
            m_Title = title;

            //VM登録
            this.DataContext = m_MainVm;

            InitializeComponent();
        }

        #endregion

        #region 廃棄処理
        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// リソースの廃棄処理
        /// </summary>
        /// <param name="disposing">IDispose Inteface disposing code</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, and the reference is cleared so the
            // view model is not disposed twice.
            if (!disposedValue)
            {
                if (disposing)
                {
                    m_MainVm?.Dispose();
                    m_MainVm = null;
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// リソース開放
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        #endregion

    }
}
