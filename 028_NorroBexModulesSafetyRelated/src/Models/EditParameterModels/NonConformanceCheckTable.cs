using System;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// One rule linking a source parameter and a target parameter. When a ClassFlg is set, the
    /// matching ClassPos gives the bit position to test against the matching CheckVal. CheckMode
    /// selects how the two are compared.
    /// </summary>
    class NonConformanceCheckTable : NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces.INonConformanceCheckTable
    {
        /// <summary>
        /// Property category
        /// </summary>
        public ushort CategoryId { get; set; }
        /// <summary>
        /// Non-Conformance Check Source Parameter ID
        /// </summary>
        public long SrcParameterId { get; set; }
        /// <summary>
        /// Non-conformance check source
        /// </summary>
        public bool SrcClassFlg { get; set; }
        /// <summary>
        /// Non-conformance check source bit position
        /// </summary>
        public int SrcClassPos { get; set; }
        /// <summary>
        /// Non-conformance check source check value
        /// </summary>
        public UInt32 SrcCheckVal { get; set; }
        /// <summary>
        /// Non-Conformance Check Target Parameter ID
        /// </summary>
        public long TargetParameterId { get; set; }
        /// <summary>
        /// Non-conformance check target
        /// </summary>
        public bool TargetClassFlg { get; set; }
        /// <summary>
        /// Non-conformance check target bit position
        /// </summary>
        public int TargetClassPos { get; set; }
        /// <summary>
        /// Non-conformance check target check value
        /// </summary>
        public UInt32 TargetCheckVal { get; set; }
        /// <summary>
        /// Non-conformance check mode
        /// </summary>
        public CheckNonConformanceMode CheckMode { get; set; }
    }
}
