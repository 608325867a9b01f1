/*
 * Safety-related main menu, built as a UserControl rather than a window. It sets its resolved view
 * model as the data context. It exposes a Title looked up from the module's resource table and an
 * empty DockPosition. ISwView.DataContext is implemented by passing straight through to the
 * control's own DataContext.
 */
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// SafetyRelatedMainMenuView.xaml の相互作用ロジック
    /// </summary>
    public partial class SafetyRelatedMainMenuView : UserControl, ISwView, ISafetyRelatedMainMenuView
    {
        private readonly ISafetyRelatedMainMenuViewModel _Viewmodel;

        /// <summary>
        /// リソース情報サービス
        /// </summary>
        private readonly IResourceService _ResourceService;

        /// <summary>
        /// SafetyRelatedMainMenuView 初期化
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public SafetyRelatedMainMenuView(IUnityContainer container)
        {
            _Viewmodel = container.Resolve<ISafetyRelatedMainMenuViewModel>();
            DataContext = _Viewmodel;

            _ResourceService = container.Resolve<IResourceService>();

            InitializeComponent();
        }

        #region ISafetyRelatedMainMenuView
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            // Looked up on every get rather than cached, so each read goes back to the resource
            // service.
            get { return _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "MAIN_MENU_TITLE"); }
        }

        /// <summary>
        /// ドックポジション
        /// </summary>
        public string DockPosition
        {
            // Always returns the empty string.
            get { return ""; }
        }

        #endregion

        #region ISwViewインターフェース
        // http://stackoverflow.com/questions/4037691/explicitly-implementing-an-interface-with-a-property
        object ISwView.DataContext
        {
            // The explicit implementation maps the interface member onto the control's own
            // DataContext, so setting it through ISwView rebinds the whole control.
            get { return DataContext; }
            set { DataContext = value; }
        }
        #endregion
    }
}
