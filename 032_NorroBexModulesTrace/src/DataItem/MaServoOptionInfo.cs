/*
 * Serializable record of one servo option: a type, an ID, a name and several version and
 * capability numbers, all zero or empty in a new instance.
 */
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
    #region オプション情報
    /// <summary>
    /// The serializer matches members by this contract namespace and the member names, so renaming
    /// a property or changing the namespace changes the wire format the other side must read.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaServoOptionInfo
    {
        /// <summary>
        /// オプション種別
        /// </summary>
        [DataMember]
        public ushort nType { get; set; }

        /// <summary>
        /// オプションID
        /// </summary>
        [DataMember]
        public uint option { get; set; }

        /// <summary>
        /// オプション名称
        /// </summary>
        [DataMember]
        public string option_str { get; set; }

        /// <summary>
        /// オプションソフトバージョン
        /// </summary>
        [DataMember]
        public uint op_y_mod { get; set; }

        /// <summary>
        /// オプションソフトバージョン
        /// </summary>
        [DataMember]
        public uint op_version { get; set; }

        /// <summary>
        /// オプションバージョン種別
        /// </summary>
        [DataMember]
        public uint op_ymod_type { get; set; }

        /// <summary>
        /// オプションソフトバージョン
        /// </summary>
        [DataMember]
        public uint op_ymod_version { get; set; }

        /// <summary>
        /// オプション拡張情報
        /// </summary>
        [DataMember]
        public ushort nExtension { get; set; }

        /// <summary>
        /// オプション機能対応情報
        /// </summary>
        [DataMember]
        public uint op_support { get; set; }

        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        public MaServoOptionInfo()
        {
            // These defaults apply only to instances built with new; DataContractSerializer
            // creates objects without running constructors, so a deserialized instance holds the
            // values sent plus CLR defaults, which can leave option_str null.
            nType = 0;
            option = 0;
            option_str = string.Empty;
            op_y_mod = 0;
            op_version = 0;
            op_ymod_type = 0;
            op_ymod_version = 0;
            nExtension = 0;
            op_support = 0;
        }
    }
    #endregion
}
