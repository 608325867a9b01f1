/*
 * Window code-behind that only loads its XAML and exposes the DataContext as a typed
 * RegistrationListWindowViewModel. The view model is not created here; it is supplied from outside
 * through the property setter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NorroBex.Modules.TableEdit.Controls
{
    /// <summary>
    /// ucRegistrationListWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucRegistrationListWindow : Window
    {
        #region コンストラクタ
        /// <summary> コンストラクタ </summary>
        public ucRegistrationListWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region プロパティ
        /// <summary> 登録一覧ウィンドウコントロールのビューモデルを参照、設定します。
        /// <para>参照：登録一覧ウィンドウコントロールのビューモデル</para>
        /// <para>設定：登録一覧ウィンドウコントロールのビューモデル</para>
        /// </summary>
        internal RegistrationListWindowViewModel RegistrationListWindowVM
        {
            // The as-cast yields null until a view model is assigned, or when DataContext holds
            // another type.
            get { return this.DataContext as RegistrationListWindowViewModel; }
            // Replacing DataContext makes the window's bindings evaluate against the new view
            // model.
            set { this.DataContext = value; }
        }
        #endregion

    } // Class

} // NameSpace
