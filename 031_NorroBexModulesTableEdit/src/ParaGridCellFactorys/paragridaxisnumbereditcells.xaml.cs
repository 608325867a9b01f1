/*
 * Edits number values as right-aligned text, with a supplement panel showing the allowed range and
 * initial value. When a unit name or unit exists, the panel also shows the typed value multiplied
 * by UnitMultiplier, with the unit in brackets, refreshed on every text change. The constructor
 * chooses integer or decimal arithmetic from the multiplier's digits after the point, and the
 * Unloaded handler detaches the text handler and disposes the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridAxisNumberEditCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridAxisNumberEditCells : ParaSupplementWindowBase
    {
        public string EditValue
        {
            get { return _txtVal.Text; }
        }
        public string SettingVal { get; set; }
        private float _UnitMultiplier;
        private string _UnitName;
        private char[] _cPoint;
        private bool _bPointFlg = true;
        private DataItem.ItemSupplementWindow _data = new DataItem.ItemSupplementWindow();

        public ParaGridAxisNumberEditCells(DataItem.ItemParameterEditValue rowdat)
        {
            InitializeComponent();
            _Ctrl = _txtVal;
            // 係数単位
            _UnitMultiplier = rowdat.UnitMultiplier;
            _UnitName = rowdat.UnitName;
            // UnitName falls back to Unit; when both are empty no conversion line is shown and no
            // text handler is attached.
            if (string.IsNullOrEmpty(_UnitName))
            {
                _UnitName = rowdat.Unit;
            }
            _txtVal.TextAlignment = TextAlignment.Right;
            _txtVal.Text = rowdat.GetDispVal();

            _data.SettingRangeVal = rowdat.GetDispMinVal() + " - " + rowdat.GetDispMaxVal();
            _data.DefInitVal = rowdat.GetInitialDispVal(false, string.Empty);

            if (string.IsNullOrEmpty(_UnitName))
            {
                _data.SettingVisible = "Collapsed";
            }
            else
            {
                _data.SettingVisible = "Visible";
                // Digits after the point choose the arithmetic: a multiplier of 0.5 prints as
                // "0.5" and splits into two parts, keeping one decimal place; 10 becomes "1" after
                // trailing zeros are trimmed, leaving one part, so integer arithmetic is used.
                string[] strSplit = ((decimal)_UnitMultiplier).ToString(CultureInfo.InvariantCulture).TrimEnd('0').Split(new char[] { '.' });
                if (strSplit.Length == 2)
                {
                    _cPoint = strSplit[1].ToCharArray();
                    _bPointFlg = true;
                }
                else
                {
                    _bPointFlg = false;
                }
                // The conversion line is filled once before the handler is attached, so it is
                // correct before the first edit.
                SetTextVal(rowdat.GetDispVal());
                _txtVal.TextChanged += _txtVal_TextChanged;
            }
            _Item.Add(_data);

            Loaded += (s, e) => Base_Loaded();
            Unloaded += ParaGridAxisNumberEditCells_Unloaded;
        }

        private void ParaGridAxisNumberEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_UnitName))
            {
                _txtVal.TextChanged -= _txtVal_TextChanged;
            }
            Unloaded -= ParaGridAxisNumberEditCells_Unloaded;
            Dispose();
        }

        private void _txtVal_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox sTarget = sender as TextBox;
            if (sTarget == null)
            {
                return;
            }
            SetTextVal(sTarget.Text);
        }

        private void SetTextVal(string sInputVal)
        {
            // Empty text is treated as 0, so the line shows 0 with the unit instead of going
            // blank.
            if (string.IsNullOrEmpty(sInputVal))
            {
                sInputVal = "0";
            }

            // 係数は整数の場合
            if (!_bPointFlg)
            {
                long iInput;
                // Text that is not a whole number leaves the previous conversion line unchanged;
                // with multiplier 10, input 7 shows "70 [unit]".
                if (long.TryParse(sInputVal, out iInput))
                {
                    long CompVal = long.Parse(_UnitMultiplier.ToString());
                    _data.SettingVal = (iInput * CompVal).ToString() + " [" + _UnitName + "]";
                }
            }
            else // 小数の場合
            {
                _data.SettingVal = CreateSettingVal(sInputVal) + " [" + _UnitName + "]";
            }
        }

        private string CreateSettingVal(string sInputVal)
        {
            string sOutputVal = "0";
            // Input must parse as a whole number, otherwise "0" is shown; with multiplier 0.5 and
            // input 3 the format is "0.0" and the result 1.5.
            string format = "0." + new string('0', _cPoint.Length);
            long iInput;
            if (long.TryParse(sInputVal, out iInput))
            {
                sOutputVal = (iInput * _UnitMultiplier).ToString(format);
            }

            return sOutputVal;
        }
    }
}
