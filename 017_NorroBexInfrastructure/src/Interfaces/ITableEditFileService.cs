using System.Collections.Generic;


namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Table edit file access; the extension and filter are settable, so callers can change which
    /// files are accepted.
    /// </summary>
    public interface ITableEditFileService
    {
        /// <summary>
        /// 拡張子
        /// </summary>
        string FILEEXTENSION { get; set; }
        /// <summary>
        /// 拡張子フィルター
        /// </summary>
        string FILEEXTENSION_FILTER { get; set; }

        /// <summary>
        /// ファイル形式のチェック
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        TableEditFileType CheckFileType(string filePath);

        /// <summary>
        /// ファイルからデータを抽出
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        bool ReadFileData(string filePath, out List<TableEditFileData> fileData);

        /// <summary>
        /// Reads the table data of one component from a project file.
        /// </summary>
        bool ReadProjectData(uint compornentId, string filePath, out List<TableEditFileData> fileData);

        /// <summary>
        /// ファイルにデータを書き込み
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        bool WriteFileData(string filePath, TableEditFileDataInfo data);

        /// <summary>
        /// Writes the table data of one component into a project file.
        /// </summary>
        bool WriteProjectData(uint compornentId, string filePath, TableEditFileDataInfo data);

        /// <summary>
        /// 変換したデータの取得
        /// </summary>
        /// <param name="fileData"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        bool GetFileDataInfo(List<TableEditFileData> fileData, out TableEditFileDataInfo dataInfo);

        /// <summary>
        /// 指定したキーのデータを抽出
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileData"></param>
        /// <returns>データの配列</returns>
        string[] GetValue(string key, List<TableEditFileData> fileData);

        /// <summary>
        /// 指定したキーのデータリストを抽出
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileData"></param>
        /// <returns>データのリスト</returns>
        IList<TableEditFileData> GetValueList(string key, List<TableEditFileData> fileData);

        /// <summary>
        /// 軸固有のキーを軸無しのキーに変換
        /// </summary>
        /// <param name="index"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        string GetAxisKey(ushort index, string key);

        /// <summary>
        /// オプションIDの補正
        /// </summary>
        /// <param name="optionId"></param>
        void CheckOptionId(ref uint optionId);
    }
}
