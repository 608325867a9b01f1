/*
 * ViewModel for the high-load warning dialog. The constructor resolves the resource service from
 * the Unity container, loads the title text, and converts the system Information icon into a WPF
 * image. The OK command only sets CloseWindow, a bindable flag that the dialog can observe to
 * close itself. OkFlg, ImageSource, WindowTitle and CloseWindow all go through SetProperty, which
 * notifies only when the value actually changes.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// High負荷警告ダイアログコントロールのViewModelクラス。
    /// </summary>
    internal class ucHighLoadViewModel : BindableBase
    {
        #region プロパティ

        /// <summary>
        /// OKフラグ取得
        /// True:OKフラグ立て
        /// </summary>
        public bool OkFlg
        {
            get { return _okFlg; }
            set { SetProperty(ref _okFlg, value); }
        }
        /// <summary>
        /// Resource base name passed with a key to GetResourceString for localized text.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.SystemTuning.Properties.Resources";
        #endregion

        #region コンストラクタ

        /// <summary>
        /// ViewModelクラスのインスタンスを初期化する
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public ucHighLoadViewModel(IUnityContainer container)
        {
            // Converts the native icon handle to a BitmapSource; Int32Rect.Empty takes the whole
            // icon rather than a sub-rectangle.
            this.ImageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon
                (System.Drawing.SystemIcons.Information.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            this._container = container;
            // Resolve fails if no IResourceService is registered, because an interface cannot be
            // constructed by the container.
            this._resourceService = this._container.Resolve<IResourceService>();
            WindowTitle = this._resourceService.GetResourceString(this._resxName, "HIGH_LOAD_TITLE");
        }

        #endregion コンストラクタ

        #region フィールド

        private bool _okFlg = false;
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private BitmapSource _imageSource;
        private string _windowTitle;
        private DelegateCommand okCommand;

        #endregion フィールド

        #region プロパティ

        /// <summary>
        /// 表示イメージの取得または設定をする
        /// </summary>
        public BitmapSource ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }

        /// <summary>
        /// ダイアログのタイトルを取得または設定をする
        /// </summary>
        public string WindowTitle
        { 
            get { return _windowTitle; } 
            set { SetProperty(ref _windowTitle, value); }
        }

        /// <summary>
        /// OKボタンクリック時のコマンドを取得する
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                if (okCommand == null)
                {
                    okCommand = new DelegateCommand(ClickOkBtn);
                }
                return okCommand;
            }
        }
        #endregion プロパティ

        #region プライベートメソッド

        /// <summary>
        /// OKボタンクリック処理
        /// </summary>
        private void ClickOkBtn() {
            // Because SetProperty notifies only on change, a second OK click after CloseWindow is
            // already true raises no event.
            CloseWindow = true;
        }
        #endregion プライベートメソッド

        #region クローズフラグ
        private bool _closeWindow = false;
        /// <summary>
        /// クローズフラグ取得・設定
        /// </summary>
        public bool CloseWindow { 
            get { return _closeWindow; } 
            set { SetProperty( ref _closeWindow, value); } }
        #endregion クローズフラグ
    }
}
