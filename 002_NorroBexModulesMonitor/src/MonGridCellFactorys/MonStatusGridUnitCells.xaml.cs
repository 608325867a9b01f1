/*
 * Sums up the sixteen values Axis0 to Axis15 of the row's ItemMonDisp, taken from Tag, into one
 * label: ON(ALL), ON(ANY) or a dash. The new Value is never read. Assigning a different Value only
 * triggers the tally in the static callback, so the text reflects the axes as they stand at that
 * moment and changes only when Value changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NorroBex.Modules.Monitor.DataItem;

namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// MonStatusGridUnitCells.xaml の相互作用ロジック
    /// </summary>
    public partial class MonStatusGridUnitCells : UserControl
    {
        /// <summary>
        /// The dash is shown whenever no axis is ON. resVal also starts with the same dash.
        /// </summary>
        private const string _SIGNALOFF = "－";
        /// <summary>
        /// Only the exact string "1" counts as ON. "0", "" or any other text counts as present but
        /// not ON.
        /// </summary>
        private const string _ON = "1";
        private const string _SIGNALON = "ON(ANY)";
        private const string _SIGNALONALL = "ON(ALL)";

        /// <summary>
        /// The background is always transparent, so this cell has no dim-gray empty state.
        /// </summary>
        private static System.Windows.Media.Brush _brValue = 
            System.Windows.Media.Brushes.Transparent;

        public static readonly DependencyProperty
            ValueProperty = DependencyProperty.Register("Value",
                                                        typeof(string),
                                                        typeof(MonStatusGridUnitCells),
                                                        new PropertyMetadata(null, ValueChanged));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public MonStatusGridUnitCells()
        {
            InitializeComponent();

            // 初期化
            _txtAxisValue.VerticalAlignment = VerticalAlignment.Center;
            _txtAxisValue.TextAlignment = TextAlignment.Left;
            // Padding is 5 on each side, narrower than the 15 used by the axis cells.
            _txtAxisValue.Padding = new Thickness(5, 0, 5, 0);
            this._root.Background = _brValue;
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var wk = d as MonStatusGridUnitCells;

            // Tag must hold an ItemMonDisp before Value is set, since its axes are read below
            // without a check.
            ItemMonDisp dispval = wk.Tag as ItemMonDisp;

            // AxisValueの集計
            string resVal = "－";
            // onCount tallies the axes equal to "1", and nullCount tallies the null axes. An axis
            // with any other text adds to neither count, yet it still belongs to the sixteen minus
            // nullCount that ON(ALL) requires.
            int onCount = 0;
            int nullCount = 0;
            // In each pair the null test comes first, so Equals is never called on a null axis.
            if(dispval.Axis0 == null)
            {
                nullCount++;
            }
            else if(dispval.Axis0.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis1 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis1.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis2 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis2.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis3 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis3.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis4 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis4.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis5 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis5.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis6 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis6.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis7 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis7.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis8 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis8.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis9 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis9.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis10 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis10.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis11 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis11.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis12 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis12.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis13 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis13.Equals(_ON))
            {
                onCount++;
            }
            if (dispval.Axis14 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis14.Equals(_ON))
            {
                onCount++;
            }
            // An empty string is not null, so it blocks ON(ALL). Fifteen "1" axes and one "" give
            // 15 against 16, which yields ON(ANY).
            if (dispval.Axis15 == null)
            {
                nullCount++;
            }
            else if (dispval.Axis15.Equals(_ON))
            {
                onCount++;
            }

            // Only the axes with a value are compared. For example, 3 null and 13 ON gives 13 ==
            // 16 - 3, so the result is ON(ALL), while 2 ON out of 13 gives ON(ANY). If all sixteen
            // are null, no axis is ON, so the result is the no-signal dash.
            if(onCount > 0 && onCount == (16-nullCount))
            {
                resVal = _SIGNALONALL;
            }
            else if(onCount > 0)
            {
                resVal = _SIGNALON;
            }
            else
            {
                // This branch is reached whenever onCount is 0, for example when all sixteen axes
                // are "0" or when they are a mix of nulls and "0".
                resVal = _SIGNALOFF;
            }

            // Only the text is updated here. The alignment stays left, as set in the constructor.
            wk._txtAxisValue.Text = resVal;
        }
    }
}
