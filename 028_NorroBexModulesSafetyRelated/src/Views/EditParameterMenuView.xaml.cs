/*
 * A WPF user control that serves as the parameter-editing menu. Its view model is kept only in
 * DataContext, so XAML bindings and the EditParameterMenuViewModel property always refer to the
 * same object. Title and DockPosition return fixed values.
 */
using C1.WPF.Toolbar;
using System.Windows.Controls;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Properties;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// EditParameterMenuView.xaml の相互作用ロジック
    /// </summary>
    public partial class EditParameterMenuView : UserControl, ISwView, IEditParameterMenuView
    {
        public EditParameterMenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ビューモデル
        /// </summary>
        public IEditParameterMenuViewModel EditParameterMenuViewModel
        {
            get
            {
                // The as-cast yields null when DataContext is unset or holds an object that does
                // not implement IEditParameterMenuViewModel.
                return this.DataContext as IEditParameterMenuViewModel;
            }
            set
            {
                // Replacing DataContext makes the XAML bindings re-evaluate against the new view
                // model.
                this.DataContext = value;
            }
        }

        /// <summary>
        /// ビュータイトル取得
        /// </summary>
        public string Title
        {
            get
            {
                // The title is read directly from the module's resource class instead of through
                // IResourceService.
                return NorroBex.Modules.SafetyRelated.Properties.Resources.MAIN_MENU_TITLE;
            }
        }

        /// <summary>
        /// メニュー展開位置（無視）
        /// </summary>
        public string DockPosition
        {
            get
            {
                // An empty string, since the menu position is ignored.
                return "";
            }
        }
    }
}
