using System;
using System.Collections.Generic;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// File Data Info
    /// </summary>
    public class SwfmFileDataInfo
    {
        public FileHederData FileInfo { get; private set; }
        public EvlavanServoAXIS_INFO ServoInfo { get; private set; }
        public EvlavanServoBTO_AXIS_INFO BTOInfo { get; private set; }
        public UInt16 AccessLevel { get; private set; }
        public UInt16 AxisCount { get; private set; }
        /// <summary>
        /// The lists grow one item per call to their Set methods. Matching between axis info,
        /// comments and parameters comes only from call order; nothing checks it against AxisCount.
        /// </summary>
        public List<EvlavanServoAXIS_INFO> AxisInfoList { get; private set; }
        public List<CommentInfoData> CommentList { get; private set; }
        public List<List<ParameterInfoData>> ParameterList { get; private set; }
        public UInt16 IsSupported { get; private set; }
        public UInt16 IsEdited { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SwfmFileDataInfo()
        {
            // ServoInfo and BTOInfo start null, and only FileInfo and the lists are created here,
            // so readers must check those two for null.
            FileInfo = new FileHederData();
            ServoInfo = null;
            BTOInfo = null;
            AccessLevel = 0;
            AxisCount = 0;
            AxisInfoList = new List<EvlavanServoAXIS_INFO>();
            CommentList = new List<CommentInfoData>();
            ParameterList = new List<List<ParameterInfoData>>();
            // A new instance counts as supported and not edited until the reader says otherwise.
            IsSupported = 1;
            IsEdited = 0;
        }


        /// <summary>
        /// Set File Info
        /// </summary>
        public void SetFileInfo(FileHederData value)
        {
            FileInfo = value;
        }
        /// <summary>
        /// Set Servo Info
        /// </summary>
        public void SetServoInfo(EvlavanServoAXIS_INFO value)
        {
            ServoInfo = value;
        }
        /// <summary>
        /// Set BTO Info
        /// </summary>
        public void SetBTOInfo(EvlavanServoBTO_AXIS_INFO value)
        {
            BTOInfo = value;
        }
        /// <summary>
        /// Set Access Level
        /// </summary>
        public void SetAccessLevel(UInt16 value)
        {
            AccessLevel = value;
        }
        /// <summary>
        /// Set Axis Count
        /// </summary>
        public void SetAxisCount(UInt16 value)
        {
            AxisCount = value;
        }
        /// <summary>
        /// Set Axis Info
        /// </summary>
        public void SetAxisInfo(EvlavanServoAXIS_INFO value)
        {
            AxisInfoList.Add(value);
        }
        /// <summary>
        /// Set Axis Comment
        /// </summary>
        public void SetAxisComment(CommentInfoData value)
        {
            CommentList.Add(value);
        }
        /// <summary>
        /// Set Axis Param
        /// </summary>
        public void SetAxisParam(List<ParameterInfoData> value)
        {
            ParameterList.Add(value);
        }
        /// <summary>
        /// Set Is Supported
        /// </summary>
        public void SetIsSupported(UInt16 value)
        {
            IsSupported = value;
        }
        /// <summary>
        /// Set Is Edited
        /// </summary>
        public void SetIsEdited(UInt16 value)
        {
            IsEdited = value;
        }
    }
}
