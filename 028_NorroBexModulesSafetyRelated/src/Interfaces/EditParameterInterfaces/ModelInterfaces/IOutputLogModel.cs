using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;

namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces
{
    /// <summary>
    /// 編集履歴出力の操作
    /// </summary>
    public interface IOutputLogModel
    {
        /// <summary>
        /// ログファイルに記入するファイル名を取る
        /// </summary>
        /// <returns></returns>
        string GetLogFileName();

        /// <summary>
        /// 履歴出力、ログ情報（ログ情報はフィールドから取得する）、コメントでログファイル作成
        /// </summary>
        /// <param name="filePath">移動元のファイルのパス</param>
        /// <param name="comment">ログ情報</param>
        /// <returns>ログ操作で発生した結果</returns>
        OutputLogModel.OutputLogResult SaveLogFile(string filePath, string comment);
    }
}
