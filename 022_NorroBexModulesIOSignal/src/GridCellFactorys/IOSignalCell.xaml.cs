/*
 * Renders one IO grid cell as a WPF user control. The grid binds the control's value property to a
 * CellInfo. On each change, ValueChanged checks the cell's concrete type and passes it to the
 * matching display method, which picks the background color and shows DispValue. Hi states show
 * orange and Lo states cyan, edited pin and polarity cells show light green, and empty values show
 * white; cells of no specific subclass, note cells included, fall through to the generic branch.
 */
using NorroBex.Modules.IOSignal.DataItem;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.IOSignal.GridCellFactorys
{
    /// <summary>
    /// IOSignalCell.xaml の相互作用ロジック
    /// </summary>
    public partial class IOSignalCell : UserControl
    {
        /// <summary>
        /// Registered under the name IOdataItem with a null default, so ValueChanged runs whenever
        /// the bound cell object changes.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("IOdataItem", typeof(CellInfo), typeof(IOSignalCell),
                new PropertyMetadata(null, new PropertyChangedCallback(ValueChanged)));

        public IOSignalCell()
        {
            InitializeComponent();
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as IOSignalCell;
            if (owner == null) return;

            // A null value, or one that is not a CellInfo, leaves the control unchanged.
            CellInfo data = e.NewValue as CellInfo;
            if (data == null) return;

            // Each subclass check returns after drawing. CellConnectorNoteInfo has no branch of
            // its own and reaches the generic code below.
            var connectCell = data as CellConnectInfo;
            if (connectCell != null)
            {
                CellConnectInfoDisp(connectCell, owner);
                return;
            }

            var pinnoCell = data as CellPinNoInfo;
            if (pinnoCell != null)
            {
                CellPinNoInfoDisp(pinnoCell, owner);
                return;
            }

            var polarityCell = data as CellPolarityInfo;
            if (polarityCell != null)
            {
                CellPolarityInfoDisp(polarityCell, owner);
                return;
            }
            var monitorCell = data as CellMonitorInfo;
            if (monitorCell != null)
            {
                CellMonitorInfoDisp(monitorCell, owner);
                return;
            }

            var Cell = data as CellConnectorStatusInfo;
            if (Cell != null)
            {
                CellConnectorStatusInfoDisp(Cell, owner);
                return;
            }

            if (data != null)
            {
                // Note cells get a light background, and red text when they show the
                // IO_ALLOCATION_NECESSARY resource text. Other plain cells are gray when they show
                // "-" and white otherwise.
                if (data.Type == CellDataType.NOTE)
                {
                    owner._root.Background = Brushes.WhiteSmoke;
                    if (data.DispValue == global::NorroBex.Modules.IOSignal.Properties.Resources.IO_ALLOCATION_NECESSARY)
                    {
                        owner.Foreground = Brushes.Red;
                    }
                }
                else
                {
                    if (data.DispValue.CompareTo("-") != 0)
                    {
                        owner._root.Background = Brushes.White;
                    }
                    else
                    {
                        owner._root.Background = Brushes.Gray;
                    }
                }
                owner._txtValue.Text = data.DispValue;
            }
        }


        private static void CellConnectInfoDisp(
            CellConnectInfo connectCell,
            IOSignalCell cell
            )
        {

            // Read-only takes priority over every other state, and an empty editable cell is
            // white. Only CONNECTER cells show Hi/Lo colors, and a CONNECTER cell with an
            // overlapping signal also gets red text; common connector cells are white.
            if (connectCell.ReadOnly == true)
            {
                cell._root.Background = Brushes.Gray;
            }
            else if (connectCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else
            {
                if (connectCell.Type == CellDataType.CONNECTER)
                {
                    if (connectCell.IoStatusHI == true)
                    {
                        cell._root.Background = Brushes.Orange;
                    }
                    else
                    {
                        cell._root.Background = Brushes.Cyan;
                    }

                    if (connectCell.OverLap == true)
                    {
                        cell.Foreground = Brushes.Red;
                    }
                }
                else
                {
                    cell._root.Background = Brushes.White;
                }
            }
            cell._txtValue.Text = connectCell.DispValue;
        }
        private static void CellConnectorStatusInfoDisp(
           CellConnectorStatusInfo connectCell,
           IOSignalCell cell
           )
        {

            // An empty status cell is white. Otherwise IsHi picks orange or cyan, so a status cell
            // showing "-" also shows the Lo color.
            if (connectCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else
            {
                if (connectCell.IsHi == true)
                {
                    cell._root.Background = Brushes.Orange;
                }
                else
                {
                    cell._root.Background = Brushes.Cyan;
                }
            }
            cell._txtValue.Text = connectCell.DispValue;
        }
        private static void CellPinNoInfoDisp(
        CellPinNoInfo pinnoCell,
           IOSignalCell cell
           )
        {
            if (pinnoCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else
            {
                // A pin number cell that has a value turns light green once EditStatus is set.
                if (pinnoCell.EditStatus == true)
                {
                    cell._root.Background = Brushes.LightGreen;
                }
                else
                {
                    cell._root.Background = Brushes.White;
                }
            }
            cell._txtValue.Text = pinnoCell.DispValue;
        }

        private static void CellPolarityInfoDisp(
            CellPolarityInfo polarityCell,
            IOSignalCell cell
            )
        {
            if (polarityCell.DispValue == "")
            {
                cell._root.Background = Brushes.White;
            }
            else
            {
                if (polarityCell.EditStatus == true)
                {
                    cell._root.Background = Brushes.LightGreen;
                }
                else
                {
                    cell._root.Background = Brushes.White;
                }
            }
            cell._txtValue.Text = polarityCell.DispValue;
        }

        private static void CellMonitorInfoDisp(
            CellMonitorInfo monitorCell,
            IOSignalCell cell
            )
        {
            // Monitor cells that show "-" or nothing stay white, so Hi/Lo colors appear only for
            // real readings.
            if ((monitorCell.DispValue == "-") ||
                (monitorCell.DispValue == ""))
            {
                cell._root.Background = Brushes.White;
            }
            else
            {
                if (monitorCell.IoStatusHI == true)
                {
                    cell._root.Background = Brushes.Orange;
                }
                else
                {
                    cell._root.Background = Brushes.Cyan;
                }
            }
            cell._txtValue.Text = monitorCell.DispValue;
        }
    }
}
