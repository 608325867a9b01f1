namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 機能ダイアログの軸表示ビュー
    /// </summary>
    public interface IFunctionAxisView
    {
    }
}
