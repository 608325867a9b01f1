/*
 * Carries the C and D cursor values of one channel with their difference and unit. Each setter
 * raises PropertyChanged only on a real change, and the difference is not computed here, so
 * whoever sets the values keeps CursorCDDiffVal consistent.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// アナログチャネル毎のC,Dカーソル値と差分値
    /// </summary>
    public class CDCursorInfo : BindableBase
    {
        private double _CursorCVal;
        public double CursorCVal { get { return _CursorCVal; } set { SetProperty(ref _CursorCVal, value); } }

        private double _CursorDVal;
        public double CursorDVal { get { return _CursorDVal; } set { SetProperty(ref _CursorDVal, value); } }

        private double _CursorCDDiffVal;
        public double CursorCDDiffVal { get { return _CursorCDDiffVal; } set { SetProperty(ref _CursorCDDiffVal, value); } }

        private string _CursorCDUnit = string.Empty;
        public string CursorCDUnit { get { return _CursorCDUnit; } set { SetProperty(ref _CursorCDUnit, value); } }
    }
}
