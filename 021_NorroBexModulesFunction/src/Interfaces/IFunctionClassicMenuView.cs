namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 従来機能メニュー項目のビュー
    /// </summary>
    public interface IFunctionClassicMenuView
    {
    }
}
