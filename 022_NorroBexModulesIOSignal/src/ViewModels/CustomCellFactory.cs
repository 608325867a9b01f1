/*
 * Sets the look of each cell in the input/output signal grid by adjusting the Border that the base
 * factory builds. Header rows take their borders and highlight colors from per-station arrays in
 * the parent view model, indexed by column divided by BIT_NUM. Data rows are grayed out or colored
 * from flag bits in inputSignalData.iSelSignal. Borders are drawn in groups of eight columns, and
 * a helper adds thick edges when a signal's flags select a size pattern.
 */
using C1.WPF.FlexGrid;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// 入力・出力信号テーブルのセルの見た目を決めるクラス。
    /// ビット毎の信号状態を表示する。
    /// </summary>
    public class CustomCellFactory : C1.WPF.FlexGrid.CellFactory
    {
        /// <summary>
        /// 親のビューモデル。 
        /// </summary>
        private SettingPositionViewModel ViewModel;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        /// <param name="vm">親のビューモデル</param>
        public CustomCellFactory(SettingPositionViewModel vm)
        {
            // The view model is held for the factory's lifetime, so each CreateCell call reads its
            // current arrays and signal data.
            ViewModel = vm;
        }

        /// <summary>
        /// グリッドのセルの見た目を決めるメソッド。
        /// </summary>
        /// <param name="grid">対象のFlexGrid。</param>
        /// <param name="cellType">対象のCellType。</param>
        /// <param name="range">対象のCellRange。</param>
        /// <returns>引数のFlexGridとCellRangeに対応したセルのUI。</returns>
        public override FrameworkElement CreateCell(C1FlexGrid grid, CellType cellType, CellRange range)
        {
            FrameworkElement cell = base.CreateCell(grid, cellType, range);

            Border bdr = cell as Border;

            // Rows above HEADER_ROW_NUM are header rows and return early, so none of the data-row
            // coloring below reaches them.
            if (range.Row < ViewModel.HEADER_ROW_NUM)
            {
                // ヘッダー行の色と枠線を設定。
                if (range.Row == 0)
                {
                    bdr.BorderThickness = new Thickness(1, 1, 1, 1);
                    bdr.BorderBrush = new SolidColorBrush(Colors.Black);
                    // Row and column header cells in row 0 keep the base background; other cells
                    // turn green when the station that owns their column has its edit flag set.
                    if (cellType != CellType.RowHeader && cellType != CellType.ColumnHeader)
                    {
                        if (ViewModel.StationAddrressEdit[range.Column / ViewModel.BIT_NUM])
                        {
                            bdr.Background = Brushes.LightGreen;
                        }
                    }
                }
                if (range.Row == 1)
                {
                    bdr.BorderThickness = new Thickness(1, 1, 1, 1);
                    bdr.BorderBrush = new SolidColorBrush(Colors.Black);
                    if (cellType != CellType.RowHeader)
                    {
                        // A station still at STATIONADDRESS_INIT is grayed, but the edit check
                        // runs afterwards, so an edited transfer byte count shows green even while
                        // the address is initial.
                        if(ViewModel.StationAddrress[range.Column / ViewModel.BIT_NUM] == ViewModel.STATIONADDRESS_INIT)
                        {
                            bdr.Background = new SolidColorBrush(Colors.LightGray);
                        }

                        if (ViewModel.NumTransByteEdit[range.Column / ViewModel.BIT_NUM])
                        {
                            bdr.Background = Brushes.LightGreen;
                        }
                    }
                }
                if (range.Row == 2)
                {
                    // ビット番号の枠線を設定。
                    switch (range.Column % 8)
                    {
                        // Column % 8 gives the position inside an eight-column group: column 8
                        // hits case 0 with a thick left edge, column 15 hits case 7 with a thick
                        // right edge, and column 13 falls to the default with thin sides.
                        case 0:
                            bdr.BorderThickness = new Thickness(1, 1, 0.25, 1);
                            break;
                        case 7:
                            bdr.BorderThickness = new Thickness(0.25, 1, 1, 1);
                            break;
                        default:
                            bdr.BorderThickness = new Thickness(0.25, 1, 0.25, 1);
                            break;
                    }
                    bdr.BorderBrush = new SolidColorBrush(Colors.Black);
                }
                return cell;
            }

            // データセルの枠線を設定。
            switch (range.Column % 8)
            {
                // Data cells use the same grouping with thin top and bottom edges, so the thick
                // vertical lines continue down from the bit-number row.
                case 0:
                    bdr.BorderThickness = new Thickness(1, 0.25, 0.25, 0.25);
                    break;
                case 7:
                    bdr.BorderThickness = new Thickness(0.25, 0.25, 1, 0.25);
                    break;
                default:
                    bdr.BorderThickness = new Thickness(0.25, 0.25, 0.25, 0.25);
                    break;
            }

            // Data-row header cells keep the grouped thickness but return before the black brush
            // and background are set.
            if (cellType == CellType.RowHeader)
            {
                return cell;
            }
            // データセルの枠線を設定。
            bdr.BorderBrush = new SolidColorBrush(Colors.Black);

            var dataGrid = ViewModel.GRID;
            // transByte is the byte count of the station that owns this column, and it limits how
            // many data rows are active.
            var transByte = ViewModel.NumTransByte[range.Column / ViewModel.BIT_NUM];
            // A station with zero bytes or an initial address is grayed entirely, and no signal
            // flags are read for it.
            if (transByte == 0 ||                                                            // 送信データバイト数が0byte
                ViewModel.StationAddrress[range.Column / ViewModel.BIT_NUM] == ViewModel.STATIONADDRESS_INIT)   // ステーションアドレスが初期値
            {
                bdr.Background = new SolidColorBrush(Colors.LightGray);
                return cell;
            }
            // Rows past the byte count are grayed: with transByte 2, the rows at HEADER_ROW_NUM
            // and HEADER_ROW_NUM + 1 stay active, and every row from HEADER_ROW_NUM + 2 on is
            // gray.
            if (range.Row >= transByte + ViewModel.HEADER_ROW_NUM)
            {
                bdr.Background = new SolidColorBrush(Colors.LightGray);
                return cell;
            }

            // iSelSignal is indexed with the grid row and column directly, header rows included.
            // Its high bits are tested in a fixed order, so 0x80000000 wins over 0x40000000, which
            // wins over 0x20000000.
            long signal = ViewModel.inputSignalData.iSelSignal[range.Row, range.Column];
            if ((signal & 0x80000000) != 0)
            {
                // 現在選択中のセルは濃い青
                bdr.Background = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
                CellDataSizeBorderSelect(signal, bdr);
            }
            else if ((signal & 0x40000000) != 0)
            {
                // Editモードで無いときは緑
                if ((signal & 0x00FFFFFF) != 0)
                {
                    // When any of the low 24 bits is set, the cell gets a thick blue frame on all
                    // four sides instead of the size-pattern edges.
                    bdr.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
                    bdr.BorderThickness = new Thickness(2);
                    bdr.Background = Brushes.LightGreen;
                }
                else
                {
                    bdr.Background = Brushes.LightGreen;
                    CellDataSizeBorderSelect(signal, bdr);
                }
            }
            else if ((signal & 0x20000000) == 0)
            {
                // This branch runs only when all three tested high bits are clear, so the cell
                // keeps the grouped thin borders on a white background.
                bdr.Background = new SolidColorBrush(Colors.White);
            }
            else
            {
                // When 0x20000000 is the only one of the three bits set, the cell is light blue
                // and its edges come from the size pattern.
                bdr.Background = new SolidColorBrush(Color.FromArgb(255, 186, 221, 233));
                CellDataSizeBorderSelect(signal, bdr);
            }
            return cell;
        }


        /// <summary>
        /// 信号のデータサイズに応じてセルのボーダーを制御するメソッド。
        /// 選択中のセルか、Editモードでないときのセルに適用される。
        /// </summary>
        /// <param name="signal">信号。</param>
        /// <param name="bdr">対象のボーダー。</param>
        private void CellDataSizeBorderSelect(long signal, Border bdr)
        {

            // 2bit
            if ((signal & 0x2F000000) == 0x28000000)
            {
                // The mask 0x2F000000 keeps 0x20000000 plus the nibble 0x0F000000, so a pattern
                // matches only when 0x20000000 is set. Each nibble value maps to its own mix of
                // 2-wide edges in left, top, right, bottom order; for example, 0x2C000000 thickens
                // the left and top edges.
                bdr.BorderThickness = new Thickness(2, 0.25, 0.25, 0.25);
            }
            // 3bit
            else if ((signal & 0x2F000000) == 0x24000000)
            {
                bdr.BorderThickness = new Thickness(0.25, 2, 0.25, 0.25);
            }
            // 4bit
            else if ((signal & 0x2F000000) == 0x22000000)
            {
                bdr.BorderThickness = new Thickness(0.25, 0.25, 2, 0.25);
            }
            // 5bit
            else if ((signal & 0x2F000000) == 0x21000000)
            {
                bdr.BorderThickness = new Thickness(0.25, 0.25, 0.25, 2);
            }
            // 6bit
            else if ((signal & 0x2F000000) == 0x2C000000)
            {
                bdr.BorderThickness = new Thickness(2, 2, 0.25, 0.25);
            }
            // 7bit
            else if ((signal & 0x2F000000) == 0x26000000)
            {
                bdr.BorderThickness = new Thickness(0.25, 2, 2, 0.25);
            }
            // 8bit
            else if ((signal & 0x2F000000) == 0x23000000)
            {
                bdr.BorderThickness = new Thickness(0.25, 0.25, 2, 2);
            }
            // 9bit
            else if ((signal & 0x2F000000) == 0x29000000)
            {
                bdr.BorderThickness = new Thickness(2, 0.25, 0.25, 2);
            }
            // 10bit
            else if ((signal & 0x2F000000) == 0x2D000000)
            {
                bdr.BorderThickness = new Thickness(2, 2, 0.25, 2);
            }
            // 11bit
            else if ((signal & 0x2F000000) == 0x27000000)
            {
                bdr.BorderThickness = new Thickness(0.25, 2, 2, 2);
            }
            // 12bit
            else if ((signal & 0x2F000000) == 0x25000000)
            {
                bdr.BorderThickness = new Thickness(0.25, 2, 0.25, 2);
            }
            // A signal that matches no pattern keeps the thickness the caller had set, but every
            // call still ends with a black brush.
            bdr.BorderBrush = new SolidColorBrush(Colors.Black);
        }
    }
}
