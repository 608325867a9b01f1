using System;

namespace NorroBex.Modules.IOSignal.DataItem
{
    //******************************************************
    // 上位局情報
    //******************************************************
    public class IOOtherStationInfo
    {
        /// <summary>
        /// Station Address
        /// </summary>
        public int StationAddress { get; set; }

        /// <summary>
        /// Num Trans Byte
        /// </summary>
        public int NumTransByte { get; set; }

        /// <summary>
        /// Offset Address
        /// </summary>
        public int OffsetAddress { get; set; }

        /// <summary>
        /// Data Size
        /// </summary>
        public int DataSize { get; set; }

        /// <summary>
        /// Defaults applied to a new host station: address 2, 16 bytes transferred, offset 0, size
        /// 4.
        /// </summary>
        public IOOtherStationInfo()
        {
            StationAddress = 2;
            NumTransByte   = 16;
            OffsetAddress  = 0;
            DataSize       = 4;
        }
    }
}
