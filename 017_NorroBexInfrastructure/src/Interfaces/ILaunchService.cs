namespace NorroBex.Infrastructure.Interfaces {
    using System.Windows;
/// <summary>
    /// ファイルを開く実行形式列挙型
    /// </summary>
    public enum LaunchFileFormat : uint {
        /// <summary>
        /// HTML形式
        /// </summary>
        HTML = 0,
        /// <summary>
        /// PDF形式
        /// </summary>
        PDF = 1,
    }

    /// <summary>
    /// Launches manuals, help and the setup tool itself, and guards against a second running
    /// instance.
    /// </summary>
    public interface ILaunchService {
        /// <summary>
        /// ファイルを開く処理を実行する
        /// </summary>
        /// <param name="fileFormat">ファイルの形式</param>
        /// <param name="filePath">ファイルのパス</param>
        /// <param name="param">パラメータ(マニュアランチャーで使用)</param>
        /// <returns></returns>
        bool LnchExecute(LaunchFileFormat fileFormat, string filePath, string param);
        /// <summary>
        /// ヘルプ起動実行
        /// </summary>
        /// <param name="parafileName">起動させる名称FileName</param>
        /// <param name ="paraId">起動させる名称Id</param>
        /// <returns>成功：true ／ 失敗：false</returns>
        bool HelpExecute(string parafileName = "", string paraId = "");
        /// <summary>
        /// Starts the given executable with a parameter file path; returns whether it started.
        /// </summary>
        bool SigmaWinExecute(string strExecFilePath, string strParaFilePath);

        /// <summary>
        /// 他に起動しているプロセスがあれば起動せずに終了するか確認する処理
        /// </summary>
        /// <returns></returns>
        bool IsExistMultipleProcesses();
    }
}
