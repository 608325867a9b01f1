/*
 * Holds the ten brushes that trace channels can be drawn with, and takes from that list the
 * default brush for each of four analog and four IO channels.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace NorroBex.Modules.Trace
{
    /// <summary>
    /// 波形トレース共通定義(描画色)
    /// </summary>
    public static class TraceCommon
    {
        // 選択可能な描画色
        public static List<SolidColorBrush> SELECT_COLORS = new List<SolidColorBrush>
        {
            new SolidColorBrush(Color.FromArgb(255, 255, 255, 0)),   // Yellow
            new SolidColorBrush(Color.FromArgb(255, 255, 0, 255)),   // Pink
            new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)),     // Red
            new SolidColorBrush(Color.FromArgb(255, 0, 255, 255)),   // Cyan
            new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)),     // Green
            new SolidColorBrush(Color.FromArgb(255, 255, 105, 180)), // Soft Pink
            new SolidColorBrush(Color.FromArgb(255, 51, 130, 90)),   // Soft Green
            new SolidColorBrush(Color.FromArgb(255, 135, 206, 235)), // Sky Blue
            new SolidColorBrush(Color.FromArgb(255, 146, 128, 252)), // Purple
            new SolidColorBrush(Color.FromArgb(255, 246, 98, 0))     // Orange
        };

        // 既定の描画色(SELECT_COLORSより後に宣言すること)
        public static SolidColorBrush COLOR_DEF_ANALOG1 = SELECT_COLORS[4];
        /// <summary>
        /// Each default is the same brush instance as its palette entry, not a copy: ANALOG1 takes
        /// index 4 (green), ANALOG2 index 1 (pink), ANALOG3 index 0 (yellow) and ANALOG4 index 7
        /// (sky blue).
        /// </summary>
        public static SolidColorBrush COLOR_DEF_ANALOG2 = SELECT_COLORS[1];
        public static SolidColorBrush COLOR_DEF_ANALOG3 = SELECT_COLORS[0];
        public static SolidColorBrush COLOR_DEF_ANALOG4 = SELECT_COLORS[7];

        /// <summary>
        /// The IO defaults take indices 2, 3, 5 and 6, so no analog default shares a brush with an
        /// IO default, and entries 8 and 9 are not the default for any channel.
        /// </summary>
        public static SolidColorBrush COLOR_DEF_IO1 = SELECT_COLORS[2];
        public static SolidColorBrush COLOR_DEF_IO2 = SELECT_COLORS[3];
        public static SolidColorBrush COLOR_DEF_IO3 = SELECT_COLORS[5];
        public static SolidColorBrush COLOR_DEF_IO4 = SELECT_COLORS[6];
    }
}
