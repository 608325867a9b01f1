/*
 * Backs a Yes/No/Cancel message box. The constructor takes a title and a message. It turns the
 * message into a C1Document for the rich text view and also keeps the same string for a plain
 * TextBox. It then builds an information icon and fills in the button captions from resources
 * through SetBtn. SetBtn relies on _resourceService, so the service has to be resolved from the
 * container before SetBtn runs, as the constructor does. Each button command records its
 * DialogResult and then sets CloseWindow to true, which is the only change notification a choice
 * produces, because Result raises none.
 */
using C1.WPF.RichTextBox.Documents;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace NorroBex.Infrastructure.ViewModels
{
    /// <summary>
    /// 警告安全メッセージボックスViewModel
    /// </summary>
    public class AsmxSafetyMessageBoxViewModel : BindableBase
    {
        /// <summary>
        /// DIコンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// リソースサービス
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Base name of the resource set that SetBtn passes, together with the keys BtnYes, BtnNo
        /// and BtnCancel, to IResourceService.GetResourceString to get the button captions.
        /// </summary>
        private readonly String resxName = "NorroBex.Infrastructure.Properties.Resources";

        #region メッセージボックスのプロパティ

        /// <summary>
        /// ウィンドウのタイトル
        /// </summary>
        private string _windowTitle;
        /// <summary>
        /// ウィンドウのタイトル(外部バインド)
        /// </summary>
        public string WindowTitle
        {
            get { return this._windowTitle; }
            // SetProperty from BindableBase stores the value and raises PropertyChanged only when
            // it differs from the current one; the other bindable properties here work the same
            // way.
            set { SetProperty(ref _windowTitle, value); }
        }


        /// <summary>
        /// YESボタン名
        /// </summary>
        private string _yesButtonText;
        /// <summary>
        /// YESボタン名(外部バインド)
        /// </summary>
        public string YesButtonText
        {
            get { return this._yesButtonText; }
            set { SetProperty(ref _yesButtonText, value); }
        }


        /// <summary>
        /// NOボタン名
        /// </summary>
        private string _noButtonText;
        /// <summary>
        /// NOボタン名(外部バインド)
        /// </summary>
        public string NoButtonText
        {
            get { return this._noButtonText; }
            set { SetProperty(ref _noButtonText, value); }
        }


        /// <summary>
        /// CANCELボタン名
        /// </summary>
        private string _cancelButtonText;
        /// <summary>
        /// CANCELボタン名(外部バインド)
        /// </summary>
        public string CancelButtonText
        {
            get { return this._cancelButtonText; }
            set { SetProperty(ref _cancelButtonText, value); }
        }


        /// <summary>
        /// YESボタンの表示/非表示
        /// </summary>
        private string _yesButtonVisibility;
        /// <summary>
        /// YESボタンの表示/非表示(外部バインド)
        /// </summary>
        public string YesButtonVisibility
        {
            // Visibility is held as a string rather than a Visibility value; SetBtn sets all three
            // buttons to "Visible", so this view model never hides a button.
            get { return this._yesButtonVisibility; }
            set { SetProperty(ref _yesButtonVisibility, value); }
        }

        /// <summary>
        /// NOボタンの表示/非表示
        /// </summary>
        private string _noButtonVisibility;
        /// <summary>
        /// NOボタンの表示/非表示(外部バインド)
        /// </summary>
        public string NoButtonVisibility
        {
            get { return this._noButtonVisibility; }
            set { SetProperty(ref _noButtonVisibility, value); }
        }


        /// <summary>
        /// CANCELボタンの表示/非表示
        /// </summary>
        private string _cancelButtonVisibility;
        /// <summary>
        /// CANCELボタンの表示/非表示(外部バインド)
        /// </summary>
        public string CancelButtonVisibility
        {
            get { return this._cancelButtonVisibility; }
            set { SetProperty(ref _cancelButtonVisibility, value); }
        }


        /// <summary>
        /// ボタンのフォーカス
        /// </summary>
        private bool _isFocusedYesButton;
        /// <summary>
        /// ボタンのフォーカス(外部バインド)
        /// </summary>
        public bool IsFocusedYesButton
        {
            // SetBtn sets this to true so that the Yes button is the one that starts with focus,
            // as far as the view binds this flag to focus.
            get { return this._isFocusedYesButton; }
            set { SetProperty(ref _isFocusedYesButton, value); }
        }


        /// <summary>
        /// メッセージ本文(C1RichTextBox表示用)
        /// </summary>
        private C1Document _richTextBoxDocument;
        /// <summary>
        /// メッセージ本文(C1RichTextBox表示用)(外部バインド)
        /// </summary>
        public C1Document RichTextBoxDocument
        {
            // Holds the message parsed from RTF for a C1RichTextBox; the constructor sets its
            // document-level FontSize to 12 right after conversion.
            get { return this._richTextBoxDocument; }
            set { SetProperty(ref _richTextBoxDocument, value); }
        }

        /// <summary>
        /// メッセージ本文(TextBox表示用)
        /// </summary>
        private string _textBoxDocument;
        /// <summary>
        /// メッセージ本文(TextBox表示用)(外部バインド)
        /// </summary>
        public string TextBoxDocument
        {
            // Receives the same msg string that was converted for RichTextBoxDocument,
            // unconverted, for a plain TextBox.
            get { return this._textBoxDocument; }
            set { SetProperty(ref _textBoxDocument, value); }
        }


        /// <summary>
        /// メッセージアイコン表示用
        /// </summary>
        private BitmapSource _imageSource;
        /// <summary>
        /// メッセージアイコン表示用(外部バインド)
        /// </summary>
        public BitmapSource ImageSource
        {
            // Filled once in the constructor from a clone of the system information icon.
            get { return this._imageSource; }
            set { SetProperty(ref _imageSource, value); }
        }

        #endregion



        /// <summary>
        /// 押下したボタン
        /// </summary>
        private DialogResult _result;
        /// <summary>
        /// 押下したボタン(外部バインド)
        /// </summary>
        public DialogResult Result
        {
            // Unlike the other properties, the setter raises no PropertyChanged. Only the three
            // click handlers assign the value, so if the window closes without any command
            // running, Result keeps its default, DialogResult.None (value 0).
            get { return _result; }
            set { _result = value; }
        }



        #region Yesボタン押下時に実行するコマンド

        /// <summary>
        /// Yesボタン押下時に実行するコマンド
        /// </summary>
        private DelegateCommand _yesButtonCommand;
        /// <summary>
        /// Yesボタン押下時に実行するコマンド(外部バインド)
        /// </summary>
        public ICommand YesButtonCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance; no can-execute delegate is given, so the command is always executable.
                if (this._yesButtonCommand == null)
                {
                    this._yesButtonCommand = new DelegateCommand(this.ClickYesButton);
                }

                return this._yesButtonCommand;
            }
        }

        #endregion



        #region Noボタン押下時に実行するコマンド

        /// <summary>
        /// Noボタン押下時に実行するコマンド
        /// </summary>
        private DelegateCommand _noButtonCommand;

        /// <summary>
        /// Noボタン押下時に実行するコマンド(外部バインド)
        /// </summary>
        public ICommand NoButtonCommand
        {
            get
            {
                // Same lazy creation as YesButtonCommand, bound to ClickNoButton.
                if (this._noButtonCommand == null)
                {
                    this._noButtonCommand = new DelegateCommand(this.ClickNoButton);
                }

                return this._noButtonCommand;
            }
        }
        #endregion



        #region Cancelボタン押下時に実行するコマンド

        /// <summary>
        /// Cancelボタン押下時に実行するコマンド
        /// </summary>
        private DelegateCommand _cancelButtonCommand;

        /// <summary>
        /// Cancelボタン押下時に実行するコマンド(外部バインド)
        /// </summary>
        public ICommand CancelButtonCommand
        {
            get
            {
                // Same lazy creation, bound to ClickCancelButton.
                if (this._cancelButtonCommand == null)
                {
                    this._cancelButtonCommand = new DelegateCommand(ClickCancelButton);
                }

                return this._cancelButtonCommand;
            }
        }
        #endregion



        /// <summary>
        /// メッセージボックスを閉じるかどうかのフラグ
        /// </summary>
        private bool _closeWindow;
        /// <summary>
        /// メッセージボックスを閉じるかどうかのフラグ(外部バインド)
        /// </summary>
        public bool CloseWindow
        {
            // Every click handler sets this to true as the close request; since SetProperty only
            // notifies on a change, a second click after it is already true raises no further
            // notification.
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }



        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="title"></param>
        /// <param name="msg"></param>
        public AsmxSafetyMessageBoxViewModel(IUnityContainer container, string title, string msg)
        {
            // DIコンテナを受け取る
            _container = container;

            //リソースはViewModelでインスタンス化しない。閲覧参照としてインスタンシエート
            _resourceService = container.Resolve<IResourceService>();

            //ウィンドウタイトルをセット
            WindowTitle = title;

            // メッセージをセット
            RichTextBoxDocument = new RtfFilter().ConvertToDocument(msg);

            //メッセージの文字サイズのデフォルト指定
            RichTextBoxDocument.FontSize = 12;

            // メッセージをセット
            TextBoxDocument = msg;

            //アイコン
            Icon icon = (Icon)SystemIcons.Information.Clone();
            // The icon is cloned so that the Dispose call below releases only the clone and not
            // the shared SystemIcons.Information instance.
            ImageSource = Imaging.CreateBitmapSourceFromHIcon(
                                           icon.Handle,
                                           System.Windows.Int32Rect.Empty,
                                           BitmapSizeOptions.FromEmptyOptions());
            icon.Dispose();

            // ボタンの情報をセットする
            SetBtn();
        }

        #endregion




        #region メソッド

        /// <summary>
        /// ボタンの情報をセットする
        /// </summary>
        private void SetBtn()
        {
            //--------------------
            // ボタン名をセットする
            //--------------------
            // YES
            YesButtonText = _resourceService.GetResourceString(resxName, "BtnYes");

            // NO
            NoButtonText = _resourceService.GetResourceString(resxName, "BtnNo");

            // CANCEL
            CancelButtonText = _resourceService.GetResourceString(resxName, "BtnCancel");

            //-----------------------
            // ボタンの表示をセットする
            //-----------------------
            // YES
            YesButtonVisibility = "Visible";

            // NO
            NoButtonVisibility = "Visible";

            // CANCEL
            CancelButtonVisibility = "Visible";

            IsFocusedYesButton = true;
        }




        /// <summary>
        /// YESボタンがクリックされた時
        /// </summary>
        private void ClickYesButton()
        {
            // Writes the backing field directly. The result is stored before CloseWindow changes,
            // so any handler that reacts to the CloseWindow notification already sees
            // DialogResult.Yes.
            _result = DialogResult.Yes;
            CloseWindow = true;
        }

        /// <summary>
        /// Noクリックボタン
        /// </summary>
        private void ClickNoButton()
        {
            // Same sequence as ClickYesButton with DialogResult.No: result first, then the close
            // request.
            _result = DialogResult.No;
            CloseWindow = true;
        }

        /// <summary>
        /// Cancelクリックボタン
        /// </summary>
        private void ClickCancelButton()
        {
            // Same sequence with DialogResult.Cancel.
            _result = DialogResult.Cancel;
            CloseWindow = true;
        }

        #endregion

    }
}
