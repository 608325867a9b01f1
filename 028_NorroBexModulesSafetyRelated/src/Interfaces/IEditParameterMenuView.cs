namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// パラメータメニュー画面
    /// </summary>
    public interface IEditParameterMenuView
    {
    }
}
