namespace NorroBex.Modules.Ripple.DataItem
{
    /// <summary>
    /// One entry of a chart range combo box: the shown text and the axis unit it stands for.
    /// </summary>
    public class ItemRangeCombo
    {
        public string Disp { get; set; }                                            //【表示文字列】
        public double Val { get; set; }                                             //【目盛値】(0:AUTO, -1:FULL)
    }

    /// <summary>
    /// トレース波形の種類(補正前/補正後)
    /// </summary>
    public enum eTraceWaveType
    {
        /// <summary>補正前</summary>
        Before = 0,

        /// <summary>補正後</summary>
        After
    }
}
