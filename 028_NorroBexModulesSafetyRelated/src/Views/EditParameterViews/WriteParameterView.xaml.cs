/*
 * Opens the window for entering who writes the parameters, titled from a localized resource
 * string. It takes the resource service from the Unity container and sets no DataContext of its
 * own.
 */
#region Namespaces

using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
#endregion

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// 安全関連プロパティ メイン画面:書き込み者入力ビュー
    /// </summary>
    public partial class WriteParameterView : System.Windows.Window, IWriteParameterView
    {
        #region フィールド
        //! リソースインスタンス
        private readonly IResourceService _ResourceService;
        #endregion

        #region コンストラクタ
        public WriteParameterView(IUnityContainer container)
        {
            _ResourceService = container.Resolve<IResourceService>();
            // The title is looked up by resource table and key rather than fixed, so its text
            // follows the module's resources.
            Title = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "TITLE_OF_WRITE_CONTAINER");
            InitializeComponent();
        }
        #endregion
    }
}
