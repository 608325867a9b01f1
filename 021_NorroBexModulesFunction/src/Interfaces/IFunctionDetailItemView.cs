namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 詳細メニューのビュー
    /// </summary>
    public interface IFunctionDetailItemView
    {
    }
}
