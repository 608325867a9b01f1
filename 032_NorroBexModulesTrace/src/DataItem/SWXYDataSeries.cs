/*
 * A chart data series used for trace display, extended with per-series values: the original
 * source, a Y offset, a parent name, show flags and the trace item. A new series starts at offset
 * 0, shown, with no item.
 */
using C1.WPF.C1Chart;
using System.Collections;
using System.Collections.Generic;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// トレース表示用データ系列
    /// </summary>
    public class SWXYDataSeries : XYDataSeries
    {
        public IEnumerable OriginValuesSource { get; set; }

        public double OffsetY { get; set; }

        public string ParentNm { get; set; }

        public bool IsShow { get; set; }

        /// <summary>データ項目情報</summary>
        public MaTraceItem DataItem { get; set; }

        public bool IsShowBackup { get; set; }

        public SWXYDataSeries()
        {
            this.OffsetY = 0;
            this.IsShow = true;
            this.DataItem = null;
        }
    }
}
