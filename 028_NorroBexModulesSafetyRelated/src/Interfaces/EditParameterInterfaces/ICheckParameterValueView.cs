namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// パラメータ確認画面
    /// </summary>
    public interface ICheckParameterValueView
    {
    }
}
