namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 目的別メニュー項目のビュー
    /// </summary>
    public interface IFunctionCauseMenuView
    {
    }
}
