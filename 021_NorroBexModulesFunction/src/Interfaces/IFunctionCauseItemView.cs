namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 目的別メニューのビュー
    /// </summary>
    public interface IFunctionCauseItemView
    {
    }
}
