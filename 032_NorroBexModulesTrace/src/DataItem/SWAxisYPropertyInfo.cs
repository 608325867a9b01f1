/*
 * View-model for one Y axis of a C1 chart: it holds the axis, its display title, the series
 * plotted against it and the brushes a colour picker can offer. Choosing a brush through
 * SelectBrush raises change notification and also recolours the axis, so the binding and the chart
 * stay in step.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Microsoft.Practices.Prism.Mvvm;

using C1.WPF.C1Chart;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// Y軸情報クラス
    /// </summary>
    public class SWAxisYPropertyInfo : BindableBase
    {
        #region フィールド
        /// <summary>
        /// 表示Y軸名
        /// </summary>
        private string _Title = string.Empty;

        /// <summary>
        /// Y軸色
        /// </summary>
        private SolidColorBrush _SelectBrush;

        /// <summary>
        /// データリスト
        /// </summary>
        private List<SWDataInfo> _Datas;

        /// <summary>
        /// Choices for the colour combo box, filled from TraceCommon.SELECT_COLORS in the
        /// constructor.
        /// </summary>
        private List<SolidColorBrush> _SelectBrushes;
        #endregion

        #region パブリックメンバ
        /// <summary>
        /// 操作対象Y軸
        /// </summary>
        public Axis TargetAxis;

        /// <summary>
        /// 表示軸名
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }

        /// <summary>
        /// 表示軸色
        /// </summary>
        public SolidColorBrush SelectBrush
        {
            get { return _SelectBrush; }
            set
            {
                SetProperty(ref _SelectBrush, value);
                // Runs on every set, even when SetProperty found the value unchanged; a null
                // TargetAxis throws here.
                TargetAxis.Foreground = _SelectBrush;
            }
        }

        /// <summary>
        /// 内包データリスト
        /// </summary>
        public List<SWDataInfo> Datas
        {
            get { return _Datas; }
            set { SetProperty(ref _Datas, value); }
        }

        /// <summary>
        /// コンボボックス用の列挙リスト
        /// </summary>
        public List<SolidColorBrush> SelectBrushes
        {
            get { return _SelectBrushes; }
            set { SetProperty(ref _SelectBrushes, value); }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="axis"></param>
        public SWAxisYPropertyInfo(Axis axis)
        {
            this.TargetAxis = axis;
            // A new list holding the same brush objects, so adding or removing entries here leaves
            // TraceCommon.SELECT_COLORS unchanged.
            this.SelectBrushes = new List<SolidColorBrush>(TraceCommon.SELECT_COLORS);
        }
        #endregion
    }
}
