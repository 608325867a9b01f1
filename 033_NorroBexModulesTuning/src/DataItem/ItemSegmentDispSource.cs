/*
 * Backs a four-digit seven-segment display with one extra leading letter cell, where each cell is
 * its own ucDigitalViewModel. Writing SegmentValue turns the number into zero-padded decimal
 * characters and pushes one into each of the four digit cells. OnDisp and IsBlinkMode push their
 * value into the Mode or IsBlink of all five cells, and OnDisp also swaps the foreground and
 * background brushes. The step methods move the value by 10 or 100 only when the result stays
 * within MinValue and MaxValue. The copy constructor carries over the letter, value, limits and
 * blink state, but not the on state or colors.
 */
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Tuning.Controls;
using System;
using System.Windows.Media;

namespace NorroBex.Modules.Tuning.DataItem
{
    /// <summary>
    /// アプリケーション個別設定用データEntryクラス
    /// </summary>
    public class ItemSegmentDispSource : BindableBase, IDisposable
    {
        public ItemSegmentDispSource()
        {
        }

        /// <summary>
        /// Copies into this instance's own cells rather than sharing tmp's view models, so a later
        /// change to one display does not show in the other. Setting SegmentValue here also fills
        /// the four digit cells.
        /// </summary>
        public ItemSegmentDispSource(ItemSegmentDispSource tmp)
        {
            this.SegmentAlph.Value = tmp.SegmentAlph.Value;
            this.SegmentValue = tmp.SegmentValue;
            this.MinValue = tmp.MinValue;
            this.MaxValue = tmp.MaxValue;
            this.IsBlinkMode = tmp.IsBlinkMode;
        }

        private uint _segmentValue = 0;
        /// <summary>
        /// These are the letter cell and digit positions 3 to 0, from left to right. Replacing a
        /// cell through its setter does not copy the current Value, Mode or IsBlink into the new
        /// cell.
        /// </summary>
        private ucDigitalViewModel _segmentAlph = new ucDigitalViewModel();
        private ucDigitalViewModel _segment3posi = new ucDigitalViewModel();
        private ucDigitalViewModel _segment2posi = new ucDigitalViewModel();
        private ucDigitalViewModel _segment1posi = new ucDigitalViewModel();
        private ucDigitalViewModel _segment0posi = new ucDigitalViewModel();
        /// <summary>
        /// These defaults equal the colors that OnDisp false sets, so a new display looks switched
        /// off before OnDisp is ever assigned.
        /// </summary>
        private Brush _segmentForeground = Brushes.DarkSlateGray;
        private Brush _segmentBackground = Brushes.White;
        /// <summary>
        /// Both limits start at 0, so until MaxValue is raised every up step fails its check and
        /// the value does not move.
        /// </summary>
        private uint _MinValue = 0;
        private uint _MaxValue = 0;
        private bool _onDisp = false;
        private bool _isBlinkMode = false;


        /// <summary>
        /// 7SEG表示制御プロパティ
        /// </summary>
        public ucDigitalViewModel SegmentAlph
        {
            get
            {
                return this._segmentAlph;
            }
            set
            {
                SetProperty(ref this._segmentAlph, value);
            }
        }
        /// <summary>
        /// 7SEG表示制御プロパティ
        /// </summary>
        public ucDigitalViewModel Segment3posi
        {
            get
            {
                return this._segment3posi;
            }
            set
            {
                SetProperty(ref this._segment3posi, value);
            }
        }
        /// <summary>
        /// 7SEG表示制御プロパティ
        /// </summary>
        public ucDigitalViewModel Segment2posi
        {
            get
            {
                return this._segment2posi;
            }
            set
            {
                SetProperty(ref this._segment2posi, value);
            }
        }
        /// <summary>
        /// 7SEG表示制御プロパティ
        /// </summary>
        public ucDigitalViewModel Segment1posi
        {
            get
            {
                return this._segment1posi;
            }
            set
            {
                SetProperty(ref this._segment1posi, value);
            }
        }
        /// <summary>
        /// 7SEG表示制御プロパティ
        /// </summary>
        public ucDigitalViewModel Segment0posi
        {
            get
            {
                return this._segment0posi;
            }
            set
            {
                SetProperty(ref this._segment0posi, value);
            }
        }
        /// <summary>
        /// 7Segment表示データプロパティ
        /// </summary>
        public uint SegmentValue
        {
            get
            {
                return this._segmentValue;
            }
            set
            {
                SetProperty(ref this._segmentValue, value);

                // The cells are refreshed after SetProperty even when the value did not change.
                var data = value;
                // The decimal text is left-padded with zeros to four characters: 42 becomes
                // "0042". A value of 10000 or more yields five or more characters, and only the
                // first four reach the cells, so 12345 shows "1234".
                var segments = data.ToString().PadLeft(4, '0').ToCharArray();

                // Index 0 is the leftmost character, so Segment3posi gets the thousands digit and
                // Segment0posi gets the ones digit.
                this.Segment3posi.Value = segments[0];
                this.Segment2posi.Value = segments[1];
                this.Segment1posi.Value = segments[2];
                this.Segment0posi.Value = segments[3];
            }
        }
        /// <summary>
        /// 最小値プロパティ
        /// </summary>
        public uint MinValue
        {
            get
            {
                return this._MinValue;
            }
            set
            {
                SetProperty(ref this._MinValue, value);
            }
        }
        /// <summary>
        /// 最大値プロパティ
        /// </summary>
        public uint MaxValue
        {
            get
            {
                return this._MaxValue;
            }
            set
            {
                SetProperty(ref this._MaxValue, value);
            }
        }
        /// <summary>
        /// 前景色
        /// </summary>
        public Brush SegmentForeground
        {
            get
            {
                return this._segmentForeground;
            }
            set
            {
                SetProperty(ref this._segmentForeground, value);
            }
        }
        /// <summary>
        /// 背景色
        /// </summary>
        public Brush SegmentBackground
        {
            get
            {
                return this._segmentBackground;
            }
            set
            {
                SetProperty(ref this._segmentBackground, value);
            }
        }
        /// <summary>
        /// ON表示プロパティ
        /// </summary>
        public bool OnDisp
        {
            get
            {
                return this._onDisp;
            }
            set
            {
                SetProperty(ref this._onDisp, value);
                //ONの場合
                if (value == true)
                {
                    // On gives a chartreuse foreground on a near-black background of ARGB 255, 8,
                    // 4, 4. Off restores dark slate gray on opaque white.
                    this.SegmentForeground = System.Windows.Media.Brushes.Chartreuse;
                    // A new SolidColorBrush is a different object each time, so SegmentBackground
                    // raises a change on every OnDisp assignment, even a repeated one.
                    SegmentBackground = new SolidColorBrush(Color.FromArgb (255, 8, 4, 4));
                }
                else
                {
                    this.SegmentForeground = System.Windows.Media.Brushes.DarkSlateGray;
                    SegmentBackground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                }
                // 7seg表示
                this.SegmentAlph.Mode = value;
                // Mode is pushed to all five cells, including the letter cell, on every
                // assignment, whether or not OnDisp changed.
                this.Segment3posi.Mode = value;
                this.Segment2posi.Mode = value;
                this.Segment1posi.Mode = value;
                this.Segment0posi.Mode = value;
            }
        }

        /// <summary>
        /// Steps the tens by adding 10 only if the result stays at or below MaxValue. For example,
        /// with MaxValue 100, a value of 95 stays put because 105 exceeds 100, while 90 becomes
        /// 100.
        /// </summary>
        public void FirstUp()
        {
            if ((int)(this.SegmentValue + 10) <= (int)this.MaxValue)
            {
                this.SegmentValue += 10;
            }
        }
        public void FirstDown()
        {
            // The subtraction is done in uint and then cast to int, so a value below 10 wraps and
            // casts to a negative number that fails the MinValue test. For example, value 5 gives
            // 5 - 10 = 4294967291, which casts to -5, and 0 <= -5 is false, so nothing changes.
            if ((int)this.MinValue <= (int)(this.SegmentValue - 10))
            {
                this.SegmentValue -= 10;
            }
        }
        public void SecondUp()
        {
            // Works like FirstUp with a step of 100. For example, with MaxValue 999, a value of
            // 950 stays put because 1050 exceeds 999.
            if ((int)(this.SegmentValue + 100) <= (int)this.MaxValue)
            {
                this.SegmentValue += 100;
            }
        }
        public void SecondDown()
        {
            // Works like FirstDown with a step of 100, and the same uint wrap keeps any value
            // below 100 from going down.
            if ((int)this.MinValue <= (int)(this.SegmentValue - 100))
            {
                this.SegmentValue -= 100;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 点滅状態プロパティ
        /// </summary>
        public bool IsBlinkMode
        {
            get
            {
                return this._isBlinkMode;
            }
            set
            {
                SetProperty(ref this._isBlinkMode, value);

                // 7Segment表示の制御
                this.SegmentAlph.IsBlink = value;
                // IsBlink is pushed to all five cells on every assignment, so the letter blinks
                // together with the digits.
                this.Segment3posi.IsBlink = value;
                this.Segment2posi.IsBlink = value;
                this.Segment1posi.IsBlink = value;
                this.Segment0posi.IsBlink = value;
            }
        }
    }
}
