namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 位置リセットウィンドウ
    /// </summary>
    public interface IResetPositionWindow
    {
    }
}
