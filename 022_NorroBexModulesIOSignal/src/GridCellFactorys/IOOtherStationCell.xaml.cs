/*
 * A WPF cell control that shows one item of other-station IO data in a grid, as a background
 * colour plus text. When the dependency property registered as "OSIOdataItem" changes,
 * ValueChanged tests the new value against a fixed list of cell types and hands it to the matching
 * display method. Each display method writes to the same two XAML elements: it sets the background
 * of _root and puts DispValue into _txtValue. The type tests run in order and the first match
 * wins, so a value that passes several tests is drawn by the earliest one.
 */
using NorroBex.Modules.IOSignal.DataItem;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.IOSignal.GridCellFactorys
{
    /// <summary>
    /// IOOtherStationCell.xaml の相互作用ロジック
    /// </summary>
    public partial class IOOtherStationCell : UserControl
    {
        public IOOtherStationCell()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Property-changed callback for ValueProperty. It returns early if the owner is not this
        /// control, or if the new value is null or not an OSCellInfo. In those cases the previous
        /// text and background stay on screen; for example, clearing the property to null does not
        /// blank the cell.
        /// </summary>
        private static void ValueChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var cell = d as IOOtherStationCell;
            if (cell == null) { return; }

            var inputCell = e.NewValue as OSCellInfo;
            if (inputCell == null) { return; }

            // Each branch returns right after drawing. A value whose type matches none of these
            // tests falls through and changes nothing.
            var stationAddressCell = inputCell as CellStationAddressInfo;
            if (stationAddressCell != null)
            {
                CellStationAddressInfoDisp(stationAddressCell, cell);
                return;
            }

            var numTransByteCell = inputCell as CellNumTransByteInfo;
            if (numTransByteCell != null)
            {
                CellNumTransByteInfoDisp(numTransByteCell, cell);
                return;
            }

            var offsetAddressCell = inputCell as CellOffsetAddressInfo;
            if (offsetAddressCell != null)
            {
                CellOffsetAddressInfoDisp(offsetAddressCell, cell);
                return;
            }

            var dataSizeCell = inputCell as CellDataSizeInfo;
            if (dataSizeCell != null)
            {
                CellDataSizeInfoDisp(dataSizeCell, cell);
                return;
            }

            var otherStationCell = inputCell as CellOtherStationInfo;
            if (otherStationCell != null)
            {
                CellOtherStationInfoDisp(otherStationCell, cell);
                return;
            }

            var bitPositionCell = inputCell as CellBitPositionInfo;
            if (bitPositionCell != null)
            {
                CellBitPositionInfoDisp(bitPositionCell, cell);
                return;
            }

            var servoAreaCell = inputCell as CellServoAreaInfo;
            if (servoAreaCell != null)
            {
                CellServoAreaInfoDisp(servoAreaCell, cell);
                return;
            }

            var polarityCell = inputCell as OSCellPolarityInfo;
            if (polarityCell != null)
            {
                CellPolarityInfoDisp(polarityCell, cell);
                return;
            }

            var monitorCell = inputCell as OSCellMonitorInfo;
            if (monitorCell != null)
            {
                CellMonitorInfoDisp(monitorCell, cell);
                return;
            }

            var servoAreaMonitorCell = inputCell as OSCellServoAreaMonitorInfo;
            if (servoAreaMonitorCell != null)
            {
                CellServoAreaMonitorInfoDisp(servoAreaMonitorCell, cell);
                return;
            }
        }

        /// <summary>
        /// Station address, transfer byte count, offset address and data size cells always get a
        /// white background. Only their text changes.
        /// </summary>
        private static void CellStationAddressInfoDisp(CellStationAddressInfo stationAddressCell, IOOtherStationCell cell)
        {
            cell._root.Background = Brushes.White;
            cell._txtValue.Text = stationAddressCell.DispValue;
        }
        private static void CellNumTransByteInfoDisp(CellNumTransByteInfo numTransByteCell, IOOtherStationCell cell)
        {
            cell._root.Background = Brushes.White;
            cell._txtValue.Text = numTransByteCell.DispValue;
        }
        private static void CellOffsetAddressInfoDisp(CellOffsetAddressInfo offsetAddressCell, IOOtherStationCell cell)
        {
            cell._root.Background = Brushes.White;
            cell._txtValue.Text = offsetAddressCell.DispValue;
        }
        private static void CellDataSizeInfoDisp(CellDataSizeInfo dataSizeCell, IOOtherStationCell cell)
        {
            cell._root.Background = Brushes.White;
            cell._txtValue.Text = dataSizeCell.DispValue;
        }

        /// <summary>
        /// For edit-capable cells, empty text forces white even if EditStatus is true. Otherwise
        /// LightGreen marks an edited value. For example, DispValue "3" with EditStatus true gives
        /// LightGreen, while "" with EditStatus true gives White.
        /// </summary>
        private static void CellOtherStationInfoDisp(CellOtherStationInfo otherStationCell, IOOtherStationCell cell)
        {
            if (otherStationCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else if (otherStationCell.EditStatus)
            {
                cell._root.Background = Brushes.LightGreen;
            }
            else
            {
                cell._root.Background = Brushes.White;
            }
            cell._txtValue.Text = otherStationCell.DispValue;
        }
        
        /// <summary>
        /// Same colour rule as CellOtherStationInfoDisp: empty text is white, an edited value is
        /// LightGreen, and anything else is white.
        /// </summary>
        private static void CellBitPositionInfoDisp(CellBitPositionInfo bitPositionCell, IOOtherStationCell cell)
        {
            if (bitPositionCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else if (bitPositionCell.EditStatus)
            {
                cell._root.Background = Brushes.LightGreen;
            }
            else
            {
                cell._root.Background = Brushes.White;
            }
            cell._txtValue.Text = bitPositionCell.DispValue;
        }
        private static void CellServoAreaInfoDisp(CellServoAreaInfo servoAreaCell, IOOtherStationCell cell)
        {
            if (servoAreaCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else if (servoAreaCell.EditStatus)
            {
                cell._root.Background = Brushes.LightGreen;
            }
            else
            {
                cell._root.Background = Brushes.White;
            }
            cell._txtValue.Text = servoAreaCell.DispValue;
        }

        private static void CellPolarityInfoDisp(OSCellPolarityInfo polarityCell, IOOtherStationCell cell)
        {
            if (polarityCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else if (polarityCell.EditStatus)
            {
                cell._root.Background = Brushes.LightGreen;
            }
            else
            {
                cell._root.Background = Brushes.White;
            }
            cell._txtValue.Text = polarityCell.DispValue;
        }

        /// <summary>
        /// In monitor cells, "-" or empty text counts as no reading and is white. Otherwise
        /// IoStatusHI true shows Orange and false shows Cyan.
        /// </summary>
        private static void CellMonitorInfoDisp(OSCellMonitorInfo monitorCell, IOOtherStationCell cell)
        {
            if (monitorCell.DispValue == "-" || monitorCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else if (monitorCell.IoStatusHI)
            {
                cell._root.Background = Brushes.Orange;
            }
            else
            {
                cell._root.Background = Brushes.Cyan;
            }
            cell._txtValue.Text = monitorCell.DispValue;
        }

        /// <summary>
        /// Unlike CellMonitorInfoDisp, only empty text counts as blank here. A "-" value is
        /// therefore coloured Orange or Cyan according to IoStatusHI.
        /// </summary>
        private static void CellServoAreaMonitorInfoDisp(OSCellServoAreaMonitorInfo monitorCell, IOOtherStationCell cell)
        {
            if (monitorCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else if (monitorCell.IoStatusHI)
            {
                cell._root.Background = Brushes.Orange;
            }
            else
            {
                cell._root.Background = Brushes.Cyan;
            }
            cell._txtValue.Text = monitorCell.DispValue;
        }

        /// <summary>
        /// Bindings must use the registered name "OSIOdataItem". The default is null. WPF raises no
        /// callback when the new value equals the old one, so a cell object changed in place is not
        /// redrawn until a different instance is assigned.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register("OSIOdataItem", typeof(OSCellInfo),
        typeof(IOOtherStationCell),
        new PropertyMetadata(null, ValueChanged));
    }
}
