/*
 * A grid cell editor for numeric parameters that shows the display value right-aligned and, when a
 * unit name exists, scales the entered text by a unit multiplier. The conversion multiplier is
 * used only when both the caller's flag and the row's RefUnitFlg are true; otherwise the row's
 * UnitMultiplier applies. Whether that multiplier has a fractional part selects the integer path
 * in SetTextVal, which runs once at construction and again on every text change.
 */
using System;
using System.Globalization;
using NorroBex.Modules.SafetyRelated.DataItem;

using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    public partial class ParaGridAxisNumberEditCells : UserControl
    {
        float _UnitMultiplier;
        string _UnitName;

        /// <summary>
        /// The multiplier's fraction digits. They are filled only when the multiplier has a decimal
        /// part.
        /// </summary>
        char[] _cPoint;
        bool _RefUnitSelectedFlg;
        // Refディスプレイ
        bool _RefUnitFlg;
        //換算値表示単位
        float _UnitMultiplierConversion;
        string _UnitNameConversion;

        /// <summary>
        /// Stays true when there is no unit name, in which case SetTextVal is never called.
        /// </summary>
        bool _bPointFlg = true;

        public string EditValue
        {
            get
            {
                return this._txtVal.Text;
            }
        }

        public ParaGridAxisNumberEditCells(ItemParameterEditValue rowdat, bool refUnitSelectedFlg)
        {
            InitializeComponent();

            _UnitMultiplier = rowdat.UnitMultiplier;
            _UnitName = rowdat.UnitName;
            _RefUnitSelectedFlg = refUnitSelectedFlg;
            _RefUnitFlg = rowdat.RefUnitFlg;
            _UnitMultiplierConversion = rowdat.UnitMultiplier_Conversion;
            _UnitNameConversion = rowdat.UnitName_Conversion;

            // If the unit name is empty, the row's Unit is used instead, which decides whether
            // scaling is set up.
            if (string.IsNullOrEmpty(_UnitName))
            {
                _UnitName = rowdat.Unit;
            }

            _txtVal.TextAlignment = TextAlignment.Right;
            _txtVal.Text = rowdat.GetDispVal(refUnitSelectedFlg);

            if (!string.IsNullOrEmpty(_UnitName))
            {
                string[] sp = null;
                if (_RefUnitSelectedFlg && _RefUnitFlg)
                {
                    // Worked example: 0.25 gives "0.25", then split into ["0","25"], so there are
                    // two fraction digits. A multiplier of 10 gives "10", which trims to "1", so
                    // there is one part and no point. Casting to decimal first gives a plain,
                    // culture-independent string.
                    sp = ((decimal)_UnitMultiplierConversion).ToString(CultureInfo.InvariantCulture).TrimEnd(new char[] { '0' }).Split(new char[] { '.' });
                }
                else
                { 
                    sp = ((decimal)_UnitMultiplier).ToString(CultureInfo.InvariantCulture).TrimEnd(new char[] { '0' }).Split(new char[] { '.' });
                }

                if (sp.Length == 2)
                {
                    _cPoint = sp[1].ToCharArray();
                    _bPointFlg = true;
                }
                else
                {
                    _bPointFlg = false;
                }

                SetTextVal(rowdat.GetDispVal(refUnitSelectedFlg));
                // The handler is attached after the initial call, so that call does not depend on
                // it. Unloaded detaches it under the same unit-name check.
                _txtVal.TextChanged += new TextChangedEventHandler(_txtVal_TextChanged);
            }

            Unloaded += new RoutedEventHandler(ParaGridAxisNumberEditCells_Unloaded);
        }

        private void ParaGridAxisNumberEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_UnitName))
            {
                _txtVal.TextChanged -= new TextChangedEventHandler(_txtVal_TextChanged);
            }

            Unloaded -= new RoutedEventHandler(ParaGridAxisNumberEditCells_Unloaded);
        }

        void _txtVal_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox == null) { return; }

            SetTextVal(txtBox.Text);
        }

        private void SetTextVal(string sInputVal)
        {
            // An empty field is treated as zero.
            if (string.IsNullOrEmpty(sInputVal)) { sInputVal = "0"; }
            
            if (_bPointFlg == false)
            {
                long ino;
                // Reached only for whole-number multipliers. For example, text "5" with a
                // multiplier of 10 yields 50.
                if (long.TryParse(sInputVal, out ino))
                {
                    long value=0;
                    if (_RefUnitSelectedFlg && _RefUnitFlg)
                    {
                        value = ino * long.Parse(_UnitMultiplierConversion.ToString());// Unitkaisan
                    }
                    else
                    {
                        value = ino * long.Parse(_UnitMultiplier.ToString());// Unitkaisan
                        
                    }
                }
                else
                {
                    decimal dino;
                    // The && order means that decimal parsing is tried only in reference-unit
                    // mode.
                    if (_RefUnitSelectedFlg && _RefUnitFlg && decimal.TryParse(sInputVal, out dino))
                    {
                        long value = ino * long.Parse(_UnitMultiplierConversion.ToString());// Unitkaisan
                    }
                }
            }
        }
    }
}
