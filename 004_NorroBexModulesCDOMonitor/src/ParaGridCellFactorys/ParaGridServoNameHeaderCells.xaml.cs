/*
 * Header cell for a servo column: an image showing the attached or detached state, followed by the
 * servo name. Value swaps the image, Selecting swaps the background and text colours, and
 * ProjectSave adds or removes a leading "*" on the name when the application runs in CDO mode. The
 * brushes and run mode are static, so the most recently constructed header sets them for all
 * instances. ValueChanged relies on the constructor placing the image at child index 0.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// サーボ名ヘッダーセル
    /// </summary>
    public class ParaGridServoNameHeaderCells : StackPanel
    {
        public static readonly DependencyProperty ProjectSaveProperty =
            DependencyProperty.Register("ProjectSave", typeof(bool), typeof(ParaGridServoNameHeaderCells), new PropertyMetadata(false, ProjectSaveMarkChanged));

        public static readonly DependencyProperty SelectingProperty =
            DependencyProperty.Register("Selecting", typeof(bool), typeof(ParaGridServoNameHeaderCells), new PropertyMetadata(false, SelectingBackChanged));
        public static readonly DependencyProperty ValueProperty = 
            DependencyProperty.Register("Value", typeof(bool), typeof(ParaGridServoNameHeaderCells), 
            new PropertyMetadata(false , ValueChanged));

        /// <summary>
        /// Shared by every instance and overwritten by each constructor call.
        /// </summary>
        public static Brush _SelectBackGround { get; set; }
        public static Brush _NormalBackGround { get; set; }
        private TextBlock _servoNm = null;
        
        /// <summary>
        /// 保存マーク
        /// </summary>
        private const string _MARK_PROJECT_SAVE = "*";

        /// <summary>
        /// Static and taken from the interprocess service in the constructor;
        /// ProjectSaveMarkChanged reads it for every header.
        /// </summary>
        private static AppExecMode _AppExecMode;

        /// <summary>
        /// 項目名 保存済みマーク
        /// </summary>
        public bool ProjectSave
        {
            get { return (bool)GetValue(ProjectSaveProperty); }
            set { SetValue(ProjectSaveProperty, value); }
        }

        /// <summary>
        /// 選択プロパティ
        /// </summary>
        public bool Selecting
        {
            get { return (bool)GetValue(SelectingProperty); }
            set { SetValue(SelectingProperty, value); }
        }
        /// <summary>
        /// 取付状態プロパティ
        /// </summary>
        public bool Value
        {
            get { return (bool)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// 軸選択変更
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridServoNameHeaderCells s = d as ParaGridServoNameHeaderCells;
            if ((bool)e.NewValue)
            {
                s.Background = _SelectBackGround;
                s._servoNm.Foreground = Brushes.Black;
            }
            else
            {
                s.Background = _NormalBackGround;
                s._servoNm.Foreground = Brushes.White;
            }
        }
        private static void ProjectSaveMarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridServoNameHeaderCells p = d as ParaGridServoNameHeaderCells;
            bool bRes = (bool)e.NewValue;
            string strVal = p.ServoNmText;

            // Outside CDO mode, the text is written back unchanged. The mark is added to the
            // current text, so ServoNmText must be set before ProjectSave becomes true; a later
            // name assignment drops the mark.
            if (_AppExecMode == AppExecMode.CDO)
            {
                // Example: "S1" becomes "*S1" when ProjectSave is set true, and returns to "S1"
                // when it is set false; false removes only one leading "*".
                if (bRes)
                {
                    strVal = _MARK_PROJECT_SAVE + strVal;
                }
                else
                {
                    if (!string.IsNullOrEmpty(strVal) && strVal.Substring(0, 1).Equals(_MARK_PROJECT_SAVE))
                        strVal = strVal.Substring(1);
                }
            }
            p.ServoNmText = strVal;
        }
        /// <summary>
        /// 取付・未取り付け状態モード変更
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridServoNameHeaderCells p = d as ParaGridServoNameHeaderCells;
            bool bAttach = (bool)e.NewValue;

            // The constructor inserts the image at index 0, so this cast finds it as long as no
            // other child is inserted ahead of it.
            Image img = p.Children[0] as Image;

            if (bAttach)
            {
                img.Source = GetImageSource("Servo_On.jpg");
            }
            else
            {
                img.Source = GetImageSource("Servo_Off.jpg");
            }
        }

        /// <summary>
        /// サーボ名
        /// </summary>
        public string ServoNmText
        {
            set
            {
                _servoNm.Text = value;
            }
            get
            {
                return _servoNm.Text;
            }
        }

        public ParaGridServoNameHeaderCells( Brush slct , Brush Normal, IInterprocessComService interprocComService)
        {
            // Horizontal, so the image sits to the left of the name.
            Orientation = Orientation.Horizontal;
            _SelectBackGround = slct;
            _NormalBackGround = Normal;


            Image img = new Image();

            img.Margin = new Thickness(3);
            // The image starts in the detached state, matching Value's default of false, whose
            // callback does not run at construction.
            img.Source = GetImageSource("Servo_Off.jpg");
            this.Children.Insert( 0 , img );

            _servoNm = new TextBlock();
            _servoNm.VerticalAlignment = VerticalAlignment.Center;
            _servoNm.Foreground = Brushes.White;
            this.Children.Insert( 1,_servoNm);


            // Read on every construction, so all headers follow the mode passed to the latest one
            // created.
            _AppExecMode = interprocComService.AppExecMode;

        }


        private static ImageSource GetImageSource( string imageName)
        {
            ImageSourceConverter imgConverter = new ImageSourceConverter();

            // Pack URI to a resource in the Images folder of this module's assembly; the image
            // name fills the {0} slot.
            string strImgUrlHeader = 
                     "pack://application:,,,/NorroBex.Modules.CDOMonitor;component/Images/{0}";

            ImageSource img = (ImageSource)imgConverter.ConvertFromString(string.Format(strImgUrlHeader, imageName));
            return img;
        }
    }
}
