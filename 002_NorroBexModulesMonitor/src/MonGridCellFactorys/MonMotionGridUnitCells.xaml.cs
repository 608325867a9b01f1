/*
 * Code-behind for a grid cell that shows the row's unit text left-aligned, with 5 units of padding
 * on each side. The text is taken from ItemMonDisp.Unit once, when the cell is built, and a dash
 * stands in when the unit is null or empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


using C1.WPF.FlexGrid;

using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Modules.Monitor.Views;
using NorroBex.Modules.Monitor.Models;


namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// Interaction logic for MonMotionGridUnitCells.xaml
    /// </summary>
    public partial class MonMotionGridUnitCells : UserControl
    {
        /// <summary>
        /// Shown when Unit is null or empty, so the column never displays a blank unit.
        /// </summary>
        private const string _NOUNIT = "－";

        public string BindNm { get; set; }

        public virtual Row Row
        {
            set
            {
                BindCell(value.DataItem);
            }
        }

        public MonMotionGridUnitCells(C1.WPF.FlexGrid.Row row)
        {
            InitializeComponent();

            string sUnitString = string.Empty;

            ItemMonDisp dataItem = row.DataItem as ItemMonDisp;
            // Rows whose item is not an ItemMonDisp return before the text block is styled or
            // filled.
            if (dataItem == null) return;

            this._txtAxisValue.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            this._txtAxisValue.TextAlignment = System.Windows.TextAlignment.Left;
            this._txtAxisValue.Padding = new Thickness(5, 0, 5, 0);

            //単位がnull、又は空の場合「-」で対処
            if (!string.IsNullOrEmpty(dataItem.Unit))
            {
                sUnitString = dataItem.Unit;
            }
            else
            {
                sUnitString = _NOUNIT;
            }

            _txtAxisValue.Text = sUnitString;

            BindCell(row.DataItem);

        }

        // Gridの情報（１行,監視項目クラス）を渡して、バインドさせる
        private void BindCell(object dataItem)
        {
            Binding bindVal = new Binding(this.BindNm);
            bindVal.Source = dataItem;
        }
    }
}
