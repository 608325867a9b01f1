/*
 * Serializable pair of ushort numbers, No and DataNo, which a new instance starts at zero and
 * which travel through a data contract.
 */
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaMeasureAxisItem
    {
        [DataMember]
        public ushort No { get; set; }

        [DataMember]
        public ushort DataNo { get; set; }

        public MaMeasureAxisItem()
        {
            No = 0;
            DataNo = 0;
        }
    }
}
