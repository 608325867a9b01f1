/*
 * Backs a confirmation dialog for one axis copy, read or write operation, chosen by the integer
 * pcType. The constructor resolves the resource and application-info services and takes the window
 * title from the application-info service. Through a switch on AxisCopyType values, it sets a
 * description string from the module's resource file and an image that GetImageSource loads from
 * the module's Images folder. The OK and Cancel commands are created lazily, and both set OKFlg
 * before raising CloseWindow, so OKFlg holds the answer once the close is signalled.
 */
namespace NorroBex.Modules.CDOMonitor.Controls
{
    using System.Windows.Input;
    using System.Windows.Media;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Unity;
    using NorroBex.Infrastructure.Interfaces;
    using NorroBex.Modules.CDOMonitor.DataItem;

    /// <summary>
    /// 処理確認ウィンドウのViewModel
    /// </summary>
    public class ProcessingConfirmationWindowViewModel : BindableBase
    {
        #region フィールド

        /// <summary>
        /// リソースサービス
        /// </summary>
        private readonly IResourceService _resourceService = null;

        /// <summary>
        /// アプリケーション情報管理サービスのインスタンス
        /// </summary>
        private readonly IApplicationInfoService _applicationInfoService = null;

        /// <summary>
        /// OKボタン押下時のイベントのオブジェクト
        /// </summary>
        private DelegateCommand _OKCommand;

        /// <summary>
        /// Cancelボタン押下時のイベントのオブジェクト
        /// </summary>
        private DelegateCommand _CancelCommand;
        #endregion

        #region プロパティ
        /// <summary>
        /// OKボタン押下時のイベントのプロパティ
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                // The command is built on the first read of OKCommand, and the same instance is
                // returned afterwards.
                if (_OKCommand == null)
                {
                    _OKCommand = new DelegateCommand(ClickOKBtn);
                }

                return _OKCommand;
            }
        }

        /// <summary>
        /// Cancelボタン押下時のイベントのプロパティ
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                // Built lazily in the same way as OKCommand, and its action is ClickCancelBtn.
                if (_CancelCommand == null)
                {
                    _CancelCommand = new DelegateCommand(ClickCancelBtn);
                }

                return _CancelCommand;
            }
        }

        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        public string WindowTitle { get => _windowTitle; set => SetProperty(ref _windowTitle, value); }

        /// <summary>
        /// タイプ情報
        /// </summary>
        public string TypeDescription { get => _typeDescription; set => SetProperty(ref _typeDescription, value); }

        /// <summary>
        /// タイプ画像
        /// </summary>
        public ImageSource DescriptionImage { get => _descriptionImage; set => SetProperty(ref _descriptionImage, value); }

        /// <summary>
        /// 処理確認時の再起動確認を行うかどうか
        /// </summary>
        public bool RestartChecked { get => _restartChecked; set => SetProperty(ref _restartChecked, value); }

        /// <summary>
        /// ウィンドウを閉じるかどうか
        /// </summary>
        public bool CloseWindow { get => _closeWindow; set => SetProperty(ref _closeWindow, value); }

        /// <summary>
        /// OKボタンを押されたかどうか
        /// </summary>
        public bool OKFlg { get; set; }
        #endregion

        #region ウィンドウタイトル
        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        private string _windowTitle;

        /// <summary>
        /// タイプ情報
        /// </summary>
        private string _typeDescription;

        /// <summary>
        /// タイプ画像
        /// </summary>
        private ImageSource _descriptionImage;

        /// <summary>
        /// 処理確認時の再起動確認を行うかどうか
        /// </summary>
        private bool _restartChecked;

        /// <summary>
        /// ウィンドウを閉じるかどうか
        /// </summary>
        private bool _closeWindow;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">UnityContainer</param>
        /// <param name="pcType">入力モード</param>
        public ProcessingConfirmationWindowViewModel(IUnityContainer container, int pcType)
        {
            // The container must be non-null, because both services are resolved from it here. An
            // interface the container cannot resolve makes construction fail.
            _resourceService = container.Resolve<IResourceService>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();

            // OKFlg starts false, so if the window closes without either button being pressed, the
            // flag still reads as not confirmed.
            OKFlg = false;

            // The title comes from the application-info service rather than the resource file, so
            // it is the same for every pcType.
            WindowTitle = _applicationInfoService.GetApplicationTitle();

            // pcType is a plain int compared with each AxisCopyType value cast to int. An integer
            // that matches no case takes the default branch and leaves TypeDescription and
            // DescriptionImage at null.
            switch (pcType)
            {
                // Several cases share one image but differ in text. ReadFromAxis and
                // ReadFromAxisToAllAxis both use Type_Read_All_SelectAxis.png, and WriteToAxis and
                // WriteEditValToAxisToAllAxis both use Type_Write_All_SelectAxis.png.
                case (int)AxisCopyType.ReadFromAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_READ_CELL");
                    DescriptionImage = GetImageSource("Type_Read_All_SelectAxis.png");
                    break;
                case (int)AxisCopyType.WriteToAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_WRITE_CELL");
                    DescriptionImage = GetImageSource("Type_Write_All_SelectAxis.png");
                    break;
                case (int)AxisCopyType.ReadFromAxisToEdit:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_EDIT_READ");
                    DescriptionImage = GetImageSource("Type_Read_Edit.png");
                    break;
                case (int)AxisCopyType.ReadFromAxisToAllAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_READ");
                    DescriptionImage = GetImageSource("Type_Read_All_SelectAxis.png");
                    break;
                // Cases ending in AllAxisAxis pair with images whose names end in All_AllAxis.
                // Most other read and write cases use SelectAxis or Edit images.
                case (int)AxisCopyType.ReadFromAxisToAllAxisAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_READ_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_Read_All_AllAxis.png");
                    break;
                case (int)AxisCopyType.WriteEditValToAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_EDIT_WRITE");
                    DescriptionImage = GetImageSource("Type_Write_Edit.png");
                    break;
                case (int)AxisCopyType.WriteEditValToAxisToAllAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_WRITE");
                    DescriptionImage = GetImageSource("Type_Write_All_SelectAxis.png");
                    break;
                case (int)AxisCopyType.WriteEditValToAxisToAllAxisAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_WRITE_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_Write_All_AllAxis.png");
                    break;
                // The cases from here to the default use CTRLVAL or SERVOVAL resource keys, and
                // their images are named to match. Each one has a SelectAxis variant and an
                // AllAxis variant.
                case (int)AxisCopyType.ReadFromAxisToMonitor:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_READ");
                    DescriptionImage = GetImageSource("Type_CtrlVal_Read_SelectAxis.png");
                    break;
                case (int)AxisCopyType.ReadFromAxisToMonitorAllAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_READ_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_CtrlVal_Read_AllAxis.png");
                    break;
                case (int)AxisCopyType.WriteEditValToAxisToMonitor:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVOVAL_WRITETO_CTRLVAL");
                    DescriptionImage = GetImageSource("Type_ServoVal_WriteTo_CtrlVal_SelectAxis.png");
                    break;
                case (int)AxisCopyType.WriteEditValToAxisToMonitorAllAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVOVAL_WRITETO_CTRLVAL_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_ServoVal_WriteTo_CtrlVal_AllAxis.png");
                    break;
                case (int)AxisCopyType.WriteMonitorValToEdit:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_WRITETO_SERVOVAL");
                    DescriptionImage = GetImageSource("Type_CtrlVal_WriteTo_ServoVal_SelectAxis.png");
                    break;
                case (int)AxisCopyType.WriteMonitorValToEditToAllAxis:
                    TypeDescription = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_CTRLVAL_WRITETO_SERVOVAL_ALLAXIS");
                    DescriptionImage = GetImageSource("Type_CtrlVal_WriteTo_ServoVal_AllAxis.png");
                    break;
                default:
                    // 処理なし
                    break;
            }
        }
        #endregion

        #region ボタンで呼ばれるメソッド
        /// <summary>
        /// OKボタンが押されたときの処理
        /// </summary>
        private void ClickOKBtn()
        {
            // OKFlg is set before CloseWindow, so it already holds true when the close is
            // signalled.
            OKFlg = true;

            // ウィンドウを閉じる
            CloseWindow = true;
        }

        /// <summary>
        /// キャンセルボタンが押されたときの処理
        /// </summary>
        private void ClickCancelBtn()
        {
            // OKFlg is set to false explicitly, so Cancel reports not confirmed whatever the flag
            // held before.
            OKFlg = false;

            // ウィンドウを閉じる
            CloseWindow = true;
        }
        #endregion

        #region 内部メソッド
        /// <summary>
        /// イメージをファイル名より取得して返す
        /// </summary>
        /// <param name="imageName">イメージファイル名</param>
        /// <returns>ImageSource</returns>
        private ImageSource GetImageSource(string imageName)
        {
            // A new ImageSourceConverter is created on each call. It turns the pack URI string
            // built below into an image source.
            ImageSourceConverter converter = new ImageSourceConverter();
            // The pack URI names the assembly NorroBex.Modules.CDOMonitor. The image must therefore
            // be a resource in that assembly under Images, whichever assembly hosts the window.
            string imageSourceString = string.Format("pack://application:,,,/NorroBex.Modules.CDOMonitor;component/Images/{0}", imageName);
            // ConvertFromString returns object, so the result is cast to ImageSource for
            // DescriptionImage. The file name passed in is inserted unchanged at the end of the
            // Images path.
            return (ImageSource)converter.ConvertFromString(imageSourceString);
        }
        #endregion
    }
}
