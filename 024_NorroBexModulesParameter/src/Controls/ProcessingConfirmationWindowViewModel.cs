/*
 * View model for a confirmation dialog that describes a pending read or write operation and
 * records whether the user accepted it. The constructor resolves the resource and application-info
 * services from the Unity container and sets the title. It then maps the numeric pcType to a
 * localized description and an embedded image. The OK and Cancel commands both set OKFlg and then
 * raise CloseWindow, so the dialog can be closed through a property change, and OKFlg is left as
 * the result to read.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// 処理確認ウィンドウ ViewModel
    /// </summary>
    public class ProcessingConfirmationWindowViewModel : BindableBase
    {
        /// <summary>
        /// メンバ
        /// </summary>
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Used only in the constructor, to fetch the window title.
        /// </summary>
        private readonly IApplicationInfoService _applicationInfoService;

        /// <summary>
        /// OKボタン
        /// </summary>
        private DelegateCommand _OKCommand;

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private DelegateCommand _CancelCommand;

        //--------------------------
        // プロパティ
        //--------------------------

        /// <summary>
        /// OKボタン
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                // Created on first access and reused afterwards, so every binding to OKCommand
                // gets the same command object; CancelCommand below works the same way.
                if (this._OKCommand == null)
                {
                    this._OKCommand = new DelegateCommand(this.ClickOKBtn);
                }

                return this._OKCommand;
            }
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (this._CancelCommand == null)
                {
                    this._CancelCommand = new DelegateCommand(this.ClickCancelBtn);
                }

                return this._CancelCommand;
            }
        }

        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        private string _windowTitle;
        public string WindowTitle
        {
            get { return _windowTitle; }

            set
            {
                this.SetProperty(ref _windowTitle, value);
            }
        }

        /// <summary>
        /// 説明文
        /// </summary>
        private string _typeDescription;
        public string TypeDescription
        {
            get { return _typeDescription; }

            set
            {
                this.SetProperty(ref _typeDescription, value);
            }
        }

        /// <summary>
        /// 説明用画像
        /// </summary>
        private ImageSource _descriptionImage;
        public ImageSource DescriptionImage
        {
            get { return _descriptionImage; }

            set
            {
                this.SetProperty(ref _descriptionImage, value);
            }
        }

        /// <summary>
        /// 通信設定再開フラグ
        /// </summary>
        private bool _restartChecked;
        public bool RestartChecked
        {
            get
            {
                return _restartChecked;
            }

            set { this.SetProperty(ref _restartChecked, value); }
        }

        /// <summary>
        /// ウィンドウを閉じるかのフラグ
        /// </summary>
        private bool _closeWindow;
        /// <summary>
        /// Within this class it is only ever set to true, by the two button handlers, so its change
        /// notification goes out the first time either one runs.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { this.SetProperty(ref _closeWindow, value); }
        }

        /// <summary>
        /// OKフラグ
        /// </summary>
        public bool OKFlg { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="pcType"></param>
        public ProcessingConfirmationWindowViewModel(IUnityContainer container, int pcType)
        {
            this._resourceService = container.Resolve<IResourceService>();
            this._applicationInfoService = container.Resolve<IApplicationInfoService>();

            // Starts false, so if neither button runs, OKFlg keeps the same value that Cancel
            // sets.
            OKFlg = false;

            // ウィンドウタイトル設定
            WindowTitle = _applicationInfoService.GetApplicationTitle();

            // 処理タイプ毎の説明文と説明用画像の設定を行う
            switch (pcType)
            {
                // Each code selects one resource key and one image name. An unlisted pcType
                // reaches default and leaves TypeDescription and DescriptionImage null. Example:
                // pcType 21 loads the SERVO_EDIT_WRITE text and Type_Write_Edit.png.
                case 11:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_EDIT_READ");
                    DescriptionImage = GetImageSource("Type_Read_Edit.png");
                    break;
                case 12:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_READ");
                    DescriptionImage = GetImageSource("Type_Read_All_SelectAxis.png");
                    break;
                case 14:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_READ_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_Read_All_AllAxis.png");
                    break;
                case 21:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_EDIT_WRITE");
                    DescriptionImage = GetImageSource("Type_Write_Edit.png");
                    break;
                case 22:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_WRITE");
                    DescriptionImage = GetImageSource("Type_Write_All_SelectAxis.png");
                    break;
                case 25:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_WRITE_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_Write_All_AllAxis.png");
                    break;
                case 101:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_READ");
                    DescriptionImage = GetImageSource("Type_CtrlVal_Read_SelectAxis.png");
                    break;
                case 102:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_READ_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_CtrlVal_Read_AllAxis.png");
                    break;
                case 111:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVOVAL_WRITETO_CTRLVAL");
                    DescriptionImage = GetImageSource("Type_ServoVal_WriteTo_CtrlVal_SelectAxis.png");
                    break;
                case 112:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVOVAL_WRITETO_CTRLVAL_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_ServoVal_WriteTo_CtrlVal_AllAxis.png");
                    break;
                case 121:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_WRITETO_SERVOVAL");
                    DescriptionImage = GetImageSource("Type_CtrlVal_WriteTo_ServoVal_SelectAxis.png");
                    break;
                case 122:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_WRITETO_SERVOVAL_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_CtrlVal_WriteTo_ServoVal_AllAxis.png");
                    break;
                // 1001 and 1002 reuse the images of cases 12 and 22 but load their own CELL
                // description keys.
                case 1001:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_READ_CELL");
                    DescriptionImage = GetImageSource("Type_Read_All_SelectAxis.png");
                    break;
                case 1002:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_WRITE_CELL");
                    DescriptionImage = GetImageSource("Type_Write_All_SelectAxis.png");
                    break;
                case 1004:
                    TypeDescription = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_EDIT_WRITE_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_Write_Edit_All_AllAxis.png");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// OKボタン
        /// </summary>
        private void ClickOKBtn()
        {
            // OKFlg is set before CloseWindow, so its final value is already in place when the
            // CloseWindow change notification goes out.
            OKFlg = true;
            CloseWindow = true;
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void ClickCancelBtn()
        {
            // Explicitly writes false, so an earlier OK on the same instance does not carry over.
            OKFlg = false;
            CloseWindow = true;
        }

        /// <summary>
        /// 画像をImageSourceで取得する
        /// </summary>
        /// <param name="imageName">取得する画像名（例aaa.png）</param>
        /// <returns></returns>
        private ImageSource GetImageSource(string imageName)
        {
            ImageSourceConverter isc = new ImageSourceConverter();
            // This is a WPF pack URI for a resource compiled into the NorroBex.Modules.Parameter
            // assembly under Images. A name that is not found makes ConvertFromString throw.
            string pathStr = string.Format(@"pack://application:,,,/NorroBex.Modules.Parameter;component/Images/{0}", imageName);

            // ConvertFromString returns object, so the result is cast to ImageSource.
            return (ImageSource)isc.ConvertFromString(pathStr);
        }
    }
}
