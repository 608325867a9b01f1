/*
 * Grid cell that a C1FlexGrid cell factory uses for the Status and DispLang columns of
 * support-model rows. The factory creates a cell, sets its Tag to the row's data item and binds
 * the matching dependency property to that item's property of the same name. The change callbacks
 * copy the value into the cell's text and color the cell from flags on the row. Other columns fall
 * back to the grid's default content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using C1.WPF.FlexGrid;

using NorroBex.Functions.Jaltavia;
using NorroBex.ViewModels;

namespace NorroBex.GridCellFactorys
{
    /// <summary>
    /// 支援モデルのステータスのセルコントロールロジック
    /// </summary>
    public partial class SupportModelStatusCell : UserControl
    {
        /// <summary>
        /// A change runs StatusChanged, which acts only when Tag is a ModelItemRowData and the new
        /// value is a string.
        /// </summary>
        public static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof(string), typeof(SupportModelStatusCell), new PropertyMetadata(null, StatusChanged));

        /// <summary>
        /// Registered under the name DispLang to match the bound column path; a change runs
        /// LanguageChanged.
        /// </summary>
        public static readonly DependencyProperty LanguageProperty =
            DependencyProperty.Register("DispLang", typeof(string), typeof(SupportModelStatusCell), new PropertyMetadata(null, LanguageChanged));

        public SupportModelStatusCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Statusに変更が発生したら、ViewModelのデータも更新します。
        /// </summary>
        /// <param name="d">sender</param>
        /// <param name="e">変更イベント</param>
        private static void StatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SupportModelStatusCell cell)
            {
                if (cell.Tag is ModelItemRowData rowData)
                {
                    if (e.NewValue is string value)
                    {
                        // Only a row whose Status_id is SupportModelStatus.RebootEequired gets the
                        // light green background.
                        if(rowData.Status_id == SupportModelStatus.RebootEequired)
                            cell._root.Background = Brushes.LightGreen;

                        cell._txtValue.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// DispLangに変更が発生したら、ViewModelのデータも更新します。
        /// </summary>
        /// <param name="d">sender</param>
        /// <param name="e">変更イベント</param>
        private static void LanguageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SupportModelStatusCell cell)
            {
                if (cell.Tag is ModelItemRowData rowData)
                {
                    if (e.NewValue is string value)
                    {
                        // Rows whose DispLangSupport is false show the language text in red.
                        if (!rowData.DispLangSupport)
                            cell.Foreground = Brushes.Red;

                        cell._txtValue.Text = value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 支援モデルのステータスのセルファクトリクラス
    /// </summary>
    public class SupportModelStatusCellFactory : CellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            var row = grid.Rows[rng.Row];
            // The column's binding path decides which kind of cell is built.
            var bindPath = grid.Columns[rng.Column].Binding.Path.Path;

            if (bindPath == "Status")
            {
                Binding b = new Binding(bindPath);
                var cell = new SupportModelStatusCell();
                bdr.Child = cell;
                bdr.Padding = new Thickness(0);
                // Tag is set before SetBinding because the first bound value triggers the change
                // callback, which reads Tag to find the row.
                cell.Tag = row.DataItem;
                b.Source = row.DataItem;
                cell.SetBinding(SupportModelStatusCell.StatusProperty, b);
            }
            else if (bindPath == "DispLang")
            {
                Binding b = new Binding(bindPath);
                var cell = new SupportModelStatusCell();
                bdr.Child = cell;
                bdr.Padding = new Thickness(0);
                cell.Tag = row.DataItem;
                b.Source = row.DataItem;
                cell.SetBinding(SupportModelStatusCell.LanguageProperty, b);
            }
            else
            {
                // Columns other than Status and DispLang get the grid's default content.
                base.CreateCellContent(grid, bdr, rng);
            }
        }
    }
}
