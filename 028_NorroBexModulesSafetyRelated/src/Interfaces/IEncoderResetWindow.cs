namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// エンコーダリセットウィンドウ
    /// </summary>
    public interface IEncoderResetWindow
    {
    }
}
