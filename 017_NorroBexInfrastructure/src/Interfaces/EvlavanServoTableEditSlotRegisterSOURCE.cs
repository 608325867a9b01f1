namespace NorroBex.Infrastructure.Interfaces
{
    #region  テーブル編集用スロットレジスタの設定情報
    /// <summary>
    /// テーブル編集用スロットレジスタの設定情報を取得する元の情報
    /// </summary>
    public enum EvlavanServoTableEditSlotRegisterSOURCE
    {
        /// <summary>
        /// DB
        /// </summary>
        DB = 0,

        /// <summary>
        /// Servo
        /// </summary>
        SERVO,

        /// <summary>
        /// DB・Servoの全て
        /// </summary>
        YFNCH_EDITSLOTREG_SOURCE_ALL,
    };
    #endregion 
}
