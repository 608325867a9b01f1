/*
 * Collects a password in a dialog whose view model is handed in by the caller rather than resolved
 * here. One view model instance is kept in _Viewmodel and also set as DataContext. It receives the
 * component id and main window id before the XAML loads, and on closing it reports whether OK was
 * clicked, which becomes the dialog result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NorroBex.Modules.SafetyRelated.ViewModels;
using NorroBex.Modules.SafetyRelated.Interfaces;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// EncoderInputPasswordWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EncoderInputPasswordWindow : Window, IDisposable
    {
        /// <summary>
        /// ViewmModel
        /// </summary>
        private readonly IEncoderInputPasswordWindowViewModel _Viewmodel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inputPasswordVm"></param>
        /// <param name="id">コンポーネントID</param>
        /// <param name="mainWindow">mainWindowの識別ID</param>
        public EncoderInputPasswordWindow(EncoderInputPasswordWindowViewModel inputPasswordVm, uint id, uint mainWindow)
        {
            _Viewmodel = inputPasswordVm;
            _Viewmodel.ComponentId = id;
            _Viewmodel.MainWindow = mainWindow;
            
            // Setting InputPassword assigns DataContext, so the XAML bindings created next resolve
            // against this view model.
            InputPassword = inputPasswordVm;

            InitializeComponent();
        }

        /// <summary>
        /// InputPassword
        /// </summary>
        public EncoderInputPasswordWindowViewModel InputPassword
        {
            // Reads back through DataContext, so it yields null if DataContext holds anything
            // other than an EncoderInputPasswordWindowViewModel.
            get { return DataContext as EncoderInputPasswordWindowViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            // The null check lets Dispose run more than once, since a second call finds
            // DataContext already cleared.
            if (InputPassword != null) 
                InputPassword.Dispose();
            InputPassword = null;
        }

        /// <summary>
        /// パスワード入力後にViewModelの処理を呼ぶ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="exception"></param>
        private void ChangedPasswordBoxText(object sender, RoutedEventArgs exception)
        {
            _Viewmodel.ChangedPasswordBoxText();
        }

        /// <summary>
        /// テキストボックス入力時に0～9以外文字入力があった場合は入力を無効にする
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="exception">イベント情報</param>
        private void InputtedPasswordBoxPreviewText(object sender, TextCompositionEventArgs exception)
        {
            // Input that does not parse as an int, such as "x", is marked handled and dropped.
            string input = exception.Text;
            int temp;
            if (!int.TryParse(input, out temp))
            {
                exception.Handled = true;
            }
        }

        /// <summary>
        /// 画面が閉じられる際の処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント情報</param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // WPF only allows DialogResult to be assigned on a window opened with ShowDialog, so
            // this window must be shown that way.
            this.DialogResult = _Viewmodel.GetInputPasswordOKButtonClicked();
        }
    }
}
