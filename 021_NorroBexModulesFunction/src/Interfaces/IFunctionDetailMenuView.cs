namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 詳細メニュー項目のビュー
    /// </summary>
    public interface IFunctionDetailMenuView
    {
    }
}
