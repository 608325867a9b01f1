namespace NorroBex.Modules.Ripple.Enums
{
    /// <summary>
    /// 応答性動作処理の状態</summary>
    public enum EnumProcessingState
    {
        /// <summary>なし</summary>
        Non = -1,
        /// <summary>計測</summary>
        Measurement = 0,
        /// <summary>応答性設定書き込み</summary>
        WritingResults = 1,
        /// <summary>検証</summary>
        Verification = 2,
        /// <summary>応答性設定書き込み</summary>
        Confirm = 3,
        /// <summary>動作可能範囲設定完了</summary>
        MovableRangeSetting = 4
    } 
}
