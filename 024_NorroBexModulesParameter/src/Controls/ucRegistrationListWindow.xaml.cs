/*
 * Window for a registration list. The caller assigns its view model through
 * RegistrationListWindowVM, which reads and writes DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// ucRegistrationListWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucRegistrationListWindow : Window
    {
        public ucRegistrationListWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>アクセスしやすいように、DataContext を型付きのプロパティとして定義する。</summary>
        internal RegistrationListWindowViewModel RegistrationListWindowVM
        {
            // Returns null when DataContext is empty or holds another type.
            get { return this.DataContext as RegistrationListWindowViewModel; }
            set { this.DataContext = value; }
        }
    }

}
