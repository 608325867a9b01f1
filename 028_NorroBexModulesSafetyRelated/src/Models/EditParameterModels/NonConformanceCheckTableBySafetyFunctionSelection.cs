/*
 * Declares a settable rule row that has the same source, target and check-value fields as
 * NonConformanceCheckTable, plus a SafetyFunctionSelectVal value, with CheckMode typed as
 * CheckNonConformanceModeBySafetyFunctionSelection; it is exposed through
 * INonConformanceCheckTable.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    internal class NonConformanceCheckTableBySafetyFunctionSelection : INonConformanceCheckTable
    {
        public ushort CategoryId { get; set; }
        public uint SafetyFunctionSelectVal { get; set; }
        public long SrcParameterId { get; set; }
        public bool SrcClassFlg { get; set; }
        public int SrcClassPos { get; set; }
        public uint SrcCheckVal { get; set; }
        public long TargetParameterId { get; set; }
        public bool TargetClassFlg { get; set; }
        public int TargetClassPos { get; set; }
        public uint TargetCheckVal { get; set; }
        public CheckNonConformanceModeBySafetyFunctionSelection CheckMode { get; set; }
    }
}
