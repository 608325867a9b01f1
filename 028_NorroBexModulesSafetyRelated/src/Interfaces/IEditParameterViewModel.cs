namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 安全関連パラメータ編集画面 ビューモデル
    /// </summary>
    public interface IEditParameterViewModel : System.IDisposable
    {
    }
}
