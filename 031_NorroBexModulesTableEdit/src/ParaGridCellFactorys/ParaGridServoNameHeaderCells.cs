/*
 * Header cell that shows an on/off image followed by a name, with a background that marks the
 * selected column. Three bool dependency properties drive it. Value swaps the image, Selecting
 * swaps the background and text colour, and ProjectSave adds or removes a leading "*" on the name.
 * The selected and normal brushes are static, so each constructor call replaces them for every
 * header. The image must stay at child index 0, because ValueChanged finds it by position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    public class ParaGridServoNameHeaderCells : StackPanel
    {
        #region フィールド
        /// <summary>
        /// The name text block, inserted as child index 1.
        /// </summary>
        private TextBlock _servoNm;
        #endregion

        #region 定数
        /// <summary>
        /// Prefix that marks a project-saved name.
        /// </summary>
        private const string _MARK_PROJECT_SAVE = "*";
        #endregion

        #region プロパティ
        //off用
        public static Brush _SelectBackGround { get; set; }
        //on用
        public static Brush _NormalBackGround { get; set; }
        #endregion

        #region 依存関係プロパティ
        /// <summary>
        /// The mark is applied only when ProjectSave changes, and it is written into the text
        /// itself. ServoNmText should therefore be set before ProjectSave turns true, or assigning
        /// the name afterwards drops the mark.
        /// </summary>
        public static readonly DependencyProperty ProjectSaveProperty = DependencyProperty.Register(
            nameof(ProjectSave),
            typeof(bool),
            typeof(ParaGridServoNameHeaderCells),
            new PropertyMetadata(false, ProjectSaveMarkChanged));

        public bool ProjectSave
        {
            get => (bool)GetValue(ProjectSaveProperty);
            set => SetValue(ProjectSaveProperty, value);
        }

        /// <summary>
        /// Defaults to false without firing the callback, so the normal background is only applied
        /// after Selecting has been true once.
        /// </summary>
        public static readonly DependencyProperty SelectingProperty = DependencyProperty.Register(
            nameof(Selecting),
            typeof(bool),
            typeof(ParaGridServoNameHeaderCells),
            new PropertyMetadata(false, SelectingBackChanged));

        public bool Selecting
        {
            get => (bool)GetValue(SelectingProperty);
            set => SetValue(SelectingProperty, value);
        }

        /// <summary>
        /// Defaults to false, matching the off image the constructor loads.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(bool),
            typeof(ParaGridServoNameHeaderCells),
            new PropertyMetadata(false, ValueChanged));

        public bool Value
        {
            get => (bool)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
        #endregion


        /// <summary>
        /// 背景色変更時に発生
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as ParaGridServoNameHeaderCells;

            // Selected shows the selected brush with black text. Otherwise the header shows the
            // normal brush with white text, the same white the constructor starts with.
            if ((bool)e.NewValue == true)
            {
                myUserControl.Background = _SelectBackGround;
                myUserControl._servoNm.Foreground = Brushes.Black;
            }
            else
            {
                myUserControl.Background = _NormalBackGround;
                myUserControl._servoNm.Foreground = Brushes.White;
            }
        }

        /// <summary>
        /// プレジェクト保存時に発生
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ProjectSaveMarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as ParaGridServoNameHeaderCells;
            var isProjectSave = (bool)e.NewValue;
            var nm = myUserControl.ServoNmText;

            // For example, "X" becomes "*X" when set and returns to "X" when cleared. Only one
            // leading "*" is removed.
            if (isProjectSave)
            {
                nm = _MARK_PROJECT_SAVE + nm;
            }
            else
            {
                if (nm.Substring(0, 1).Equals(_MARK_PROJECT_SAVE))
                {
                    nm = nm.Substring(1);
                }
            }
            myUserControl.ServoNmText = nm;
        }

        /// <summary>
        /// 依存関係プロパティ 値更新時に発生
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as ParaGridServoNameHeaderCells;
            var serVoOn = (bool)e.NewValue;
            // The image is found by position, at index 0 as inserted in the constructor.
            var img = myUserControl.Children[0] as Image;

            if (serVoOn)
            {
                img.Source = GetImageSource("Servo_On.jpg");
            }
            else
            {
                img.Source = GetImageSource("Servo_Off.jpg");
            }
        }

        /// <summary>
        /// サーボ名プロパティ 
        /// </summary>
        public string ServoNmText
        {
            // Reads and writes the text block directly, so any "*" mark is part of the returned
            // name.
            get { return this._servoNm.Text; }
            set { this._servoNm.Text = value; }
        }

        public ParaGridServoNameHeaderCells(Brush slct, Brush Normal)
        {
            this.Orientation = Orientation.Horizontal;
            // Static brushes: the last header constructed sets the colours used by all headers.
            _SelectBackGround = slct;
            _NormalBackGround = Normal;

            Image icon = new Image();
            icon.Margin = new Thickness(3);
            // Starts with the off image, because Value's default of false never fires
            // ValueChanged.
            icon.Source = GetImageSource("Servo_Off.jpg");
            this.Children.Insert(0, icon);

            this._servoNm = new TextBlock();
            this._servoNm.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            this._servoNm.Foreground = System.Windows.Media.Brushes.White;
            this.Children.Insert(1, _servoNm);
        }

        /// <summary>
        /// 画像ソース生成
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        static ImageSource GetImageSource(string imageName)
        {
            ImageSourceConverter cnv = new ImageSourceConverter();
            // Pack URI that resolves the image as a resource under Images in the
            // NorroBex.Modules.TableEdit assembly.
            string sPath = string.Format("pack://application:,,,/NorroBex.Modules.TableEdit;component/Images/{0}", imageName);
            // ImageSourceConverter turns the URI string into an image source.
            return (ImageSource)cnv.ConvertFromString(sPath);
        }
    }
}
