using System;
using System.Diagnostics;

namespace NorroBex.Infrastructure.Logging
{
    /// <summary>
    /// デバッグログ出力（出力先はトレースリスナ）
    /// </summary>
    public static class NorroBexLogManager
    {
        /// <summary>
        /// デバッグログを出力する
        /// </summary>
        /// <param name="typeName">出力元の型名</param>
        /// <param name="message">メッセージ</param>
        public static void Debug(string typeName, string message)
        {
            Trace.WriteLine(string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} [DEBUG] {1}: {2}", DateTime.Now, typeName, message));
        }
    }

    /// <summary>
    /// ログ出力元の型名
    /// </summary>
    public static class NorroBexTypeName
    {
        /// <summary>
        /// インスタンスの型名
        /// </summary>
        public static string Of(object obj)
        {
            return Of(obj?.GetType());
        }

        /// <summary>
        /// 型名
        /// </summary>
        public static string Of(Type type)
        {
            return type?.FullName ?? string.Empty;
        }
    }
}
