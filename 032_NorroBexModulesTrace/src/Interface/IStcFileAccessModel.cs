using System.Collections.Generic;
using NorroBex.Modules.Trace.DataItem;

namespace NorroBex.Modules.Trace.Interface
{
    /// <summary>
    /// Reads and saves STC-type trace files, either as a raw key/value list of FileData or as a
    /// parsed StcFileInfo.
    /// </summary>
    public interface IStcFileAccessModel
    {
        /// <summary>
        /// ファイル種別チェック
        /// </summary>
        /// <param name="filePath"></param>
        TraceFileType CheckFileType(string filePath);

        /// <summary>
        /// ファイル読込(data[])
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        bool ReadFileData(string filePath, out List<FileData> fileData);

        /// <summary>
        /// ファイル読込(StcFileInfo)
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        bool ReadFileData(string filePath, out StcFileInfo dataInfo);

        /// <summary>
        /// Builds StcFileInfo from a FileData list already in memory, without reading the file
        /// again.
        /// </summary>
        bool ReadFileData(List<FileData> fileData, out StcFileInfo dataInfo);

        /// <summary>
        /// ファイル保存
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        bool SaveFileData(string filePath, StcFileInfo data);

        /// <summary>
        /// keyで指定された値リストを返す
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        string[] GetValue(string key, List<FileData> fileData);
        /// <summary>
        /// Unlike GetValue, which returns only strings, this returns the matching FileData entries
        /// themselves.
        /// </summary>
        List<FileData> GetValueList(string key, List<FileData> fileData);

        /// <summary>
        /// 拡張ポイント特殊チェック
        /// </summary>
        /// <param name="optionId"></param>
        void CheckOptionId(ref uint optionId);


    }
}
