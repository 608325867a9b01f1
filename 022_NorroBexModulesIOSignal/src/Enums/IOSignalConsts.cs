namespace NorroBex.Modules.IOSignal.Enums
{
    /// <summary>
    /// IO信号グリッドの定義
    /// </summary>
    public static class IOSignalConsts
    {
        /// <summary>
        /// 入力ノートの列
        /// </summary>
        public enum NoteDataItem
        {
            UNIT = 0,   // ユニット
            VALUE = 1,  // 値
        }
    }
}
