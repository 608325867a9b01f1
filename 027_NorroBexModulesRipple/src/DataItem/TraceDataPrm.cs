/*
 * Describes one traced parameter (type, number, colour, status, name, unit) and, through
 * TraceDataPoint, the offsets and X/Y point lists used to draw it. Both constructors create every
 * reference member, so none starts null.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class TraceDataPrm
    {
        /// <summary>トレース種別</summary>
        public TracePrmType PrmType { get; set; }

        /// <summary>パラメータ番号</summary>
        public ushort Id { get; set; }

        /// <summary>表示色</summary>
        public Brush ItemColor { get; set; }

        /// <summary>データタイプ</summary>
        public ushort Status { get; set; }
        /// <summary>パラメータ名称</summary>
        public string Name { get; set; }

        /// <summary>パラメータ単位</summary>
        public string Unit { get; set; }

        /// <summary>描画位置情報</summary>
        public TraceDataPoint Point { get; set; }

        /// <summary>コンストラクタ</summary>
        public TraceDataPrm()
        {
            // Id starts at 32767 rather than 0; PrmType is not set and keeps its enum default.
            this.Id = 32767;
            this.ItemColor = new SolidColorBrush();
            this.Status = 0;
            this.Name = string.Empty;
            this.Unit = string.Empty;
            this.Point = new TraceDataPoint();
        }
    }

    /// <summary>
    /// 描画位置情報クラス
    /// </summary>
    public class TraceDataPoint
    {
        /// <summary>オフセット値：X</summary>
        public double OffsetX { get; set; }

        /// <summary>オフセット値：Y</summary>
        public double OffsetY { get; set; }

        /// <summary>XYリスト</summary>
        public List<List<double>> Xs { get; set; }
        public List<List<double>> Ys { get; set; }


        /// <summary>コンストラクタ</summary>
        public TraceDataPoint()
        {
            this.OffsetX = 0;
            this.OffsetY = 0;

            // 画面拡大可能要素を考慮し、予め指定の個数分、List型を生成しておく
            this.Xs = new List<List<double>>();
            this.Ys = new List<List<double>>();
            // The loop runs once, giving Xs and Ys one inner list each, paired by index: Xs[0]
            // holds the X values and Ys[0] the Y values. Raising the bound adds matching pairs.
            for (int i = 0; i < 1; i++)
            {
                this.Xs.Add(new List<double>());
                this.Ys.Add(new List<double>());
            }
        }
    }
}
