namespace NorroBex.Modules.Function.Interfaces
{
    /// <summary>
    /// 機能ダイアログのサーボ表示ビュー
    /// </summary>
    public interface IFunctionServoView
    {
    }
}
