namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// 获取该不合格表格的指示。
    /// </summary>
    public enum CheckNonConformanceMode
    {
        /// <summary>
        /// 确认电机最大转速
        /// </summary>
        CheckMotorMaxSpeed,

        /// <summary>
        /// 确认功能限制值
        /// </summary>
        CheckSpeedLimit,

        /// <summary>
        /// 影响源值与目标值一致检查
        /// </summary>
        CheckSrcTargetValueEqual,

        /// <summary>
        /// 安全模式和用户单位检查
        /// </summary>
        CheckSafetymodeAndUserunit,
    }

    /// <summary>
    ///由于功能选择条件，具有不适合的表格的指令
    /// </summary>
    public enum CheckNonConformanceModeBySafetyFunctionSelection
    {
        /// <summary>
        /// 不合适的检查方法在初始值不是0
        /// </summary>
        CheckInitialValue,

        /// <summary>
        /// 不兼容出现在违规插槽中
        /// </summary>
        CheckViolationSlotSelect,

        /// <summary>
        /// 初始值0且有效值
        /// </summary>
        CheckInvalidInitialValueUpdate,

        /// <summary>
        /// T值比较
        /// </summary>
        CheckTValCompare,

        /// <summary>
        /// S值比较
        /// </summary>
        CheckSValCompare,

        /// <summary>
        /// P值比较
        /// </summary>
        CheckPValCompare,

        /// <summary>
        /// 当它无效时，我们检查是否选定了。
        /// </summary>
        CheckOutputInvalidSelect,

        /// <summary>
        /// P1、P2值比较
        /// </summary>
        CheckP12ValCompare,

        /// <summary>
        /// P1、P2值比较（含相等）
        /// </summary>
        CheckP12ValIncludeEqualCompare,

        /// <summary>
        /// P1、P2、P3有效行的比较
        /// </summary>
        CheckP123Compare,
    }

    /// <summary>
    /// 安全功能改变 问讯窗不合适检查
    /// </summary>
    public enum CommitStateRelatedSafetyFunc
    {
        /// <summary>
        /// 未提交（最初）
        /// </summary>
        UnCommit = 0,

        /// <summary>
        /// 安全功能已选择但未提交
        /// </summary>
        UnCommitBySafetyFuncSelected,

        /// <summary>
        /// 未选择安全功能且未提交
        /// </summary>
        UnCommitBySafetyFuncNone,

        /// <summary>
        /// 已提交
        /// </summary>
        Committed,
    }
}
