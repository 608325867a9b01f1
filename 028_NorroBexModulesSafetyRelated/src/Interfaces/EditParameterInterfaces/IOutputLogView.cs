namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// ログ出力画面
    /// </summary>
    public interface IOutputLogView
    {
    }
}
