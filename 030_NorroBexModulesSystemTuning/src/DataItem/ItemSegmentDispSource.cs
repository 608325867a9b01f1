/*
 * Drives a segment display made of five digit view models: one letter cell and four numeric cells.
 * Assigning SegmentValue drops its units digit and spreads the rest, zero-padded to four
 * characters, across the numeric cells. FirstUp, FirstDown, SecondUp and SecondDown step the value
 * by 10 or 100 only when the result stays within MinValue..MaxValue. OnDisp and IsBlinkMode push
 * their state down to all five cells, and OnDisp also swaps the display brushes. The copy
 * constructor rebuilds a fresh set of cells from another instance's letter, value, range and blink
 * state.
 */
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.SystemTuning.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.SystemTuning.DataItem
{
    public class ItemSegmentDispSource : BindableBase
    {
        #region フィールド
        /// <summary>
        /// Each instance creates its own five cells, so a copy made with the copy constructor never
        /// shares cells with its source.
        /// </summary>
        private ucDigitalViewModel _segmentAlph = new ucDigitalViewModel();
        private ucDigitalViewModel _segment3posi = new ucDigitalViewModel();
        private ucDigitalViewModel _segment2posi = new ucDigitalViewModel();
        private ucDigitalViewModel _segment1posi = new ucDigitalViewModel();
        private ucDigitalViewModel _segment0posi = new ucDigitalViewModel();

        /// <summary>
        /// Holds the full value as received, including the units digit that the cells do not show.
        /// </summary>
        private uint _segmentValue;
        private uint _MinValue;
        private uint _MaxValue;

        /// <summary>
        /// These defaults equal the colours the OnDisp false branch applies, so a new instance
        /// looks switched off.
        /// </summary>
        private Brush _segmentForeground   = Brushes.DarkSlateGray;
        private Brush _segmentBackground   = Brushes.White;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSegmentDispSource()
        {
        }

        /// <summary>
        /// コピー用のコンストラクタ
        /// </summary>
        public ItemSegmentDispSource(ItemSegmentDispSource tmp)
        {
            // Only the letter, value, range and blink state are copied; OnDisp and the brushes
            // keep their defaults. Assigning SegmentValue here also refreshes the four numeric
            // cells, and IsBlinkMode reaches the new cells.
            this.SegmentAlph.Value   = tmp.SegmentAlph.Value;
            this.SegmentValue        = tmp.SegmentValue;
            this.MinValue            = tmp.MinValue;
            this.MaxValue            = tmp.MaxValue;
            this.IsBlinkMode         = tmp.IsBlinkMode;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// セグメント値　[ABC]
        /// </summary>
        public ucDigitalViewModel SegmentAlph
        {
            // A replacement cell does not receive the current Mode or IsBlink; those reach it only
            // on the next OnDisp or IsBlinkMode assignment.
            set { SetProperty(ref _segmentAlph, value); }
            get { return _segmentAlph; }
        }

        /// <summary>
        /// セグメント値　左から3番目
        /// </summary>
        public ucDigitalViewModel Segment3posi
        {
            set { SetProperty(ref _segment3posi, value); }
            get { return _segment3posi; }
        }

        /// <summary>
        /// セグメント値　左から2番目
        /// </summary>
        public ucDigitalViewModel Segment2posi
        {
            set { SetProperty(ref _segment2posi, value); }
            get { return _segment2posi; }
        }

        /// <summary>
        /// セグメント値　左から1番目
        /// </summary>
        public ucDigitalViewModel Segment1posi
        {
            set { SetProperty(ref _segment1posi, value); }
            get { return _segment1posi; }
        }

        /// <summary>
        /// セグメント値　左から0番目
        /// </summary>
        public ucDigitalViewModel Segment0posi
        {
            set { SetProperty(ref _segment0posi, value); }
            get { return _segment0posi; }
        }

        /// <summary>
        /// サーボから受信した値10の位以上の数値部分
        /// </summary>
        public uint SegmentValue
        {
            set {
                // The cells are rewritten on every assignment, even when SetProperty finds the
                // value unchanged.
                SetProperty(ref _segmentValue, value);
                // Integer division removes the units digit. For example, 1234 becomes 123 and is
                // padded to "0123", so the cells show 0, 1, 2, 3 from left to right.
                uint tmp = value / 10;
                // PadLeft never truncates. Above 99999 the quotient has five or more digits, and
                // the cells show only its leading four.
                char[] segchar = tmp.ToString().PadLeft(4, '0').ToCharArray();

                Segment3posi.Value = segchar[0];
                Segment2posi.Value = segchar[1];
                Segment1posi.Value = segchar[2];
                Segment0posi.Value = segchar[3];
            }
            get { return _segmentValue; }
        }

        /// <summary>
        /// 取得可能最小値
        /// </summary>
        public uint MinValue
        {
            set { SetProperty(ref _MinValue, value); }
            get { return _MinValue; }
        }

        /// <summary>
        /// 取得可能最大値
        /// </summary>
        public uint MaxValue
        {
            set { SetProperty(ref _MaxValue, value); }
            get { return _MaxValue; }
        }

        /// <summary>
        /// セグメント文字の色
        /// </summary>
        public Brush SegmentForeground
        {
            set { SetProperty(ref _segmentForeground, value); }
            get { return _segmentForeground; }
        }

        /// <summary>
        /// セグメントの背景色
        /// </summary>
        public Brush SegmentBackground
        {
            set { SetProperty(ref _segmentBackground, value); }
            get { return _segmentBackground; }
        }

        private bool _onDisp;

        /// <summary>
        /// 点灯
        /// </summary>
        public bool OnDisp
        {
            set
            {
                // The state is stored first, and the brushes and cell modes are then reapplied
                // even when the value did not change.
                SetProperty(ref _onDisp, value);
                if (value)
                {
                    SegmentForeground = Brushes.Chartreuse;
                    // A new brush instance is built on each call to this branch.
                    SegmentBackground = new SolidColorBrush(Color.FromArgb(255, 8, 4, 4));
                }
                else
                {
                    SegmentForeground = Brushes.DarkSlateGray;
                    SegmentBackground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                }
                //子要素に継承
                SegmentAlph.Mode  = value;
                Segment3posi.Mode = value;
                Segment2posi.Mode = value;
                Segment1posi.Mode = value;
                Segment0posi.Mode = value;
            }
            get { return _onDisp; }
        }

        /// <summary>
        /// 上矢印１段目押下
        /// </summary>
        public void FirstUp()
        {
            // (SegmentValueは10の位以上なのでその次の単位にするため10をかける)
            if ((int)(SegmentValue + 10) <= (int)MaxValue)
            {
                // The check uses the stepped value. With SegmentValue 1230 and MaxValue 1235, 1240
                // exceeds the limit and nothing changes. With MaxValue 1240 the step happens and
                // the display goes from 0123 to 0124.
                SegmentValue = SegmentValue + 10;
            }
        }

        /// <summary>
        /// 下矢印１段目押下
        /// </summary>
        public void FirstDown()
        {
            // (SegmentValueは10の位以上なのでその次の単位にするため10をかける)
            if ((int)MinValue <= (int)(SegmentValue - 10))
            {
                // When SegmentValue is below 10, the unsigned subtraction wraps around and the int
                // cast turns the result into a negative number, so the MinValue check rejects the
                // step instead of wrapping the display. For example, 5 gives -5, which is below
                // any MinValue up to int.MaxValue.
                SegmentValue = SegmentValue - 10;
            }
        }

        /// <summary>
        /// 上矢印２段目押下
        /// </summary>
        public void SecondUp()
        {
            // (SegmentValueは10の位以上なのでその次の単位にするため10をかける)
            if ((int)(SegmentValue + 100) <= (int)MaxValue)
            {
                // A step of 100 moves the second cell from the right. For example, 1230 to 1330
                // changes the display from 0123 to 0133.
                SegmentValue = SegmentValue + 100;
            }
        }

        /// <summary>
        /// 下矢印２段目押下
        /// </summary>
        public void SecondDown()
        {
            // (SegmentValueは10の位以上なのでその次の単位にするため10をかける)
            if ((int)MinValue <= (int)(SegmentValue - 100))
            {
                // This uses the same wraparound guard as FirstDown, here for values below 100.
                SegmentValue = SegmentValue - 100;
            }
        }

        private bool _isBlinkMode;

        /// <summary>
        /// セグメントが点滅モードであるか
        /// </summary>
        public bool IsBlinkMode
        {
            set
            {
                // Each cell holds its own IsBlink, so the flag is copied to all five cells after
                // the state is stored.
                SetProperty(ref _isBlinkMode, value);
                //子要素に継承
                SegmentAlph.IsBlink  = value;
                Segment3posi.IsBlink = value;
                Segment2posi.IsBlink = value;
                Segment1posi.IsBlink = value;
                Segment0posi.IsBlink = value;
            }
            get { return _isBlinkMode; }
        }
        #endregion
    }
}
