/*
 * Warning-style message box showing the system warning icon. A check box enables or dims a numeric
 * TextBox and MsgLabel2, and a keystroke filter lets input through only if the resulting text
 * parses as a float.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// SafetyWarningMessageBoxView.xaml の相互作用ロジック
    /// </summary>
    public partial class SafetyWarningMessageBoxView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SafetyWarningMessageBoxView()
        {
            // 画面初期化
            InitializeComponent();

            // アイコンを表示する
            Icon icon = SystemIcons.Warning;
            imageName.Source = Imaging.CreateBitmapSourceFromHIcon(
                                           icon.Handle,
                                           System.Windows.Int32Rect.Empty,
                                           BitmapSizeOptions.FromEmptyOptions());
            icon.Dispose();
        }



        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            TextBox.Opacity = 1.0;
            MsgLabel2.Opacity = 1.0;
            TextBox.IsEnabled = true;
        }



        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            TextBox.Opacity = 0.5;
            MsgLabel2.Opacity = 0.5;
            TextBox.IsEnabled = false;
            TextBox.Text = "";
        }


        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Boolean ret = false;
            float val;
            // The candidate is the current text with e.Text appended at the end. For example,
            // "1.5" plus "2" gives "1.52" and is accepted, while "1.5" plus "a" fails. A lone "-"
            // also fails, so a minus sign cannot be typed first.
            ret = float.TryParse(TextBox.Text + e.Text, out val);


            e.Handled = !ret;
        }
    }
}
