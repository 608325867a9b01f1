/*
 * Declares CompAxis_No, a bool check over one EvlavanServoAXIS_INFO value.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    public interface IOfflineDetailInfo
    {
        bool CompAxis_No(EvlavanServoAXIS_INFO MPEServoInfo);
    }
}
