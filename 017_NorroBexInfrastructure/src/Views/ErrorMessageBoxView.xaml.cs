/*
 * Error message window whose only code-behind work is putting the system error icon into the
 * imageName image control after the XAML is loaded.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// ErrorMessageBoxView.xaml の相互作用ロジック
    /// </summary>
    public partial class ErrorMessageBoxView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorMessageBoxView()
        {
            // 画面初期化
            InitializeComponent();

            // アイコンを表示する
            Icon icon = SystemIcons.Error;
            // imageName exists only after InitializeComponent has run, which is why the icon is
            // converted after that call.
            imageName.Source = Imaging.CreateBitmapSourceFromHIcon(
                                           icon.Handle,
                                           System.Windows.Int32Rect.Empty,
                                           BitmapSizeOptions.FromEmptyOptions());
            icon.Dispose();
        }
    }
}
