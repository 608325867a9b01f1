/*
 * Confirmation window whose constructor resolves the resource service from the Unity container,
 * sets the window title from the module's resource table, and only then loads the XAML.
 */
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    public partial class CheckParameterValueView : Window, ICheckParameterValueView
    {
        /// <summary>
        /// リソース情報サービス
        /// </summary>
        private readonly IResourceService _ResourceService;

        /// <summary>
        /// CheckParameterValueSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public CheckParameterValueView(IUnityContainer container)
        {
            _ResourceService = container.Resolve<IResourceService>();

            // The title is set before InitializeComponent, so a Title attribute in the XAML, if it
            // has one, would replace this value.
            this.Title = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "TITLE_OF_CONFIRM_PARAM");

            this.InitializeComponent();
        }
    }
}
