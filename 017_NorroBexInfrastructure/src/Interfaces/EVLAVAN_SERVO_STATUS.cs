namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// サーボ波形トレース関数の戻り値
    /// </summary>
    public enum EVLAVAN_SERVO_STATUS : uint
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        TRIG_EVLAVAN_SERVO_TRACE_OK = 1,
    }
}
