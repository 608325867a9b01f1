/*
 * Drives one seven-segment character display. Each of the seven segment properties holds a Brush
 * that is either the lit or the unlit colour, and setting Value first turns every segment off,
 * then lights the segments for that character. Mode picks one of two palettes for lit, unlit and
 * background brushes, and changing it redraws the current Value in the new palette. Every property
 * setter raises PropertyChanged through BindableBase each time it is assigned, even when the value
 * is the same, so bound segment shapes repaint after every Value or Mode change.
 */
using System.Windows.Media;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// 7セグメントLED表示コントロールのViewModelクラス。
    /// </summary>
    public class ucDigitalViewModel : BindableBase
    {
        #region メンバ変数

        private bool _isBlink;
        private Brush _colorLeftTop;
        private Brush _colorLeftBottom;
        private Brush _colorRightTop;
        private Brush _colorRightBottom;
        private Brush _colorTop;
        private Brush _colorMiddle;
        private Brush _colorBottom;
        private Brush _backgroundColor;
        /// <summary>
        /// Character last passed to Value; it stays '\0' until Value is first set, and '\0' matches
        /// no switch case.
        /// </summary>
        private char _value;
        private bool _mode;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Mode is still false (the field default) while ColorLow is read here, so the segments
        /// start with the false-mode unlit brush.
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
            // Assigning Mode runs its setter, and that is the only step here that sets
            // BackgroundColor (it is null before this). The setter also re-applies Value '\0',
            // which leaves all seven segments unlit.
            Mode = false;
        }

        #endregion

        #region プロパティ

        public bool IsBlink
        {
            get { return _isBlink; }
            set
            {
                _isBlink = value;
                OnPropertyChanged(() => IsBlink);
            }
        }

        public Brush ColorLeftTop
        {
            get { return _colorLeftTop; }
            set
            {
                _colorLeftTop = value;
                OnPropertyChanged(() => ColorLeftTop);
            }
        }

        public Brush ColorLeftBottom
        {
            get { return _colorLeftBottom; }
            set
            {
                _colorLeftBottom = value;
                OnPropertyChanged(() => ColorLeftBottom);
            }
        }

        public Brush ColorRightTop
        {
            get { return _colorRightTop; }
            set
            {
                _colorRightTop = value;
                OnPropertyChanged(() => ColorRightTop);
            }
        }

        public Brush ColorRightBottom
        {
            get { return _colorRightBottom; }
            set
            {
                _colorRightBottom = value;
                OnPropertyChanged(() => ColorRightBottom);
            }
        }

        public Brush ColorTop
        {
            get { return _colorTop; }
            set
            {
                _colorTop = value;
                OnPropertyChanged(() => ColorTop);
            }
        }

        public Brush ColorMiddle
        {
            get { return _colorMiddle; }
            set
            {
                _colorMiddle = value;
                OnPropertyChanged(() => ColorMiddle);
            }
        }

        public Brush ColorBottom
        {
            get { return _colorBottom; }
            set
            {
                _colorBottom = value;
                OnPropertyChanged(() => ColorBottom);
            }
        }

        public Brush BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                OnPropertyChanged(() => BackgroundColor);
            }
        }

        /// <summary>
        /// 表示する値
        /// </summary>
        public char Value
        {
            get { return _value; }
            set
            {
                // Resetting all seven segments first means each case only lists the segments to
                // light. A character with no case, such as ' ' or 'A', leaves the digit blank.
                ColorLeftTop = ColorLow;
                ColorLeftBottom = ColorLow;
                ColorRightTop = ColorLow;
                ColorRightBottom = ColorLow;
                ColorTop = ColorLow;
                ColorMiddle = ColorLow;
                ColorBottom = ColorLow;

                // Each segment assignment raises its own notification, so one Value change can
                // fire up to fourteen PropertyChanged events. For example, '8' fires seven resets
                // and then seven lights.
                switch (value)
                {
                    case '1':
                        // 右上、右下を明るくする
                        ColorRightTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        break;

                    case '2':
                        // 左上、右下以外を明るくする
                        ColorLeftBottom = ColorHi;
                        ColorRightTop = ColorHi;
                        ColorTop = ColorHi;
                        ColorMiddle = ColorHi;
                        ColorBottom = ColorHi;
                        break;

                    case '3':
                        // 左上、左下以外を明るくする
                        ColorRightTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorTop = ColorHi;
                        ColorMiddle = ColorHi;
                        ColorBottom = ColorHi;
                        break;

                    case '4':
                        // 左上、右上右下、中央のみを明るくする
                        ColorLeftTop = ColorHi;
                        ColorRightTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorMiddle = ColorHi;
                        break;

                    case '5':
                        // 左下、右上以外を明るくする
                        ColorLeftTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorTop = ColorHi;
                        ColorMiddle = ColorHi;
                        ColorBottom = ColorHi;
                        break;

                    case '6':
                        // 右上のみ暗くする
                        ColorLeftTop = ColorHi;
                        ColorLeftBottom = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorTop = ColorHi;
                        ColorMiddle = ColorHi;
                        ColorBottom = ColorHi;
                        break;

                    case '7':
                        // 上と右上、右下を明るくする
                        ColorRightTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorTop = ColorHi;
                        break;

                    case '8':
                        // 全て明るくする
                        ColorRightTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorLeftTop = ColorHi;
                        ColorLeftBottom = ColorHi;
                        ColorTop = ColorHi;
                        ColorMiddle = ColorHi;
                        ColorBottom = ColorHi;
                        break;

                    case '9':
                        // 左下以外を明るくする
                        ColorRightTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorLeftTop = ColorHi;
                        ColorTop = ColorHi;
                        ColorMiddle = ColorHi;
                        ColorBottom = ColorHi;
                        break;

                    case '0':
                        // 中央以外を明るくする
                        ColorRightTop = ColorHi;
                        ColorRightBottom = ColorHi;
                        ColorLeftTop = ColorHi;
                        ColorLeftBottom = ColorHi;
                        ColorTop = ColorHi;
                        ColorBottom = ColorHi;
                        break;

                    case 'L':
                        // L
                        ColorLeftTop = ColorHi;
                        ColorLeftBottom = ColorHi;
                        ColorBottom = ColorHi;
                        break;
                }

                // The character is stored only after the brushes are updated. Value raises no
                // change notification of its own; only the segment brush properties notify.
                _value = value;
            }
        }

        /// <summary>
        /// 表示モード指定
        /// true:デジタル風表示モード、false:Basic風表示モード
        /// </summary>
        public bool Mode
        {
            get { return _mode; }
            set {
                _mode = value;
                OnPropertyChanged(() => Mode);
                // モード変更後の色で現在の値を表示しなおす
                Value = Value;
                BackgroundColor = ColorBack;
            }
        }

        /// <summary>
        /// Modeに応じた 背景色
        /// </summary>
        private Brush ColorBack
        {
            get
            {
                // Each read creates a new SolidColorBrush, so the returned instance is never
                // reused between calls.
                return Mode ? new SolidColorBrush(Color.FromArgb(0xFF, 0x08, 0x04, 0x04)) :
                    new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
            }
        }

        /// <summary>
        /// Modeに応じた 点灯状態 色
        /// </summary>
        private Brush ColorHi
        {
            get
            {
                // Lit-segment brush, built fresh on every read, so each segment gets its own
                // instance.
                return Mode ? new SolidColorBrush(Color.FromArgb(0xFF, 0x6A, 0xB8, 0x2C)) :
                    new SolidColorBrush(Color.FromArgb(0xFF, 0x42, 0x42, 0x42));
            }
        }

        /// <summary>
        /// Modeに応じた 消灯状態 色
        /// </summary>
        private Brush ColorLow
        {
            get
            {
                // Unlit-segment brush used by the constructor and by the reset at the start of the
                // Value setter. It is also built fresh on every read.
                return Mode ? new SolidColorBrush(Color.FromArgb(0xFF, 0x3D, 0x3E, 0x3D)) :
                    new SolidColorBrush(Color.FromArgb(0xFF, 0xC6, 0xC6, 0xC6));
            }
        }

        #endregion
    }
}
