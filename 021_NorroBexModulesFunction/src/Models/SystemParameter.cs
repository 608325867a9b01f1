namespace NorroBex.Modules.Function.Models
{
    /// <summary>
    /// 機能メニューの判定に使うシステム定数
    /// </summary>
    internal static class SystemParameter
    {
        /// <summary>
        /// サーボID：HM8(チューニングレス機能を持たない)
        /// </summary>
        public const uint YDCMH_SERVO_HM8 = 0x008F;
    }
}
