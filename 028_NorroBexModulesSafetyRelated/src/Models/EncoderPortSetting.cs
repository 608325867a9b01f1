namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// 安全エンコーダ ポートA0 の書込み固定値
    /// </summary>
    public enum PortA0 : byte
    {
        // エンコーダ回転方向（標準）
        EncoderRotationDirection = 0x00,
    }

    /// <summary>
    /// 安全エンコーダ ポートA1 の書込み固定値
    /// </summary>
    public enum PortA1 : byte
    {
        // 診断データビット選択1（標準）
        DiagnosisDataBitSelect1 = 0x00,
    }

    /// <summary>
    /// 安全エンコーダ ポートA2 の書込み固定値
    /// </summary>
    public enum PortA2 : byte
    {
        // 診断データビット選択2（標準）
        DiagnosisDataBitSelect2 = 0x00,
        // 特権モード許可
        PrivilegedModePermit = 0x02,
    }
}
