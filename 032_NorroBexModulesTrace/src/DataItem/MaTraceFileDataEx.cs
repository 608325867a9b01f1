/*
 * Wraps a loaded trace result and adds display state lists shaped like its analog and I/O traces.
 * The outer lists have one entry per trace group. Each inner list has one DispAxisDataState per
 * PlotY series, and only series that hold data start shown. The source object is kept in
 * OriginalData.
 */
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// トレース取得結果データ＋表示付加情報
    /// </summary>
    public class MaTraceFileDataEx : MaTraceFileData
    {
        /// <summary>
        /// データ区分＆データ毎の表示状態情報
        /// </summary>
        /// <remarks>アナロググループ用</remarks>
        public List<List<DispAxisDataState>> AxisDataVisibleAnalog { get; set; }

        /// <summary>
        /// データ区分＆データ毎の表示状態情報
        /// </summary>
        /// <remarks>I/Oグループ用</remarks>
        public List<List<DispAxisDataState>> AxisDataVisibleIO { get; set; }

        /// <summary>
        /// 元データ
        /// </summary>
        public MaTraceFileData OriginalData { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="org">元データ</param>
        public MaTraceFileDataEx(MaTraceFileData org)
        {
            // The inherited members of this instance are not filled from org here. The trace data
            // itself is reached through OriginalData, which RecentData.SetData uses as its
            // displayed data.
            this.OriginalData = org;

            this.AxisDataVisibleAnalog = new List<List<DispAxisDataState>>();

            for (int i = 0; i < org.DataTrace.Count; i++)
            {
                // An inner list is added even when the trace entry is null, left empty in that
                // case. This keeps outer index i in line with org.DataTrace[i].
                List<DispAxisDataState> element = new List<DispAxisDataState>();
                // アナログトレースに存在する場合
                if (org.DataTrace[i] != null)
                {
                    for (int j = 0; j < org.DataTrace[i].PlotY.Count; j++)
                    {
                        // A new state starts hidden and Collapsed. Only a non-null series with at
                        // least one point is switched to shown. For example, PlotY of [[1,2], []]
                        // gives [shown, hidden].
                        DispAxisDataState state = new DispAxisDataState();
                        // 軸のデータが存在する場合
                        if (org.DataTrace[i].PlotY[j] != null && org.DataTrace[i].PlotY[j].Count > 0)
                        {
                            // 表示する
                            state.IsDataShow = true;

                            state.DataVisibility = Visibility.Visible;
                        }

                        element.Add(state);
                    }
                }
                // When DataTrace is [entry with 2 series, null], the result is [[s0, s1], []].
                this.AxisDataVisibleAnalog.Add(element);
            }

            this.AxisDataVisibleIO = new List<List<DispAxisDataState>>();

            // The same build runs for the I/O traces, into a separate list with the same alignment
            // rule.
            for (int i = 0; i < org.IOTrace.Count; i++)
            {
                List<DispAxisDataState> element = new List<DispAxisDataState>();
                // I/Oトレースに存在する場合
                if (org.IOTrace[i] != null)
                {
                    for (int j = 0; j < org.IOTrace[i].PlotY.Count; j++)
                    {
                        DispAxisDataState state = new DispAxisDataState();

                        // 軸のデータが存在する場合
                        if (org.IOTrace[i].PlotY[j] != null && org.IOTrace[i].PlotY[j].Count > 0)
                        {
                            // 表示する
                            state.IsDataShow = true;

                            state.DataVisibility = Visibility.Visible;
                        }
                        element.Add(state);
                    }
                }
                this.AxisDataVisibleIO.Add(element);
            }
        }
    }
}
