namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// エンコーダパラメータ編集ウィンドウ
    /// </summary>
    public interface IEncoderEditParameterWindow
    {
    }
}
