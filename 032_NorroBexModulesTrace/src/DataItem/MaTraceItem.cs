/*
 * Serializable trace channel: an ID, a colour, a status, a name, a unit, and its plot values as a
 * list of lists of doubles.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
    #region トレースアイテム
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaTraceItem
    {
        /// <summary>
        /// トレースID
        /// </summary>
        [DataMember]
        public ushort Id { get; set; }

        /// <summary>
        /// アイテム色
        /// </summary>
        [DataMember]
        public int ItemColor { get; set; }

        /// <summary>
        /// アイテムステータス
        /// </summary>
        [DataMember]
        public ushort Status { get; set; }

        /// <summary>
        /// データ名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 単位
        /// </summary>
        [DataMember]
        public string Unit { get; set; }

        /// <summary>
        /// プロットデータ
        /// </summary>
        [DataMember]
        public List<List<double>> PlotY { get; set; }

        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        public MaTraceItem()
        {
            Id = 0;
            ItemColor = 0;
            Status = 0;
            Name = string.Empty;
            Unit = string.Empty;
            // PlotY starts as an empty outer list, so callers add each inner list themselves; a
            // new item without plot data has Count 0 rather than null, though a deserialized one
            // can still carry null.
            PlotY = new List<List<double>>();
        }
    }
    #endregion
}
