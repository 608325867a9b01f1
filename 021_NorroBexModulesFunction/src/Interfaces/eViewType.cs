namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// ビュータイプ
    /// </summary>
    public enum eViewType : uint
    {
        /// <summary> 内容表示 </summary>
        Normal = 0,
        /// <summary> 最小化表示 </summary>
        Minimized,
        /// <summary> 最大化表示 </summary>
        Maximized,
    }
}
