/*
 * Describes one servo unit in a form DataContractSerializer can exchange: its name, component ID,
 * a list of registered component IDs and its online state. The serializer maps each DataMember by
 * property name within the given contract namespace, so renaming a property changes the data
 * format. Deserialization does not run the constructor, so these defaults apply only to objects
 * created in code.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
		[System.Runtime.Serialization.DataContractAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaServoInfo
    {
				/// <summary>
        /// サーボ名称
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public string ServoNm { get; set; }

				/// <summary>
        /// サーボユニットコンポーネントID
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public uint ServoCompornentID { get; set; }

				/// <summary>
        /// 登録モーターリスコンポーネントID
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public List<uint> CompornentList { get; set; }

				/// <summary>
        /// オンライン状態
        /// </summary>
				[System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOnline { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MaServoInfo()
        {
            this.ServoNm = string.Empty;
            this.ServoCompornentID = uint.MaxValue;
            this.CompornentList = new List<uint>();
            this.IsOnline = false;
        }
    }
}
