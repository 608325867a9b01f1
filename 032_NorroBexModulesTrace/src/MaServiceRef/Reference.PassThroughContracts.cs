/*
 * Data contracts with no declared members: through IExtensibleDataObject the data contract
 * serializer stores every element it does not recognize in ExtensionData and writes it back on the
 * next serialization, so received content round-trips unchanged. The contract names and namespaces
 * must match the service's for the data to be recognized as these types.
 */
namespace NorroBex.Modules.Trace.MaServiceRef {
    
    // MaXY, MaParameter and MaAddPlotData are only passed through by this side (MaHistory.XY,
    // MaGroup.Parameters, IMaService.AddProtData); their members travel as extension data.
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaXY", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaXY : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Filled by the serializer on read; leaving it null sends an empty object.
        /// </summary>
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaParameter", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaParameter : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="MaAddPlotData", Namespace="http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public partial class MaAddPlotData : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }
}
