namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// パラメータ不一致比較結果画面
    /// </summary>
    public interface IResultParameterDisagreementComparisonView
    {
    }
}
