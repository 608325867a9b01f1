namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// パラメータ系画面のメニュータブ種別（画面の OpenMode と同じ値）
    /// </summary>
    public enum OpenTab : int
    {
        Servo = 0,
        Viewer = 1,
    }
}
