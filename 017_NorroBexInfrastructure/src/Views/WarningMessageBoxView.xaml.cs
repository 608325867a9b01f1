/*
 * Warning message window whose code-behind only puts the system warning icon into the imageName
 * image control once the XAML has been loaded.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// WarningMessageBoxView.xaml の相互作用ロジック
    /// </summary>
    public partial class WarningMessageBoxView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WarningMessageBoxView()
        {
            // 画面初期化
            InitializeComponent();

            // アイコンを表示する
            Icon icon = SystemIcons.Warning;
            // Passing Int32Rect.Empty converts the whole icon rather than a sub-rectangle of it.
            imageName.Source = Imaging.CreateBitmapSourceFromHIcon(
                                           icon.Handle,
                                           System.Windows.Int32Rect.Empty,
                                           BitmapSizeOptions.FromEmptyOptions());
            icon.Dispose();
        }
    }
}
