/*
 * Customizes the axis selection grid. Cells at non-negative rows and columns get a thin gray
 * border, and the IsTarget column (index 2) shows a check box instead of text. The box's checked
 * state is bound two-way to the row's data item through the column's own binding path. Its enabled
 * state follows the row's CanSelect property one way, so an axis that cannot be selected shows a
 * disabled box.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    /// <summary>
    /// SelectAxisGridCellFactory
    /// </summary>
    internal class SelectAxisGridCellFactory : CellFactory
    {
        #region 列名(ColumnItem)
        /// <summary>
        /// 列名(ColumnItem)
        /// </summary>
        public enum ColumnItem : int
        {
            /// <summary>
            ///　軸名称(Machine)
            /// </summary>
            TypeName = 0,
            /// <summary>
            /// 軸名:ColumnNumber(1)
            /// </summary>
            AxisName,
            /// <summary>
            /// 選択状態:ColumnNumber(2)
            /// </summary>
            IsTarget,
            /// <summary>
            /// 選択可能状態:ColumnNumber(3)
            /// </summary>
            CanSelect,
            /// <summary>
            /// モータ仕様:ColumnNumber(4)
            /// </summary>
            MotorType
        }
        #endregion

        #region プロパティ
        public MultiTuningSelectAxisPageViewModel VM { get; set; }
        #endregion

        #region デリゲート

        /// <summary>
        /// セルサイズのオーバーライド
        /// </summary>
        public override FrameworkElement CreateCell(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            // Builds the default cell and adds the border only when the result is a Border.
            var result = base.CreateCell(grid, cellType, rng);
            Border bk = result as Border;
            if (bk != null)
            {
                if (rng.Row >= 0 && rng.Column >= 0)
                {
                    bk.BorderBrush = new SolidColorBrush(Color.FromRgb(128, 128, 128));
                    bk.BorderThickness = new Thickness(0.5);
                }
            }
            return result;
        }

        /// <summary>
        /// セル内容のオーバーライド
        /// </summary>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // The replacement below happens only when the base produced a child for a data cell.
            base.CreateCellContent(grid, bdr, rng);
            // check whether this is a data cell
            if (bdr != null && bdr.Child != null)
            {
                if (rng.Row >= 0 && rng.Column >= 0)
                {
                    //選択カラム
                    if (rng.Column == (int)ColumnItem.IsTarget)
                    {
                        //選択列カラムボタン追加
                        var checkBox = new CheckBox()
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            VerticalAlignment = System.Windows.VerticalAlignment.Center
                        };

                        var rowVm = grid.Rows[rng.Row].DataItem;

                        var bindPath = grid.Columns[rng.Column].Binding.Path;
                        // CanSelect is resolved by name on the row item, independent of the column
                        // bindings.
                        var bindPath2 = new PropertyPath("CanSelect");

                        var binding = new Binding()
                        {
                            Path = bindPath,
                            Source = rowVm,
                            Mode = BindingMode.TwoWay
                        };
                        // TwoWay: checking or clearing the box writes back to the row item's
                        // property named by the column's binding path.
                        checkBox.SetBinding(CheckBox.IsCheckedProperty, binding);

                        var binding2 = new Binding()
                        {
                            Path = bindPath2,
                            Source = rowVm,
                            Mode = BindingMode.OneWay
                        };
                        // OneWay: the row item decides whether the box can be clicked; the box
                        // never writes CanSelect.
                        checkBox.SetBinding(CheckBox.IsEnabledProperty, binding2);

                        // Clears the default text content before the check box takes its place.
                        bdr.Child = null;
                        bdr.Child = checkBox;
                    }
                }
            }
        }

        #endregion
    }
}
