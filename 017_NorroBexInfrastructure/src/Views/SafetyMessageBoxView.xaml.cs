/*
 * Message box window where a check box switches a numeric TextBox and its MsgLabel2 label between
 * enabled and dimmed. Typed input goes in only while the text still parses as a float.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// SafetyMessageBoxView.xaml の相互作用ロジック
    /// </summary>
    public partial class SafetyMessageBoxView : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SafetyMessageBoxView()
        {
            InitializeComponent();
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
            ret = float.TryParse(TextBox.Text + e.Text, out val);


            // Setting Handled when parsing fails discards the keystroke, so a key is kept only if
            // the resulting text would parse.
            e.Handled = !ret;
        }
    }
}
