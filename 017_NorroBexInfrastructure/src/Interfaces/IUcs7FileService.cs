using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Access to project files, with a remembered initial directory for file dialogs.
    /// </summary>
    public interface IUcs7FileService
    {
        /// <summary>
        /// ファイル形式のチェック
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        ParameterFileType CheckFileType(string filePath);

        /// <summary>
        /// ファイルからデータを抽出
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        bool ReadFileData(string filePath, out List<Ucs7FileData> fileData);


        /// <summary>
        /// ファイルにデータを書き込み
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        bool WriteFileData(string filePath, Ucs7FileDataInfo data);


        /// <summary>
        /// 変換したデータの取得
        /// </summary>
        /// <param name="fileData"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        bool GetFileDataInfo(List<Ucs7FileData> fileData, out Ucs7FileDataInfo dataInfo);

        /// <summary>
        /// 指定したキーのデータを抽出
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileData"></param>
        /// <returns>データの配列</returns>
        string[] GetValue(string key, List<Ucs7FileData> fileData);

        /// <summary>
        /// 指定したキーのデータリストを抽出
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileData"></param>
        /// <returns>データのリスト</returns>
        IList<Ucs7FileData> GetValueList(string key, List<Ucs7FileData> fileData);

        /// <summary>
        /// 複数軸固有のキーを軸無しのキーに変換
        /// </summary>
        /// <param name="index"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        string GetMultipleKey(ushort index, string key);

        /// <summary>
        /// プロジェクトファイルの置き場所を設定する
        /// </summary>
        /// <param name="newPath">SWP7ファイルの置き場所</param>
        void SetInitialDirectory(string newPath);

        /// <summary>
        /// プロジェクトファイルの置き場所を取得する
        /// </summary>
        /// <returns>SWP7ファイルの置き場所</returns>
        string GetInitialDirectory();
    }
}
