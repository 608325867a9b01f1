using System.Windows;

namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// DangerMessageBoxView.xaml の相互作用ロジック
    /// </summary>
    public partial class DangerMessageBoxView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DangerMessageBoxView()
        {
            // 画面初期化
            InitializeComponent();
        }

    }
}
