namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// 比較値表示フラグ種別
    /// </summary>
    public enum CompValFlgType
    {
        /// <summary>
        /// 表示
        /// </summary>
        Visible = 0,

        /// <summary>
        /// 非表示
        /// </summary>
        Hide = 1,

        /// <summary>
        /// 差異あり（ビット項目親）
        /// </summary>
        Diff_NibbleParent = 7,

        /// <summary>
        /// 差異なし（ビット項目親）
        /// </summary>
        NoDiff_NibbleParent = 8,

        /// <summary>
        /// 差異なし
        /// </summary>
        NoDiff = 9,
    }

    /// <summary>
    /// 比較モード
    /// </summary>
    public enum CompareMode
    {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 0,

        /// <summary>
        /// サーボ値との比較
        /// </summary>
        CompServo = 1,

        /// <summary>
        /// 初期値との比較
        /// </summary>
        CompInit = 2,

        /// <summary>
        /// 他軸との比較
        /// </summary>
        CompOtherAxis = 3,

        /// <summary>
        /// ファイルとの比較
        /// </summary>
        CompFile = 4,

        /// <summary>
        /// 他軸の制御値との比較
        /// </summary>
        CompOtherAxisCtrlVal = 5,
    }
}
