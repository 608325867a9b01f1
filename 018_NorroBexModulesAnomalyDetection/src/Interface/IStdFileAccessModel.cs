/*
 * Declares how trace file types are detected and how a file is read into StdFileInfo.
 */
using NorroBex.Modules.AnomalyDetection.DataItem;

namespace NorroBex.Modules.AnomalyDetection.Interface
{
    /// <summary>
    /// STDファイル操作モデル
    /// </summary>
    public interface IStdFileAccessModel
    {
        TraceFileType CheckFileType(string filePath);
        /// <summary>
        /// Implementations must assign dataInfo on every normal return.
        /// </summary>
        bool ReadFileData(string filePath, out StdFileInfo dataInfo);
    }
}
