/*
 * Download states are numbered 0 to 4 in order from INITIAL to COMPLETE. ParameterTargetEnum's
 * BOTH is 3, which equals UPLOAD 1 ORed with DOWNLOAD 2.
 */
namespace NorroBex.Infrastructure
{
    public enum ParameterDownloadDataStatus : int 
    {
        PARAMETER_DOWNLOAD_DATA_STATUS_INITIAL    = 0x0000,
        PARAMETER_DOWNLOAD_DATA_STATUS_REQUESTED  = 0x0001,
        PARAMETER_DOWNLOAD_DATA_STATUS_DOWNLOADING= 0x0002,
        PARAMETER_DOWNLOAD_DATA_STATUS_DOWNLOADED = 0x0003,
        PARAMETER_DOWNLOAD_DATA_STATUS_COMPLETE   = 0x0004
    }
	
    public enum ParameterTargetEnum : ushort
    {
        PARAMETER_DOWNLOAD_UPLOAD_UPLOAD   = 1, 
        PARAMETER_DOWNLOAD_UPLOAD_DOWNLOAD = 2, 
        PARAMETER_DOWNLOAD_UPLOAD_BOTH     = 3, 
    }
    
}
