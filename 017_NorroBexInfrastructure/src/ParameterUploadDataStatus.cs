/*
 * Upload states are numbered 0 to 4, matching the download statuses step for step, so a default
 * value is INITIAL.
 */
namespace NorroBex.Infrastructure
{
    /// <summary>
    /// パラメータアップロードの進行状態
    /// </summary>
    public enum ParameterUploadDataStatus : int
    {
        PARAMETER_UPLOAD_STATUS_INITIAL = 0x0000,
        PARAMETER_UPLOAD_STATUS_REQUESTED = 0x0001,
        PARAMETER_UPLOAD_STATUS_UPLOADING = 0x0002,
        PARAMETER_UPLOAD_STATUS_UPLOADED = 0x0003,
        PARAMETER_UPLOAD_STATUS_COMPLETE = 0x0004
    }
}
