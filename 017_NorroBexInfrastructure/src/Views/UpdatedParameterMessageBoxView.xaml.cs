using System.Windows;

namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// UpdatedParameterMessageBoxView.xaml の相互作用ロジック
    /// </summary>
    public partial class UpdatedParameterMessageBoxView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdatedParameterMessageBoxView()
        {
            // 画面初期化
            InitializeComponent();
        }
    }
}
