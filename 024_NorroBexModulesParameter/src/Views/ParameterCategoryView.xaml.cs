/*
 * Category view whose typed ParaCategoryViewModel property reads and writes DataContext, so an
 * assigned view model becomes the binding source for its XAML; the getter returns null when
 * DataContext holds any other object.
 */
using NorroBex.Modules.Parameter.Interface;
using System.Windows.Controls;

namespace NorroBex.Modules.Parameter.Views
{
    /// <summary>
    /// パラメータのカテゴリーを表示するビュー
    /// </summary>
    public partial class ParameterCategoryView : UserControl
    {
        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public ParameterCategoryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ビューモデル
        /// </summary>
        public IParameterCategoryViewModel ParaCategoryViewModel
        {
            get { return DataContext as IParameterCategoryViewModel; }
            set { DataContext = value; }
        }
    }
}
