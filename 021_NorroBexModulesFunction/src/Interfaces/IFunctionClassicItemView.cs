namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 従来機能項目のビュー
    /// </summary>
    public interface IFunctionClassicItemView
    {
    }
}
