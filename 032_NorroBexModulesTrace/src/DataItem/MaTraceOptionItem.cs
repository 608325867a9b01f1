/*
 * Serializable option entry that pairs an int option ID with a uint value.
 */
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
    #region トレースオプション情報
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaTraceOptionItem
    {
        /// <summary>
        /// オプションID
        /// </summary>
        [DataMember]
        public int Option { get; set; }

        /// <summary>
        /// オプションデータ
        /// </summary>
        [DataMember]
        public uint Value { get; set; }

        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        public MaTraceOptionItem()
        {
            Option = 0;
            // Value starts at uint.MaxValue (4294967295), not 0, so a new item never reads as
            // zero.
            Value = uint.MaxValue;
        }
    }
    #endregion
}
