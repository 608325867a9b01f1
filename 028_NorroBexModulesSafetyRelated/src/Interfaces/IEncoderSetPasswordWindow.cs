namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// エンコーダパスワード設定ウィンドウ
    /// </summary>
    public interface IEncoderSetPasswordWindow
    {
    }
}
