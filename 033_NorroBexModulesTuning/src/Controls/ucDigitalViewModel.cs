/*
 * Drives one seven-segment digit: a Brush property for each segment and one for the background,
 * each raising PropertyChanged on every assignment. Setting Value paints every segment with the
 * unlit brush, then paints the segments forming that character with the lit brush. Only the digits
 * 0 to 9 and 'L' have patterns; any other character leaves everything unlit. Mode chooses between
 * two sets of lit, unlit and background brushes, and assigning it re-applies Value so the segments
 * are redrawn in the new set. IsBlink is only stored and notified here.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Media;

namespace NorroBex.Modules.Tuning.Controls
{
    public class ucDigitalViewModel : BindableBase
    {
        #region 変数定義
            private bool _isBlink;
            private Brush _colorLeftTop;
            private Brush _colorLeftBottom;
            private Brush _colorRightTop;
            private Brush _colorRightBottom;

            private Brush _colorTop;
            private Brush _colorMiddle;
            private Brush _colorBottom;

            private Brush _backgroundColor;

            // 入力値
            private char _value;
            /// <summary>
            /// Each of ColorBack, ColorHi and ColorLow returns its first brush when this is true
            /// and its second when it is false.
            /// </summary>
            private bool _mode;
        #endregion
        #region プロパティ
            /// <summary>
            /// 点滅FLAG
            /// </summary>
            public bool IsBlink
            {
                get { return _isBlink; }
                set
                {
                    // Notification is raised even when the value is unchanged, since the new value
                    // is not compared with the old.
                    _isBlink = value;
                    OnPropertyChanged(nameof(IsBlink));
                }
            }
            /// <summary>
            /// 左上
            /// </summary>
            public Brush ColorLeftTop
            {
                get { return _colorLeftTop; }
                set
                {
                    _colorLeftTop = value;
                    OnPropertyChanged(nameof(ColorLeftTop));
                }
            }

            /// <summary>
            /// 左下
            /// </summary>
            public Brush ColorLeftBottom
            {
                get { return _colorLeftBottom; }
                set
                {
                    _colorLeftBottom = value;
                    OnPropertyChanged(nameof(ColorLeftBottom));
                }
            }

            /// <summary>
            /// 右上
            /// </summary>
            public Brush ColorRightTop
            {
                get { return _colorRightTop; }
                set
                {
                    _colorRightTop= value;
                    OnPropertyChanged(nameof(ColorRightTop));
                }
            }

            /// <summary>
            /// 右下
            /// </summary>
            public Brush ColorRightBottom
            {
                get { return _colorRightBottom; }
                set
                {
                    _colorRightBottom= value;
                    OnPropertyChanged(nameof(ColorRightBottom));
                }
            }

            /// <summary>
            /// 上中央
            /// </summary>
            public Brush ColorTop
            {
                get { return _colorTop; }
                set
                {
                    _colorTop = value;
                    OnPropertyChanged(nameof(ColorTop));
                }
            }

            /// <summary>
            /// 中央
            /// </summary>
            public Brush ColorMiddle
            {
                get { return _colorMiddle; }
                set
                {
                    _colorMiddle = value;
                    OnPropertyChanged(nameof(ColorMiddle));
                }
            }

            /// <summary>
            /// 下中央
            /// </summary>
            public Brush ColorBottom
            {
                get { return _colorBottom; }
                set
                {
                    _colorBottom = value;
                    OnPropertyChanged(nameof(ColorBottom));
                }
            }

            /// <summary>
            /// 背景色
            /// </summary>
            public Brush BackgroundColor
            {
                get { return _backgroundColor; }
                set
                {
                    _backgroundColor = value;
                    OnPropertyChanged(nameof(BackgroundColor));
                }
            }

            /// <summary>
            /// 表示値
            /// </summary>
            public char Value
            {
                get { return _value; }
                set
                {
                    // Every segment is reset to unlit before the switch, so segments lit by the
                    // previous character go dark.
                    ColorLeftTop = ColorLow;
                    ColorLeftBottom = ColorLow;
                    ColorRightTop = ColorLow;
                    ColorRightBottom = ColorLow;
                    ColorTop = ColorLow;
                    ColorMiddle = ColorLow;
                    ColorBottom = ColorLow;
                    switch (value)
                    {
                        // '1' lights only the two right-hand segments.
                        case '1':
                            ColorRightTop= ColorHi;
                            ColorRightBottom = ColorHi;
                            break;
                        // '2' lights top, right top, middle, left bottom and bottom: five
                        // segments.
                        case '2':
                            ColorLeftBottom = ColorHi;
                            ColorRightTop= ColorHi;
                            ColorTop = ColorHi;
                            ColorMiddle = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                        case '3':
                            ColorRightTop= ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorTop = ColorHi;
                            ColorMiddle = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                        case '4':
                            ColorLeftTop = ColorHi;
                            ColorRightTop= ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorMiddle = ColorHi;
                            break;
                        case '5':
                            ColorLeftTop = ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorTop = ColorHi;
                            ColorMiddle = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                        case '6':
                            ColorLeftTop = ColorHi;
                            ColorLeftBottom = ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorTop = ColorHi;
                            ColorMiddle = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                        // '7' lights the top and both right-hand segments.
                        case '7':
                            ColorRightTop= ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorTop = ColorHi;
                            break;
                        // '8' lights all seven segments.
                        case '8':
                            ColorRightTop= ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorLeftTop = ColorHi;
                            ColorLeftBottom = ColorHi;
                            ColorTop = ColorHi;
                            ColorMiddle = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                        case '9':
                            ColorRightTop= ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorLeftTop = ColorHi;
                            ColorTop = ColorHi;
                            ColorMiddle = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                        // '0' lights every segment except the middle.
                        case '0':
                            ColorRightTop= ColorHi;
                            ColorRightBottom= ColorHi;
                            ColorLeftTop = ColorHi;
                            ColorLeftBottom = ColorHi;
                            ColorTop = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                        // 'L' lights the two left-hand segments and the bottom.
                        case 'L':
                            ColorLeftTop = ColorHi;
                            ColorLeftBottom = ColorHi;
                            ColorBottom = ColorHi;
                            break;
                    }
                    // The character is stored after painting. No change notification is raised for
                    // Value itself; only the segment brushes notify.
                    _value = value;
                }
            }

            /// <summary>
            /// モード
            /// </summary>
            public bool Mode
            {
                get { return _mode; }
                set
                {
                    _mode = value;
                    OnPropertyChanged(nameof(Mode));
                    // ColorHi and ColorLow read Mode, so storing _mode first and then re-assigning
                    // Value repaints the current character in the new brush set.
                    Value = Value;
                    BackgroundColor = ColorBack;
                }
            }

            /// <summary>
            /// カラーバックのアクセサ
            /// </summary>
            private Brush ColorBack
            {
                // ColorBack, ColorHi and ColorLow each build a new SolidColorBrush on every read,
                // so segments get separate brush instances even when they show the same colour.
                get
                {
                    Brush br;
                    if (Mode)
                    {
                        br = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0x08, 0x04, 0x04));
                    }
                    else
                    {
                        br = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0xff, 0xff, 0xff));
                    }
                    return br;
                }
            }

            /// <summary>
            /// 光っているカラー
            /// </summary>
            private Brush ColorHi
            {
                get
                {
                    Brush br;
                    if (Mode)
                    {
                        br = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0x6a, 0xb8, 0x2c));
                    }
                    else
                    {
                        br = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0x42, 0x42, 0x42));
                    }
                    return br;
                }
            }

            /// <summary>
            /// 光っていないカラー
            /// </summary>
            private Brush ColorLow
            {
                get
                {
                    Brush br;
                    if (Mode)
                    {
                        br = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0x3d, 0x3e, 0x3d));
                    }
                    else
                    {
                        br = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xff, 0xc6, 0xc6, 0xc6));
                    }
                    return br;
                }
            }
        #endregion
        #region コンストラクタ
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ucDigitalViewModel()
            {
                ColorLeftTop = ColorLow;
                ColorLeftBottom = ColorLow;
                ColorRightTop = ColorLow;
                ColorRightBottom = ColorLow;
                ColorTop = ColorLow;
                ColorMiddle = ColorLow;
                ColorBottom = ColorLow;
                IsBlink = false;
                // _value starts as '\0', which matches no case, so this assignment repaints all
                // segments unlit a second time and sets the background.
                Mode = false;
            }
        #endregion
    }
}
