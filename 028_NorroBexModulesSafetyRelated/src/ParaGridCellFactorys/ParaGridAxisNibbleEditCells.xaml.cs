/*
 * A grid cell editor that shows a parameter's display value right-aligned in its text field,
 * formatted by GetDispVal for the chosen unit mode. EditValue returns the current text unchanged.
 * The Unloaded handler only detaches itself.
 */
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.SafetyRelated.DataItem;

namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    public partial class ParaGridAxisNibbleEditCells : UserControl
    {
        public string EditValue
        {
            get
            {
                return this._txtVal.Text;
            }
        }

        public ParaGridAxisNibbleEditCells(ItemParameterEditValue rowdat, bool refUnitSelectedFlg)
        {
            InitializeComponent();
            _txtVal.TextAlignment = TextAlignment.Right;

            int binaryLength = rowdat.Size * 2;
            rowdat.GetDispVal(refUnitSelectedFlg);
            // The text is shown and read back as is, and no parsing or unit conversion happens in
            // this control.
            _txtVal.Text = rowdat.GetDispVal(refUnitSelectedFlg);

            Unloaded += new RoutedEventHandler(ParaGridAxisNibbleEditCells_Unloaded);
        }

        private void ParaGridAxisNibbleEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= new RoutedEventHandler(ParaGridAxisNibbleEditCells_Unloaded);
        }
    }
}
