namespace NorroBex.Modules.Workspace.Models
{
    /// <summary>
    /// ワークスペースで判定するサーボパックのシリーズID(EvlavanServoAXIS_INFO.lSeriesID の値)
    /// </summary>
    public enum EnumSeriesInfo : uint
    {
        /// <summary>
        /// ネットワーク(RTEX)シリーズ：安全パラメータを編集できる
        /// </summary>
        RTEX = 0x0002,
    }
}
