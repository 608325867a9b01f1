/*
 * Holds five public arrays of open info, axis info, axis names, station comments and search status
 * values, with no methods.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Connect.ViewModels
{
    public class DetectCMAxisInfo
    {
        public EvlavanServoMP_OPEN_INFO[] MPOpenInfo;
        public EvlavanServoAXIS_INFO[] MpAxisinfo; 
        public EvlavanServoAXIS_NAME[] MpAxisName; 
        public string[] StationComment;
        public ushort[] MPSerchStatus; 
    }
}
