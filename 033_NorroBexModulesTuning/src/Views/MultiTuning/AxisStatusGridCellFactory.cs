/*
 * Colors status cells in the axis status grid. For any column whose binding path contains
 * "TuningStatus", the displayed string is turned back into a status value through TuningConvter.
 * The cell is painted red with white text when that status counts as an error, and white with
 * black text otherwise.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.Tuning.Converters;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    internal class AxisStatusGridCellFactory : CellFactory
    {
        #region プロパティ
        /// <summary>
        /// Must be assigned before any status cell is built, since its ConvertBack is called
        /// without a null check.
        /// </summary>
        public TuningStatusConverter TuningConvter { get; set; }
        #endregion
        #region メソッド
        /// <summary>
        /// （オーバーライド）セル内容の作成
        /// </summary>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // First create the default cell content (just the data value):
            base.CreateCellContent(grid, bdr, rng);

            Column col = grid.Columns[rng.Column];
            var pi = col.PropertyInfo;

            // The match is a case-sensitive substring test, so any binding path containing
            // TuningStatus qualifies.
            if (col.Binding.Path.Path.IndexOf("TuningStatus") > -1)
            {

                // The cell value is cast to string, so a status column must hold string values.
                string value = (string)grid[rng.Row, rng.Column];
                MultiTuningCommon.MultiTuningStatus conVal =
                           (MultiTuningCommon.MultiTuningStatus)TuningConvter.ConvertBack(value, null, null, null);
                TextBlock txtBlk = bdr.Child as TextBlock;
                // Without a TextBlock from the base content there is nothing to recolor, so the
                // cell keeps its default look.
                if(txtBlk == null)
                {
                    return;
                }

                if (MultiTuningCommon.IsErrTuningStatus(conVal))
                {
                    bdr.Background = new SolidColorBrush(Colors.Red);
                    txtBlk.Foreground = new SolidColorBrush(Colors.White);
                }
                else
                {
                    // Non-error statuses are set explicitly, so every status cell gets a defined
                    // color pair.
                    bdr.Background = new SolidColorBrush(Colors.White);
                    txtBlk.Foreground = new SolidColorBrush(Colors.Black);
                }
            }
        }
        #endregion
    }
}
