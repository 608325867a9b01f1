/*
 * Edits nibble, nibble-ex and bit class values as right-aligned text, with a supplement panel that
 * shows the allowed range and initial value but keeps its setting line hidden. The text box is
 * registered as the panel's anchor in the constructor, and the control disposes itself on
 * Unloaded, which closes the panel.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridAxisNibbleEditCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridAxisNibbleEditCells : ParaSupplementWindowBase
    {
        public string EditValue
        {
            get { return _txtVal.Text; }
        }
        public string SettingVal { get; set; }
        private DataItem.ItemSupplementWindow _data = new DataItem.ItemSupplementWindow();

        public ParaGridAxisNibbleEditCells(DataItem.ItemParameterEditValue rowdat)
        {
            InitializeComponent();
            // _Ctrl must be set before Loaded is raised, since Base_Loaded returns early when it
            // is null.
            _Ctrl = _txtVal;
            _txtVal.TextAlignment = TextAlignment.Right;
            int iCharLen = rowdat.Size*2;
            string defVal = rowdat.GetDispVal();
            _txtVal.Text = rowdat.GetDispVal();
            _data.SettingRangeVal = rowdat.GetDispMinVal() + " - " + rowdat.GetDispMaxVal();
            _data.DefInitVal = rowdat.GetInitialDispVal(false, string.Empty);
            _data.SettingVisible = "Collapsed";
            _Item.Add(_data);

            Loaded += (s, e) => Base_Loaded();
            Unloaded += ParaGridAxisNibbleEditCells_Unloaded;
        }

        private void ParaGridAxisNibbleEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            Unloaded -= ParaGridAxisNibbleEditCells_Unloaded;
            Dispose();
        }
    }
}
