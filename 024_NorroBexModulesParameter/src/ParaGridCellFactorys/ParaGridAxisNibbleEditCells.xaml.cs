/*
 * Edit cell that pairs a right-aligned text box, prefilled with the row's display value, with the
 * floating supplement window from ParaSupplementWindowBase. The window shows the min–max range and
 * the initial value but no unit preview. The constructor fills _Ctrl and _Item before Loaded
 * because Base_Loaded needs both to open the window. Unloaded disposes it.
 */
using System.Windows;
using NorroBex.Modules.Parameter.DataItem;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    public partial class ParaGridAxisNibbleEditCells : ParaSupplementWindowBase
    {
        public string EditValue { get { return _txtVal.Text; } }
        public string SettingVal { get; set; }

        private ItemSupplementWindow _data = new ItemSupplementWindow();

        public ParaGridAxisNibbleEditCells(ItemParameterEditValue rowdat, bool refUnitSelectedFlg)
        {
            InitializeComponent();
            _Ctrl = _txtVal;

            _txtVal.TextAlignment = TextAlignment.Right;

            _txtVal.Text = rowdat.GetDispVal(refUnitSelectedFlg);

            _data.SettingRangeVal = rowdat.GetDispMinVal(refUnitSelectedFlg) + " - " + rowdat.GetDispMaxVal(refUnitSelectedFlg);
            _data.DefInitVal = rowdat.GetInitialDispVal(false, refUnitSelectedFlg, string.Empty);
            // This cell has no unit-multiplier preview, so the setting row of the supplement
            // window stays collapsed.
            _data.SettingVisible = "Collapsed";

            // The auto-reflection indicator in the window follows the row's AutoReflectionFlg.
            if (rowdat.AutoReflectionFlg)
                _data.AutoReflectVisible = Visibility.Visible;
            else
                _data.AutoReflectVisible = Visibility.Collapsed;
            _Item.Add(_data);

            Loaded += (s, e) => { Base_Loaded(); };
            Unloaded += new RoutedEventHandler(ParaGridAxisNibbleEditCells_Unloaded);

        }


        void ParaGridAxisNibbleEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            // The handler detaches itself before Dispose so a later Unloaded cannot reach Dispose
            // again; the base also guards Dispose with a flag.
            this.Unloaded -= new RoutedEventHandler(ParaGridAxisNibbleEditCells_Unloaded);

            Dispose();
        }
    }
}
