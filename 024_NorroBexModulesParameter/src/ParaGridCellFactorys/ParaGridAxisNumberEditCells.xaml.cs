/*
 * Edit cell for a numeric parameter. Besides the supplement window's range and initial value, it
 * shows a live preview of the typed value multiplied by the row's unit multiplier, followed by the
 * unit name. The conversion multiplier and unit are used only when both refUnitSelectedFlg and the
 * row's RefUnitFlg are set; otherwise the plain ones are used. The constructor works out from the
 * multiplier whether the preview is an integer or has a fixed number of decimals, then renders the
 * first preview. Each TextChanged recomputes it through SetTextVal, which writes _data.SettingVal
 * for the window to show. Unloaded removes the handler and disposes the window.
 */
using System;
using System.Globalization;
using System.Windows;
using NorroBex.Modules.Parameter.DataItem;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    public partial class ParaGridAxisNumberEditCells : ParaSupplementWindowBase
    {
        public string EditValue { get { return _txtVal.Text; } }
        public string SettingVal { get; set; }
        private float _UnitMultiplier;
        private string _UnitName;
        /// <summary>
        /// Holds the multiplier's fractional digits after trailing zeros are trimmed; only its
        /// length is used, as the decimal count of the preview format.
        /// </summary>
        private char[] _cPoint;
        /// <summary>
        /// True when the multiplier has a fractional part. It selects the decimal-formatted preview
        /// instead of the long multiplication.
        /// </summary>
        private bool _bPointFlg = true;
        private bool _RefUnitSelectedFlg;
        private bool _RefUnitFlg;
        private float _UnitMultiplierConversion;
        private string _UnitNameConversion;


        private ItemSupplementWindow _data = new ItemSupplementWindow();

        public ParaGridAxisNumberEditCells(ItemParameterEditValue rowdat, bool refUnitSelectedFlg)
        {
            InitializeComponent();
            _Ctrl = _txtVal;
            _UnitMultiplier = rowdat.UnitMultiplier;
            _UnitName = rowdat.UnitName;
            _RefUnitSelectedFlg = refUnitSelectedFlg;
            _RefUnitFlg = rowdat.RefUnitFlg;
            _UnitMultiplierConversion = rowdat.UnitMultiplier_Conversion;
            _UnitNameConversion = rowdat.UnitName_Conversion;
            // Falls back to the row's Unit when UnitName is empty; if both are empty, the preview
            // stays hidden below.
            if (string.IsNullOrEmpty(_UnitName))
            {
                _UnitName = rowdat.Unit;
            }

            _txtVal.TextAlignment = TextAlignment.Right;
            _txtVal.Text = rowdat.GetDispVal(refUnitSelectedFlg);

            _data.SettingRangeVal = rowdat.GetDispMinVal(refUnitSelectedFlg) + " - " + rowdat.GetDispMaxVal(refUnitSelectedFlg);
            _data.DefInitVal = rowdat.GetInitialDispVal(false, refUnitSelectedFlg, string.Empty);
            if (string.IsNullOrEmpty(_UnitName))
            {
                _data.SettingVisible = "Collapsed";
            }
            else
            {
                _data.SettingVisible = "Visible";
                string[] num;
                // Counts the multiplier's decimals from its invariant decimal text. Example: 0.01
                // gives "0.01", which splits into "0" and "01", so two decimals. 10 gives "10",
                // trimmed to "1", with no dot, so integer mode. Trimming zeros shortens only the
                // integer part in that case, and that part is not used.
                if (_RefUnitSelectedFlg && _RefUnitFlg)
                    num = ((decimal)_UnitMultiplierConversion).ToString(CultureInfo.InvariantCulture).TrimEnd('0').Split('.');
                else
                    num = ((decimal)_UnitMultiplier).ToString(CultureInfo.InvariantCulture).TrimEnd('0').Split('.');
                if (num.Length == 2)
                {
                    _cPoint = num[1].ToCharArray();
                    _bPointFlg = true;
                }
                else
                {
                    _bPointFlg = false;
                }
                // Builds the first preview before the handler is attached, so it shows even if the
                // text never changes.
                SetTextVal(rowdat.GetDispVal(refUnitSelectedFlg));
                _txtVal.TextChanged += _txtVal_TextChanged;
            }

            if (rowdat.AutoReflectionFlg)
                _data.AutoReflectVisible = Visibility.Visible;
            else
                _data.AutoReflectVisible = Visibility.Collapsed;

            _Item.Add(_data);

            Loaded += (s, e) => { Base_Loaded(); };
            Unloaded += new RoutedEventHandler(ParaGridAxisNumberEditCells_Unloaded);
        }

        void ParaGridAxisNumberEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            // Mirrors the constructor, which subscribes only when a unit name exists.
            if (!string.IsNullOrEmpty(_UnitName))
                _txtVal.TextChanged -= _txtVal_TextChanged;
            this.Unloaded -= new RoutedEventHandler(ParaGridAxisNumberEditCells_Unloaded);

            Dispose();
        }

        void _txtVal_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            var box = sender as System.Windows.Controls.TextBox;
            if (box == null)
                return;
            SetTextVal(box.Text);
        }
        /// <summary>
        /// Empty text previews as zero. In integer mode a long input is multiplied by the
        /// multiplier parsed as a long; for example, input "3" with multiplier 10 and unit mm gives
        /// "30 [mm]". A non-integer input is previewed only in conversion mode, as a decimal
        /// product; otherwise SettingVal keeps its previous text. Decimal mode takes its number
        /// from CreateSettingVal.
        /// </summary>
        private void SetTextVal(String sInputVal)
        {

            if (string.IsNullOrEmpty(sInputVal))
            {
                sInputVal = "0";
            }
            if (_bPointFlg == false)
            {
                if (long.TryParse(sInputVal, out long lVal))
                {
                    long size;
                    if (_RefUnitSelectedFlg && _RefUnitFlg)
                    {
                        size = long.Parse(_UnitMultiplierConversion.ToString());
                        _data.SettingVal = (lVal * size).ToString() + " [" + _UnitNameConversion + "]";
                    }
                    else
                    {
                        size = long.Parse(_UnitMultiplier.ToString());
                        _data.SettingVal = (lVal * size).ToString() + " [" + _UnitName + "]";
                    }

                }
                else if (_RefUnitSelectedFlg && _RefUnitFlg && decimal.TryParse(sInputVal, out decimal dValue))
                {
                    long size = 0;

                    size = long.Parse(_UnitMultiplierConversion.ToString());
                    _data.SettingVal = (dValue * size).ToString() + " [" + _UnitNameConversion + "]";
                }
            }
            else
            {
                if (_RefUnitSelectedFlg && _RefUnitFlg)
                    _data.SettingVal = CreateSettingVal(sInputVal) + " [" + _UnitNameConversion + "]";
                else
                    _data.SettingVal = CreateSettingVal(sInputVal) + " [" + _UnitName + "]";
            }
        }

        /// <summary>
        /// Formats input × multiplier with exactly as many decimals as the multiplier has. For
        /// example, input "5" with multiplier 0.01 uses format "0.00" and gives "0.05". A non-long
        /// input gives a decimal product only in conversion mode; anything else returns the
        /// unformatted "0".
        /// </summary>
        private string CreateSettingVal(string sInputVal)
        {
            string sRetVal = "0";
            string sStrFormat = "0." + new string('0', _cPoint.Length);

            if (long.TryParse(sInputVal, out long val))
            {
                if (_RefUnitSelectedFlg && _RefUnitFlg)
                    sRetVal = (val * (decimal)_UnitMultiplierConversion).ToString(sStrFormat);
                else
                    sRetVal = (val * _UnitMultiplier).ToString(sStrFormat);
            }
            else if(_RefUnitSelectedFlg && _RefUnitFlg && decimal.TryParse(sInputVal, out decimal dValue))
            {
                sRetVal = (dValue * (decimal)_UnitMultiplierConversion).ToString(sStrFormat);
            }
            return sRetVal;
        }
    }
}
