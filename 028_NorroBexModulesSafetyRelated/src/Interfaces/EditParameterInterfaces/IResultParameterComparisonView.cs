namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// パラメータ比較結果画面
    /// </summary>
    public interface IResultParameterComparisonView
    {
    }
}
