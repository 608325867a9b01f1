namespace NorroBex.Infrastructure.Interfaces
{
    using System.Collections.Generic;

    /// <summary>
    /// usrs parameter file access; ReadFileData results are meant to be turned into structured info
    /// with GetFileDataInfo.
    /// </summary>
    public interface IUsrsFileService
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
        bool ReadFileData(string filePath, out List<UsrsFileData> fileData);
        /// <summary>
        /// Reads the parameter data of one component from a project file.
        /// </summary>
        bool ReadProjectData(uint compornentId, string filePath, out List<UsrsFileData> fileData);
        /// <summary>
        /// ファイルにデータを書き込み
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        bool WriteFileData(string filePath, UsrsFileDataInfo data);
        /// <summary>
        /// Writes the parameter data of one component into a project file.
        /// </summary>
        bool WriteProjectData(uint compornentId, string filePath, UsrsFileDataInfo data);
        /// <summary>
        /// 変換したデータの取得
        /// </summary>
        /// <param name="fileData"></param>
        /// <param name="dataInfo"></param>
        /// <returns></returns>
        bool GetFileDataInfo(List<UsrsFileData> fileData, out UsrsFileDataInfo dataInfo);
        /// <summary>
        /// 指定したキーのデータを抽出
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileData"></param>
        /// <returns>データの配列</returns>
        string[] GetValue(string key, List<UsrsFileData> fileData);
        /// <summary>
        /// 指定したキーのデータリストを抽出
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fileData"></param>
        /// <returns>データのリスト</returns>
        IList<UsrsFileData> GetValueList(string key, List<UsrsFileData> fileData);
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
