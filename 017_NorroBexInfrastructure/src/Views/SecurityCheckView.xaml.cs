/*
 * Window whose DataContext is a security check view model passed in through the constructor;
 * disposing the window disposes that view model through the SecurityCheckViewModel property.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.ViewModels;
using System;
using System.Windows;

namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// SecurityCheckView.xaml の相互作用ロジック
    /// </summary>
    public partial class SecurityCheckView : Window, IDisposable
    {
        /// <summary>
        /// Disposeフラグ
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// ViewModelプロパティ(DataContextをラップ)
        /// </summary>
        public ISecurityCheckViewModel SecurityCheckViewModel
        {
            // The as cast makes the getter return null when DataContext holds anything else.
            get { return DataContext as ISecurityCheckViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="vm"></param>
        public SecurityCheckView(SecurityCheckViewModel vm)
        {
            // The view model is set before InitializeComponent, so bindings created while the XAML
            // loads already see it.
            SecurityCheckViewModel = vm;

            // 画面初期化
            InitializeComponent();
        }

        /// <summary>
        /// 管理対象、管理外のリソースの解放
        /// 破棄メソッドの実装
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) { return; }

            _disposed = true;

            // Only an explicit Dispose disposes the view model; the finalizer passes false and
            // leaves it alone, and the null check covers a DataContext that is missing or of
            // another type.
            if (disposing)
            {
                // 管理対象、管理外のリソースの解放
                if (SecurityCheckViewModel != null)
                {
                    SecurityCheckViewModel.Dispose();
                }
            }
        }

        /// <summary>
        /// デストラクター
        /// ガベコレがDisposeを呼ぶので通常は使わないが、バグ対応のために呼ぶ
        /// </summary>
        ~SecurityCheckView()
        {
            Dispose(false);
        }

        /// <summary>
        /// 破棄
        /// 利用側はDisposeを呼び出して破棄を行うため、呼出側でnew ～Using()の記述を行っている場合は不要だが、
        /// Dispose()を実装していなければ、利用側で不用意な記述をしないとも限らないのでのデストラクタも合わせて実装している
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
