/*
 * Serializable user parameter: a string No, a long value, a long parameter ID and a size.
 */
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
    #region ユーザパラメータ情報
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaUserPrmItem
    {
        /// <summary>
        /// No.
        /// </summary>
        [DataMember]
        public string No { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        [DataMember]
        public long Value { get; set; }

        /// <summary>
        /// パラメータID
        /// </summary>
        [DataMember]
        public long PrmID { get; set; }

        /// <summary>
        /// パラメータサイズ
        /// </summary>
        [DataMember]
        public ushort Size { get; set; }

        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        public MaUserPrmItem()
        {
            No = string.Empty;
            Value = 0;
            // PrmID starts at -1 rather than 0, and Size at 2 rather than 0; only No and Value
            // keep empty or zero starting values.
            PrmID = -1;
            Size = 2;
        }
    }
    #endregion
}
