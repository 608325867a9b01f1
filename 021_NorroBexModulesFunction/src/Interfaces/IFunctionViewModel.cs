namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 機能ダイアログのビューモデル
    /// </summary>
    public interface IFunctionViewModel
    {
    }
}
