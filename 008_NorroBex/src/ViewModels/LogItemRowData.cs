/*
 * Splits one tab-separated log line into file name, result and explanation columns for a log list
 * row.
 */
using System;

namespace NorroBex.ViewModels
{
    /// <summary>
    /// ログリストの項目データ
    /// </summary>
    public class LogItemRowData
    {


        /// <summary>
        /// ファイル名称
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// 結果
        /// </summary>
        public string Result { get; private set; }

        /// <summary>
        /// 説明
        /// </summary>
        public string Explanation { get; private set; }



        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="logMessage"></param>
        public LogItemRowData(string logMessage)
        {
            string[] messagelist = logMessage.Split('\t');
            // Only exactly three fields count as a structured line. Any other count, such as a
            // plain message with no tabs, goes whole into Explanation with the other two columns
            // empty.
            if (messagelist.Length == 3)
            {
                FileName = messagelist[0];
                Result = messagelist[1];
                Explanation = messagelist[2];
            }
            else
            {
                FileName = "";
                Result = "";
                Explanation = logMessage;
            }
        }
    }
}
