/*
 * Header cell for a servo column: a horizontal panel with a servo on/off image followed by the
 * servo name. Three dependency properties drive it. Value swaps the image, Selecting swaps the
 * background and text colours using brushes shared by all instances, and ProjectSave adds or
 * removes a leading "*" on the name, but only when the application runs in Monitor mode. The
 * constructor stores the brushes and the execution mode in static fields, so the most recently
 * built cell sets them for every cell.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>
    /// サーボ名を表示するためのグリッドセルクラス
    /// </summary>
    public class ParaGridServoNameHeaderCells : StackPanel
    {
        #region ##### メンバー #####

        private TextBlock _servoNm;
        /// <summary>
        /// This marker is checked when the save mark is removed; the branch that adds the mark uses
        /// the same "*" literal.
        /// </summary>
        private const string _MARK_PROJECT_SAVE = "*";
        /// <summary>
        /// Read from the interprocess service in each constructor and shared by all instances.
        /// </summary>
        private static AppExecMode _AppExecMode;
        #endregion

        #region ##### プロパティ #####

        /// <summary>プロジェクトセーブマークのプロパティ <c>ProjectSaveProperty<c/></summary>
        public static readonly DependencyProperty ProjectSaveProperty =
          DependencyProperty.Register("ProjectSave", typeof(Boolean), typeof(ParaGridServoNameHeaderCells),
            new PropertyMetadata(false, new PropertyChangedCallback(ProjectSaveMarkChanged)));

        /// <summary>カラムの行を選択状態にする指定文字列<c>string</c></summary>
        /// <remarks>
        /// このプロパティは、カラムの行を選択状態にする指定文字列となります。.<br/>
        /// このプロパティは、カラムの行を選択状態 の文字列となります。.
        /// </remarks>
        public static readonly DependencyProperty SelectingProperty =
          DependencyProperty.Register("Selecting", typeof(Boolean), typeof(ParaGridServoNameHeaderCells),
            new PropertyMetadata(false, new PropertyChangedCallback(SelectingBackChanged)));

        /// <summary>
        /// 選択された軸セルの背景色
        /// </summary>
        public static Brush _SelectBackGround { get; set; }
        /// <summary>
        /// 通常セルの背景色
        /// </summary>
        public static Brush _NormalBackGround { get; set; }

        /// <summary>
        /// プロジェクト保存状態プロパティ <c>ProjectSave<c/>
        /// </summary>
        public Boolean ProjectSave
        {
            get => (Boolean)GetValue(ProjectSaveProperty); set => SetValue(ProjectSaveProperty, value);
        }

        /// <summary>
        /// 選択状態プロパティ
        /// </summary>
        public Boolean Selecting
        {
            get => (Boolean)GetValue(SelectingProperty); set => SetValue(SelectingProperty, value);
        }

        /// <summary>
        /// サーボON/OFF状態プロパティ
        /// </summary>
        public bool Value
        {
            get => (bool)GetValue(ValueProperty); set => SetValue(ValueProperty, value);
        }

        /// <summary>カラムの文字列の取得・設定するための指定文字列<c>bool</c></summary>
        /// <remarks>
        /// このプロパティは、カラムの生成の文字列となります。.<br/>
        /// このプロパティは、カラムの取得の文字列となります。.
        /// </remarks>
        public static readonly DependencyProperty ValueProperty =
          DependencyProperty.Register("Value", typeof(bool), typeof(ParaGridServoNameHeaderCells),
            new PropertyMetadata(false, new PropertyChangedCallback(ValueChanged)));

        /// <summary>
        /// 選択状態変更時
        /// </summary>
        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            ParaGridServoNameHeaderCells _StkPnl = d as ParaGridServoNameHeaderCells;

            // A selected cell gets the select brush with a black name and an unselected one the
            // normal brush with a white name; this runs only on a change, and the default is
            // false.
            if ((bool)e.NewValue)
            {
                _StkPnl.Background = _SelectBackGround;
                _StkPnl._servoNm.Foreground = new SolidColorBrush(Colors.Black);
            }
            else
            {
                _StkPnl.Background = _NormalBackGround;
                _StkPnl._servoNm.Foreground = new SolidColorBrush(Colors.White);

            }
        }

        private static void ProjectSaveMarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            ParaGridServoNameHeaderCells _StpPnl = d as ParaGridServoNameHeaderCells;
            Boolean isChange = (Boolean)e.NewValue;
            String comment = _StpPnl.ServoNmText;
            // Outside Monitor mode the name is written back unchanged.
            if (_AppExecMode == AppExecMode.Monitor)
            {
                // Example: "Servo1" becomes "*Servo1" when ProjectSave turns true and goes back to
                // "Servo1" when it turns false; a name without the mark is kept as it is.
                if (isChange)
                {
                    comment = "*" + comment;
                }
                else if (comment.Substring(0, 1).Equals(ParaGridServoNameHeaderCells._MARK_PROJECT_SAVE))
                {
                    comment = comment.Substring(1);
                }
            }
            _StpPnl.ServoNmText = comment;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            ParaGridServoNameHeaderCells _StpPnl = d as ParaGridServoNameHeaderCells;
            bool iValue = (bool)e.NewValue;
            // Relies on the image being child 0, where the constructor inserts it.
            Image ret = _StpPnl.Children[0] as Image;

            if (iValue)
            {
                ret.Source = GetImageSource("Servo_On.jpg");
            }
            else
            {
                ret.Source = GetImageSource("Servo_Off.jpg");
            }
        }

        /// <summary>
        /// ImageSourceを作成する
        /// </summary>
        /// <param name="imageName">イメージファイル名</param>
        /// <returns>イメージ</returns>
        private static ImageSource GetImageSource(string imageName)
        {
            ImageSourceConverter imageSourceConverter = new ImageSourceConverter();
            // The pack URI loads images from the Images folder built into the
            // NorroBex.Modules.Parameter assembly; a missing file makes the conversion throw.
            string uri = string.Format("pack://application:,,,/NorroBex.Modules.Parameter;component/Images/{0}", imageName);

            return (ImageSource)imageSourceConverter.ConvertFromString(uri);


        }

        public string ServoNmText
        {
            get => _servoNm.Text;
            set => _servoNm.Text = value;
        }
        #endregion
        #region ##### コンストラクタ #####

        public ParaGridServoNameHeaderCells(Brush slct, Brush Normal, IInterprocessComService interprocComService)
        {
            // Horizontal orientation places the image to the left of the name.
            this.Orientation = Orientation.Horizontal;
            _SelectBackGround = slct;
            _NormalBackGround = Normal;

            Image cellImage = new Image();
            cellImage.Margin = new Thickness(3);
            // Starts with the off image to match Value's default of false, because the callback
            // runs only on a change.
            cellImage.Source = GetImageSource("Servo_Off.jpg");
            // The image must stay at index 0 for ValueChanged to find it.
            this.Children.Insert(0, cellImage);

            _servoNm = new TextBlock();
            _servoNm.VerticalAlignment = VerticalAlignment.Center;
            _servoNm.Foreground = new SolidColorBrush(Colors.White);
            this.Children.Insert(1, _servoNm);

            // Overwrites the shared mode for every existing cell.
            _AppExecMode = interprocComService.AppExecMode;
        }
        #endregion

    }
}
