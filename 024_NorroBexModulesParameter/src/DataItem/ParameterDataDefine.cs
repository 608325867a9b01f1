namespace NorroBex.Modules.Parameter.DataItem
{
    /// <summary>
    /// データ変換処理の戻り値
    /// </summary>
    internal static class ParameterDataDefine
    {
        public const long RESULT_OK = 1;        // 正常
        public const long RESULT_ERROR = -1;    // 異常
    }
}
