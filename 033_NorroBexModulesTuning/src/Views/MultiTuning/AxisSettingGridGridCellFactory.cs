/*
 * Customizes the cells of the axis settings grid. Every cell at a non-negative row and column gets
 * a thin gray border. The two setting columns show a localized button, and the directive-input
 * column shows a check box bound to the row's data item. A button click is handed to the VM
 * property's OnAxisSetting with the integer kept in the button's Tag. The grid's column order must
 * match the ColumnItem numbers for the right cells to be replaced.
 */
using C1.WPF.FlexGrid;
using NorroBex.Infrastructure.Extensions;
using NorroBex.Modules.Tuning.Converters;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    /// <summary>
    /// Column checks compare rng.Column against ColumnItem values, so the enum order must match the
    /// grid's column order; for example Setting is 3, SettingAll is 4 and IsDirectiveInput is 5.
    /// </summary>
    internal class AxisSettingGridGridCellFactory : CellFactory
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
            /// 設定状態:ColumnNumber(2)
            /// </summary>
            IsConfigured,
            /// <summary>
            /// 疑似調整条件:ColumnNumber(3)
            /// </summary>
            Setting,
            /// <summary>
            /// 目標設定条件:ColumnNumber(4)
            /// </summary>
            SettingAll,
            /// <summary>
            /// 指令入力：ColumnNumber(5)
            /// </summary>
            IsDirectiveInput
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Receives button clicks; while it is null, Button_Click does nothing, so clicks are
        /// dropped until it is assigned.
        /// </summary>
        public MultiTuningSettingPageViewModel VM { get; set; }
        #endregion
        #region デリゲート

        /// <summary>
        /// セルサイズのオーバーライド
        /// </summary>
        public override FrameworkElement CreateCell(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            // Lets the base factory build the cell, then adjusts it only when the result is a
            // Border.
            var result = base.CreateCell(grid, cellType, rng);
            Border bk = result as Border;
            if (bk != null)
            {
                // Only ranges with non-negative row and column indexes get the border; other
                // ranges keep the base look.
                if (rng.Row >= 0 && rng.Column >= 0)
                {
                    // A new mid-gray brush and half-unit thickness are created for each cell
                    // built.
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
            // The base content is built first; the checks below replace it only when the base
            // produced a child.
            base.CreateCellContent(grid, bdr, rng);
            // check whether this is a data cell
            if (bdr != null && bdr.Child != null)
            {
                if (rng.Row >= 0 && rng.Column >= 0)
                {
                    //疑似設定条件カラム
                    if (rng.Column == (int)ColumnItem.Setting || rng.Column == (int)ColumnItem.SettingAll)
                    {
                        //疑似設定条件ボタン追加
                        var button = new Button();

                        string buttonText = string.Empty;
                        // Looks up the localized caption; a missing or non-string result falls
                        // back to an empty caption.
                        buttonText = new LocalizeExtension("MSG_CONFIGURATION") { ResxName = "NorroBex.Modules.Tuning.Properties.Resources" }.GetValue() as string;
                        if (string.IsNullOrEmpty(buttonText))
                        {
                            buttonText = string.Empty;
                        }
                        button.Content = buttonText;
                        button.Height = 22;
                        button.Width = 80;
                        button.HorizontalAlignment = HorizontalAlignment.Center;
                        button.VerticalAlignment = VerticalAlignment.Center;
                        // Every button built here uses the same handler; the Tag set below tells
                        // the handler which target was clicked.
                        button.Click += new RoutedEventHandler(Button_Click);

                        // The Tag encodes the target: SettingAll buttons carry 0, and axis rows
                        // carry the row index plus one, so the button in row 2 carries 3 and no
                        // axis row ever maps to 0.
                        if (rng.Column == (int)ColumnItem.SettingAll)
                        {
                            //目標条件はAll＝0
                            button.Tag = 0;
                        }
                        else
                        {
                            //軸行は、行番号+1を格納する
                            button.Tag = rng.Row + 1;
                        }
                        // Replacing Child discards the default text content of this cell.
                        bdr.Child = button;

                    }

                    //選択列カラム
                    if (rng.Column == (int)ColumnItem.IsDirectiveInput)
                    {
                        //選択列カラムボタン追加
                        var checkBox = new CheckBox()
                        {
                            HorizontalAlignment = HorizontalAlignment.Center,
                            VerticalAlignment = VerticalAlignment.Center
                        };
                        // Binds to the row's own data item with the column's binding path, TwoWay,
                        // so toggling the box writes straight back to that item's property.
                        var rowVm = grid.Rows[rng.Row].DataItem;
                        var bindPath = grid.Columns[rng.Column].Binding.Path;
                        var binding = new Binding()
                        {
                            Path = bindPath,
                            Source = rowVm,
                            Mode = BindingMode.TwoWay
                        };

                        checkBox.SetBinding(CheckBox.IsCheckedProperty, binding);

                        bdr.Child = checkBox;
                    }
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (VM != null)
            {
                var button = sender as Button;
                // The int cast holds because every button wired to this handler got an int Tag
                // above.
                VM.OnAxisSetting((int)button.Tag);
            }
        }
        #endregion
    }
}
