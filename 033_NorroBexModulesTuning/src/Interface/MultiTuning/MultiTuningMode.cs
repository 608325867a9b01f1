namespace NorroBex.Modules.Tuning.Interface.MultiTuning
{
    /// <summary>
    /// 調整モード
    /// </summary>
    public enum MultiTuningMode
    {
        /// <summary>
        /// 高応答（ﾃﾞﾌｫﾙﾄ）                
        /// </summary>
        Pattern1 = 0,
        /// <summary>
        /// 高応答（補間動作が有る用途）    
        /// </summary>
        Pattern2,
        /// <summary>
        /// 安定化
        /// </summary>
        Pattern3
    }
}
