namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// 不適合確認画面
    /// </summary>
    public interface IConfirmationNonConformanceView
    {
    }
}
