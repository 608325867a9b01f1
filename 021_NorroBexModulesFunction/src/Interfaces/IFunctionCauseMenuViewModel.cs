namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 目的別メニュー項目のビューモデル
    /// </summary>
    public interface IFunctionCauseMenuViewModel : IFunctionMenuViewModel
    {
    }
}
