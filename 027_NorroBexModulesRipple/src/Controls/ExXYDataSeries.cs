/*
 * Extends the C1Chart XYDataSeries with three settable properties, OriginValuesSource, OffsetY and
 * IsShow; the constructor starts OffsetY at 0.0 and IsShow at true.
 */
using System.Collections;
using C1.WPF.C1Chart;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ExtendingXYdataseries of C1Chart
    /// </summary>
    public class ExXYDataSeries : XYDataSeries
    {
        #region public
        public IEnumerable OriginValuesSource { get; set; }
        public double OffsetY { get; set; }
        public bool IsShow { get; set; }
        #endregion

        public ExXYDataSeries()
        {
            OffsetY = 0.0;
            IsShow = true;
        }
    }
}
